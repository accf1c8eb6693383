/*
 * Shows the game version followed by the platform name in the Text component it requires, set once
 * on Start.
 */
using Assets.Scripts.System.Behaviours;
using Assets.Scripts.System.PlatformBuild.Platforms;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.MainMenu.Views
{
    [RequireComponent(typeof(Text))]
    public class VersionScript : ComponentMonoBehaviour<Text>
    {
        protected override void Start()
        {
            base.Start();
            Component.text = string.Format("{0} {1}", GameLifecycleBehavior.Version, GameConstants.PlatformName);
        }
    }
}
