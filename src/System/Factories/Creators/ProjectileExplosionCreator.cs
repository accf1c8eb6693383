/*
 * Creates explosion objects with pooling on. The prefab is picked by appending the options'
 * ExplosionType to the explosions path.
 */
using Assets.Scripts.Scenes.Components.Fx;
using Assets.Scripts.System.Factories.Configurators.Model;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    /// <summary>
    /// Loads the explosion prefab that the options name.
    /// </summary>
    public class ProjectileExplosionCreator : GameObjectCreatorBase<ProjectileExplosionControllerView>
    {
        public ProjectileExplosionCreator()
        {
            // Turns on pooling in the base creator for explosions.
            PoolObjects = true;
        }

        public override GameObject Create(GameObjectCreatorParams param)
        {
            // param.Param must be ProjectileExplosionConfigOptions, or the as-cast gives null and
            // this throws. With ExplosionType "Small", the path is Explosions followed by "Small".
            var explosion = (param.Param as ProjectileExplosionConfigOptions).ExplosionType;
            return Create(Paths.PrefabResources.Explosions + explosion, param, "misc");
        }
    }
}
