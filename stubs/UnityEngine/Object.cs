// The engine stand-in: Unity's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform) held in memory. The lifecycle itself runs in PlayerLoop.cs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return o is null || o.destroyed; }

        // As in Unity, a destroyed object compares equal to null and tests false.
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        /// <summary>
        /// Gives the bare name. Unity's ToString appends the type in parentheses, as in "Cube
        /// (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name; }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return PlayerLoop.Instantiate(original, position, rotation);
        }

        public static void Destroy(Object obj, float t = 0f) { PlayerLoop.Destroy(obj, t); }

        public static T FindObjectOfType<T>() where T : Object { return PlayerLoop.FindAll<T>().FirstOrDefault(); }

        public static T[] FindObjectsOfType<T>() where T : Object { return PlayerLoop.FindAll<T>().ToArray(); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeFlag = true;
        internal bool isAsset;

        /// <summary>
        /// A plain field that takes any string, so FindGameObjectWithTag returns null for an
        /// unknown tag. In Unity, setting a tag that is not defined throws, and so does searching
        /// for one.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            Attach(new Transform());
            PlayerLoop.scene.Add(this);
        }

        internal GameObject(string name, bool register)
        {
            this.name = name;
            if (register) PlayerLoop.scene.Add(this);
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return activeFlag; } }

        public bool activeInHierarchy
        {
            get { return !destroyed && !isAsset && activeFlag && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { PlayerLoop.SetActive(this, value); }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            if (c is Behaviour b && activeInHierarchy) PlayerLoop.Wake(b);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (Transform child in transform.children)
            {
                found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public T GetComponentInParent<T>()
        {
            // Walks through inactive objects and returns their components too. Unity's
            // GetComponentInParent without includeInactive returns components only from active
            // objects.
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        /// <summary>Calls the named method, public or not, on every script of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // Reaches scripts on inactive objects and stays silent when no script has the method.
            // Unity sends no messages to inactive objects and, with its default RequireReceiver
            // option, logs an error when nothing receives one.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                PlayerLoop.Call(b, methodName, value);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return PlayerLoop.scene.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }
        public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
        public void SendMessage(string methodName, object value = null) { go.SendMessage(methodName, value); }

        internal Component CloneShallow() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true, awoken, onEnabled, started;

        public bool enabled
        {
            get { return enabledFlag; }
            set { PlayerLoop.SetEnabled(this, value); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { PlayerLoop.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { PlayerLoop.AddInvoke(this, methodName, time, repeatRate); }
        public bool IsInvoking(string methodName) { return PlayerLoop.invokes.Any(i => i.target == this && i.method == methodName); }
        public void CancelInvoke(string methodName) { PlayerLoop.invokes.RemoveAll(i => i.target == this && i.method == methodName); }
        public Coroutine StartCoroutine(IEnumerator routine) { return PlayerLoop.StartCoroutine(this, routine); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentT; } }

        public Vector3 position
        {
            get { return parentT is null ? localPosition : parentT.localToWorldMatrix.MultiplyPoint(localPosition); }
            set
            {
                if (parentT is null) { localPosition = value; return; }
                Vector3 s = parentT.lossyScale;
                Vector3 p = Quaternion.Inverse(parentT.rotation) * (value - parentT.position);
                localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get { return parentT is null ? localRotation : parentT.rotation * localRotation; }
            set { localRotation = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }

        Vector3 lossyScale
        {
            get
            {
                Vector3 s = parentT is null ? Vector3.one : parentT.lossyScale;
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                Matrix4x4 local = Matrix4x4.TRS(localPosition, localRotation, localScale);
                return parentT is null ? local : parentT.localToWorldMatrix * local;
            }
        }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            PlayerLoop.Reparent(this, newParent);
            // Only position and rotation are restored. Unity's SetParent with worldPositionStays
            // also changes localScale to keep the world scale.
            if (worldPositionStays) { position = p; rotation = r; }
        }

        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
        public void Translate(Vector3 translation) { position = position + rotation * translation; }
        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
    }
}
