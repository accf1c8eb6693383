/*
 * Dashing effect view with no members; all behaviour comes from ViewBase.
 */
using Assets.Scripts.IOToolkit.Views;

namespace Assets.Scripts.Scenes.Levels.Views.FX
{
    public class DashingFxView : ViewBase
    {

    }
}
