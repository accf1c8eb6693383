/*
 * UI context that passes false to UiContextBase's constructor and maps only the bindings its base
 * maps.
 */
using Assets.Scripts.IOToolkit;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Slam.Model;
using Assets.Scripts.Scenes.Components.Ui;
using Assets.Scripts.Scenes.Components.Ui.Primitives;
using Assets.Scripts.Scenes.Options;

namespace Assets.Scripts.Scenes.Nightmare
{
    public class NightmareContext : UiContextBase
    {
        public NightmareContext() : base(false)
        {
            
        }

        public override void MapBindings()
        {
            base.MapBindings();            
        }
    }
}
