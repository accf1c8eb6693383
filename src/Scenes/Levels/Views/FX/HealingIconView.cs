/*
 * Healing icon view; HealingRayView creates it by type name for each heal tick.
 */
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Factories.Configurators.Model;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.FX
{
    public class HealingIconView : ViewBase
    {
    }
}
