/*
 * Head of the Homunculus, which grows a neck behind itself as it moves. It spawns neck segments
 * from a prefab at its starting point, each tied by a PositionJointNavigationModule to the
 * previous segment and the first one to the head, until the count passes MaxParts. It mirrors the
 * belly's Exploding flag, and when the belly explodes it kills the neck segments newest first
 * before exploding itself. While alive it opens its mouth and loops a fire sound whenever its
 * weapons module reports firing, and closes it when firing stops.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Behaviours;
using Assets.Scripts.System.Modules.Navigation;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Services;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Bosses
{
    public class HomunculusHeadView : HomunculusPartView
    {
        /// <summary>
        /// Cap on neck segments; it also sets the taper, since each segment's width is (MaxParts -
        /// count) / MaxParts.
        /// </summary>
        private const int MaxParts = 180;
        /// <summary>
        /// A new segment appears once the newest one has moved more than this far from the spawn
        /// point.
        /// </summary>
        private const float Distance = 0.04f;

        private GameObject _lastNeck;

        private Vector3 _spawnPosition;

        private Quaternion _initialRotation;

        private int _nrOfParts;


        private readonly List<SpriteRenderer> _necks = new List<SpriteRenderer>();
        private EnemyWeaponsModuleView _weaponModule;

        private Animator _animator;
        private HomunculusBelly _bellyInstance;

        private SpriteRenderer SpriteRenderer;
        private bool _isOpen;

        protected override void Start()
        {
            base.Start();
            SpriteRenderer = GetComponent<SpriteRenderer>();
            _lastNeck = gameObject;
            _spawnPosition = gameObject.transform.position;
            _initialRotation = gameObject.transform.rotation;

            // The first segment attaches to the head itself, because _lastNeck starts as this
            // object.
            var joint = CreateJoint();
            joint.RelativePosition = new Vector2(0, 0);
            _weaponModule = GetComponent<EnemyWeaponsModuleView>();
            _animator = GetComponent<Animator>();
            _bellyInstance = transform.parent.GetComponent<HomunculusBelly>();
        }

        protected override IEnumerator HitBlinking(SpriteRenderer sRenderer)
        {
            yield return base.HitBlinking(sRenderer);
        }

        private PositionJointNavigationModule CreateJoint()
        {
            var go = Instantiate(System.Storage.AssetBundleManager.Instance.LoadPrefab("mainassets", "Spacecrafts/Bosses/Homunculus/HomunculusHeadNeck"), _spawnPosition, _initialRotation);
            go.AddParent(gameObject.transform.parent.gameObject);

            var joint = go.GetComponent<PositionJointNavigationModule>();

            _nrOfParts += 1;
            var maxAngle = 1;

            // Example: the first segment has width 179/180, about 0.99; the ninetieth has 0.5.
            go.transform.localScale = new Vector3((MaxParts - _nrOfParts) / (float)MaxParts, 1, 1);

            joint.MinAngle = -maxAngle;
            joint.MaxAngle = maxAngle;

            ConfigureNeckPart(joint);

            var sprRenderer = go.GetComponent<SpriteRenderer>();

            // Only a lost spacecraft's neck copies the head's material.
            if (Spacecraft.IsLostSpacecraft)
            {
                sprRenderer.material = SpriteRenderer.material;
            }

            _necks.Add(sprRenderer);
            // As the new _lastNeck, this segment takes the next joint and becomes the one measured
            // by the distance check.
            _lastNeck = go;

            return joint;
        }

        private void ConfigureNeckPart(PositionJointNavigationModule joint)
        {
            joint.AttachedObject = _lastNeck.gameObject;
        }

        private void Update()
        {
            if (Exploding)
            {
                return;
            }

            // The head explodes together with the belly, found on the parent object in Start.
            Exploding = _bellyInstance.Exploding;

            if (Exploding)
            {
                StartCoroutine(StartExploding());
            }

            HandleHeadVisual();

            // Growth stops once the count passes MaxParts.
            if (_nrOfParts > MaxParts)
            {
                return;
            }

            var distance = Vector2.Distance(_spawnPosition, _lastNeck.transform.position);

            if (distance > Distance)
            {
                CreateJoint();
            }
        }

        private IEnumerator StartExploding()
        {
            // Reversed so the newest segment, farthest along the chain from the head, dies first,
            // 0.005 s apart.
            var necks = _necks.ToList();
            necks.Reverse();
            Destroy(GetComponent<LookAtBehaviour>());
            Destroy(GetComponent<System.Modules.Weapons.EnemyWeaponsModuleView>());

            foreach (var spriteRenderer in necks)
            {
                spriteRenderer.gameObject.GetComponent<Animator>().SetTrigger("isDead");

                yield return new WaitForSeconds(0.005f);
            }

            // Runs the part explosion, which sets Exploding again and may wait ExplodingWaitTime.
            base.Explode();
        }

        private void HandleHeadVisual()
        {
            if (_weaponModule == null)
            {
                return;
            }

            // _isOpen makes each branch run only once per change, so the trigger and sounds are
            // not repeated every frame.
            if (_weaponModule.AiIsFiringSimple() && !_isOpen)
            {
                _animator.SetTrigger("Opening");
                AudioService.PlayMiscSound(MiscSound.HomunculusStoneFire);
                // The looping sound is keyed by this object's hash code, so StopUnique below stops
                // only this head's loop.
                AudioService.PlayUnique(MiscSound.HomunculusStoneFire, GetHashCode().ToString(),
                    new UniqueAudioConfig {Loop = true, SourceGameObject = gameObject});
                _isOpen = true;
            }

            if (!_weaponModule.AiIsFiringSimple() && _isOpen)
            {
                AudioService.StopUnique(MiscSound.HomunculusStoneFire, GetHashCode().ToString());
                _animator.SetTrigger("Close");
                _isOpen = false;
            }
        }
    }
}
