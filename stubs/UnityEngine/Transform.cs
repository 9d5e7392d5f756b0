// Stand-in for Unity's engine: Transform and RectTransform (translation and scale; no rotation maths).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 localPositionField;
        Vector3 localScaleField = Vector3.one;

        public Vector3 localPosition { get => localPositionField; set => localPositionField = value; }
        public Vector3 position
        {
            get => parentField == null ? localPositionField : parentField.position + Scale(localPositionField, parentField.lossyScale);
            set => localPositionField = parentField == null ? value : Unscale(value - parentField.position, parentField.lossyScale);
        }
        public Vector3 localScale { get => localScaleField; set => localScaleField = value; }
        public Vector3 lossyScale => parentField == null ? localScaleField : Scale(localScaleField, parentField.lossyScale);
        // Kept, never applied: the game only uses Quaternion.identity.
        public Quaternion rotation { get; set; } = Quaternion.identity;

        static Vector3 Scale(Vector3 v, Vector3 s) => new Vector3(v.x * s.x, v.y * s.y, v.z * s.z);
        static Vector3 Unscale(Vector3 v, Vector3 s) => new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);

        public Transform parent { get => parentField; set => SetParent(value, true); }
        public Transform root { get { var t = this; while (t.parentField != null) t = t.parentField; return t; } }

        public void SetParent(Transform newParent) => SetParent(newParent, true);
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (ReferenceEquals(newParent, parentField)) return;
            for (var t = newParent; t != null; t = t.parentField)
                if (t == this) return;   // would make a loop
            Vector3 world = position;
            bool wasActive = gameObjectField.activeInHierarchy;
            parentField?.children.Remove(this);
            parentField = newParent is null || newParent.destroyed ? null : newParent;
            parentField?.children.Add(this);
            if (worldPositionStays) position = world;
            if (wasActive != gameObjectField.activeInHierarchy || !gameObjectField.inScene) Player.RefreshTree(gameObjectField);
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        // A direct child by name, or a path "a/b/c".
        public Transform Find(string n)
        {
            Transform cur = this;
            foreach (var part in n.Split('/'))
            {
                Transform next = null;
                foreach (var c in cur.children) if (c.gameObjectField.name == part) { next = c; break; }
                if (next == null) return null;
                cur = next;
            }
            return cur;
        }

        // AddComponent<RectTransform>: the object's Transform becomes a RectTransform in place.
        internal RectTransform BecomeRect()
        {
            var r = new RectTransform();
            r.gameObjectField = gameObjectField;
            r.parentField = parentField;
            r.localPositionField = localPositionField;
            r.localScaleField = localScaleField;
            r.rotation = rotation;
            r.children.AddRange(children);
            foreach (var c in children) c.parentField = r;
            if (parentField != null) parentField.children[parentField.children.IndexOf(this)] = r;
            var comps = gameObjectField.components;
            comps[comps.IndexOf(this)] = r;
            destroyed = true;
            return r;
        }
    }

    // UI objects' transform (Text, Image and Button require one); no layout.
    public class RectTransform : Transform { }
}
