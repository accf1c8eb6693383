/*
 * Callback signature for handlers that receive a SpacecraftView.
 */
using Assets.Scripts.Scenes.Levels.Views;

namespace Assets.Scripts.System.Helpers
{
    public delegate void SpacecraftViewEventHandler(SpacecraftView view);
}
