using System;

// Stand-in for UnityEngine.ContextMenu: marks a method the inspector can call.
namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Method)]
    public class ContextMenu : Attribute
    {
        public ContextMenu(string itemName)
        {
        }
    }
}
