/*
 * Builds a composite of a laser-turret formation on the right side and a second laser turret at
 * center-right. Each CreateFormation call builds fresh child spawners from the two injected
 * factories.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.FormationFactories.Objects.L6;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class Aiming2Laser1CannonOnRightSide : FormationFactoryBase<FormationConfiguration>
    {
        [Inject]
        public AimingLaser2TurretOnCenterRight AimingLaser2TurretOnCenterRight { get; set; }
        [Inject]
        public Aiming3LaserTurretsOnRightSideEasy Aiming3LaserTurretsOnRightSideEasy { get; set; }

        public Aiming2Laser1CannonOnRightSide() : base(3)
        {
        }

        /// <summary>
        /// Both children get the same options and config unchanged. The list order is the order in
        /// which they are handed to the composite.
        /// </summary>
        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            var spawners = new List<IFormationSpawner>
                            {
                                this.Aiming3LaserTurretsOnRightSideEasy.CreateFormation(options, config),
                                this.AimingLaser2TurretOnCenterRight.CreateFormation(options, config)
                            };
            // A single delay of 0f is passed, where DebrisAndKamikazesFromRightFormation passes a
            // list of delays.
            return new FormationSpawnComposite(0f, spawners);
        }
    }
}
