// Stand-in for Unity's engine: Object (destroy, null-equality, Instantiate) and the script attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get => objectName; set => objectName = value; }

        // A destroyed object compares equal to null, as Unity's do.
        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().FullName + ")";

        // Takes effect at the end of the frame (or t seconds of scaled time later).
        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Player.QueueDestroy(obj, t);
        }

        /// <summary>
        /// The rotation argument is ignored and the copy keeps its prefab rotation, unlike Unity,
        /// which applies the given rotation to the new object.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Instantiate(original, null, position);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => Instantiate(original, parent, position);

        static T Instantiate<T>(T original, Transform parent, Vector3 position) where T : Object
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original is GameObject go ? go : original is Component comp ? comp.gameObject : null;
            if (source == null)
            {
                // Plain assets (Sprite, AudioClip ...): a member-wise copy.
                var copyAsset = (Object)Activator.CreateInstance(original.GetType(), true);
                Cloner.CopyFields(original, copyAsset, new Dictionary<Object, Object>());
                copyAsset.name = original.name + "(Clone)";
                return (T)copyAsset;
            }
            var map = new Dictionary<Object, Object>();
            GameObject copy;
            Player.suspend++;
            try
            {
                copy = Cloner.CloneHierarchy(source, map);
                copy.name = source.name + "(Clone)";
                if (parent != null) copy.transform.SetParent(parent, false);
                copy.transform.position = position;
            }
            finally { Player.suspend--; }
            Player.RefreshTree(copy);
            return (T)map[original];
        }
    }

    // Copies GameObjects with children and components (Instantiate).
    static class Cloner
    {
        static readonly HashSet<Type> engineBases = new HashSet<Type> {
            typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(RectTransform) };

        internal static GameObject CloneHierarchy(GameObject source, Dictionary<Object, Object> map)
        {
            // First the objects and empty components (so references can be remapped), then the fields.
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = CloneShell(source, null, map, pairs);
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
            return root;
        }

        static GameObject CloneShell(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var go = new GameObject(src.name, src.transform is RectTransform);
            map[src] = go;
            go.tag = src.tag;
            go.activeSelfField = src.activeSelfField;
            map[src.transform] = go.transform;
            if (parent != null) go.transform.SetParent(parent, false);
            go.transform.localPosition = src.transform.localPosition;
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour b) ((Behaviour)nc).enabledField = b.enabledField;
                go.AttachComponent(nc);
                map[c] = nc;
                pairs.Add(new KeyValuePair<Component, Component>(c, nc));
            }
            foreach (var child in src.transform.children.ToArray())
                if (!child.gameObject.destroyed) CloneShell(child.gameObject, go.transform, map, pairs);
            return go;
        }

        // Unity copies the serialized fields: for scripts the public ones;
        // for the engine's own components, their whole state.
        internal static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && !engineBases.Contains(t) && t != typeof(object); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Private fields marked with [SerializeField] are skipped here, although Unity
                    // serializes and copies them for scripts.
                    if (!engineType && !f.IsPublic) continue;
                    if (f.IsNotSerialized || (!engineType && f.IsInitOnly)) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return v;
                case Array a:
                    {
                        var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                        for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
                        return na;
                    }
                case Events.UnityEvent e: return e.Copy();
            }
            Type type = v.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var src = (IList)v;
                var nl = (IList)Activator.CreateInstance(type);
                foreach (var item in src) nl.Add(CopyValue(item, map));
                return nl;
            }
            // Other reference values, such as instances of plain serializable classes, end up
            // shared between the original and the copy. Unity instead gives the copy its own copy
            // of a serializable class.
            return v;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The text is dropped. Unity's HeaderAttribute keeps it in its header field.
        /// </summary>
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        /// <summary>
        /// Only one required type is accepted. Unity's RequireComponent also has constructors for
        /// two and three types, filling m_Type1 and m_Type2.
        /// </summary>
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    /// <summary>
    /// Unity's attribute can also take a RuntimeInitializeLoadType. This stub has only the
    /// parameterless form, and every marked method runs after the first scene's Awake and OnEnable.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute { }
}
