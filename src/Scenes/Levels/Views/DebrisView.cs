/*
 * Debris view with no members; all its behaviour comes from ViewBase.
 */
using Assets.Scripts.IOToolkit.Views;

namespace Assets.Scripts.Scenes.Levels.Views
{
    public class DebrisView : ViewBase { }
}
