/*
 * Parameterless StrangeIoC Signal, declared as its own type so it can be bound and injected
 * separately.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.System.Common
{
    public class InitializerSignal : Signal
    { }
}
