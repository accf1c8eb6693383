/*
 * Attaches a PlayerWeaponsModuleView and assigns the spacecraft's loadout, slots and arsenal to
 * it. Init with input and audio is still needed before its first Update.
 */
namespace Assets.Scripts.System.Modules.Weapons
{
  using Assets.Scripts.System.Models.Spacecraft;
  using UnityEngine;

  public class WeaponsModuleFactory
  {
    public WeaponsModuleView AddPlayerWeapons(GameObject gameObject, Spacecraft spacecraft)
    {
      var player = gameObject.AddComponent<PlayerWeaponsModuleView>();
      player.Loadout = spacecraft.Loadout;
      player.Slots = spacecraft.Slots;
      player.Spacecraft = spacecraft;
      player.Arsenal = spacecraft.Arsenal;
      return player;
    }
  }
}
