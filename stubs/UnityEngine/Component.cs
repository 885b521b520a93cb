// Stand-in for the Unity engine (not rebuilt): components and the behaviours that the engine
// drives (Awake, Start, Update, Invoke, coroutines).
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return this.gameObject.transform; }
        }

        public override string name
        {
            get { return this.gameObject.name; }
            set { this.gameObject.name = value; }
        }

        public T GetComponent<T>() where T : class
        {
            return this.gameObject.GetComponent<T>();
        }

        /// <summary>
        /// Per-frame work of an engine component (the frame loop calls Update on behaviours instead).
        /// </summary>
        internal virtual void EngineUpdate()
        {
        }

        internal Component CopyTo(GameObject gameObject)
        {
            Component copy = (Component)this.MemberwiseClone();
            copy.gameObject = gameObject;
            copy.awoken = false;
            copy.started = false;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(time, this, delegate { Engine.Call(this, methodName, new object[0]); });
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(routine);
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class SerializeField : System.Attribute
    {
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class HideInInspector : System.Attribute
    {
    }
}
