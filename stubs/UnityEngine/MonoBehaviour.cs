// Stand-in for Unity's engine: MonoBehaviour, its life cycle (Awake, OnEnable, Start, Update, LateUpdate, OnDisable,
// OnDestroy, called by reflection as Unity does, private methods too), coroutines, Invoke and SendMessage's receiving end.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        /// <summary>The object became active (or the behaviour was added to an active one, or enabled): Awake once,
        /// then OnEnable when enabled.</summary>
        internal void Activate()
        {
            if (destroyed) return;
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
                if (destroyed || !gameObject.activeInHierarchy) return;
            }
            if (enabled && !live)
            {
                live = true;
                Call("OnEnable");
            }
        }

        internal void Deactivate(bool stopCoroutines = true)
        {
            if (live)
            {
                live = false;
                Call("OnDisable");
            }
            // Unity stops a behaviour's coroutines only when its object is deactivated or it is
            // destroyed, not when enabled is set false. Here the caller chooses through
            // stopCoroutines, which defaults to stopping them.
            if (stopCoroutines) StopAllCoroutines();
        }

        /// <summary>Destroyed: OnDisable, OnDestroy if it ever woke, and no more coroutines or invokes.</summary>
        internal void Finish()
        {
            if (destroyed) return;
            Deactivate();
            if (awoken) Call("OnDestroy");
            CancelInvoke();
            EngineHost.behaviours.Remove(this);
        }

        /// <summary>Calls a message method without arguments if the class has one; a coroutine method is started.</summary>
        internal void Call(string methodName)
        {
            MethodInfo m = EngineHost.FindMethod(GetType(), methodName, false);
            if (m != null) Run(m, null);
        }

        /// <summary>SendMessage's receiving end: true if the class has the method.</summary>
        internal bool Receive(string methodName, object value)
        {
            // With no value, the overload without parameters where there is one.
            MethodInfo m = (value == null ? EngineHost.FindMethod(GetType(), methodName, false) : null) ?? EngineHost.FindMethod(GetType(), methodName, true);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            // Of overloads, the one whose parameter takes the value, else the one without parameters.
            if (ps.Length == 1 && value != null && !ps[0].ParameterType.IsInstanceOfType(value)
                && m.DeclaringType.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                    null, new[] { value.GetType() }, null) is MethodInfo fits)
            {
                m = fits;
                ps = m.GetParameters();
            }
            if (ps.Length == 1 && value != null && !ps[0].ParameterType.IsInstanceOfType(value)
                && EngineHost.FindMethod(GetType(), methodName, false) is MethodInfo none && none.GetParameters().Length == 0)
            {
                m = none;
                ps = new ParameterInfo[0];
            }
            object[] args = null;
            if (ps.Length == 1)
                args = new[] { value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
            Run(m, args);
            return true;
        }

        void Run(MethodInfo m, object[] args)
        {
            object result;
            try { result = m.Invoke(this, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return; }
            catch (ArgumentException)
            {
                Debug.LogError("Failed to call function " + m.Name + " of class " + GetType().Name + ": the argument does not fit");
                return;
            }
            if (result is IEnumerator routine) StartCoroutine(routine);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = this };
            co.stack.Push(routine);
            EngineHost.coroutines.Add(co);
            co.Step();
            return co;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = EngineHost.FindMethod(GetType(), methodName, false);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator routine;
            try { routine = (IEnumerator)m.Invoke(this, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
            return StartCoroutine(routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.owner == (object)this) routine.done = true;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in EngineHost.coroutines)
                if (co.owner == (object)this) co.done = true;
        }

        public void Invoke(string methodName, float time) { Schedule(methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Schedule(methodName, time, repeatRate); }

        void Schedule(string methodName, float time, float repeatRate)
        {
            EngineHost.invokes.Add(new EngineHost.Invocation { owner = this, method = methodName, at = Time.now + time, rate = repeatRate });
        }

        public void CancelInvoke() { EngineHost.invokes.RemoveAll(i => i.owner == (object)this); }
        public void CancelInvoke(string methodName) { EngineHost.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName); }
        public bool IsInvoking() { return EngineHost.invokes.Exists(i => i.owner == (object)this); }
        public bool IsInvoking(string methodName) { return EngineHost.invokes.Exists(i => i.owner == (object)this && i.method == methodName); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A running coroutine: a stack of iterators (a yielded IEnumerator runs nested) and what it waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal double resumeAt;
        internal int stepFrame;
        internal bool done;

        internal void Step()
        {
            stepFrame = Time.frameCount;
            while (!done)
            {
                if (stack.Count == 0) { done = true; return; }
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); done = true; return; }
                if (!more) { stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                wait = y;
                if (y is WaitForSeconds w) resumeAt = Time.now + w.seconds;
                return;
            }
        }

        internal bool Ready
        {
            get
            {
                if (Time.frameCount <= stepFrame) return false;
                if (wait is WaitForSeconds) return Time.Reached(resumeAt);
                if (wait is WWW www) return www.isDone;
                if (wait is Coroutine c) return c.done;
                if (wait is AssetBundleCreateRequest r) return r.isDone;
                // Any other yielded object resumes on the first later frame in this stub. That
                // matches Unity for null, but Unity resumes WaitForEndOfFrame at the end of the
                // same frame, and waits for other async operations until they are done.
                return true;
            }
        }
    }
}
