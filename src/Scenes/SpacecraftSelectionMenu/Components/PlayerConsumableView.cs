/*
 * Fills one consumable entry in the spacecraft selection menu: it copies the consumable's name and
 * description into two animated text fields and loads its icon from the consumables sprite folder,
 * keyed by the consumable's Id.
 */
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Scenes.Components.Ui;
using Assets.Scripts.System.Features.Consumables;
using Assets.Scripts.System.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.SpacecraftSelectionMenu.Components
{
    public class PlayerConsumableView : ViewBase
    {
        public Image Icon;
        public TextAnimator Title;
        public TextAnimator Description;

        #region Public methods

        public void SetConsumable(IConsumable c)
        {
            Title.Text = c.GetName();
            Description.Text = c.GetDescription();
            Icon.LoadSprite("Sprites/UI/Consumables/", c.Id);
        }
        #endregion
    }
}
