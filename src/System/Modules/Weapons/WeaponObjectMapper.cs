/*
 * Maps a weapon id to the game objects spawned for it. Map appends to the existing list or starts
 * a new one, and Unmap drops the whole entry.
 */
namespace Assets.Scripts.System.Modules.Weapons
{
  using global::System;
  using global::System.Collections.Generic;
  using UnityEngine;

  public class WeaponObjectMapper : Dictionary<Guid, List<GameObject>>
  {
    public void Map(Guid guid, GameObject go)
    {
      if (ContainsKey(guid))
      {
        this[guid].Add(go);
        return;
      }

      this[guid] = new List<GameObject>{go};
    }

    public void Unmap(Guid guid)
    {
      Remove(guid);
    }
  }
}
