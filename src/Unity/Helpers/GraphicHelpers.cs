using UnityEngine.UI;

namespace Assets.Scripts.Unity.Helpers
{
    public static class GraphicHelpers
    {
        /// <summary>
        /// Sets the alpha of the interface element's colour.
        /// </summary>
        public static void ChangeColorAlpha(this Graphic graphic, float alpha)
        {
            graphic.color = graphic.color.ChangeAlpha(alpha);
        }
    }
}
