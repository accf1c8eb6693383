// Stand-in for the Game Jolt API's UI Manager (GameJolt.UI): there is no Game Jolt service here; the
// scripts only look the component up under their Game Jolt object.
using UnityEngine;

namespace GameJolt.UI
{
    public class Manager : MonoBehaviour
    {
    }
}
