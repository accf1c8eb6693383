/*
 * Disable icon view with no members; all behaviour comes from ViewBase.
 */
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Factories.Configurators.Model;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.FX
{
    public class DisableIconView : ViewBase
    {
    }
}
