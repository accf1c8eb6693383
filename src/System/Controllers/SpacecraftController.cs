/*
 * Loads the spacecraft catalogue from storage and serves filtered lists and fresh copies of ships
 * from it. Load splits the data into base ships and DLC ships. It then adds "Lost" variants,
 * cloned from base ships, when StellarNetController allows them. Lost ships go into
 * _allSpacecrafts and _lostSpacecrafts but not into _spacecrafts or _dlcSpacecrafts. Each getter
 * therefore sees a different subset, and Save writes only the base set. Every other method assumes
 * Load has already run.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.IOToolkit.Storage;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using UnityEngine;

namespace Assets.Scripts.System.Controllers
{
	public class SpacecraftController : IDataController
	{
		[Inject]
		public IDataStorage<Spacecraft[]> Data { get; set; }
		[Inject]
		public StellarNetController StellarNetController { get; set; }

		private Spacecraft[] _spacecrafts;
		public List<Spacecraft> _allSpacecrafts;
		private List<Spacecraft> _dlcSpacecrafts;
		private List<Spacecraft> _lostSpacecrafts;

		/// <summary>
		/// A NullReferenceException while reading is logged and rethrown, so loading still fails
		/// for the caller.
		/// </summary>
		public void Load()
		{
			try
			{
				_allSpacecrafts = Data.LoadAll().SelectMany(s => s).ToList();
				_dlcSpacecrafts = _allSpacecrafts.Where(s => s.IsExtraDlc).ToList();
				_spacecrafts = _allSpacecrafts.Except(_dlcSpacecrafts).ToArray();
				FillLostSpacecrafts();
			}
			catch (global::System.NullReferenceException)
			{
				Debug.LogError("Unable to load the spacacrafts json. Check formating.");
				throw;
			}
		}

		/// <summary>
		/// This must run after _spacecrafts is set, because each variant clones a base ship by
		/// name. First throws if that base ship is missing. Lost ships are flagged IsExtraDlc, but
		/// _dlcSpacecrafts was built earlier, so they are not included in it.
		/// </summary>
		private void FillLostSpacecrafts()
		{
			_lostSpacecrafts = new List<Spacecraft>();
			var green = new Color32(219, 100, 145, 255);
			var pink = new Color32(255, 184, 211, 255);
			if (StellarNetController.CanUnlockLostStag())
			{
				var spacecraft = _spacecrafts.First(f => f.Name == "Stag");
				//clone
				Spacecraft lostStag = Cloner.Clone(spacecraft);
				lostStag.Name = lostStag.DisplayName = "Lost Stag";
				lostStag.PrefabName = "Stag";
				lostStag.OverrideColor = green;
				lostStag.GoldColor = pink;
				lostStag.IsExtraDlc = true;
				_allSpacecrafts.Add(lostStag);
				_lostSpacecrafts.Add(lostStag);
			}
			if (StellarNetController.CanUnlockLostEagle())
			{
				var spacecraft = _spacecrafts.First(f => f.Name == "Eagle");
				//clone
				Spacecraft lostEagle = Cloner.Clone(spacecraft);
				lostEagle.Name = lostEagle.DisplayName = "Lost Eagle";
				lostEagle.PrefabName = "Eagle";
				lostEagle.OverrideColor = green;
				lostEagle.GoldColor = pink;
				lostEagle.IsExtraDlc = true;
				SpacecraftHelpers.SetHealth(lostEagle, 1);
				lostEagle.Ram = 136;
				lostEagle.Speed = 5f;
				_allSpacecrafts.Add(lostEagle);
				_lostSpacecrafts.Add(lostEagle);
			}
			if (StellarNetController.CanUnlockLostMole())
			{
				var spacecraft = _spacecrafts.First(f => f.Name == "Mole");
				//clone
				Spacecraft lostMole = Cloner.Clone(spacecraft);
				lostMole.Name = lostMole.DisplayName = "Lost Mole";
				SpacecraftHelpers.SetHealth(lostMole, 60);
				lostMole.InitialSpeed = lostMole.Speed = 8f;
				lostMole.Ram = 80;
				lostMole.PrefabName = "Mole";
				lostMole.OverrideColor = green;
				lostMole.GoldColor = pink;
				_allSpacecrafts.Add(lostMole);
				_lostSpacecrafts.Add(lostMole);
				lostMole.IsExtraDlc = true;
			}
		}


		public void Save()
		{
			Data.Save(_spacecrafts);
		}

		/// <summary>
		/// Searches only base ships; an unknown name gives 0 through FirstOrDefault on int.
		/// </summary>
		public int GetNumberOfSlots(string spacecraftName)
		{
			return _spacecrafts.Where(spacecraft => spacecraft.Name == spacecraftName)
				.Select(spacecraft => spacecraft.Slots.Count)
				.FirstOrDefault();
		}

		/// <summary>
		/// Searches all ships, including DLC and lost variants, and uses only the first name match.
		/// With no match, it logs an exception and returns null.
		/// </summary>
		public Spacecraft GetNewSpacecraft(string spacecraftName)
		{
			foreach (var spacecraft in _allSpacecrafts.Where(spacecraft => spacecraft.Name == spacecraftName))
			{
				return Cloner.Clone(spacecraft);
			}
			
			Debug.LogException(new global::System.Exception("Cannot clone spacecraft " + spacecraftName));
			return null;
		}

		/// <summary>
		/// A model or submodel of None means that filter is skipped. The Ram bounds are inclusive.
		/// </summary>
		public ICollection<Spacecraft> GetSpacecrafts(int minRam, int maxRam, EnemyModel enemyModel = EnemyModel.None, EnemySubModel subModel = EnemySubModel.None)
		{
			IEnumerable<Spacecraft> spacecrafts = _allSpacecrafts.AsEnumerable();

			if (enemyModel != EnemyModel.None)
			{
				spacecrafts = spacecrafts.Where(s => s.EnemyConfiguration.Model == enemyModel);
			}

			if (subModel != EnemySubModel.None)
			{
				spacecrafts = spacecrafts.Where(s => s.EnemyConfiguration.SubModel == subModel);
			}

			return spacecrafts.Where(s => s.Ram >= minRam && s.Ram <= maxRam).ToList();
		}

		/// <summary>
		/// Passing the full int range makes the Ram filter accept every ship, so only the model
		/// filters apply.
		/// </summary>
		public ICollection<Spacecraft> GetEnemies(EnemyModel enemyModel, EnemySubModel enemySubModel = EnemySubModel.None)
		{
			return GetSpacecrafts(int.MinValue, int.MaxValue, enemyModel, enemySubModel);
		}

		public IEnumerable<Spacecraft> GetDlcSpacecrafts()
		{
			return _dlcSpacecrafts;
		}

		public IEnumerable<Spacecraft> GetLostSpacecrafts()
		{
			return _lostSpacecrafts;
		}

		/// <summary>
		/// Returns only the base set, without DLC or lost ships.
		/// </summary>
		public IEnumerable<Spacecraft> GetAllSpacecrafts()
		{
			return _spacecrafts;
		}

		/// <summary>
		/// Takes Simple/Classic base ships and adds DLC ships when the DLC is available. Union
		/// drops duplicates.
		/// </summary>
		public ICollection<Spacecraft> GetPlayableSpacecrafts()
		{
			var spacecrafts = _spacecrafts.Where(s => s.EnemyConfiguration.Model == EnemyModel.Simple && s.EnemyConfiguration.SubModel == EnemySubModel.Classic).ToList();
			if (StellarNetController.IsExtraSpacecraftsDlcAvailable())
			{
				spacecrafts = spacecrafts.Union(_dlcSpacecrafts).ToList();
			}
			return spacecrafts;
		}

		public ICollection<Spacecraft> GetUnlockedSpacecrafts()
		{
			return _spacecrafts.Where(s => !s.NotPlayable).ToList();
		}

		/// <summary>
		/// Returns playable ships that are missing from the unlocked list, comparing them with
		/// Except.
		/// </summary>
		public ICollection<Spacecraft> GetLockedSpacecrafts()
		{
			return GetPlayableSpacecrafts().Except(GetUnlockedSpacecrafts()).ToList();
		}

		/// <summary>
		/// An unknown name is ignored; only base ships can be unlocked.
		/// </summary>
		public void Unlock(string spacecraftName)
		{
			var spacecraft = _spacecrafts.FirstOrDefault(s => s.Name == spacecraftName);

			if (spacecraft == null)
			{
				return;
			}

			spacecraft.NotPlayable = false;
		}

		/// <summary>
		/// Each stat is divided by its minimum and weighted, and the weight total of 4.5 is
		/// subtracted, so a ship exactly at the minimums scores 0. minHealth is raised to at least
		/// 35. Example: health 70, min 35 gives 6; speed 10, min 5 gives 1; Ram 100, min 50 gives
		/// 2; the result is 9 minus 4.5, which is 4.5.
		/// </summary>
		public void CalculateRelativePower(float minHealth, float minSpeed, float minRam)
		{
			var healthWeight = 3;
			var speedWeight = 0.5f;
			var ramWeight = 1;
			var minimumHealth = 35;
			// Lost ships are added explicitly because GetPlayableSpacecrafts never returns them.
			foreach (var spacecraft in GetPlayableSpacecrafts().Union(_lostSpacecrafts).Union(_dlcSpacecrafts))
			{
				var healthPower = spacecraft.VirtualHealth * healthWeight / Mathf.Max(minHealth, minimumHealth);
				var speedPower = (spacecraft.InitialSpeed * speedWeight) / minSpeed;
				var ramPower = spacecraft.Ram * ramWeight / minRam;
				spacecraft.RelativePower = (healthPower + speedPower + ramPower).Value - (healthWeight + speedWeight + ramWeight);
			}
		}
	}
}
