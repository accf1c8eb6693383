// Stand-in for the Unity engine (UnityEngine.MonoBehaviour): a plain headless replacement, not the engine.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal bool onEnableCalled;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Headless.Runtime.StartCoroutine(this, routine);
        }

        public void Invoke(string methodName, float time)
        {
            Headless.Runtime.Invoke(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Headless.Runtime.Invoke(this, methodName, time, repeatRate);
        }

    }
}
