/*
 * Runs an enemy firing loop as a coroutine started in Start. The loop waits a random delay, then
 * fires the first loadout weapon from slot 0, subject to its FireRate cooldown. The firing point
 * is lifted up or down to make a wave.
 */
#region

using System.Collections;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

#endregion

namespace Assets.Scripts.System.Modules.Weapons
{
  public class SinusoidalEnemyWeaponsModuleView : SpacecraftWeaponsModuleView
  {
    private bool _isFiring = true;

    protected Vector2 StartFiringDelay = new Vector2(0, 0);
    protected Vector2 IntervalFiringDelay = new Vector2(0, 0);

    protected override void Start()
    {
      base.Start();

      StartCoroutine(FireWeapon());
    }

    private IEnumerator FireWeapon()
    {
      var delay = StartFiringDelay;
      while (_isFiring)
      {
        // The first loop iteration waits a random time drawn from StartFiringDelay; later ones
        // draw from IntervalFiringDelay.
        yield return new WaitForSeconds(
          RandomHelpers.Range(delay.x, delay.y));
        delay = IntervalFiringDelay;

        // Only the first weapon is used, so Loadout must not be empty.
        var weapon = Loadout[0];
        if (Time.time > weapon.NextFireTime)
        {
          var firingPoint = GetFiringPoint(0);
          // The offset swings within ±0.3 units; at Time.time 0.5, sin(1.5)≈0.997 gives about
          // +0.3.
          firingPoint.y += 0.3f * Mathf.Sin(Time.time * 3);

          FireWeapon(weapon, firingPoint, Quaternion.identity, tag);
          weapon.NextFireTime = Time.time + 1.0f/weapon.FireRate;
        }
      }
    }
  }
}
