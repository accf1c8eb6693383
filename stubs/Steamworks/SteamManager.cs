// Stand-in for the SteamManager MonoBehaviour that starts the Steam client (global namespace, as the
// scripts use it). Its Awake starts the Steamworks stand-in client; while it lives, Initialized is true
// and each frame runs the Steam callbacks.
using Steamworks;
using UnityEngine;

public class SteamManager : MonoBehaviour
{
    private static SteamManager s_instance;
    private bool _initialized;

    public static bool Initialized
    {
        get { return s_instance != null && s_instance._initialized; }
    }

    private void Awake()
    {
        if (s_instance != null)
        {
            Destroy(gameObject);
            return;
        }
        s_instance = this;
        DontDestroyOnLoad(gameObject);
        _initialized = SteamAPI.Init();
    }

    private void Update()
    {
        if (_initialized)
            SteamAPI.RunCallbacks();
    }

    private void OnDestroy()
    {
        if (s_instance != this)
            return;
        s_instance = null;
        if (_initialized)
            SteamAPI.Shutdown();
        _initialized = false;
    }
}
