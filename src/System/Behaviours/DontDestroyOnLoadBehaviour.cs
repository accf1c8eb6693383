/*
 * Keeps its game object alive across scene loads from Awake onward.
 */
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class DontDestroyOnLoadBehaviour : MonoBehaviour
    {
        private void Awake ()
        {
            DontDestroyOnLoad(transform.gameObject);
        }
    }
}
