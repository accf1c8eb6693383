/*
 * Collects string constants for asset locations, grouped into nested static classes by kind:
 * prefabs, animations, audio, data files and sprites. Most values are relative paths without file
 * extensions. Folder constants end in a slash so a name can be appended directly. A few values are
 * full project paths starting with Assets/. Several groups build their values at compile time from
 * a private or outer root constant, so changing a root moves every path derived from it. The one
 * method picks a spacecraft prefab folder; the other members are plain paths or format strings
 * with numbered placeholders.
 */
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System
{
	public static class Paths
	{
		/// <summary>
		/// Project-relative prefix of the resources folder. Inside Paths this name resolves to this
		/// constant, which Animations.AnimationControllers prepends; most other values here do not
		/// include it.
		/// </summary>
		public const string Resources = "Assets/Resources/";
		/// <summary>
		/// Bare file name with no folder and no extension.
		/// </summary>
		public const string VersionFileName = "version";

		/// <summary>
		/// Constants ending in a slash are folders that take an appended prefab name, e.g. Bosses +
		/// "X" gives "Spacecrafts/Bosses/X"; the rest name one prefab each.
		/// </summary>
		public static class PrefabResources
		{
			public const string Spacecrafts = "Spacecrafts/";
			public const string Debris = "Debris/";
			
			/// <summary>
			/// Bosses and Hive are nested under the Spacecrafts folder. Some bosses are folders
			/// (Hive, Babushka), while others name a single prefab, sometimes inside a same-named
			/// subfolder such as SpaceWinner/SpaceWinner.
			/// </summary>
			public const string Bosses = "Spacecrafts/Bosses/";
			public const string Hive = "Spacecrafts/Bosses/Hive/";
			public const string SpaceWinner = "Spacecrafts/Bosses/SpaceWinner/SpaceWinner";
			public const string Homunculus = "Spacecrafts/Bosses/Homunculus/Homunculus";
			public const string Bally = "Spacecrafts/Bosses/Bally";
			public const string Mirror = "Spacecrafts/Bosses/Mirror";
			public const string Gilgamesh = "Spacecrafts/Bosses/Gilgamesh/Gilgamesh";
			public const string Babushka = "Spacecrafts/Bosses/Babushka/";
			
			public const string BossesTexts = "Texts/Bosses/";
			
			public const string Explosions = "Explosions/";
			public const string UnlockFrontComponent = "Sceneries/Unlock/UnlockForeground";

			/// <summary>
			/// Boss gives "Spacecrafts/Bosses/" and Hive gives "Spacecrafts/Bosses/Hive/". Every
			/// other value falls back to "Spacecrafts/", including values not named in the enum.
			/// Each result ends in a slash, so a prefab name can be appended directly.
			/// </summary>
			public static string GetFolderForSpacecrafts(SpacecraftType type)
			{
				switch (type)
				{
					case SpacecraftType.Boss:
						return Bosses;
					case SpacecraftType.Hive:
						return Hive;
					default:
						return Spacecrafts;
				}
			}

			/// <summary>
			/// Base and Components are folders ending in a slash; the other entries name single
			/// prefabs.
			/// </summary>
			public static class Ui
			{
				public const string Base = "Ui/";
				public const string Components = "Ui/Components/";

				public const string Perk = "Ui/Perk";
				public const string Cartdridge = "Ui/Cartdridge";
				public const string MerchantLevel = "Ui/Components/MerchantLevel";
				public const string BossLevel = "Ui/Components/BossLevel";
				public const string RegularLevel = "Ui/Components/RegularLevel";
				public const string BossHealthBar = "Ui/Components/BossHealth";
				public const string SpacecraftFactoryHealth = "Ui/Components/SpacecraftFactoryHealth";
				public const string GraphLine = "Ui/Components/GraphLine";
				public const string SpacecraftSelectionComponent = "Ui/Components/SpacecraftSelectionComponent";
				public const string SlotTemplate = "Ui/Components/SlotTemplate";
				public const string WeaponSelectionComponent = "Ui/Components/WeaponSelectionComponent";
				public const string PropertyValueDisplay = "Ui/Components/PropertyValueDisplay";
				public const string WeaponPanel = "Ui/Components/WeaponPanel";
				public const string SpacecraftPanel = "Ui/Components/SpacecraftPanel";
				public const string ButtonBase = "Ui/Components/ButtonBase";
				
				/// <summary>
				/// StellarNet prefabs sit in their own Ui/StellarNet/ folder, not under
				/// Ui/Components/.
				/// </summary>
				public class StellarNet
				{
					public const string StellarNetBasePath = "Ui/StellarNet/";
					public const string FeatureComponent = "Ui/StellarNet/SNFeature";
					public const string BossComponent = "Ui/StellarNet/SNBoss";
					public const string SpacecraftComponent = "Ui/StellarNet/SNSpacecraft";
					public const string AchievementComponent = "Ui/StellarNet/SNAchievement";
					public const string MissionComponent = "Ui/StellarNet/SNMission";
				}
			}

			public static class Catchable
			{
				/// <summary>
				/// Catchable prefabs share the Misc/ folder with the single prefabs listed in Misc
				/// below, so a name appended here resolves inside that same folder.
				/// </summary>
				public const string Base = "Misc/";
			}

			public static class Misc
			{
				public const string Radar = "Misc/Radar";
				public const string Shield = "Misc/Shield";
				/// <summary>
				/// Spaces in these names are part of the asset name and must match it exactly.
				/// </summary>
				public const string BlackHole = "Misc/Black Hole";
				public const string PointEffector = "Misc/Point Effector";
				public const string DamageOverTimeProjectile = "Misc/DamageOverTimeProjectile";
			
				public static class FX
				{
					public const string HealingRay = "Misc/FX/Healing Ray";
					public const string HealingRayEnemy = "Misc/FX/HealingRayEnemy";
					public const string HealingIcon = "Misc/FX/Healing Icon";
					public const string DisableIcon = "Misc/FX/DisableIcon";
					public const string DamageIcon = "Misc/FX/DamageIcon";
					public const string LuckIcon = "Misc/FX/LuckIcon";
					public const string PointEffectorFx = "Misc/Fx/PointEffectorFX";
					public const string DashingFx = "Misc/FX/DashingFX";
				}
			}

			public static class Projectiles
			{
				public const string Cannons = "Projectiles/Cannons/";
				public const string Missiles = "Projectiles/Missiles/";
				public const string Grenades = "Projectiles/Grenades/";
				public const string Lasers = "Projectiles/Lasers/";
				public const string Mines = "Projectiles/Mines/";
			}

			/// <summary>
			/// Each scenery keeps a private Root and exposes only the subfolders it defines, e.g.
			/// Hive has only FrontBackgrounds. The joins happen at compile time, so
			/// Spacestation.FrontComponents is "Sceneries/Spacestation/FrontComponents/".
			/// </summary>
			public static class Sceneries
			{
				public static class AsteroidField
				{
					private const string Root = "Sceneries/AsteroidField/";
					public const string Backgrounds = Root + "Backgrounds/";
				}

				public static class Cemetery
				{
					private const string Root = "Sceneries/Cemetery/";
					public const string Backgrounds = Root + "Backgrounds/";
					public const string Components = Root + "Components/";
				}
            
				public static class DeepSpace
				{
					private const string Root = "Sceneries/DeepSpace/";
					public const string Backgrounds = Root + "Backgrounds/";
					public const string Components = Root + "Components/";
				}
            
				public static class DestroyedSpaceStation
				{
					private const string Root = "Sceneries/DestroyedSpaceStation/";
					public const string Backgrounds = Root + "Backgrounds/";
					public const string Components = Root + "Components/";
					public const string FrontBackgrounds = Root + "FrontBackgrounds/";
				}

				public static class Hive
				{
					private const string Root = "Sceneries/Hive/";
					public const string FrontBackgrounds = Root + "FrontBackgrounds/";
				}

				public static class HiveBoss
				{
					private const string Root = "Sceneries/HiveBoss/";
					public const string FrontBackgrounds = Root + "FrontBackgrounds/";
				}

				public static class Jupiter
				{
					private const string Root = "Sceneries/Jupiter/";
					public const string Backgrounds = Root + "Backgrounds/";
					public const string Components = Root + "Components/";
					public const string FrontBackgrounds = Root + "FrontBackgrounds/";
				}
            
				public static class Nebula
				{
					private const string Root = "Sceneries/Nebula/";
					public const string Backgrounds = Root + "Backgrounds/";
					public const string Components = Root + "Components/";
				}

				public static class Spacestation
				{
					private const string Root = "Sceneries/Spacestation/";
					public const string Backgrounds = Root + "Backgrounds/";
					public const string Components = Root + "Components/";
					public const string FrontBackgrounds = Root + "FrontBackgrounds/";
					public const string FrontComponents = Root + "FrontComponents/";
				}
			}

			public static class Utilities
			{
				public const string Audio = "Utilities/Audio";
				public const string MainCamera = "Utilities/Main Camera";
			}
		}

		/// <summary>
		/// The bases differ here: controllers are full paths under "Assets/Resources/", while clips
		/// are relative. For example, ExplosionAnimations is "Animations/Animations/Explosions/"
		/// and SpacecraftAnimationControllers is "Assets/Resources/Animations/Animations
		/// Controller/Spacecrafts/".
		/// </summary>
		public static class Animations
		{
			public const string AnimationControllers = Resources + "Animations/Animations Controller/";
			public const string AnimationClips = "Animations/Animations/";
			public const string ExplosionAnimations = AnimationClips + "Explosions/";
			public const string SpacecraftAnimationControllers = AnimationControllers + "Spacecrafts/";
			
			/// <summary>
			/// Unlike the folders above, this relative path keeps the .controller extension and
			/// lacks the Resources prefix.
			/// </summary>
			public const string SpaceWinnerHeadExplosionAnimationController = "Animations/Animations Controller/Bosses/Space Winner/SpaceWinnerHeadExplosionController.controller";
		}

		public static class AudioResources
		{
			/// <summary>
			/// Private base for the public folder constants; the nested classes below reuse those
			/// folders without qualifying them.
			/// </summary>
			private const string AudioBasePath = "Audio/";
			public const string ProjectilesPath = AudioBasePath + "Projectiles/";
			public const string PlayerPath = AudioBasePath + "Player/";
			public const string UiPath = AudioBasePath + "Ui/";
			public const string MiscPath = AudioBasePath + "Misc/";
			public const string BackgroundsPath = AudioBasePath + "Backgrounds/";
			public const string ExplosionsPath = AudioBasePath + "Explosions/";

			public static class Backgrounds
			{
				/// <summary>
				/// These have no trailing slash, so each names a path itself, e.g.
				/// "Audio/Backgrounds/Menus".
				/// </summary>
				public const string Menus = BackgroundsPath + "Menus";
				public const string InGame = BackgroundsPath + "InGame";
				public const string Bosses = BackgroundsPath + "Bosses";
				public const string Merchant = BackgroundsPath + "Merchant";
			}

			public static class Player
			{
				/// <summary>
				/// Hit serves both as a name and as the tail of HitPath, which becomes
				/// "Audio/Player/Hit".
				/// </summary>
				public const string Hit = "Hit";
				public const string HitPath = PlayerPath + Hit;
				/// <summary>
				/// Joins two arguments with an underscore, so formatting with a and 3 gives "a_3".
				/// </summary>
				public const string HitFormat = "{0}_{1}";
			}
		}

		public static class Data
		{
			public const string Weapons = "Data/Weapons/";
			public const string Spacecrafts = "Data/Spacecrafts/";

			/// <summary>
			/// Full project path with a file extension, unlike Weapons and Spacecrafts, which are
			/// relative folders.
			/// </summary>
			public const string Levels = "Assets/Data/Levels.json";

			/// <summary>
			/// No trailing slash, so a separator is needed before appending a name.
			/// </summary>
			public const string Root = "Assets/Data";
		}
		
		public static class DebrisResources
		{
			/// <summary>
			/// Bare asset name with no folder part.
			/// </summary>
			public const string Asteroid = "Asteroid";
		}

		public static class SpriteResources
		{
			public const string SpritesPath = "Sprites/";
			
			public const string SpacecraftsPath = SpritesPath + "Spacecrafts/";
			/// <summary>
			/// Gold variants are in a subfolder of the spacecraft sprites:
			/// "Sprites/Spacecrafts/GoldSprites/".
			/// </summary>
			public const string GoldSpacecraftsPath = SpacecraftsPath + "GoldSprites/";
			
			public const string WeaponTypeSpritesPath = SpritesPath + "UI/Selection/";
			public const string MerchantBackgroundPath = SpritesPath + "UI/Backgrounds/Merchant";
			public const string EndlessBackgroundPath = SpritesPath + "UI/Backgrounds/Endless";
			public const string LevelTypesSpritesPath = SpritesPath + "UI/Level/";
			/// <summary>
			/// The placeholder runs straight into "complete" with no separator, so formatting with
			/// "Boss" gives "Sprites/UI/Level/Bosscomplete".
			/// </summary>
			public const string LevelTypesCompleteSpritesFormat = LevelTypesSpritesPath + "{0}complete";
			public const string BadgesSpritesPath = SpritesPath + "UI/Badges/";
			public const string MissionsSpritesPath = SpritesPath + "UI/Missions/";
			public const string AchievementsSpritesPath = SpritesPath + "UI/StellarNet/Achievements/";

			public const string GraphBgSpritesPath = SpritesPath + "Backgrounds/Tiles/";
			/// <summary>
			/// Formatting with 2 gives "Sprites/Backgrounds/Tiles/dithering2".
			/// </summary>
			public const string DitheringSpritesFormat = GraphBgSpritesPath + "dithering{0}";
			/// <summary>
			/// Formatting with 1 gives "Sprites/Backgrounds/Spacestation/spacestation_1".
			/// </summary>
			public const string SpacecraftUnlockFormat = SpritesPath + "Backgrounds/Spacestation/spacestation_{0}"; 
			
			public const string ConsumableImages = SpritesPath + "UI/Consumables/";
			
			public const string EndImages = SpritesPath + "UI/Ending/";
			
			public const string TutorialImages = SpritesPath + "Tutorial/";
		}
	}
}
