/*
 * Gives TurretsOnRightTriangleClassicKeepComingFormationBase its turret spawner. The constructor
 * passes 3, level-two firing, a spawn delay of 8 and a turret health multiplier of 4. The
 * overridden GetTurretFormation builds the turret from the injected
 * Aiming2Missile1Homing1TurretsOnRightSide factory.
 */
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class MissileCannonTurretOnRightTriangleClassicKeepComingFormation: TurretsOnRightTriangleClassicKeepComingFormationBase
    {
        public MissileCannonTurretOnRightTriangleClassicKeepComingFormation() : base(3,new TurretsOnRightClassicKeepComingConfiguration
        {
            EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig,
            SpawnDelay = 8f,
            TurretHealthMultiplier = 4f
        })
        {
        }

        /// <summary>
        /// GetTurretFormation calls this directly, so it must be injected before the turret is
        /// requested.
        /// </summary>
        [Inject]
        public Aiming2Missile1Homing1TurretsOnRightSide Aiming2Missile1Homing1TurretsOnRightSide { get; set; }

        protected override IFormationSpawner GetTurretFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            return Aiming2Missile1Homing1TurretsOnRightSide.CreateFormation(options, config);
        }
    }
}
