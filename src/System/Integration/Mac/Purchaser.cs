/*
 * MonoBehaviour with no members, so attaching it to a game object adds no behaviour.
 */
using UnityEngine;

namespace Assets.Scripts.System.Integration.Mac {
    public class Purchaser : MonoBehaviour {
        
    }
}
