/*
 * Builds a row of one central attracter, or repeller when ReverseForce is set, with companion
 * pairs mirrored above and below it, and returns them all in a spawner that releases them
 * together. The constructor snapshots the configuration into a private copy. CreateFormation reads
 * the live Configuration, then copies the snapshot back over it. Any edits a caller makes to
 * Configuration before a call therefore last for that call only.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories
{
	public class AttractersInRowBase : FormationFactoryBase<AttractersInRowConfig>
	{
		/// <summary>
		/// Holds the values Configuration had at construction; CreateFormation restores them after
		/// each call.
		/// </summary>
		private AttractersInRowConfig _orig;
		protected AttractersInRowBase(AttractersInRowConfig configuration) : base(FormationHelpers.NoLevel)
		{
			this.Configuration = configuration;
			this._orig = new AttractersInRowConfig();
			Copy(this._orig, this.Configuration);
		}

		/// <summary>
		/// Copies the nine listed fields from b into a, destination first; members not listed here
		/// are not restored.
		/// </summary>
		private void Copy(AttractersInRowConfig a, AttractersInRowConfig b)
		{
			a.ReverseForce = b.ReverseForce;
			a.AttractionRadius = b.AttractionRadius;
			a.BaseSpeed = b.BaseSpeed;
			a.NumberOfCompaionPairs = b.NumberOfCompaionPairs;
			a.OffsetSpawn = b.OffsetSpawn;
			a.OffsetStatic = b.OffsetStatic;
			a.SpawnPoint = b.SpawnPoint;
			a.StaticPoint = b.StaticPoint;
			a.Count = b.Count;
		}

		public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
		{
			List<Spacecraft> enemies = new List<Spacecraft>();
			if (this.Configuration.ReverseForce)
			{
				// The count is the centre plus two per pair, so 2 pairs asks for 1 + 2*2 = 5
				// spacecraft.
				enemies = GetEnemies(options, EnemyModel.Repeller, EnemySubModel.SimpleRepeller, 1 + this.Configuration.NumberOfCompaionPairs * 2);
			}
			else
			{
				enemies = GetEnemies(options, EnemyModel.Attracter, EnemySubModel.SimpleAttracter, 1 + this.Configuration.NumberOfCompaionPairs * 2);
			}
			// Only the first result of GetEnemies is used, as the template from which the full
			// count of new spacecraft is made.
			enemies = this.CreateNewSpacecraftsOf(enemies.First(), 1 + this.Configuration.NumberOfCompaionPairs * 2);

			enemies[0].EnemyConfiguration.Path = new LinearHorizontalToStaticPath(this.Configuration.SpawnPoint, this.Configuration.StaticPoint);
			enemies[0].Speed = this.Configuration.BaseSpeed;
			float distance = 0f;
			// A zero AttractionRadius falls back to the length of OffsetStatic, so an offset of
			// (0, 2) gives a radius of 2.
			if (this.Configuration.AttractionRadius != 0f)
			{
				distance = this.Configuration.AttractionRadius;
			}
			else
			{
				distance = this.Configuration.OffsetStatic.magnitude;
			}
			enemies[0].EnemyConfiguration.Attraction.AttractionRadius = distance;
			// i takes odd values 1, 3, 5…, and enemies[i] and enemies[i+1] form a pair mirrored
			// about the centre at i times the offsets. With 2 pairs, i=1 fills indices 1 and 2 at
			// speeds base-1 and base+1, and i=3 fills 3 and 4 at base-3 and base+3.
			for (int i = 1; i <= this.Configuration.NumberOfCompaionPairs*2; i+=2)
			{
				float speedModifier = 1f * i;
				enemies[i].EnemyConfiguration.Path = new LinearHorizontalToStaticPath(this.Configuration.SpawnPoint + this.Configuration.OffsetSpawn * i, this.Configuration.StaticPoint + this.Configuration.OffsetStatic * i);
				// Only the companions are marked transient; the centre's path keeps its default.
				enemies[i].EnemyConfiguration.Path.IsTransient = true;
				enemies[i].EnemyConfiguration.Attraction.AttractionRadius = distance;
				enemies[i].Speed = this.Configuration.BaseSpeed - speedModifier;

				enemies[i + 1].EnemyConfiguration.Path = new LinearHorizontalToStaticPath(this.Configuration.SpawnPoint - this.Configuration.OffsetSpawn * i, this.Configuration.StaticPoint - this.Configuration.OffsetStatic * i);
				enemies[i + 1].EnemyConfiguration.Path.IsTransient = true;
				enemies[i + 1].EnemyConfiguration.Attraction.AttractionRadius = distance;
				enemies[i + 1].Speed = this.Configuration.BaseSpeed + speedModifier;
			}

			//put back before start of the next
			this.Copy(this.Configuration, this._orig);

			return new SpawnAllAtOnceFormationSpawner(enemies, 0f);
		}
	}
}
