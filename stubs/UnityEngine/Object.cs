// Stand-in for the Unity engine (not Unity itself): the object model that the game's scripts use,
// written from their calls. Objects, components, game objects and their hierarchy.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum HideFlags { HideAndDontSave = 61 }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public class Object
    {
        string m_Name;
        internal bool destroyed;

        internal virtual Object NameOwner => this;
        public string name { get => NameOwner.m_Name; set => NameOwner.m_Name = value; }
        public HideFlags hideFlags { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj) => Engine.Destroy(obj);
        public static T Instantiate<T>(T original) where T : Object => Engine.Instantiate(original, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Engine.Instantiate(original, parent);
        public static T FindObjectOfType<T>() where T : Object
        {
            T[] all = FindObjectsOfType<T>();
            return all.Length > 0 ? all[0] : null;
        }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (Transform root in Engine.roots.ToArray())
                found.AddRange(root.gameObject.GetComponentsInChildren<T>());
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject m_GameObject;
        [NonSerialized] internal bool awoken, started;
        [NonSerialized] internal Action awake, start, update, fixedUpdate;

        internal override Object NameOwner => m_GameObject;
        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject.transform;
        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => m_GameObject.GetComponentInParent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here: setting it calls no OnEnable or OnDisable, unlike Unity's enabled
        /// property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour { }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool m_ActiveSelf = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            // Every game object here gets a RectTransform; in Unity, new GameObject(name) gets a
            // plain Transform and only UI objects get a RectTransform.
            transform = new RectTransform();
            transform.m_GameObject = this;
            components.Add(transform);
            Engine.roots.Add(transform);
        }

        public bool activeSelf { get => m_ActiveSelf; internal set => m_ActiveSelf = value; }
        public bool activeInHierarchy => m_ActiveSelf && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            m_ActiveSelf = value;
            if (value) Engine.AwakeTree(this);
        }

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Engine.Create(typeof(T), this);
            if (activeInHierarchy) Engine.Awake(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return default;
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default;
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; !(t is null); t = t.parent)
                if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent<T>() is T found) return found;
            return default;
        }

        /// <summary>Depth first in sibling order, this object first; inactive ones are skipped
        /// unless includeInactive.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component c in components)
                if (c is T t) found.Add(t);
            foreach (Transform child in transform.children)
                child.gameObject.Collect(found, includeInactive);
        }
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform m_Parent;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent => m_Parent;
        public int childCount => children.Count;
        public int GetSiblingIndex() => Siblings.IndexOf(this);
        List<Transform> Siblings => m_Parent is null ? Engine.roots : m_Parent.children;

        public Vector3 position
        {
            // World position here is the parent's position plus localPosition, ignoring the
            // parent's rotation and scale; Unity applies both, so a scaled or rotated parent gives
            // other positions there.
            get => m_Parent is null ? localPosition : m_Parent.position + localPosition;
            set => localPosition = m_Parent is null ? value : value - m_Parent.position;
        }

        public void SetParent(Transform parent)
        {
            // Only the parent changes and localPosition is kept, so the world position moves with
            // the new parent; Unity's SetParent(parent) keeps the world position and recomputes
            // localPosition instead.
            Move(parent);
            Engine.AwakeTree(gameObject);
        }

        internal void Move(Transform parent)
        {
            Siblings.Remove(this);
            m_Parent = parent;
            Siblings.Add(this);
        }

        public void SetAsFirstSibling() { Siblings.Remove(this); Siblings.Insert(0, this); }
        public void SetAsLastSibling() { Siblings.Remove(this); Siblings.Add(this); }
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition;
    }
}
