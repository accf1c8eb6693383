/*
 * Describes one firing sequence: parallel lists of slots and weapons, a rotation, a pause between
 * shots, and intervals for the initial delay and repeat timing. Each interval resolves to its
 * fixed Value when that is positive, otherwise to a random number between Start and End.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Modules.Weapons
{
  public class WeaponFiringInfo
  {
    private WeaponFiringInfo(Quaternion rotation, Interval interval, float delay, Interval initialDelay)
    {
      Rotation = rotation;
      Interval = interval;
      Delay = delay;
      InitialDelay = initialDelay;
    }

    /// <summary>
    /// Slots[i] is fired with Weapons[i], so both lists should match in length.
    /// </summary>
    public WeaponFiringInfo(List<Slot> slots, List<Weapon> weapons, Quaternion rotation, Interval interval, float delay, Interval initialDelay) : this(rotation, interval, delay, initialDelay)
    {
      Slots = slots;
      Weapons = weapons;
    }

    /// <summary>
    /// A single slot/weapon pair needs no pause between shots, so Delay is 0.
    /// </summary>
    public WeaponFiringInfo(Slot slot, Weapon w, Quaternion rotation, Interval interval, Interval initialDelay): this(rotation, interval, 0f, initialDelay)
    {
      Slots = new Slots{slot};
      Weapons = new List<Weapon>{w};
    }

    public List<Slot> Slots { get; set; }
    public List<Weapon> Weapons { get; set; }
    public Quaternion Rotation { get; set; }
    public Interval Interval { get; set; }
    public float Delay { get; set; }
    public Interval InitialDelay { get; set; }

    public float GetInitialDelay()
    {
      return GetValueOrRandomFromInterval(InitialDelay);
    }

    public float GetInterval()
    {
      return GetValueOrRandomFromInterval(Interval);
    }

    /// <summary>
    /// Value 2 returns 2; Value 0 with Start 1 and End 3 returns a random number in that range.
    /// </summary>
    private float GetValueOrRandomFromInterval(Interval interval)
    {
      if (interval.Value > 0)
      {
        return interval.Value;
      }
      return RandomHelpers.Range(interval.Start, interval.End);
    }

  }


}
