/*
 * Empty view type deriving from ViewBase, with no behaviour of its own.
 */
using Assets.Scripts.IOToolkit.Views;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views
{
    public class SpacecraftAnimationView : ViewBase
    {
    }
}
