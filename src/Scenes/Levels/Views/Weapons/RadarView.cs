/*
 * Cone-shaped polygon trigger built from the Radar model after an optional delay, whose Enabled
 * flag also toggles the GameObject and moves it between the UI layer and the player or enemy
 * projectile layer. Only objects named Player qualify for trigger-stay dispatch, trigger-enter is
 * refused, and the stay handler here is empty.
 */
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.Unity.Helpers;
using System.Collections;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Weapons
{
    [RequireComponent(typeof(PolygonCollider2D))]
    public class RadarView : CollisionAwareView
    {
        private PolygonCollider2D _radar;
        public GameObject Target;
        public System.Models.Weapons.Radar Radar { get; set; }

        private bool _enabled;
        public bool Enabled
        {
            get
            {
                return _enabled;
            }

            set
            {
                _enabled = value;
                gameObject.SetActive(value);
                // The layer depends on the tag at this moment; Start copies the parent's tag, so
                // setting Enabled earlier uses whatever tag the object had.
                gameObject.layer = !_enabled ? LayerMask.NameToLayer("UI") :
                                                       gameObject.tag == "Player" ?
                                                            LayerMask.NameToLayer("PlayerProjectiles") : LayerMask.NameToLayer("EnemyProjectiles");
            }
        }

        protected override void Awake()
        {
            base.Awake();
            _radar = GetComponent<PolygonCollider2D>();
        }

        /// <summary>
        /// Called before first execution of any Update method
        /// </summary>
        protected override void Start()
        {
            tag = transform.parent.tag;
        }

        /// <summary>
        /// Set points to polygon collider
        /// </summary>
        public void Setup(Radar radar)
        {
            // Activating first matters because Unity cannot start a coroutine on an inactive
            // GameObject. Radar keeps its old value until StartRadar runs.
            Enabled = true;
            Target = null;
            if (radar.ActivationDelay == 0)
            {
                StartRadar(radar);
            }
            else
            {
                StartCoroutine(WaitAndStartRadar(radar));
            }
        }

        private IEnumerator WaitAndStartRadar(Radar radar)
        {
            yield return new WaitForSeconds(radar.ActivationDelay);
            StartRadar(radar);
        }

        private void StartRadar(System.Models.Weapons.Radar radar)
        {
            float angle = radar.Angle * Mathf.Deg2Rad * 0.5f;
            Vector2[] path = new Vector2[7];

            path[0] = new Vector2(0, 0);
            path[6] = new Vector2(0, 0);

            for (var i = 1; i < 6; i++)
            {
                // Points use (sin, cos), so angles are measured from local +y, with multipliers 1,
                // 0.5, 0, -0.5, -1 on the half-angle: Angle 90 and Range 4 give (2.83,2.83),
                // (1.53,3.70), (0,4) and their mirrors.
                path[i] = new Vector2(radar.Range * Mathf.Sin(angle * (1 - 0.5f * (i - 1))), radar.Range * Mathf.Cos(angle * (1 - 0.5f * (i - 1))));
            }

            Radar = radar;
            _radar.SetPath(0, path);
        }

        public override bool CanDispatchOnTriggerStayCollision(GameObject go)
        {
            return go.name == "Player";
        }

        public override bool CanDispatchOnTriggerEnterCollision(GameObject go) => false;

        protected override void OnTriggerStay2D(Collider2D otherCollider2D)
        {
        }
    }
}
