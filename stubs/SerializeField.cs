using System;

// Stand-in for UnityEngine.SerializeField: marks a private field the inspector sets.
namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
