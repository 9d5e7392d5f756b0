// Stand-in for Unity's engine: Transform and RectTransform (translation only).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 localPositionField;

        public Vector3 localPosition { get => localPositionField; set => localPositionField = value; }
        public Vector3 position
        {
            get => parentField == null ? localPositionField : parentField.position + localPositionField;
            set => localPositionField = parentField == null ? value : value - parentField.position;
        }

        public Transform parent { get => parentField; set => SetParent(value, true); }
        public Transform root { get { var t = this; while (t.parentField != null) t = t.parentField; return t; } }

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

        // A direct child by name.
        public Transform Find(string n)
        {
            // Unlike Unity's Find, a name containing slashes is not followed as a path; it is only
            // compared whole with each direct child's name.
            foreach (var c in children) if (c.gameObjectField.name == n) return c;
            return null;
        }

        // AddComponent<RectTransform>: the object's Transform becomes a RectTransform in place.
        internal RectTransform BecomeRect()
        {
            var r = new RectTransform();
            r.gameObjectField = gameObjectField;
            r.parentField = parentField;
            r.localPositionField = localPositionField;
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
