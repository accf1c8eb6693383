using Assets.Scripts.Scenes.StellarNet.Models;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.StellarNet.Controls
{
    /// <summary>
    /// A row of the StellarNet perk or consumable tab: the feature's name, its usages, and a mark
    /// once seen.
    /// </summary>
    public class FeatureInfoTemplate : SelectableItem<FeatureInfo>
    {
        public Text Name;
        public Text Usages;
        public GameObject Seen;

        public override void DoStart()
        {
            Name.text = Item.Name;
            Usages.text = Item.Usages.ToString();
            Seen.SetActive(Item.Seen);
        }
    }
}
