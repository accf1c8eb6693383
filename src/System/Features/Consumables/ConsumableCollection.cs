/*
 * Collects the consumables available through injection, building its list from the parameters
 * registered under the Consumables resolver name.
 */
using Assets.Scripts.System.Common;

namespace Assets.Scripts.System.Features.Consumables
{
    internal class ConsumableCollection : InjectionResolverCollection<IConsumable>
    {
        public const string ConsumablesInjectionResolverName = "Consumables";
        
        [Inject(ConsumablesInjectionResolverName)]
        public InjectionResolverParams Params { get; set; }
        
        public ConsumableCollection()
        {
        }

        /// <summary>
        /// Initializes item list from params
        /// </summary>
        [PostConstruct]
        public void InitList()
        {
            // Runs once injection has set Params, so the list is filled from the injected values.
            FillList(Params);
        }
    }
}
