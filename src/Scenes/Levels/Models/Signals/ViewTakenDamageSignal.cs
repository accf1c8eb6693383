/*
 * A StrangeIoC signal passing a SpacecraftView and an int to its listeners.
 */
using Assets.Scripts.Scenes.Levels.Views;
using strange.extensions.signal.impl;

namespace Assets.Scripts.Scenes.Levels.Models.Signals
{
    public class ViewTakenDamageSignal : Signal<SpacecraftView, int>
    {
    }
}
