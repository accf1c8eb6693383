// Stand-in for the Unity engine (UnityEngine.MonoBehaviour): a plain headless replacement, not the engine.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal bool onEnableCalled;

        public bool useGUILayout { get; set; }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Headless.Runtime.StartCoroutine(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            var coroutine = StartCoroutine((IEnumerator)Headless.Messages.Call(this, methodName, value, value != null));
            if (coroutine != null) coroutine.MethodName = methodName;
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            Headless.Runtime.StopCoroutines(this, c => c == routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Headless.Runtime.StopCoroutines(this, c => c.Routine == routine);
        }

        public void StopCoroutine(string methodName)
        {
            Headless.Runtime.StopCoroutines(this, c => c.MethodName == methodName);
        }

        public void StopAllCoroutines()
        {
            Headless.Runtime.StopCoroutines(this, c => true);
        }

        public void Invoke(string methodName, float time)
        {
            Headless.Runtime.Invoke(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Headless.Runtime.Invoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            Headless.Runtime.CancelInvoke(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            Headless.Runtime.CancelInvoke(this, methodName);
        }

        public bool IsInvoking()
        {
            return Headless.Runtime.IsInvoking(this, null);
        }

        public bool IsInvoking(string methodName)
        {
            return Headless.Runtime.IsInvoking(this, methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
