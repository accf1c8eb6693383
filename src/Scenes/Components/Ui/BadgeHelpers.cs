/*
 * Loads every sprite under the boss's badge folder and returns the one whose name matches
 * badgeType; First throws if none matches.
 */
using System.Linq;
using Assets.Scripts.System.Storage;
using UnityEngine;

namespace Assets.Scripts.Scenes.Components.Ui
{
    public static class BadgeHelpers
    {
        public static Sprite GetBossBadge(string bossId, string badgeType)
        {
            var path = "Sprites/UI/Badges/" + bossId;
            var bundle = AssetBundleManager.Instance.LoadAllSpriteImages<Sprite>(path);
            return bundle.First(s=>s.name == badgeType);
        }
    }
}
