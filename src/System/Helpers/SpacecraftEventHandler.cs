/*
 * Callback signature for handlers that receive a Spacecraft model.
 */
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Helpers
{
    public delegate void SpacecraftEventHandler(Spacecraft spacecraft);
}
