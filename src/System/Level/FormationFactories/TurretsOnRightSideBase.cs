using System.Linq;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories
{
    /// <summary>
    /// NumberOfSpacecrafts turrets of the type Turret, spread in a column on the right side up to
    /// MaxY of the world height; they fly in and stay.
    /// </summary>
    public abstract class TurretsOnRightSideBase : SpacecraftsOnRightSideBase
    {
        protected TurretsOnRightSideBase(int minLevel) : base(minLevel)
        {
            Configuration = new FormationConfiguration
            {
                EnemyFiringConfiguration = FormationConfiguration.LevelFourPointFiveFiringConfig
            };
        }

        public TurretName Turret { get; set; }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            var turret = CreateNewSpacecraftsOf(Turret.ToString(), 1).First();
            var turrets = GetStaticSpacecraftsOnTheRightSide(turret, NumberOfSpacecrafts, MaxY);
            // All turrets appear together.
            return new SpawnAllAtOnceFormationSpawner(turrets, 0f);
        }
    }
}
