// Stand-in for Unity's engine: GameObject, Component, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal bool isAsset;            // a prefab root (or a Resources placeholder): not in the scene
        Transform transformField;
        string tagField = "Untagged";

        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool rect)
        {
            this.name = name;
            Player.Register(this);
            var tr = rect ? new RectTransform() : new Transform();
            transformField = tr;
            tr.gameObjectField = this;
            components.Add(tr);
        }

        public Transform transform => transformField;
        public GameObject gameObject => this;
        public string tag
        {
            get => tagField;
            // Any string is accepted, and null or empty becomes Untagged. Unity rejects a tag that
            // is not defined in its tag manager.
            set => tagField = string.IsNullOrEmpty(value) ? "Untagged" : value;
        }

        public bool activeSelf => activeSelfField;
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transformField; t != null; t = t.parentField)
                    if (!t.gameObjectField.activeSelfField) return false;
                return true;
            }
        }

        // In the scene: alive and not part of an asset (prefab) hierarchy.
        internal bool inScene => !destroyed && !transformField.root.gameObjectField.isAsset;

        public void SetActive(bool value)
        {
            if (activeSelfField == value) return;
            activeSelfField = value;
            Player.RefreshTree(this);
        }

        internal void AttachComponent(Component c)
        {
            c.gameObjectField = this;
            components.Add(c);
            if (c is MonoBehaviour mb) Player.RegisterBehaviour(mb);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform))
            {
                if (!(transformField is RectTransform)) transformField = transformField.BecomeRect();
                return transformField;
            }
            if (type == typeof(Transform)) return transformField;
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (req.m_Type0 != null && GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
            var c = (Component)Activator.CreateInstance(type, true);
            AttachComponent(c);
            Player.Refresh(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray();

        public T GetComponentInParent<T>()
        {
            for (Transform t = transformField; t != null; t = t.parentField)
            {
                var c = t.gameObjectField.GetComponent(typeof(T));
                if (c != null) return (T)(object)c;
            }
            return default;
        }

        // Active scene objects only.
        public static GameObject Find(string name) =>
            Player.LiveSceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        /// <summary>
        /// An undefined tag just finds nothing here, whereas Unity throws for a tag that is not
        /// defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Player.LiveSceneObjects().FirstOrDefault(g => g.tagField == tag && g.activeInHierarchy);
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Player.LiveSceneObjects().Where(g => g.tagField == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        internal GameObject gameObjectField;
        public GameObject gameObject => gameObjectField;
        public Transform transform => gameObjectField?.transform;
        public override string name { get => gameObjectField != null ? gameObjectField.name : base.name; set { if (gameObjectField != null) gameObjectField.name = value; else base.name = value; } }
        public string tag { get => gameObjectField.tag; set => gameObjectField.tag = value; }

        public T GetComponent<T>() => gameObjectField.GetComponent<T>();
        public T GetComponentInParent<T>() => gameObjectField.GetComponentInParent<T>();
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
                OnEnabledChanged();
                Player.Refresh(this);
            }
        }
        internal virtual void OnEnabledChanged() { }
        public bool isActiveAndEnabled => !destroyed && enabledField && gameObjectField != null && gameObjectField.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, enabledCalled, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) return null;
            if (gameObjectField == null || !gameObjectField.activeInHierarchy || destroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Player.StartCoroutine(this, routine);
        }

        public static void print(object message) => Debug.Log(message);
    }
}
