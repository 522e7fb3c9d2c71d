// Stands in for the Unity engine: Component, Behaviour, MonoBehaviour, coroutines and message dispatch.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject gameObjectValue;

        public GameObject gameObject { get { return gameObjectValue; } }
        public Transform transform { get { return gameObjectValue.transform; } }
        public override string name { get { return gameObjectValue.name; } set { gameObjectValue.name = value; } }
        public string tag { get { return gameObjectValue.tag; } }

        public T GetComponent<T>() where T : class { return gameObjectValue.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : class { return gameObjectValue.GetComponentInChildren<T>(); }

        public Renderer renderer { get { return gameObjectValue.renderer; } }
        public AudioSource audio { get { return gameObjectValue.audio; } }
        public ParticleSystem particleSystem { get { return gameObjectValue.particleSystem; } }
        public ParticleEmitter particleEmitter { get { return gameObjectValue.particleEmitter; } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }


        internal virtual void Added() { }                       // just attached to its GameObject
        internal virtual void CopiedFrom(Component original) { } // Instantiate: engine-held state besides fields
        internal virtual void Activated() { }                    // its object has just become active in the scene
    }

    public class Behaviour : Component
    {
        bool enabledValue = true;

        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (enabledValue == value) return;
                enabledValue = value;
                MonoBehaviour mb = this as MonoBehaviour;
                if (mb != null) Engine.RefreshLive(mb);
            }
        }

        internal override void CopiedFrom(Component original) { enabledValue = ((Behaviour)original).enabledValue; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, live, listed;
        internal Messages.Table messages;
        internal List<Coroutine> coroutines;

        internal override void Added() { messages = Messages.For(GetType()); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new ArgumentNullException("routine");
            var co = new Coroutine(this, routine);
            if (!gameObjectValue.activeInHierarchy || destroyed)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                co.done = true;
                return co;
            }
            if (coroutines == null) coroutines = new List<Coroutine>();
            coroutines.Add(co);
            Engine.coroutines.Add(co);
            co.Advance();
            return co;
        }

        public void StopAllCoroutines()
        {
            if (coroutines == null) return;
            foreach (Coroutine co in coroutines.ToArray()) co.Stop();
            coroutines.Clear();
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal bool done;
        object waitingFor;
        Coroutine waiter; // the coroutine that yielded this one: it resumes as soon as this one ends
        double resumeAt;
        int steppedFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

        internal void Stop()
        {
            done = true;
            if (owner.coroutines != null) owner.coroutines.Remove(this);
        }

        internal bool Ready
        {
            get
            {
                if (done || steppedFrame >= Engine.frame) return false;
                if (waitingFor == null) return true;
                WaitForSeconds wait = waitingFor as WaitForSeconds;
                if (wait != null) return Engine.time >= resumeAt - 1e-5;
                WWW www = waitingFor as WWW;
                if (www != null) return www.isDone;
                Coroutine co = waitingFor as Coroutine;
                if (co != null) return co.done;
                return true;
            }
        }

        internal void Advance()
        {
            steppedFrame = Engine.frame;
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e) when (Engine.ScriptError != null) { Engine.ScriptError(e); more = false; }
            if (done) return;
            if (!more)
            {
                Stop();
                if (waiter != null && !waiter.done && waiter.waitingFor == this) waiter.Advance();
                return;
            }
            waitingFor = routine.Current;
            WaitForSeconds wait = waitingFor as WaitForSeconds;
            if (wait != null) resumeAt = Engine.time + wait.seconds;
            IEnumerator nested = waitingFor as IEnumerator;
            if (nested != null) waitingFor = owner.StartCoroutine(nested);
            Coroutine inner = waitingFor as Coroutine;
            if (inner != null) inner.waiter = this;
        }
    }

    // Unity's messages: found by name through the class hierarchy (most derived wins), public or private.
    internal static class Messages
    {
        internal static readonly object NoArgument = new object();
        static readonly Dictionary<Type, Table> tables = new Dictionary<Type, Table>();

        internal sealed class Handler
        {
            internal readonly MethodInfo method;
            internal readonly Type parameter; // null when the method takes none
            internal Handler(MethodInfo m)
            {
                method = m;
                ParameterInfo[] p = m.GetParameters();
                parameter = p.Length == 1 ? p[0].ParameterType : null;
            }
        }

        internal sealed class Table
        {
            readonly Type type;
            readonly Dictionary<string, Handler[]> methods = new Dictionary<string, Handler[]>();
            internal readonly Handler Awake, OnEnable, Start, Update, OnDisable, OnDestroy;

            internal Table(Type type)
            {
                this.type = type;
                Awake = Find("Awake", false); OnEnable = Find("OnEnable", false); Start = Find("Start", false);
                Update = Find("Update", false); OnDisable = Find("OnDisable", false); OnDestroy = Find("OnDestroy", false);
            }

            Handler[] Named(string name)
            {
                Handler[] found;
                if (methods.TryGetValue(name, out found)) return found;
                found = new Handler[0];
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    var list = new List<Handler>();
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && !m.ContainsGenericParameters && m.GetParameters().Length <= 1) list.Add(new Handler(m));
                    if (list.Count > 0) { found = list.ToArray(); break; }
                }
                methods[name] = found;
                return found;
            }

            // The method to call with (or without) an argument; one without parameters also takes a message with one.
            internal Handler Find(string name, bool withArgument)
            {
                Handler best = null;
                foreach (Handler h in Named(name))
                {
                    if ((h.parameter != null) == withArgument) return h;
                    if (h.parameter == null) best = h;
                }
                return best;
            }
        }

        internal static Table For(Type type)
        {
            Table table;
            if (!tables.TryGetValue(type, out table)) { table = new Table(type); tables[type] = table; }
            return table;
        }

        // Calls a message on one script; a message that returns an IEnumerator runs as a coroutine.
        internal static void Invoke(MonoBehaviour target, Handler h, object argument = null)
        {
            if (h == null) return;
            object[] args = null;
            if (h.parameter != null)
            {
                object value = argument == NoArgument ? null : argument;
                if (value != null && !h.parameter.IsInstanceOfType(value) && value is IConvertible && typeof(IConvertible).IsAssignableFrom(h.parameter))
                    value = Convert.ChangeType(value, h.parameter, System.Globalization.CultureInfo.InvariantCulture);
                args = new object[] { value };
            }
            object result = null;
            try { result = h.method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null); }
            catch (Exception e) when (Engine.ScriptError != null) { Engine.ScriptError(e); return; }
            IEnumerator routine = result as IEnumerator;
            if (routine != null) target.StartCoroutine(routine);
        }

        // SendMessage: every script of an active object that has the method.
        internal static void Send(GameObject go, string name, object argument)
        {
            if (go.destroyed || !go.activeInHierarchy) return;
            bool withArgument = argument != NoArgument;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.destroyed) continue;
                Handler h = mb.messages.Find(name, withArgument);
                if (h != null) Invoke(mb, h, argument);
            }
        }
    }
}
