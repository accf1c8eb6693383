/*
 * Spawns effect icons of a chosen type at random points around a parent object, one per frame.
 * MaxIcons limits how many are spawned: each frame uses one, and spawning stops at zero. With the
 * default of -1, decrementing never reaches zero, so spawning continues every frame. AddFx
 * attaches and configures the component on the parent in one call. The icons inherit this object's
 * tag and layer.
 */
namespace Assets.Scripts.Scenes.Components.Fx
{
    using global::System;

    using Assets.Scripts.IOToolkit.Views;
    using Assets.Scripts.System.Controllers;
    using Assets.Scripts.System.Factories;
    using Assets.Scripts.System.Factories.Configurators.Model;

    using UnityEngine;

    public class FxControllerView : LifetimeAwareViewBase
    {
        public FxBehaviours FxBehaviour = FxBehaviours.Radial;

        public FxControllerView()
        {
            Radius = 0.3f;
            Lifetime = -1f;
            MaxIcons = -1;
        }

        [Inject]
        public GameObjectController GameObjectController { get; set; }
        
        public Type FxType { get; set; }

        public GameObject Parent { get; set; }

        public float Radius { get; set; }

        public int MaxIcons { get; set; }

        private void Update()
        {
            // MaxIcons reaches 0 only from a positive start. Example: 3 gives spawns on three
            // frames and then nothing more.
            if(MaxIcons == 0)
                return;
            MaxIcons--;
            // The offset is random within a disc of Radius, which is 0.3 by default, around the
            // parent's position.
            var circle = UnityEngine.Random.insideUnitCircle * Radius;
            GameObjectController.Instantiate(FxType, new GameObjectCreatorParams
            {
                Name = FxType.Name,
                Parent = Parent,
                Position = Parent.transform.position + (Vector3)circle,
                Rotation = Quaternion.identity,
                Tag = transform.tag,
                Layer = LayerMask.LayerToName(transform.gameObject.layer),
                Param = new FxIconConfigOptions {Behaviours = FxBehaviour}
            });
        }

        public static FxControllerView AddFx<T>(GameObject parent, FxBehaviours fxBehaviour, float lifetime = -1f,
            int nrOfIcons = -1)
        {
            // Adding the component runs the constructor defaults first. The values passed in then
            // replace them, including a lifetime of -1 and an icon count of -1.
            var fxComponent = parent.AddComponent<FxControllerView>();
            fxComponent.FxBehaviour = fxBehaviour;
            fxComponent.Parent = parent;
            fxComponent.FxType = typeof(T);
            fxComponent.Lifetime = lifetime;
            fxComponent.MaxIcons = nrOfIcons;
            return fxComponent;
        }
    }
}
