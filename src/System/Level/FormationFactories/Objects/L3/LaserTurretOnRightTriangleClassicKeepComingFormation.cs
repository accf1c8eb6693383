/*
 * Gives TurretsOnRightTriangleClassicKeepComingFormationBase its turret spawner. The constructor
 * passes 3 plus level-two firing, a spawn delay of 8 and a turret health multiplier of 4. The
 * overridden GetTurretFormation takes the turret from the injected AimingLaserTurretOnCenterRight
 * factory.
 */
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class LaserTurretOnRightTriangleClassicKeepComingFormation : TurretsOnRightTriangleClassicKeepComingFormationBase
    {
        public LaserTurretOnRightTriangleClassicKeepComingFormation() : base(3,new TurretsOnRightClassicKeepComingConfiguration
        {
            EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig,
            SpawnDelay = 8f,
            TurretHealthMultiplier = 4f
        })
        {
        }

        /// <summary>
        /// GetTurretFormation calls this directly, so it must be set first.
        /// </summary>
        [Inject]
        public AimingLaserTurretOnCenterRight AimingLaserTurretOnCenterRight { get; set; }

        protected override IFormationSpawner GetTurretFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            return AimingLaserTurretOnCenterRight.CreateFormation(options, config);
        }
    }
}
