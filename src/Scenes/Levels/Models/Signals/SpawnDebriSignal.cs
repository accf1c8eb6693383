/*
 * A StrangeIoC signal whose listeners receive a single string argument.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.Scenes.Levels.Models.Signals
{
    public class SpawnDebriSignal : Signal<string>
    {
    }
}
