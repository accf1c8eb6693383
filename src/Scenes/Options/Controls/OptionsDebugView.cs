/*
 * Options row with no setup that only logs when Back is pressed.
 */
using UnityEngine;
using Assets.Scripts.Scenes.Options.Controls;

namespace Assets.Scripts.Scenes.Options.Controls
{
    public class OptionsDebugView : OptionsItemView
    {                
        public override void DoStart()
        {
           
        }

        /// <summary>
        /// Base back handling is not called, and this override never sets Handled.
        /// </summary>
        protected override void OnBackPressedAndSelected(IOToolkit.Views.BackPressedEventArgs args)
        {
            Debug.Log("Back");
        }
    }
}
