/*
 * Passes an animation-end call on to the GilgameshMissileProjectileView on this object or one of
 * its parents, logging an error and doing nothing when there is none.
 */
using Assets.Scripts.Scenes.Levels.Views.Weapons;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class TriggerOnAnimationStateEndOnParentBehaviour : MonoBehaviour
    {
        public void OnAnimationStateEnd()
        {
            var view = GetComponentInParent<GilgameshMissileProjectileView>();
            if (view == null)
            {
                Debug.LogError("Trying to access GilgameshMissileProjectileView without it existing.");
                return;
            }

            view.OnAnimationStateEnd();
        }
    }
}
