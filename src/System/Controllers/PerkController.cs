/*
 * Tracks the game's perk pool: which perks are active, which are locked behind dependencies, and
 * which are currently offered for selection. Perks is injected; EnsurePerks then creates the lists
 * and fills the locked list, but the unlocked list stays empty until GetUnlockedPerks runs, as
 * ClearPerks does. Activating a perk raises its ActiveCount, sends a change notification, and
 * moves locked perks whose dependencies are now met into the unlocked list, one copy per
 * probability multiplier so they weigh more in random draws. Level-based draws filter the unlocked
 * list by a percentage of progress through the level graph, and spacecraft names map to starting
 * perks that UnlockForClass activates with logging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.System.Models;
using Assets.Scripts.Unity.Helpers;
using Assets.Scripts.System.Slam;
using Assets.Scripts.System.Features.Perks;
using Assets.Scripts.System.Features;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.Objects;

namespace Assets.Scripts.System.Controllers
{
    /// <summary>
    /// The _spacecraftPerks table maps each spacecraft to its starting perk types; Mole maps to an
    /// empty list, so it can only receive the boss-count bonus added in GetPerksFor.
    /// </summary>
    public class PerkController : ObservableObject
    {
        #region Resources

        //  Constants
        #region Collections & Structures

        private readonly Dictionary<SpacecraftName, List<Type>> _spacecraftPerks = new Dictionary
            <SpacecraftName, List<Type>>()
        {
            {SpacecraftName.Mole, new List<Type>()},
            {SpacecraftName.Lotus, new List<Type>() 
                {typeof(LoadoutCannonComboUpFireRate15Damage15Perk)}},
            {SpacecraftName.Corvette, new List<Type>() 
                {typeof(LoadoutMissileComboUpFireRate15Damage15Perk)}},
            {SpacecraftName.Erebus, new List<Type>() 
                {typeof(LoadoutLaserComboUpDamage15Perk)}},
            {SpacecraftName.Kilgore, new List<Type>() 
                {typeof(HealthForEachChancePerk)}},
            {SpacecraftName.Lily, new List<Type>() 
                {typeof(SpacecraftFullHealthTo15Damage15Speed05FireRatePerk)}},
            {SpacecraftName.Dove, new List<Type>() 
                {typeof(HurtingSpreePerk),
                 typeof(SpacecraftIfHealth10SpeedTo30Perk)}},
            {SpacecraftName.Eagle, new List<Type>()
                {typeof(CopycatDronePerk), 
                 typeof(DuplicateDronesPerk)}},
            {SpacecraftName.StarFury, new List<Type>() 
                {typeof(HealingDronePerk),
                 typeof(ShieldDronePerk)}},
            {SpacecraftName.Stag, new List<Type>() 
                {typeof(RangedProjectilesPerk)}},
            {SpacecraftName.LostEagle, new List<Type>() 
                {typeof(CopycatDronePerk),
                 typeof(DuplicateDronesPerk),
                 typeof(CloakPerk)}},
            { SpacecraftName.Mobu, new List<Type>()
                {typeof(HurtingSpreePerk),
                 typeof(DecreaseDamageTakenOnContactPerk)}},
            { SpacecraftName.Peregrine, new List<Type>()
                {typeof(DashTimeReducePerk),
                 typeof(SpacecraftDoubleProjectilesPerk)}},
            { SpacecraftName.Aisling, new List<Type>()
                {typeof(SpacecraftIfHealth10DamageTo30Perk),
                 typeof(HealOnEnemyDestroyedPerk)}},
            {SpacecraftName.Kleinally, new List<Type>()
                {typeof(BronzeRandomPerkSelection),
                 typeof(HealOnConsumableUsePerk)}},
            {SpacecraftName.Minober, new List<Type>()
                {typeof(IncreaseDamageGivenOnContactPerk),
                 typeof(SpacecraftUpDamage10Perk)}}


        };

        #endregion

        #endregion

        #region Data

        #region Resources

        //  Fields
        private List<IPerk> _unlockedPerks;
        /// <summary>
        /// _lockedPerks holds perks that have BlockingDependencies, while _unlockedPerks may hold
        /// the same perk several times, since duplicates weight the random draws.
        /// </summary>
        private List<IPerk> _lockedPerks;

        #endregion

        #region Runtime

        //  Properties

        [Inject]
        public List<IPerk> Perks { get; set; }
        [Inject]
        public LevelController LevelController { get; set; }
        [Inject]
        public StellarNetController StellarNetController { get; set; }

        /// <summary>
        /// Holds each active perk instance once; repeated activations are counted in the perk's
        /// ActiveCount instead.
        /// </summary>
        public List<IPerk> ActivePerks { get; set; }

        #endregion

        #endregion

        /// <summary>
        /// Runs after injection, so Perks is available here; the unlocked list is left empty and
        /// only filled when GetUnlockedPerks is called.
        /// </summary>
        [PostConstruct]
        public void EnsurePerks()
        {
            this.ActivePerks = new List<IPerk>();
            this._unlockedPerks = new List<IPerk>();
            this._lockedPerks = new List<IPerk>();

            GetLockedPerks();
        }

        public void ActivateAndLogPerk(Type type)
        {
            IPerk perk = GetPerk(type);
            ActivateAndLogPerk(perk);
        }

        public void ActivateAndLogPerk(IPerk perk)
        {

            // Logs the perk as both the single offered option and the pick, then activates it.
            Log.Instance.PerkSelected(new IPerk[] { perk }, perk);
            ActivatePerk(perk);
        }


        public void ActivatePerk(Type type)
        {
            ActivatePerk(GetPerk(type));
        }

        public void GetUnlockedPerks()
        {
            // With two or fewer boss types defeated, only perks flagged IncludeOnInitialSelection
            // join the pool; from three on, every dependency-free perk does. The list is replaced,
            // so weighted copies added by RefreshUnlocked are dropped.
            if (StellarNetController.GetNrOfTypesBossesDefeated() <= 2)
            {
                _unlockedPerks = Perks.Where(p => p.AvailabilityConfiguration.BlockingDependencies == null && p.IncludeOnInitialSelection).ToList();
            }
            else
            {
                _unlockedPerks = Perks.Where(p => p.AvailabilityConfiguration.BlockingDependencies == null).ToList();
            }
        }

        public void GetLockedPerks()
        {
            _lockedPerks = Perks.Where(p => p.AvailabilityConfiguration.BlockingDependencies != null).ToList();
        }

        public IPerk GetPerk(Type perk)
        {
            // First throws if no injected perk has exactly this runtime type; subclasses do not
            // match.
            return Perks.First(p => p.GetType() == perk);
        }

        public IPerk GetPerk<T>()
        {
            return Perks.First(p => p.GetType() == typeof(T));
        }

        public bool IsActive(Type perkType)
        {
            // Matches the exact runtime type, unlike GetSelectedThreePerks, which uses an is test.
            return ActivePerks.FirstOrDefault(f => f.GetType() == perkType) != null;
        }

        public void ActivatePerk(IPerk newPerk)
        {
            UnityEngine.Debug.Log("[GALMEREX] Perk: " + newPerk.Id);

            // Uses reference equality, so activating the same instance again only raises its
            // count.
            var activePerk = ActivePerks.FirstOrDefault(p => p == newPerk);

            if (activePerk == null)
            {
                ActivePerks.Add(newPerk);
                activePerk = newPerk;
            }

            activePerk.ActiveCount++;

            // An empty property name signals that all properties may have changed.
            this.RaisePropertyChanged(string.Empty);

            // Every activation, repeats included, re-checks the locked perks against the updated
            // ActivePerks.
            RefreshUnlocked(newPerk);
        }

        public void RemovePerk(IPerk toRemovePerk)
        {
            var activePerk = ActivePerks.Find(p => p == toRemovePerk);
            // The count is decremented first; the perk leaves the list and is deactivated only
            // when the count reaches exactly zero.
            if (--activePerk.ActiveCount != 0) return;

            ActivePerks.Remove(activePerk);
            activePerk.Deactivate();
        }

        public void ActivatePerks()
        {
            // Higher ActivationPriority activates first.
            foreach (var perk in ActivePerks.OrderByDescending(p => p.ActivationPriority))
            {
                perk.Activate();
            }
        }

        public void DeactivatePerks()
        {
            // Deactivation runs in the reverse order, lowest priority first.
            foreach (var perk in ActivePerks.OrderBy(p => p.ActivationPriority))
            {
                perk.Deactivate();
            }
        }

        #region Configuration

        public void Configure<T>(T configuration) where T : FeatureConfig
        {
            // T is the static type at the call site, and only perks whose ConfigType equals it
            // exactly receive the configuration.
            foreach (var perk in Perks.Where(p => p.ConfigType == typeof(T)))
                perk.Configure(configuration);
        }

        #endregion

        #region Interactions

        #region Random

        public IEnumerable<IPerk> GetRandomPerks(int count)
        {
            // Draws from all injected perks, whatever their lock or active state.
            return Perks.Shuffle().Take(count);
        }

        public  IEnumerable<IPerk> GetLevelPerks(int level, int count, int lastLevel = -1)
        {
            if (lastLevel == -1)
            {
                // The default last level is one below the level of the graph's MlEnd node.
                lastLevel = LevelController.GraphGenerator.MlEnd.Level - 1;
            }

            // The threshold is the level as a percentage of the last level, using integer
            // division: level 3 of lastLevel 9 gives 300/9 = 33, so perks with an availability
            // level from 0 to 33 qualify.
            var threshold = ((level*100)/lastLevel);

            // Negative availability levels are excluded. Distinct keeps each perk to one
            // appearance among the up to count results, even though the unlocked list can hold
            // duplicates; fewer are returned if fewer qualify.
            return _unlockedPerks.Where(p => p.CanBePicked() && p.AvailabilityConfiguration.Level <= threshold && p.AvailabilityConfiguration.Level >= 0).UniqueShuffle().Distinct().Take(count); 

        }

        public IPerk GetEndlessPerk(int level, int count, int lastLevel = -1)
        {
            if (lastLevel == -1)
            {
                lastLevel = LevelController.GraphGenerator.MlEnd.Level - 1;
            }

            var threshold = ((level * 100) / lastLevel);

            // Uses the same filter plus CanBeUsedOnEndless and returns one random qualifying perk;
            // First throws when none qualify.
            return _unlockedPerks.Where(p => p.CanBePicked() && p.AvailabilityConfiguration.Level <= threshold && p.AvailabilityConfiguration.Level >= 0 && p.CanBeUsedOnEndless).Shuffle().First();

        }

        #endregion

        #region Selection

        public IEnumerable<IPerk> GetSelectedThreePerks<T, U, V>()
        {
            var perks = new List<IPerk>();

            // Takes the first injected perk assignable to each type argument, in the order T, U,
            // V, so overlapping types can yield the same perk twice.
            perks.Add(Perks.First(p => p is T));
            perks.Add(Perks.First(p => p is U));
            perks.Add(Perks.First(p => p is V));

            return perks;
        }

        #endregion

        #region Reset

        public void ClearPerks()
        {
            // Counts are reset on every injected perk, not only active ones, and Deactivate is not
            // called here.
            foreach (var perk in Perks)
                perk.ActiveCount = 0;

            ActivePerks.Clear();
            _unlockedPerks.Clear();
            _lockedPerks.Clear();

            // The locked list is rebuilt before the unlocked one, so both come from the raw Perks
            // again and unlocks made during play are discarded.
            GetLockedPerks();
            GetUnlockedPerks();
        }

        #endregion

        #endregion

        #region Helpers

        #region Unlocked refresh

        private void RefreshUnlocked(IPerk newPerk)
        {
            var newUnlocks = new Dictionary<IPerk, int>();
            var changedPerks  = new List<IPerk>();
            // A locked perk becomes unlocked once CanBeUnlocked returns true for the current
            // ActivePerks.
            foreach (var lockedPerk in _lockedPerks.Where(lockedPerk => lockedPerk.CanBeUnlocked(ActivePerks)))
            {
                // If the multiplier is fractional, the cast truncates it: 2.7 gives 2 copies, and
                // a value below 1 gives none, even though the perk still leaves the locked list.
                newUnlocks.Add(lockedPerk, (int)lockedPerk.AvailabilityConfiguration.BlockingDependencies.ProbabilityMultiplier);
                changedPerks.Add(lockedPerk);
            }

            //  Perk has caused some perks not to be locked anymore
            foreach (var old in changedPerks)
            {
                // Removal happens after the scan, because removing from _lockedPerks while the
                // Where query enumerates it would throw.
                _lockedPerks.Remove(old);
            }

            foreach (KeyValuePair<IPerk, int> newUnlock in newUnlocks)
            {
                // Each copy raises the perk's share of the draws in GetLevelPerks and
                // GetEndlessPerk.
                for (int i = 0; i < newUnlock.Value; i++)
                {
                    _unlockedPerks.Add(newUnlock.Key);
                }
            }
        }

        public void UnlockForClass(string name)
        {
            ICollection<IPerk> perks  = GetPerksFor(name);
            if (perks == null)
                return;

            // Each starting perk is logged and activated like a chosen perk, so it can unlock
            // dependent perks too.
            foreach (var perk in perks)
            {
                Log.Instance.PerkSelected(new IPerk[] { perk }, perk);
                ActivatePerk(perk);
            }
        }

        public void ActivatePerkWithLog(IPerk perk)
        {
            Log.Instance.PerkSelected(new IPerk[] { perk }, perk);
            ActivatePerk(perk);
        }
        #endregion

        public ICollection<IPerk> GetPerksFor(string spacecraft)
        {
            // Spaces are stripped before parsing, so "Lost Eagle" parses as LostEagle; Enum.Parse
            // here is case-sensitive and throws on an unknown name.
            SpacecraftName name = (SpacecraftName) Enum.Parse(typeof(SpacecraftName), spacecraft.Replace(" ", string.Empty));
            // A valid enum value that is missing from the table yields an empty list.
            List<Type> perkTypes = !_spacecraftPerks.ContainsKey(name) ? new List<Type>() : _spacecraftPerks[name];

            if (perkTypes != null)
            {

                // Find returns null for a type with no injected perk, and that null is kept in the
                // result.
                List<IPerk> selectedPerks = perkTypes.Select(perkType => Perks.Find(p => p.GetType() == perkType)).ToList();


                // After specific boss defeats…
                if (StellarNetController.GetNrOfTypesBossesDefeated() >= 8)
                {
                    // From eight defeated boss types on, Mole, Lotus and Corvette also get
                    // FactoryBoostRamPerk.
                    if (name == SpacecraftName.Mole || name == SpacecraftName.Lotus || name == SpacecraftName.Corvette)
                    {
                        selectedPerks.Add(Perks.Find(p => p.GetType() == typeof(FactoryBoostRamPerk)));
                    }
                }

                return selectedPerks;
            }
            return null;
        }
        #endregion

        public IEnumerable<IPerk> GetFactoryBostPerks()
        {
            // Returned in a fixed order of health, speed, damage and ram; GetPerk throws if any of
            // them is missing.
            return new IPerk[]{
                GetPerk<FactoryBoostHealthPerk>(),
                GetPerk<FactoryBoostSpeedPerk>(),
                GetPerk<FactoryBoostDamagePerk>(),
                GetPerk<FactoryBoostRamPerk>()
            };
        }
    }
}
