/*
 * Base for level sceneries: subclass constructors set the on-screen component bounds and up to
 * four folder paths, and each loader lists the prefabs in that folder of the mainassets bundle. A
 * path left null yields a new empty list with no load.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Storage;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Models.Sceneries
{
    public abstract class Scenery
    {
        protected Scenery() { }
        /// <summary>
        /// Both bounds default to 0 when a subclass leaves them unset.
        /// </summary>
        public int MaxComponentsOnScreen { get; set; }
        public int MinComponentsOnScreen { get; set; }
        public string BackgroundsPath { get; set; }
        public string ComponentsPath { get; set; }
        public string FrontBackgroundsPath { get; set; }
        public string FrontComponentsPath { get; set; }

        public List<GameObject> LoadBackgrounds()
        {
            // Every call loads and copies afresh; nothing is cached here.
            return BackgroundsPath != null ? AssetBundleManager.Instance.LoadAllPrefabs("mainassets", BackgroundsPath).ToList() : new List<GameObject>();
        }

        public List<GameObject> LoadComponents()
        {
            return ComponentsPath != null ? AssetBundleManager.Instance.LoadAllPrefabs("mainassets", ComponentsPath).ToList() : new List<GameObject>();
        }

        public List<GameObject> LoadFrontBackgrounds()
        {
            return FrontBackgroundsPath != null ? AssetBundleManager.Instance.LoadAllPrefabs("mainassets", FrontBackgroundsPath).ToList() : new List<GameObject>();
        }

        public List<GameObject> LoadFrontComponents()
        {
            return FrontComponentsPath != null ? AssetBundleManager.Instance.LoadAllPrefabs("mainassets", FrontComponentsPath).ToList() : new List<GameObject>();
        }
    }
}
