/*
 * Links this view at Start to the SpacecraftView on its own object or the nearest parent that has
 * one.
 */
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Behaviours;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views
{
    public class OneHitKillView : ViewBase
    {
        public SpacecraftView SpacecraftView { get; set; }

        protected override void Start()
        {
            base.Start();
            SpacecraftView = GetComponentInParent<SpacecraftView>();
        }
    }
}
