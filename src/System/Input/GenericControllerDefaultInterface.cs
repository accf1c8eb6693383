/*
 * Default layout for unrecognised controllers: the X and Y axes drive Horizontal and Vertical, and
 * the same action set is repeated across blocks of numbered buttons (B1–B5, B6–B11, B12–B17,
 * B18–B19). This lets the actions work whichever button numbering a pad reports.
 */
using Assets.Scripts.IOToolkit.Input.Interfaces;

namespace Assets.Scripts.System.Input {
    public class GenericControllerDefaultInterface : GenericControllerInterface {
        public GenericControllerDefaultInterface() {
            Map(GenericControllerKey.X, "Horizontal");
            Map(GenericControllerKey.Y, "Vertical");
            
            // The first button of each block carries both FireProjectile and Submit.
            Map(GenericControllerKey.B1, "FireProjectile");
            Map(GenericControllerKey.B1, "Submit");
            Map(GenericControllerKey.B2, "Dash");
            Map(GenericControllerKey.B3, "FireConsumable");
            Map(GenericControllerKey.B4, "CycleConsumable");
            // In this first block Cancel and StartMenu share B5, whereas the next two blocks give
            // them separate buttons.
            Map(GenericControllerKey.B5, "Cancel");
            Map(GenericControllerKey.B5, "StartMenu");
            
            Map(GenericControllerKey.B6, "FireProjectile");
            Map(GenericControllerKey.B6, "Submit");
            Map(GenericControllerKey.B7, "Dash");
            Map(GenericControllerKey.B8, "FireConsumable");
            Map(GenericControllerKey.B9, "CycleConsumable");
            Map(GenericControllerKey.B10, "Cancel");
            Map(GenericControllerKey.B11, "StartMenu");
            
            Map(GenericControllerKey.B12, "FireProjectile");
            Map(GenericControllerKey.B12, "Submit");
            Map(GenericControllerKey.B13, "Dash");
            Map(GenericControllerKey.B14, "FireConsumable");
            Map(GenericControllerKey.B15, "CycleConsumable");
            Map(GenericControllerKey.B16, "Cancel");
            Map(GenericControllerKey.B17, "StartMenu");
            
            // The last block only has room for fire/submit and cancel/start-menu.
            Map(GenericControllerKey.B18, "FireProjectile");
            Map(GenericControllerKey.B18, "Submit");
            Map(GenericControllerKey.B19, "Cancel");
            Map(GenericControllerKey.B19, "StartMenu");
        }
    }
}
