/*
 * Extension methods on scenery values. They turn a raw integer into a scenery, report which
 * sceneries may be swapped, and roll a weighted chance for an asteroid field to replace the
 * current scenery.
 */
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views
{
    public static class ScenaryHelpers
    {
        /// <summary>
        /// Percent chances. CanApplyAsteroidField compares each one against a roll out of 100.
        /// </summary>
        private const float ProbabiltyOfAsteroidReplacingDeepSpace = 70;
        private const float ProbabiltyOfAsteroidReplacingDestroyedSpacestation = 15;
        private const float ProbabiltyOfAsteroidReplacingJupiter = 5;

        public static bool CanBeChanged(this SceneryType scenery)
        {
            return scenery == SceneryType.Jupiter
                   || scenery == SceneryType.DeepSpace 
                   || scenery == SceneryType.AsteroidField;
        }

        public static SceneryType ToScenery(this int val)
        {
            var maxVal = 8;
            // Values above 8, or at 0 or below, fall back to DeepSpace. For example, 9 or 0 give
            // DeepSpace, while 3 is cast directly to the enum.
            return val > maxVal || val <= 0 ? SceneryType.DeepSpace : (SceneryType) val;
        }

        public static bool CanApplyAsteroidField(this SceneryType scenery)
        {
            // An existing asteroid field always qualifies without a roll. Kinds not listed in the
            // switch below never qualify.
            if(scenery == SceneryType.AsteroidField)
            {
                return true;
            }

            var prob = 0f;

            switch (scenery)
            {
                case SceneryType.DeepSpace:
                    prob = ProbabiltyOfAsteroidReplacingDeepSpace;
                    break;
                case SceneryType.Jupiter:
                    prob = ProbabiltyOfAsteroidReplacingJupiter;
                    break;
                case SceneryType.DestroyedSpacestation:
                    prob = ProbabiltyOfAsteroidReplacingDestroyedSpacestation;
                    break;
                default:
                    return false;
            }

            // The roll succeeds when it is at or below the kind's percentage, so DeepSpace (70)
            // succeeds far more often than Jupiter (5).
            return RandomHelpers.Range(0, 100) <= prob;
        }
    }
}
