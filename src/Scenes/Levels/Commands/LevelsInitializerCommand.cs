/*
 * Command that starts level state handling by passing the injected level configuration to the
 * level state controller when it executes.
 */
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models.Levels;

namespace Assets.Scripts.Scenes.Levels.Commands
{
    using strange.extensions.command.impl;
    

    public class LevelsInitializerCommand : Command
    {
        [Inject]
        public LevelStateController StateController { get; set; }
        
        [Inject]
        public LevelConfiguration Configuration { get; set; }

        public override void Execute()
        {
            this.StateController.Start(Configuration);
        }
    }
}
