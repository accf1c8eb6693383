/*
 * Configures AttracterOnCenterOfDebrisVFormationBase with 4 and a V of seven Debris enemies of
 * sub-model DesertedDebris. They move at speed 2 with level-four firing; the base does the
 * building.
 */
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Modules.Weapons;
namespace Assets.Scripts.System.Level.FormationFactories.Objects.L4
{
    public class AttracterOnCenterOfDebrisVFormationEasy: AttracterOnCenterOfDebrisVFormationBase
    {
        public AttracterOnCenterOfDebrisVFormationEasy() : base(4,new SpacecraftOnCenterVFormationConfiguration
        {
            EnemyModel = EnemyModel.Debris,
            EnemySubModel = EnemySubModel.DesertedDebris,
            NumberOfShips = 7,
            Speed = 2,
            EnemyFiringConfiguration = FormationConfiguration.LevelFourFiringConfig
        })
        {
        }
    }
}
