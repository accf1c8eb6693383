/*
 * List item that writes its Language's Name into Text once, when DoStart runs.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.IOToolkit.Resources;
using Assets.Scripts.IOToolkit.Resources.Data;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.Scenes.StellarNet.Controls;

namespace Assets.Scripts.Scenes.Options.Controls
{
    public class LanguageItemTemplate:  SelectableItem<Language>
    {
        public Text Text;
    
        public override void DoStart()
        {
            Text.text = Item.Name;          
        }
    }
}
