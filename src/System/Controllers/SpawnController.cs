/*
 * Builds each object through GameObjectController.Instantiate, passing a GameObjectCreatorParams
 * with name, parent, pose, tag, layer and an options object for the new view. It then sets on the
 * view whatever the options do not carry. All spacecraft spawns share SpawnSpacecraft, which finds
 * the view on the created object or its children and registers it with its model. Many spawns read
 * SpacecraftMapper.Player at call time and copy it into options or fields, so SpawnPlayer must run
 * first or they keep whatever Player held then. Interface bars go under the level canvas found
 * from ContextView.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Scenes.Components.Elements;
using Assets.Scripts.Scenes.Endless;
using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.Scenes.Levels.Models.Bosses.Babushkas;
using Assets.Scripts.Scenes.Levels.Ui;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.Scenes.Levels.Views.Bosses;
using Assets.Scripts.Scenes.Levels.Views.Weapons;
using Assets.Scripts.System.Behaviours;
using Assets.Scripts.System.Factories;
using Assets.Scripts.System.Factories.Configurators.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Bosses;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Modules.Navigation;
using Assets.Scripts.System.Modules.Spawn;
using Assets.Scripts.System.Modules.Weapons;
using UnityEngine;

namespace Assets.Scripts.System.Controllers
{
    /// <summary>
    /// Puts the level's objects on screen through the GameObjectController: the player, enemies,
    /// bosses and their parts, projectiles, shields, effects and catchables. Every spacecraft it
    /// spawns, an enemy's drones aside, is mapped to its view in the SpacecraftMapper.
    /// </summary>
    public class SpawnController
    {
        /// <summary>
        /// The tag of the player's side; SpawnWeapon and SpawnDrone compare against it to pick
        /// projectile and drone layers.
        /// </summary>
        private const string PlayerTag = "Player";
        private const string EnemyTag = "Enemy";

        [Inject]
        public GameObjectController GameObjectController { get; set; }

        [Inject]
        public SpacecraftMapper SpacecraftMapper { get; set; }

        [Inject]
        public ContextViewBase ContextView { get; set; }

        #region Spacecrafts

        /// <summary>
        /// The player's ship faces right (turned -90 about z), toward what comes.
        /// </summary>
        public SpacecraftView SpawnPlayer(Spacecraft spacecraft)
        {
            // Spawns at the origin with no parent, tagged Player on the Player layer, and is
            // mapped like any spacecraft.
            var view = SpawnSpacecraft<SpacecraftView>(spacecraft, new PlayerSpacecraftViewConfigOptions { Spacecraft = spacecraft },
                                                       Vector3.zero, Quaternion.Euler(0, 0, -90), null, PlayerTag, "Player");
            // The ship grows or shrinks to its model's Scale, which the perks set.
            view.gameObject.AddComponent<SpacecraftScaleBehaviour>().Spacecraft = spacecraft;
            // Set after the view is mapped; enemies, weapons and boss parts spawned later copy
            // this reference.
            SpacecraftMapper.Player = view;
            return view;
        }

        /// <summary>
        /// Enemies spawn unparented, with the Enemy tag on the Enemies layer.
        /// </summary>
        public SpacecraftView SpawnEnemy(Spacecraft spacecraft)
        {
            var position = GetStartingPoint(spacecraft);
            var configuration = spacecraft.EnemyConfiguration;
            // An enemy without configuration spawns at the origin, unrotated.
            var rotation = configuration == null ? Quaternion.identity : configuration.Quaternion;
            return SpawnSpacecraft<SpacecraftView>(spacecraft, new EnemySpacecraftViewConfigOptions { Spacecraft = spacecraft },
                                                   position, rotation, null, EnemyTag, "Enemies");
        }

        /// <summary>
        /// A doll carries the next stage's dolls, which it releases as it dies; the first doll
        /// brings the view that keeps the whole boss's health.
        /// </summary>
        public BabushkaView SpawnBabuhska(Babushka babushka)
        {
            var view = SpawnBoss<BabushkaView>(babushka, new BabushkaViewConfigOptions { Babushka = babushka });
            // Every weapons module anywhere under the doll gets the boss model and the current
            // player view.
            foreach (var module in view.GetComponentsInChildren<BabushkaWeaponsModuleViewBase>())
            {
                module.Babushka = babushka;
                module.PlayerView = SpacecraftMapper.Player;
            }
            // GetComponent looks only on the doll's root object, so a carrier module on a child is
            // not set up.
            var carrier = view.GetComponent<BabushkaCarrierModule>();
            if (carrier != null)
            {
                carrier.ModelList = babushka.SpawningSpacecrafts;
                carrier.Initialize(babushka);
            }
            // Only the first stage creates the main view, under the context object. The cast
            // throws InvalidCastException if the main doll's BossData is of another type.
            if (babushka.CurrentStage == 0)
            {
                var main = new GameObject("BabushkaMain");
                main.transform.SetParent(ContextView.transform, false);
                main.AddComponent<BabushkaMainView>().BossData = (BabushkaBossData)babushka.MainBabushka.BossData;
            }
            return view;
        }

        public BallyView SpawnBally(Bally bally)
        {
            // Needs nothing beyond the generic enemy options.
            return SpawnBoss<BallyView>(bally, new EnemySpacecraftViewConfigOptions { Spacecraft = bally });
        }

        public MirrorView SpawnMirror(Mirror mirror)
        {
            // The mirror copies the player's ship, and looks it up from its Start. It sits under a
            // holder of its own, which it destroys along with itself.
            var holder = new GameObject("Mirror");
            // Parented with worldPositionStays false, so the holder takes the context's transform
            // as its frame.
            holder.transform.SetParent(ContextView.transform, false);
            var view = SpawnSpacecraft<MirrorView>(mirror, new EnemySpacecraftViewConfigOptions { Spacecraft = mirror },
                                                   GetStartingPoint(mirror), Quaternion.identity, holder, EnemyTag, "Enemies");
            view.Player = SpacecraftMapper.Player;
            return view;
        }

        public GilgameshView SpawnGilgamesh(Gilgamesh gilgamesh)
        {
            var view = SpawnBoss<GilgameshView>(gilgamesh, new EnemySpacecraftViewConfigOptions { Spacecraft = gilgamesh });
            view.Gilgamesh = gilgamesh;
            // View and model point at each other, so either side can reach the other.
            gilgamesh.GilgameshView = view;

            // The prefab holds the weapons of the visible boss first, then those of the invisible
            // one; with a single module both states fire through it.
            var modules = view.GetComponentsInChildren<GilgameshWeaponsModuleView>();
            // With two modules, the first is the visible one and the last the invisible one; with
            // none, both stay unset.
            if (modules.Length > 0)
            {
                view.VisibleWeaponsModule = gilgamesh.VisibleWeaponsModuleView = modules[0];
                view.InvisibleWeaponsModule = gilgamesh.InvisibleWeaponsModuleView = modules[modules.Length - 1];
            }
            return view;
        }

        public HomunculusView SpawnHomunculus(Homunculus homunculus)
        {
            // The player view travels in the options instead of being set on the view afterward.
            return SpawnBoss<HomunculusView>(homunculus, new HomunculusViewConfigOptions
                                                         {
                                                             Spacecraft = homunculus,
                                                             PlayerView = SpacecraftMapper.Player
                                                         });
        }

        /// <summary>
        /// Returns the part view's GameObject, not the view itself.
        /// </summary>
        public GameObject SpawnHomunculusPart(Homunculus homunculus, HomunculusPart part, GameObject parent,
                                              Vector3 position, Quaternion rotation)
        {
            // Each part is a mapped spacecraft of its own, placed under the given parent at the
            // given pose.
            var view = SpawnSpacecraft<HomunculusPartView>(part, new HomunculusViewConfigOptions
                                                                 {
                                                                     Spacecraft = part,
                                                                     HomunculusPart = part,
                                                                     PlayerView = SpacecraftMapper.Player
                                                                 },
                                                           position, rotation, parent, EnemyTag, "Enemies");
            return view.gameObject;
        }

        public HomunculusArmView SpawnHomunculusArm(GameObject parent, bool isAttackArm, Vector3 position, float rotation,
                                                    float wiggleTime, float lifetime)
        {
            // An arm is not a spacecraft, so it bypasses SpawnSpacecraft and is never put in the
            // mapper; the rotation is given in degrees about z.
            var o = GameObjectController.Instantiate<HomunculusArmView>(new GameObjectCreatorParams
                                                                        {
                                                                            Name = "HomunculusArm",
                                                                            Parent = parent,
                                                                            Position = position,
                                                                            Rotation = Quaternion.Euler(0, 0, rotation),
                                                                            Tag = EnemyTag,
                                                                            Layer = "Enemies"
                                                                        });
            // Assigning transform.parent keeps the world position, so the arm stays where it was
            // placed.
            o.transform.parent = parent.transform;
            // The view is read from the root object only.
            var arm = o.GetComponent<HomunculusArmView>();
            arm.IsAttackArm = isAttackArm;
            arm.WigglingEffectTime = wiggleTime;
            arm.Lifetime = lifetime;
            // The arm targets the player view current at spawn time.
            arm.TargetSpacecraft = SpacecraftMapper.Player;
            return arm;
        }

        public SpaceWinnerView SpawnSpaceWinner(SpaceWinner winner, Vector3 position)
        {
            // The boss itself spawns unparented at the given position, not at a configured
            // starting point.
            var view = SpawnSpacecraft<SpaceWinnerView>(winner, new EnemySpacecraftViewConfigOptions { Spacecraft = winner },
                                                        position, Quaternion.identity, null, EnemyTag, "Enemies");
            view.SpaceWinner = winner;

            // Each chain's parts spawn under the boss, head first, each one joined to the part before it.
            foreach (var worm in winner.Worms)
            {
                // previous is reset for every chain, so the first part of a chain is never
                // attached to the last part of the chain before it.
                SpaceWinnerPartView previous = null;
                foreach (var part in worm)
                {
                    // Every part starts at the boss position under the boss object; with no old
                    // view, nothing leaves the mapper.
                    var partView = SpawnSpaceWinnerPart(part, null, view, position, Quaternion.identity);
                    // WinnerParts ends up holding every chain's parts, chain by chain, head first.
                    view.WinnerParts.Add(partView);
                    if (previous != null)
                    {
                        partView.AttachTo(previous);
                    }
                    previous = partView;
                }
            }
            return view;
        }

        /// <summary>
        /// Replaces a live part: the new view spawns under winnerView in the old one's place.
        /// </summary>
        public SpaceWinnerPartView SpawnSpaceWinnerPart(SpaceWinnerPart part, SpaceWinner winner,
                                                        SpaceWinnerPartView oldView, SpaceWinnerView winnerView)
        {
            // The replacement takes the old view's current world position and rotation.
            var transform = oldView.transform;
            return SpawnSpaceWinnerPart(part, oldView, winnerView, transform.position, transform.rotation);
        }

        /// <summary>
        /// The new view takes the old one's place in the mapper; a head chases the player's ship.
        /// </summary>
        private SpaceWinnerPartView SpawnSpaceWinnerPart(SpaceWinnerPart part, SpaceWinnerPartView oldView,
                                                         SpaceWinnerView winnerView, Vector3 position, Quaternion rotation)
        {
            // The old view leaves the mapper before the new one is added, so a part is never
            // mapped twice. The old view is not destroyed here but handed on in the options.
            if (oldView != null && SpacecraftMapper.ContainsKey(oldView))
            {
                SpacecraftMapper.Remove(oldView);
            }
            var view = SpawnSpacecraft<SpaceWinnerPartView>(part, new SpaceWinnerViewConfigOptions
                                                                  {
                                                                      Spacecraft = part,
                                                                      NewPart = part,
                                                                      OldView = oldView,
                                                                      WinnerView = winnerView
                                                                  },
                                                            position, rotation, winnerView.gameObject, EnemyTag, "Enemies");
            // Only parts whose prefab carries this module chase. The target is the player view
            // current now, and a null player throws here.
            var navigation = view.GetComponent<FollowTarget2NavigationModule>();
            if (navigation != null)
            {
                navigation.Spacecraft = part;
                navigation.Target = SpacecraftMapper.Player.transform;
            }
            return view;
        }

        /// <summary>
        /// The drone becomes a child of its owner, so it moves with the owner after spawning.
        /// </summary>
        public SpacecraftView SpawnDrone(Spacecraft drone, GameObject owner, float angle, DroneFiringConfiguration fireConfig,
                                         int projectileCount, int radial, int healingMultiplier, float distance)
        {
            // The owner's tag decides the side: the drone takes that tag, goes on Drones or
            // DronesEnemy, and is mapped only when the owner is the player.
            var isPlayer = owner.tag == PlayerTag;
            var rotation = Quaternion.Euler(0, 0, angle);
            // The offset is Vector3.up turned by angle about world z and scaled by distance; the
            // owner's own rotation is ignored. E.g. angle 90 and distance 2 put the drone 2 units
            // to the owner's left.
            var position = owner.transform.position + rotation * Vector3.up * distance;
            var view = SpawnSpacecraft<SpacecraftView>(drone, new EnemySpacecraftViewConfigOptions { Spacecraft = drone },
                                                       position, rotation, owner, owner.tag,
                                                       isPlayer ? "Drones" : "DronesEnemy", isPlayer);
            // Drones get the same scale behaviour as the player's ship.
            view.gameObject.AddComponent<SpacecraftScaleBehaviour>().Spacecraft = drone;

            foreach (var module in view.GetComponentsInChildren<ControlledEnemyWeaponsModuleView>())
            {
                // Each weapons module anywhere under the drone gets the multiplier, the radial
                // factor and a repeating firing cycle that starts without delay.
                module.ProjectilesMultiplier = projectileCount;
                module.RadialFactor = radial;
                // A drone fires for TimeFiring seconds, then rests for TimeIdle.
                module.Configuration = new EnemyFiringConfiguration
                                       {
                                           FireSingle = false,
                                           InitialFireDelay = 0f,
                                           FirePeriod = fireConfig.TimeFiring,
                                           IdleTime = fireConfig.TimeIdle
                                       };
            }

            return view;
        }

        private T SpawnBoss<T>(Spacecraft boss, SpacecraftViewConfigOptions options) where T : SpacecraftView
        {
            // Bosses spawn unparented and unrotated at their starting point.
            return SpawnSpacecraft<T>(boss, options, GetStartingPoint(boss), Quaternion.identity, null, EnemyTag, "Enemies");
        }

        /// <summary>
        /// The start of the enemy's path, else its configured point.
        /// </summary>
        private static Vector3 GetStartingPoint(Spacecraft spacecraft)
        {
            var configuration = spacecraft.EnemyConfiguration;
            if (configuration == null)
            {
                return Vector3.zero;
            }
            // E.g. a path starting at (3, 1) wins over a Point of (0, 5); with no path, the spawn
            // is at (0, 5).
            return configuration.Path != null ? (Vector3)configuration.Path.StartingPoint : configuration.Point;
        }

        /// <summary>
        /// An enemy's drones are left out of the mapper: the enemy maps those that are to be hit.
        /// </summary>
        private T SpawnSpacecraft<T>(Spacecraft spacecraft, SpacecraftViewConfigOptions options, Vector3 position,
                                     Quaternion rotation, GameObject parent, string tag, string layer, bool map = true)
            where T : SpacecraftView
        {
            // The options object rides in Param for the created view; the object's name comes from
            // the model.
            var o = GameObjectController.Instantiate<T>(new GameObjectCreatorParams
                                                        {
                                                            Name = spacecraft.Name,
                                                            Parent = parent,
                                                            Position = position,
                                                            Rotation = rotation,
                                                            Tag = tag,
                                                            Layer = layer,
                                                            Param = options
                                                        });
            // The view may sit on the created object or on any child; GetComponentInChildren
            // checks the object itself first.
            var view = o.GetComponentInChildren<T>();
            // A view already mapped keeps its first model; map false skips registration.
            if (map && !SpacecraftMapper.ContainsKey(view))
            {
                SpacecraftMapper.Add(view, spacecraft);
            }
            return view;
        }

        #endregion

        #region Weapons

        /// <summary>
        /// Spawns one projectile of the weapon. With parentToSource the projectile is placed under
        /// the object that fired it.
        /// </summary>
        public GameObject SpawnWeapon(Weapon weapon, Vector3 position, Quaternion rotation, GameObject parent, string tag,
                                      ProjectileInformation information = null, bool parentToSource = true)
        {
            // Without parentToSource the projectile has no parent and does not move with the
            // shooter. Its layer follows the tag: PlayerProjectiles for the player's side and
            // EnemyProjectiles otherwise.
            var param = new GameObjectCreatorParams
                        {
                            Name = weapon.Projectile.Name,
                            Parent = parentToSource ? parent : null,
                            Position = position,
                            Rotation = rotation,
                            Tag = tag,
                            Layer = tag == PlayerTag ? "PlayerProjectiles" : "EnemyProjectiles"
                        };
            // Read once; every projectile kind gets the same player view in its options.
            var player = SpacecraftMapper.Player;

            // Each case pairs the weapon type with its own options class and view component; all
            // share the param built above.
            switch (weapon.Type)
            {
                case WeaponType.Cannon:
                    param.Param = new CannonViewConfigOptions { Weapon = weapon, Information = information, PlayerView = player };
                    return GameObjectController.Instantiate<CannonView>(param);
                case WeaponType.Laser:
                    // Lasers are always placed under the firing object, whatever parentToSource
                    // says.
                    param.Parent = parent;
                    param.Param = new LaserViewConfigOptions { Weapon = weapon, Information = information, PlayerView = player };
                    return GameObjectController.Instantiate<LaserProjectileView>(param);
                case WeaponType.Grenade:
                    param.Param = new GrenadeViewConfigOptions { Weapon = weapon, Information = information, PlayerView = player };
                    return GameObjectController.Instantiate<GrenadeView>(param);
                case WeaponType.Mine:
                    param.Param = new MineViewConfigOptions { Weapon = weapon, Information = information, PlayerView = player };
                    return GameObjectController.Instantiate<MineView>(param);
                case WeaponType.SpawnerGrenade:
                    // SpawnerGrenade also takes the weapon's projectile count and spawner pattern,
                    // and gets the player view under two option names.
                    param.Param = new SpawnerGrenadeViewConfigOptions
                                  {
                                      Weapon = weapon,
                                      Information = information,
                                      PlayerView = player,
                                      Player = player,
                                      ProjectilesCount = weapon.ProjectilesCount,
                                      SpawnerPattern = weapon.SpawnerPattern
                                  };
                    return GameObjectController.Instantiate<SpawnerGrenadeView>(param);
                // Any other weapon type spawns as a missile.
                default:
                    param.Param = new ProjectileViewConfigOptions { Weapon = weapon, Information = information, PlayerView = player };
                    return GameObjectController.Instantiate<MissileView>(param);
            }
        }

        public GameObject SpawnBlackHoleGrenade(SpacecraftView shooter, Weapon weapon, float lifetime, float damagePerTick)
        {
            // The grenade is not parented to the shooter and is marked as created by a feature
            // named BlackHole.
            var grenade = SpawnWeapon(weapon, shooter.transform.position, shooter.transform.rotation, shooter.gameObject,
                                      shooter.tag, new ProjectileInformation { CreatedByFeature = true, Creator = "BlackHole" }, false);
            // A black hole at scale 1 rides under the grenade and shares the shooter's tag.
            var blackHole = SpawnBlackHole(lifetime, damagePerTick, grenade, 1f);
            blackHole.tag = shooter.tag;
            return grenade;
        }

        #endregion

        #region Elements

        public GameObject SpawnShield(MirrorView mirror)
        {
            // A mirror gets the preset enemy shield options.
            return SpawnShield(mirror, ShieldViewConfigOptions.Enemy);
        }

        public GameObject SpawnShield(SpacecraftView spacecraftView, ShieldViewConfigOptions options)
        {
            // The shield is a child at the spacecraft's pose, with its tag and the name of its
            // layer.
            return GameObjectController.Instantiate<ShieldView>(new GameObjectCreatorParams
                                                                {
                                                                    Name = "Shield",
                                                                    Parent = spacecraftView.gameObject,
                                                                    Position = spacecraftView.transform.position,
                                                                    Rotation = spacecraftView.transform.rotation,
                                                                    Tag = spacecraftView.tag,
                                                                    Layer = LayerMask.LayerToName(spacecraftView.gameObject.layer),
                                                                    Param = options
                                                                });
        }

        public GameObject SpawnBlackHole(float lifetime, float damagePerSecond, GameObject parent, float scale)
        {
            // No layer or options are given; lifetime and damage are set on the view after
            // creation.
            var o = GameObjectController.Instantiate<BlackHoleView>(new GameObjectCreatorParams
                                                                    {
                                                                        Name = "BlackHole",
                                                                        Parent = parent,
                                                                        Position = parent.transform.position,
                                                                        Tag = parent.tag
                                                                    });
            o.transform.parent = parent.transform;
            // localScale is relative to the parent, so the final size also depends on the parent's
            // scale.
            o.transform.localScale = Vector3.one * scale;
            // GetComponent looks on the root, so the view must sit on the created object itself.
            var view = o.GetComponent<BlackHoleView>();
            view.Lifetime = lifetime;
            view.DamagePerSecond = damagePerSecond;
            return o;
        }

        public GameObject SpawnPointEffector(string[] layers, float forceMagnitude, EffectorForceMode2D forceMode, float radius,
                                             GameObject target)
        {
            // The effector takes the target's tag and layer; GetMask combines the layer names into
            // one bit mask of the layers it pushes.
            var o = GameObjectController.Instantiate<PointEffectorView>(new GameObjectCreatorParams
                                                                        {
                                                                            Name = "PointEffector",
                                                                            Parent = target,
                                                                            Position = target.transform.position,
                                                                            Tag = target.tag,
                                                                            Layer = LayerMask.LayerToName(target.layer),
                                                                            Param = new PointEffectorConfigOptions
                                                                                    {
                                                                                        ForceMagnitude = forceMagnitude,
                                                                                        ForceMode = forceMode,
                                                                                        EffectLayers = LayerMask.GetMask(layers),
                                                                                        Radius = radius
                                                                                    }
                                                                        });
            // Reparented like the black hole, keeping its world position.
            o.transform.parent = target.transform;
            return o;
        }

        public CatchableView SpawnCatchable(CatchableType type, Vector3 position)
        {
            // Named after its type and unparented; the type is handed over in the options.
            var o = GameObjectController.Instantiate<CatchableView>(new GameObjectCreatorParams
                                                                    {
                                                                        Name = type.ToString(),
                                                                        Position = position,
                                                                        Param = new CatchableViewConfigOptions { Type = type }
                                                                    });
            return o.GetComponent<CatchableView>();
        }

        #endregion

        #region Interface

        public BossHealthView SpawnBossHealthBar(Vector3 position, IEnumerable<Spacecraft> bosses)
        {
            var o = GameObjectController.Instantiate<BossHealthView>(new GameObjectCreatorParams
                                                                     {
                                                                         Name = "BossHealth",
                                                                         Position = position,
                                                                         Layer = "UI"
                                                                     });
            // With worldPositionStays false, position becomes the bar's local position inside the
            // canvas.
            o.transform.SetParent(GetCanvas().transform, false);
            var view = o.GetComponent<BossHealthView>();
            // Gets its own list of the bosses, so the sequence is enumerated once here.
            view.Initialize(bosses.ToList());
            return view;
        }

        public SpacecraftFactoryHealthView SpawnSpacecraftFactoryHealthBar(Vector3 position, string spacecraftName, int neededKills)
        {
            // Unlike the boss bar, this one is not parented here; the canvas and position go in
            // the options for the view to use.
            var o = GameObjectController.Instantiate<SpacecraftFactoryHealthView>(new GameObjectCreatorParams
                                                                                  {
                                                                                      Name = "SpacecraftFactoryHealth",
                                                                                      Layer = "UI",
                                                                                      Param = new SpacecraftFactoryHealthViewConfigOptions
                                                                                              {
                                                                                                  Canvas = GetCanvas(),
                                                                                                  Position = position,
                                                                                                  SpacecraftName = spacecraftName,
                                                                                                  NeededKills = neededKills
                                                                                              }
                                                                                  });
            return o.GetComponent<SpacecraftFactoryHealthView>();
        }

        /// <summary>
        /// The level's interface canvas, else the context object itself.
        /// </summary>
        private GameObject GetCanvas()
        {
            // Takes the first active Canvas under the context, including the context object
            // itself.
            var canvas = ContextView.GetComponentInChildren<Canvas>();
            return canvas != null ? canvas.gameObject : ContextView.gameObject;
        }

        #endregion
    }
}
