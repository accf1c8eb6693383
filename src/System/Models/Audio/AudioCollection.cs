/*
 * Keyed lists of audio clips loaded from the "audio" asset bundle, with lookups by clip name.
 */
#region

using System.Linq;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Storage;
using UnityEngine;

#endregion

namespace Assets.Scripts.System.Models.Audio
{
    public class AudioCollection : ListDictionary<string, AudioClip>
    {
        public void AddAll(string key, string path)
        {
            Add(key, AssetBundleManager.Instance.LoadAllAtPath<AudioClip>("audio", path).ToList());
        }

        /// <summary>
        /// Returns null when no clip in the key's list has that name.
        /// </summary>
        public AudioClip GetWithNameIfExists(string key, string name)
        {
            return this[key].FirstOrDefault(e => e.name == name);
        }

        /// <summary>
        /// Falls back to the clip named by the default value; that fallback lookup throws if it
        /// also does not exist.
        /// </summary>
        public AudioClip GetWithNameIfExists(string key, string name, string @default)
        {
            return this.GetWithNameIfExists(key, name) ?? this.GetWithName(key, @default);
        }
        
        public AudioClip GetWithName(string key, string name)
        {
            return this[key].First(e => e.name == name);
        }
    }
}
