using Assets.Scripts.Scenes.StellarNet.Models;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.StellarNet.Controls
{
    /// <summary>
    /// A row of the StellarNet boss tab: the boss's name, its wins, and a mark once beaten.
    /// </summary>
    public class BossInfoTemplate : SelectableItem<BossInfo>
    {
        public Text Name;
        public Text Wins;
        public GameObject Defeated;

        public override void DoStart()
        {
            Name.text = Item.Name;
            Wins.text = Item.Wins.ToString();
            Defeated.SetActive(Item.IsDefeated);
        }
    }
}
