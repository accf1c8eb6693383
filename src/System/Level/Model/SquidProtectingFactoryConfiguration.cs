/*
 * Horizontal laser turret settings plus a separate firing configuration for the squid enemy.
 */
using Assets.Scripts.System.Modules.Weapons;

namespace Assets.Scripts.System.Level.Model
{
    public class SquidProtectingFactoryConfiguration : HorizontalLaserTurretsConfiguration
    {
        public EnemyFiringConfiguration SquidFiringConfiguration { get; set; }
    }
}
