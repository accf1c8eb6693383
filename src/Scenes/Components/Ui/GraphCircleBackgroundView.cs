/*
 * Sizes a circular scenery view to twice its Radius on Start, then loads the tiled scenery sprite
 * and a dithering sprite chosen by the diameter. GraphBackgroundController sets Radius and
 * SceneryType right after instantiating it, before Start runs.
 */
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Scenes.Levels.Views;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Components.Ui
{
    public class GraphCircleBackgroundView : ViewBase
    {
        private const int MaxDithering = 6500;
        public Image Scenery;
        public RectTransform MainTransform;
        public RectTransform ChildTransform;
        public SceneryType SceneryType;
        public float Radius;


        protected override void Start()
        {
            base.Start();
            Scenery.LoadSprite("Sprites/Backgrounds/Tiles/", SceneryType.ToString());
            Scenery.type = Image.Type.Tiled;
            Scenery.preserveAspect = false;

            MainTransform.sizeDelta = ChildTransform.sizeDelta = new Vector2(Radius*2f, Radius*2f);
            int imView = MaxDithering;

            // Diameters below 6500 round down to a multiple of 500, so 1700 selects 1500 and
            // anything under 500 gives 0. Larger diameters use 6000.
            if (MainTransform.sizeDelta.x < MaxDithering)
            {
                imView = ((int)MainTransform.sizeDelta.x/500)*500;
            }
            else
            {
                imView = imView - 500;
            }
            
            gameObject.GetComponent<Image>().LoadSpriteUnrestricted(string.Format("Sprites/Backgrounds/Tiles/dithering{0}", imView), string.Empty);

        }
    }
}
