// Plain stand-in for the BepInEx plug-in loader: only what CraftingFix uses.
using System;
using System.Reflection;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public readonly string Name;

        public BepInPlugin(string guid, string name, string version) => Name = name;
    }

    public class BaseUnityPlugin
    {
        protected Logging.ManualLogSource Logger;

        protected BaseUnityPlugin() => Logger = new Logging.ManualLogSource(GetType().GetCustomAttribute<BepInPlugin>().Name);
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        readonly string name;

        public ManualLogSource(string name) => this.name = name;

        /// <summary>
        /// Prints to the console; BepInEx itself passes entries to log listeners.
        /// </summary>
        public void LogInfo(object data) => Console.WriteLine($"[Info: {name}] {data}");
    }
}
