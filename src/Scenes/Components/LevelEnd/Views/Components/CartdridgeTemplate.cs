/*
 * List item showing one cartridge: its reward name, a count and a rarity image. The name is set
 * only when RewardType is non-empty. The binding callback shows the outline and an "active/total"
 * count while any are active, for example "2/5". Otherwise it shows only the total and hides the
 * outline. The image is loaded by the rarity's enum name.
 */
using Assets.Scripts.Scenes.Components.Ui.Primitives;
using Assets.Scripts.System.Resources;
using Assets.Scripts.System.ViewModels;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Components.LevelEnd.Views.Components
{
    public class CartdridgeTemplate : ListViewItem<CartdridgeInfo>
    {
        public Text Name;
        public Text Count;
        public GameObject SelectedOutline;
        public Image Image;

        public override void DoStart()
        {
            if (!string.IsNullOrEmpty(Item.Cartdridge.RewardType))
                Name.text = ResourceHelper.GetName(Item.Cartdridge.RewardType);

            Binder.Bind<CartdridgeInfo>(Item, i =>
            {
                SelectedOutline.SetActive(i.ActiveCount > 0);
                if(i.ActiveCount > 0)
                    Count.text = string.Format("{0}/{1}", i.ActiveCount, i.TotalCount);
                else Count.text = string.Format("{0}", i.TotalCount);
            }, true);

            Image.sprite = SpriteRendererHelpers.LoadSprite(
                "Sprites/UI/Missions/",
                Item.Cartdridge.Rarity.ToString());
        }
    }
}
