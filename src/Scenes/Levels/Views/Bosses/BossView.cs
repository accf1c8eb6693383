/*
 * A collision-aware view that lets trigger-stay collisions be dispatched for any game object.
 */
using Assets.Scripts.IOToolkit.Views;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Bosses
{
    public class BossView : CollisionAwareView
    {
        public override bool CanDispatchOnTriggerStayCollision(GameObject go)
        {
            return true;
        }
    }
}
