using System.Collections.Generic;

// Stand-in for UnityEngine.Transform: where a scene object hangs, and its scale.
namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 localScale = new Vector3(1, 1, 1);

        internal List<Transform> Children = new List<Transform>();

        public Transform parent { get; private set; }

        public void SetParent(Transform newParent)
        {
            Attach(newParent);
            HostLoop.Show(gameObject.name + " put under " + newParent.gameObject.name);
        }

        internal void Attach(Transform newParent)
        {
            parent?.Children.Remove(this);
            parent = newParent;
            newParent?.Children.Add(this);
        }

        internal override Component Clone()
        {
            Transform copy = (Transform)base.Clone();
            copy.parent = null;
            copy.Children = new List<Transform>();
            return copy;
        }
    }
}
