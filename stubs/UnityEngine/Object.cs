// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform. Life-cycle calls are made by the stand-in player loop in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;
        public virtual string name { get => objectName; set => objectName = value; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        /// <summary>Destroys at the end of the frame, as Unity does.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            // The delay t is ignored and the object is queued for the end of the current frame,
            // unlike Unity, which destroys it once t seconds have passed.
            if (!IsNull(obj)) Engine.pendingDestroy.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // A child object is not refused here because the flag goes on its root, whereas Unity
            // applies DontDestroyOnLoad only to root objects.
            if (go != null) go.transform.root.gameObject.kept = true;
        }

        /// <summary>Clones a GameObject hierarchy and its components' fields; references into the
        /// cloned hierarchy point at the clone.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>();
            GameObject clone = CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (var pair in map.ToList())
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            if (!Engine.loading) Engine.Awaken(clone);
            return original is Component oc ? (Object)map[oc] : clone;
        }

        static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name) { activeSelfField = source.activeSelf };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            go.transform.localEulerAngles = source.transform.localEulerAngles;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObjectField = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children.ToList())
            {
                GameObject childClone = CloneTree(child.gameObject, map);
                childClone.transform.SetParentKeepLocal(go.transform);
            }
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            // Every instance field declared below Behaviour, Component and MonoBehaviour is copied
            // by reflection, private and non-serialised fields included, while Unity's Instantiate
            // copies only serialised fields.
            for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public |
                                              System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                    f.SetValue(to, Remap(f.GetValue(from), map));
            if (from is Behaviour b) ((Behaviour)to).enabledField = b.enabledField;
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (map.TryGetValue(value, out object mapped)) return mapped;
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            // Any other object from outside the cloned hierarchy stays shared between the original
            // and the clone, including instances of plain classes, whereas Unity gives the clone
            // its own copy of serialised class fields.
            return value;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal bool kept;
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObjectField = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => activeSelfField;
        public bool activeInHierarchy => activeSelfField && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>Finds an active object by name.</summary>
        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => !o.destroyed && o.name == name && o.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelfField == value) return;
            if (Engine.loading) { activeSelfField = value; return; }
            var before = Engine.Subtree(this).Where(g => g.activeInHierarchy).ToList();
            activeSelfField = value;
            if (value) Engine.Awaken(this);
            else
                foreach (GameObject g in before)
                    if (!g.activeInHierarchy) Engine.Deactivated(g);
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObjectField = this;
            components.Add(c);
            if (!Engine.loading && activeInHierarchy && c is MonoBehaviour mb) Engine.AwakeBehaviour(mb);
            return c;
        }

        public void SendMessage(string methodName) => Engine.SendMessage(this, methodName, Engine.NoValue);
        public void SendMessage(string methodName, object value) => Engine.SendMessage(this, methodName, value);
    }

    public class Component : Object
    {
        internal GameObject gameObjectField;
        public GameObject gameObject => gameObjectField;
        public Transform transform => gameObjectField.transform;
        public override string name { get => gameObjectField.name; set => gameObjectField.name = value; }
        public T GetComponent<T>() => gameObjectField.GetComponent<T>();
        public T[] GetComponents<T>() => gameObjectField.GetComponents<T>();
        public void SendMessage(string methodName) => gameObjectField.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => gameObjectField.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true;
        public bool enabled
        {
            get => enabledField;
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy && !Engine.loading)
                    Engine.Call(mb, value ? "OnEnable" : "OnDisable");
            }
        }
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
        internal string methodName;
        internal object waitFor;
        internal int waitFrame;
        internal float waitUntil;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public void StopCoroutine(IEnumerator routine) =>
            Engine.coroutines.Where(c => c.owner == (object)this && c.routine == routine).ToList().ForEach(c => c.done = true);
        public void StopCoroutine(string methodName) =>
            Engine.coroutines.Where(c => c.owner == (object)this && c.methodName == methodName).ToList().ForEach(c => c.done = true);
        public void StopAllCoroutines() =>
            Engine.coroutines.Where(c => c.owner == (object)this).ToList().ForEach(c => c.done = true);

        public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Invocation(this, methodName, Time.time + time, -1));
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Invocation(this, methodName, Time.time + time, repeatRate));
        public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.owner == this);
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.owner == this && i.methodName == methodName);
    }

    /// <summary>Position, scale and Euler angles; a child's position follows its parent's position and scale.</summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentField;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public Transform parent
        {
            get => parentField;
            set { Vector3 world = position; SetParentKeepLocal(value); position = world; }
        }
        internal void SetParentKeepLocal(Transform value)
        {
            parentField?.children.Remove(this);
            parentField = value;
            value?.children.Add(this);
        }
        public Transform root => parentField == null ? this : parentField.root;

        public Vector3 lossyScale => parentField == null ? localScale : Vector3.Scale(parentField.lossyScale, localScale);
        public Vector3 position
        {
            // The parent's rotation is not applied, so a child's offset is only scaled and added,
            // whereas Unity also rotates the offset by the parent's rotation.
            get => parentField == null ? localPosition : parentField.position + Vector3.Scale(parentField.lossyScale, localPosition);
            set
            {
                if (parentField == null) { localPosition = value; return; }
                Vector3 s = parentField.lossyScale, d = value - parentField.position;
                localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
            }
        }
        public Vector3 eulerAngles
        {
            // Angles are summed per axis, which matches Unity only for rotation about a single
            // axis, because Unity composes the rotations and reports angles in the 0 to 360 range.
            get => parentField == null ? localEulerAngles : parentField.eulerAngles + localEulerAngles;
            set => localEulerAngles = parentField == null ? value : value - parentField.eulerAngles;
        }
        public Quaternion rotation { get => Quaternion.Euler(eulerAngles); set => eulerAngles = value.eulerAngles; }
        public void Rotate(float x, float y, float z) => localEulerAngles += new Vector3(x, y, z);

        public int childCount => children.Count(c => !c.gameObject.destroyed);
        public int GetChildCount() => childCount;
        /// <summary>
        /// An index out of range throws ArgumentOutOfRangeException from ElementAt, whereas Unity
        /// throws a UnityException.
        /// </summary>
        public Transform GetChild(int index) => children.Where(c => !c.gameObject.destroyed).ElementAt(index);
    }
}
