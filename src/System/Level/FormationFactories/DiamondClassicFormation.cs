/*
 * Defines two V formations with a ship at the center that differ in one detail. Besides what the
 * base builds, each adds a ship of another model and a copy of the center ship, placed farther
 * right along the middle spawn line. In the second formation, the added ship of the other model is
 * made to look at the player.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts.System.Level.FormationFactories
{
    public class DiamondClassicFormation : SpacecraftOnCenterOfVFormationBase
    {
        public DiamondClassicFormation() : base(FormationHelpers.NoLevel, new SpacecraftOnCenterVFormationConfiguration {
            NumberOfShips = 5,
            EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig,
            EnemyModel = EnemyModel.Simple,
            EnemySubModel = EnemySubModel.Classic,
            Speed = 3
        })
        {
        }

        protected override IEnumerable<Spacecraft> GetRestOfFormation(Spacecraft formationSpacecraft, LevelGenerationOptions options)
        {
            // The extra ship must be a different model from the center ship, while the copy is
            // fetched again by the center ship's name.
            var spacecraft = GetSpacecraftDifferentOf(formationSpacecraft, options, Configuration.EnemyModel);
            var spacecraftOnCenterCopy = SpacecraftController.GetNewSpacecraft(formationSpacecraft.Name);
            var offset = 3f;
            // Both ships start to the right of the middle spawn point: the other ship 3 units out,
            // and the copy at 3 + Xoffset = 4.5 units, so the copy sits farther right.
            spacecraft.EnemyConfiguration.Path = GetPathing(ScreenHelpers.MiddleRightSpawnPoint + UnityEngine.Vector2.right * offset);
            spacecraftOnCenterCopy.EnemyConfiguration.Path = GetPathing(ScreenHelpers.MiddleRightSpawnPoint + UnityEngine.Vector2.right * (offset + Xoffset));
            // Only the other-model ship gets its speed set here; the copy keeps whatever speed it
            // was created with.
            spacecraft.Speed = formationSpacecraft.Speed;
            return new[]{spacecraftOnCenterCopy, spacecraft};
        }
    }

    public class DiamondClassicWithLookAtInCenterFormation : SpacecraftOnCenterOfVFormationBase
    {
        public DiamondClassicWithLookAtInCenterFormation() : base(FormationHelpers.NoLevel, new SpacecraftOnCenterVFormationConfiguration {
            NumberOfShips = 5,
            EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig,
            EnemyModel = EnemyModel.Simple,
            EnemySubModel = EnemySubModel.Classic,
            Speed = 3
        })
        {
        }

        protected override IEnumerable<Spacecraft> GetRestOfFormation(Spacecraft formationSpacecraft, LevelGenerationOptions options)
        {
            var spacecraft = GetSpacecraftDifferentOf(formationSpacecraft, options, Configuration.EnemyModel);
            var spacecraftOnCenterCopy = SpacecraftController.GetNewSpacecraft(formationSpacecraft.Name);
            var offset = 3f;
            spacecraft.EnemyConfiguration.Path = GetPathing(ScreenHelpers.MiddleRightSpawnPoint + UnityEngine.Vector2.right * offset);
            spacecraftOnCenterCopy.EnemyConfiguration.Path = GetPathing(ScreenHelpers.MiddleRightSpawnPoint + UnityEngine.
                                                                        Vector2.right * (offset + Xoffset));
            // Only the other-model ship turns to face the player; the center copy's rotation is
            // left as created.
            spacecraft.EnemyConfiguration.Rotation = new RotationBehaviour { LookAtPlayer = true };
            spacecraft.Speed = formationSpacecraft.Speed;
            return new[]{spacecraftOnCenterCopy, spacecraft};
        }
    }
}
