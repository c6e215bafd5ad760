using System;
using System.Collections.Generic;

// Stand-in for UnityEngine.GameObject: a scene object with its components, shown or hidden.
namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Attach(new RectTransform());
            HostLoop.Objects.Add(this);
        }

        public Transform transform => (Transform)Components[0];

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf != value)
            {
                activeSelf = value;
                HostLoop.Show(name + (value ? " shown" : " hidden"));
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            if (activeInHierarchy)
            {
                HostLoop.Send(component, "Awake");
            }
            return component;
        }

        public Component GetComponent(Type type)
        {
            return Components.Find(type.IsInstanceOfType);
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.Children.Count; i++)
            {
                found = transform.Children[i].gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            Components.Add(component);
        }

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name + "(Clone)");
            copy.Components.Clear();
            copy.activeSelf = activeSelf;
            foreach (Component component in Components)
            {
                copy.Attach(component.Clone());
            }
            foreach (Transform child in transform.Children)
            {
                child.gameObject.Copy().transform.Attach(copy.transform);
            }
            return copy;
        }

        internal void SendToTree(string message)
        {
            if (activeInHierarchy)
            {
                Components.ForEach(component => HostLoop.Send(component, message));
                transform.Children.ForEach(child => child.gameObject.SendToTree(message));
            }
        }

        internal void Forget()
        {
            HostLoop.Objects.Remove(this);
            transform.Children.ForEach(child => child.gameObject.Forget());
        }
    }
}
