using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Consumables;
using Assets.Scripts.System.Slam;
using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts.System.Controllers
{
    /// <summary>
    /// The consumables of a run. An unlocked consumable holds charges (its ActiveCount): each
    /// activation spends one, and kill points earn more, one charge per PointsToIncrease points.
    /// </summary>
    public class ConsumableController
    {
        private readonly List<IConsumable> _unlockedConsumables = new List<IConsumable>();

        [Inject]
        public List<IConsumable> Consumables { get; set; }

        public List<IConsumable> UnlockedConsumables
        {
            get { return _unlockedConsumables; }
        }

        public event Action<IConsumable> ConsumableActivated;

        public void Configure<T>(T configuration) where T : FeatureConfig
        {
            foreach (var consumable in Consumables.Where(c => c.ConfigType == typeof(T)))
            {
                consumable.Configure(configuration);
            }
        }

        /// <summary>
        /// Adds one charge of the consumable, unlocking it first if needed.
        /// </summary>
        public void Unlock(IConsumable consumable)
        {
            if (!_unlockedConsumables.Contains(consumable))
            {
                _unlockedConsumables.Add(consumable);
            }
            consumable.ActiveCount++;
            Log.Instance.ConsumableUnlocked(consumable);
        }

        public void LockConsumable(IConsumable consumable)
        {
            _unlockedConsumables.Remove(consumable);
            consumable.ActiveCount = 0;
            consumable.CurrentPoints = 0;
        }

        public void ClearUnlockedConsumables()
        {
            foreach (var consumable in _unlockedConsumables.ToList())
            {
                LockConsumable(consumable);
            }
        }

        /// <summary>
        /// The consumable a ship starts with: the most common one.
        /// </summary>
        public IConsumable GetConsumableFor(string spacecraftName)
        {
            return Consumables.OrderBy(c => c.Rarity).ThenBy(c => c.Id).FirstOrDefault();
        }

        public void UnlockForClass(string spacecraftName)
        {
            var consumable = GetConsumableFor(spacecraftName);
            if (consumable != null)
            {
                Unlock(consumable);
            }
        }

        public IConsumable GetRandomConsumable(params Type[] except)
        {
            return Consumables.Where(c => !except.Contains(c.GetType())).Shuffle().FirstOrDefault();
        }

        /// <summary>
        /// Spends a charge and activates the consumable. A consumable with no charge left, one
        /// that cannot be activated now or one already active is refused.
        /// </summary>
        public bool Activate(IConsumable consumable)
        {
            if (consumable == null || consumable.ActiveCount <= 0 || !consumable.CanActivate || consumable.IsActive)
            {
                return false;
            }

            consumable.ActiveCount--;
            consumable.Activate();
            Log.Instance.ConsumableUsed(consumable);

            var handler = ConsumableActivated;
            if (handler != null)
            {
                handler(consumable);
            }
            return true;
        }

        public void DeactivateConsumables()
        {
            foreach (var consumable in Consumables.Where(c => c.IsActive))
            {
                consumable.Deactivate();
            }
        }

        public void IncrementConsumablesPoints(float points)
        {
            foreach (var consumable in _unlockedConsumables)
            {
                consumable.CurrentPoints += points;
            }
        }

        /// <summary>
        /// Turns every full PointsToIncrease of a consumable's points into one more charge.
        /// </summary>
        public void CheckForCountIncrement()
        {
            foreach (var consumable in _unlockedConsumables)
            {
                if (consumable.PointsToIncrease <= 0)
                {
                    continue;
                }

                while (consumable.CurrentPoints >= consumable.PointsToIncrease)
                {
                    consumable.CurrentPoints -= consumable.PointsToIncrease;
                    consumable.ActiveCount++;
                }
            }
        }
    }
}
