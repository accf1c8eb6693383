/*
 * Signal of a spacecraft view and a game object whose DoDispatch override does no work of its own.
 */
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Slam;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Models.Signals
{
    public class CollisionSignal : IoSignal<SpacecraftView, GameObject>
    {
        protected override void DoDispatch(SpacecraftView damageInfo, GameObject dealthByPlayer)
        {
        }
    }
}
