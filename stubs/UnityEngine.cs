// Plain stand-in for the Unity engine: only what CraftingFix uses.
namespace UnityEngine
{
    public class ScriptableObject
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }
}
