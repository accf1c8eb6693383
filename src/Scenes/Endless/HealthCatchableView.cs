/*
 * Pickup that heals the player by a fraction of maximum health and spawns a ring of healing icons
 * around the ship. Its label comes from the "health" resource string.
 */
namespace Assets.Scripts.Scenes.Endless
{
    using global::System.Collections.Generic;
    using global::System.Reflection;
    using Assets.Scripts.IOToolkit.Resources;
    using Assets.Scripts.IOToolkit.Views;
    using Assets.Scripts.Scenes.Levels.Models;
    using Assets.Scripts.Scenes.Levels.Views;
    using Assets.Scripts.Scenes.Levels.Views.FX;
    using Assets.Scripts.System.Controllers;
    using Assets.Scripts.System.Factories;
    using Assets.Scripts.System.Factories.Configurators.Model;
    using Assets.Scripts.Unity.Helpers;
    using UnityEngine;

    public class HealthCatchableView : CatchableView
    {
        [Inject]
        public SpacecraftMapper SpacecraftMapper { get; set; }

        /// <summary>
        /// Fraction of MaxHealth added per catch: with the default 0.1, a ship with MaxHealth 200
        /// gains 20 health.
        /// </summary>
        public float InitialPercentage = 0.1f;

        protected override void Start()
        {
            this.DisplayName = ResourceManager.GetString("health");
            base.Start();
        }

        public override void Catch()
        {
            SpacecraftView playerView = this.SpacecraftMapper.Player;
            // False when no player view is mapped or the view has been destroyed; in that case
            // only the pickup is destroyed.
            if (playerView)
            {
                float health = playerView.Spacecraft.MaxHealth.Value * this.InitialPercentage;

                playerView.Spacecraft.Health = health + playerView.Spacecraft.Health;

                this.SpawnIcon<HealingIconView>();
            }

            base.Catch();
        }

        private void SpawnIcon<T>() where T : ViewBase
        {
            SpacecraftView player = this.SpacecraftMapper.Player;
            // Thirty icons at 12-degree steps form one full 360-degree ring 1.3 units from the
            // player; for example, idx 15 is at 180 degrees, directly to the player's left.
            for (int idx = 0; idx < 30; idx++)
            {
                Quaternion rotation = Quaternion.AngleAxis(idx * 12f, Vector3.forward);
                Vector3 loc = rotation * new Vector3(1.3f, 0, 0);
                // Each icon gets a random spin and the player's tag and layer, and fades toward
                // the player's transform.
                GameObjectController.Instance.Instantiate<T>(new GameObjectCreatorParams
                {
                    Name = typeof(T).Name,
                    Position = player.transform.position + loc,
                    Rotation = Quaternion.Euler(0, 0, RandomHelpers.Range(-180, 180)),
                    Tag = player.transform.tag,
                    Layer = LayerMask.LayerToName(player.transform.gameObject.layer),
                    Param = new FxIconConfigOptions()
                    {
                        Behaviours = FxBehaviours.FadeToTarget,
                        Target = player.transform
                    }
                });
            }
        }
    }
}
