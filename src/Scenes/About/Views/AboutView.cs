using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Unity.Services;

namespace Assets.Scripts.Scenes.About.Views
{
    /// <summary>
    /// The About screen over the main menu; back closes it.
    /// </summary>
    public class AboutView : UiViewBase
    {
        public AboutView() : base(true)
        {
        }

        protected override void OnBackPressed(BackPressedEventArgs args)
        {
            base.OnBackPressed(args);
            UnitySceneNavigationService.UnloadScene(GameScenes.About);
            args.Handled = true;
        }
    }
}
