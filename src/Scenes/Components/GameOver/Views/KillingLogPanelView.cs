/*
 * Fills the game over kill log with a total line and one line per enemy entry. UpdateKillListText
 * appends to the text already there, so calling it twice lists every entry twice.
 */
namespace Assets.Scripts.Scenes.Components.GameOver.Views
{
    using global::System.Collections.Generic;

    using Assets.Scripts.IOToolkit.Views;
    using UnityEngine;
    using UnityEngine.UI;

    public class KillingLogPanelView : ViewBase
    {
        public Text TotalKillsText;

        public Text KillListText;

        public void UpdateTotalKillsText(int totalKills)
        {
            TotalKillsText.text = "Total kills: " + totalKills;
        }

        public void UpdateKillListText(Dictionary<string, int> killCountTable)
        {
            foreach (var kill in killCountTable)
            {
                // Each line is the entry's key and count separated by a tab.
                KillListText.text += kill.Key + "\t" + kill.Value + "\n";
            }
        }
    }
}
