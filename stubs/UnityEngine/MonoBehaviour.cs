// Stand-in of the Unity engine: MonoBehaviour, the game's scripts: coroutines and Invoke timers run by EngineLoop.
using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_EnableCalled;
        internal bool m_Started;

        public static void print(object message) { Debug.Log(message); }

        // ---------- coroutines ----------

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) return null;
            // Unlike Unity, there is no check that the object is active. Unity logs an error and
            // does not start a coroutine on an inactive GameObject.
            return EngineLoop.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            object r = EngineLoop.CallMethod(this, methodName, value, true);
            IEnumerator routine = r as IEnumerator;
            if (routine == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return EngineLoop.StartCoroutine(this, routine, methodName);
        }

        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

        public void StopCoroutine(IEnumerator routine) { EngineLoop.StopCoroutines(this, routine, null, null); }
        public void StopCoroutine(Coroutine routine) { EngineLoop.StopCoroutines(this, null, routine, null); }
        public void StopCoroutine(string methodName) { EngineLoop.StopCoroutines(this, null, null, methodName); }
        public void StopAllCoroutines() { EngineLoop.StopCoroutines(this, null, null, null); }

        // ---------- invoke ----------

        public void Invoke(string methodName, float time) { EngineLoop.AddInvoke(this, methodName, time, -1f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            // A repeat rate of zero or less is passed on unchecked here; Unity throws a
            // UnityException for it.
            EngineLoop.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke() { EngineLoop.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { EngineLoop.CancelInvoke(this, methodName); }
        public bool IsInvoking() { return EngineLoop.IsInvoking(this, null); }
        public bool IsInvoking(string methodName) { return EngineLoop.IsInvoking(this, methodName); }
    }
}
