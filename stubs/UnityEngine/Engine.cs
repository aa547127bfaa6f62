// Stand-in for the Unity engine (not Unity itself): the engine's own side of the object model,
// with the scene's root objects, the lifecycle calls that Unity finds by name, Instantiate's
// cloning and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<Transform> roots = new List<Transform>();
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Component Create(Type type, GameObject owner)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = owner;
            owner.components.Add(c);
            if (c is MonoBehaviour)
            {
                c.awake = Find(c, "Awake");
                c.start = Find(c, "Start");
                c.update = Find(c, "Update");
                c.fixedUpdate = Find(c, "FixedUpdate");
            }
            return c;
        }

        static Action Find(Component c, string name)
        {
            for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, Members, null, Type.EmptyTypes, null);
                if (m != null) return (Action)Delegate.CreateDelegate(typeof(Action), c, m);
            }
            return null;
        }

        /// <summary>Runs a script's method as Unity does: an exception is logged and the game goes on.</summary>
        internal static void Call(Action action)
        {
            if (action == null) return;
            try { action(); }
            catch (Exception e) { Debug.LogError(e); }
        }

        internal static void Awake(Component c)
        {
            if (c.awoken || c.destroyed) return;
            c.awoken = true;
            Call(c.awake);
        }

        internal static void AwakeTree(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray()) Awake(c);
            foreach (Transform child in go.transform.children.ToArray()) AwakeTree(child.gameObject);
        }

        static bool Live(Component c) => !c.destroyed && ((Behaviour)c).enabled && c.gameObject.activeInHierarchy;

        static void Start(Component c)
        {
            if (c.started) return;
            c.started = true;
            Call(c.start);
        }

        /// <summary>One frame: Start where it is due, then one FixedUpdate and one Update for each
        /// enabled script on an active object.</summary>
        internal static void Frame()
        {
            foreach (MonoBehaviour c in Object.FindObjectsOfType<MonoBehaviour>()) if (Live(c)) Start(c);
            // Unity runs FixedUpdate on its own fixed timestep, zero or several times in a frame.
            // This stub runs it exactly once per frame, between Start and Update.
            foreach (MonoBehaviour c in Object.FindObjectsOfType<MonoBehaviour>()) if (Live(c)) { Start(c); Call(c.fixedUpdate); }
            foreach (MonoBehaviour c in Object.FindObjectsOfType<MonoBehaviour>()) if (Live(c)) { Start(c); Call(c.update); }
        }

        /// <summary>Takes effect at once: the object leaves the scene and gets no more calls.</summary>
        internal static void Destroy(Object obj)
        {
            // Unity delays the actual destruction until the end of the current frame, so the
            // object is still there for the rest of that frame. Here it leaves the tree at once.
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject go)
            {
                go.transform.Move(null);
                roots.Remove(go.transform);
                MarkDestroyed(go);
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        /// <summary>Clones the original's whole object tree. Serialized fields are copied, and
        /// references into the tree, Button listeners' targets among them, point at the clone's own.</summary>
        internal static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original is GameObject g ? g : ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CloneTree(source, map);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            clone.name = source.name + "(Clone)";
            clone.transform.Move(parent);
            AwakeTree(clone);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            go.activeSelf = source.activeSelf;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components)
                if (!(c is Transform)) map[c] = Create(c.GetType(), go);
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, map).transform.Move(go.transform);
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Engine).Assembly;
                foreach (FieldInfo f in t.GetFields(Members))
                {
                    if (f.IsNotSerialized || f.IsInitOnly) continue;
                    if (!engineType && !((f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serializable(f.FieldType))) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static bool Serializable(Type t)
        {
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            // Unity also serializes the game's own classes and structs marked Serializable. This
            // stub copies only engine value types, so such fields on a clone keep the clone's own
            // initial values.
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || (t.IsValueType && t.Assembly == typeof(Engine).Assembly);
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case Events.UnityEvent e:
                    return e.Clone(d => d.Target is Object target && map.TryGetValue(target, out Object to)
                        ? Delegate.CreateDelegate(d.GetType(), to, d.Method) : d);
                case IList list when value.GetType().IsGenericType || value is Array:
                    IList copy = value is Array a ? (IList)a.Clone() : (IList)Activator.CreateInstance(value.GetType());
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (value is Array) copy[i] = Remap(list[i], map);
                        else copy.Add(Remap(list[i], map));
                    }
                    return copy;
                default:
                    return value;
            }
        }
    }
}
