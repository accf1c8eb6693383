using Assets.Scripts.Scenes.StellarNet.Models;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.StellarNet.Controls
{
    /// <summary>
    /// A row of the StellarNet spacecraft tab: the ship's name, its runs and boss kills, and a mark
    /// once unlocked.
    /// </summary>
    public class SpacecraftInfoTemplate : SelectableItem<SpacecraftInfo>
    {
        public Text Name;
        public Text Runs;
        public Text BossKills;
        public GameObject Unlocked;

        public override void DoStart()
        {
            Name.text = Item.DisplayName;
            Runs.text = Item.Runs.ToString();
            BossKills.text = Item.BossKills.ToString();
            Unlocked.SetActive(Item.IsUnlocked);
        }
    }
}
