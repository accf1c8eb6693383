/*
 * Callback signature for handlers that receive a Wave model.
 */
using Assets.Scripts.System.Models.Waves;

namespace Assets.Scripts.System.Helpers
{
    public delegate void WaveEventHandler(Wave wave);
}
