/*
 * List item for one feature, showing its name, its active count and a background. The count is
 * visible only when ShowCount is set. Selecting the item grows all three parts to full scale and
 * sets the background alpha to 0.5. Deselecting shrinks them to 0.8 and dims the background to
 * 0.2. Each call overwrites the scale and alpha, so repeated calls don't add up.
 */
namespace Assets.Scripts.Scenes.Components.LevelEnd.Views.Components
{
    using Assets.Scripts.Scenes.Components.Ui.Primitives;
    using Assets.Scripts.System.Features;
    using Assets.Scripts.System.Resources;
    using Assets.Scripts.Unity.Helpers;
    using UnityEngine;
    using UnityEngine.UI;

    public class PerkDataTemplate : ListViewItem<IFeature>
    {
        public GameObject PerkName;
        public GameObject PerkBg;
        public Text PerkCount;

        public bool ShowCount;

        public override void DoStart()
        {
            PerkName.GetComponent<Text>().text = ResourceHelper.GetName(Item);
            PerkCount.text = Item.ActiveCount.ToString();
            PerkCount.gameObject.SetActive(ShowCount);
        }

        protected override void Selected()
        {
            base.Selected();
            PerkName.transform.localScale = new Vector3(1, 1, 1);
            PerkBg.transform.localScale = new Vector3(1, 1, 1);
            PerkCount.transform.localScale = new Vector3(1, 1, 1);
            
            ChangeAlpha(0.5f);
        }

        protected override void Deselected()
        {
            PerkName.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            PerkBg.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            PerkCount.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

            ChangeAlpha(0.2f);
            base.Deselected();
        }

        private void ChangeAlpha(float alpha)
        {
            // GetComponentInChildren also checks PerkBg itself, so the first Image found there or
            // below it is the one recolored.
            var backgroundImage = PerkBg.GetComponentInChildren<Image>();
            backgroundImage.color = SpriteRendererHelpers.ChangeAlpha(backgroundImage.color, alpha);
        }
    }
}
