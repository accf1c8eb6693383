/*
 * Shows one remappable action: a label localized from the action name, and a key display whose
 * GameKey, parsed from the action name, is set through a binding on the item's Key property.
 */
using UnityEngine.UI;
using Assets.Scripts.IOToolkit.Resources;
using Assets.Scripts.Scenes.Options.Models;
using Assets.Scripts.System.Input;
using Assets.Scripts.Scenes.StellarNet.Controls;
using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Components;

namespace Assets.Scripts.Scenes.Options.Controls
{
    public class KeyMapperDisplay : SelectableItem<KeyMapper>
    {
        public Text Action;

        public InputKeyDisplayController Key;

        public override void DoStart()
        {
            Action.text = ResourceManager.GetString(Item.Action);
            Binder.Bind(Item, "Key", i => { Key.Key = Assets.Scripts.System.Helpers.EnumHelpers.Get<GameKey>(i.Action); }, true);
        }              
    }
}
