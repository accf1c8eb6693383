using Assets.Scripts.IOToolkit;
using Assets.Scripts.IOToolkit.Scenes;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Environment;
using Assets.Scripts.System.Levels;
using Assets.Scripts.System.Services.Implementation;
using Assets.Scripts.System.Services.Implementation.Language;
using Assets.Scripts.System.Services.MetricsTracking;
using Assets.Scripts.System.Services.StoreServices.Implementation;
using Assets.Scripts.System.Slam.Model;
using Assets.Scripts.System.Slam.Store;
using Assets.Scripts.Scenes.Achievements.Services;
using Assets.Scripts.Scenes.Components.LevelEnd.Views.Controllers.HyperSpace;
using Assets.Scripts.Scenes.Components.Ui;
using Assets.Scripts.Scenes.Components.Ui.Primitives;
using Assets.Scripts.Scenes.Components.LevelEnd.Controllers;
using Assets.Scripts.Scenes.Components.LevelEnd.Services.Stores;
using Assets.Scripts.Scenes.Components.LevelEnd.Views.Components.Upgrade;
using Assets.Scripts.Scenes.Components.LevelEnd.Views.Controllers;
using Assets.Scripts.Scenes.Components.LevelEnd.Views.Controllers.UpgradeScreen;
using Assets.Scripts.Scenes.Components.Missions;
using Assets.Scripts.Scenes.Components.PlayerDecision;
using Assets.Scripts.Scenes.Components.QuestUpgradeScreen.ViewControllers;
using Assets.Scripts.Scenes.Components.Squadron.Service;
using Assets.Scripts.Scenes.HomeMenu;
using Assets.Scripts.Scenes.LevelEndMenu;
using Assets.Scripts.Scenes.LevelProgress;
using Assets.Scripts.Scenes.LevelSelectionMenu.Service;
using Assets.Scripts.Scenes.LevelSelectionMenu.ViewModels;
using Assets.Scripts.Scenes.Nightmare.Entries;
using Assets.Scripts.Scenes.Nightmare.Services;
using Assets.Scripts.Scenes.Nightmare.Services.Entries;
using Assets.Scripts.Scenes.Options;
using Assets.Scripts.Scenes.PreLevel.Service;
using Assets.Scripts.Scenes.StellarNet.Service;
using Assets.Scripts.Scenes.ToolTips;
using Assets.Scripts.Scenes.Credits.ViewModels.ServicesProviders;

namespace Assets.Scripts.Scenes.Nightmare
{
    /// <summary>
    /// Scene context for the Nightmare scene. The false passed to the base constructor is kept as
    /// it stands.
    /// </summary>
    public class NightmareContext : UiContextBase
    {
        public NightmareContext() : base(false)
        {
            
        }

        /// <summary>
        /// Adds no bindings of its own. The overrides are the place to register Nightmare-only
        /// services, after the base mappings.
        /// </summary>
        public override void MapBindings()
        {
            base.MapBindings();            
        }
    }
}
