using System;
using System.Collections;
using UnityEngine;

namespace Assets.Scripts.System.Helpers
{
    /// <summary>
    /// Runs coroutines for code that is no MonoBehaviour, on a hidden object in the active scene:
    /// they end with that scene, so a level's delayed calls die with the level that is left.
    /// </summary>
    public static class Coroutiner
    {
        private static CoroutineRunner _runner;

        public static Coroutine StartCoroutine(IEnumerator routine)
        {
            return Runner.StartCoroutine(routine);
        }

        /// <summary>
        /// Starts the routine after the given seconds.
        /// </summary>
        public static Coroutine StartCoroutine(IEnumerator routine, float delay)
        {
            return Runner.StartCoroutine(Delayed(routine, delay));
        }

        public static Coroutine CallAfter(Action action, float delay)
        {
            return Runner.StartCoroutine(Delayed(Call(action), delay));
        }

        private static CoroutineRunner Runner
        {
            get
            {
                if (_runner == null)
                {
                    var holder = new GameObject("Coroutiner");
                    _runner = holder.AddComponent<CoroutineRunner>();
                }

                return _runner;
            }
        }

        private static IEnumerator Delayed(IEnumerator routine, float delay)
        {
            yield return new WaitForSeconds(delay);
            yield return routine;
        }

        private static IEnumerator Call(Action action)
        {
            action();
            yield break;
        }

        private class CoroutineRunner : MonoBehaviour
        {
        }
    }
}
