using Assets.Scripts.Scenes.StellarNet.Models;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.StellarNet.Controls
{
    /// <summary>
    /// A row of the StellarNet mission tab: the mission's grade, and the times it was offered and
    /// completed.
    /// </summary>
    public class MissionInfoTemplate : SelectableItem<MissionInfo>
    {
        public Text Type;
        public Text Offered;
        public Text Completed;

        public override void DoStart()
        {
            Type.text = Item.Type.ToString();
            Offered.text = Item.Offered.ToString();
            Completed.text = Item.Completed.ToString();
        }
    }
}
