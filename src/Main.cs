/*
 * Replaces the game's crafting routine with a Harmony prefix that does the whole craft itself. On
 * load, Awake stores the plugin logger, applies every patch in this assembly and logs each patched
 * method plus a total. The prefix checks that the recipe is craftable and fits the held stack,
 * then takes ingredients from inventory cells in order. The result is merged into, or becomes, the
 * item held by the mouse.
 */
using BepInEx;
using BepInEx.Logging;
using HarmonyLib;
using System.Reflection;
using System;
using UnityEngine;

namespace CraftingFix
{
    [BepInPlugin(GUID, PluginName, Version)]

    public class Main : BaseUnityPlugin
    {
        public const string GUID = "com.lorberex.muck.craftingfix";
        public const string PluginName = "CraftingFix";
        public const string Version = "1.0";
        /// <summary>
        /// One Harmony instance, keyed by GUID, both applies the patches and lists them afterwards.
        /// </summary>
        internal static readonly Harmony harmony = new Harmony(GUID);

        internal static ManualLogSource Logger;

        public void Awake()
        {
            Logger = base.Logger;

            harmony.PatchAll(Assembly.GetExecutingAssembly());

            int patches = 0;
            foreach (var method in harmony.GetPatchedMethods())
            {
                Logger.LogInfo($"Patched {method.DeclaringType.Name}.{method.Name}");
                patches++;
            }
            Logger.LogInfo($"{patches} patches applied\n");
        }
    }

    [HarmonyPatch(typeof(InventoryUI), "CraftItem")]
    static class Patch
    {
        /// <summary>
        /// Bails out before touching any cell, so a rejected craft consumes nothing.
        /// </summary>
        [HarmonyPrefix]
        public static bool Prefix(ref InventoryUI __instance, InventoryItem item)
        {
            InventoryUI inv = __instance;
            if (!inv.IsCraftable(item))
                return false;
            // Rejects when the held item differs or the stack would overflow; holding 18 of max 20
            // with craftAmount 3 gives 21 > 20, so nothing is crafted.
            if (inv.currentMouseItem != null && (!item.Compare(inv.currentMouseItem) || inv.currentMouseItem.amount + item.craftAmount > inv.currentMouseItem.max))
                return false;

            foreach (InventoryItem.CraftRequirement craftRequirement in item.requirements)
            {
                int required = craftRequirement.amount;
                foreach (InventoryCell cell in inv.cells)
                {
                    if (cell.currentItem != null && cell.currentItem.Compare(craftRequirement.item))
                    {
                        // Example: need 5, cells hold 3 then 4; the first is emptied leaving 2,
                        // the second drops to 2 and the loop stops.
                        if (cell.currentItem.amount > required)
                        {
                            cell.currentItem.amount -= required;
                            cell.UpdateCell();
                            break;
                        }
                        required -= cell.currentItem.amount;
                        cell.RemoveItem();
                    }
                }
            }
            inv.CraftingUi.UpdateCraftables();
            
            if (inv.currentMouseItem != null)
            {
                inv.currentMouseItem.amount += item.craftAmount;
            }
            else
            {
                inv.currentMouseItem = ScriptableObject.CreateInstance<InventoryItem>();
                inv.currentMouseItem.Copy(item, item.craftAmount);
            }
            UiEvents.Instance.CheckNewUnlocks(item.id);
            inv.UpdateMouseSprite();

            AchievementManager.Instance.ItemCrafted(inv.currentMouseItem, item.craftAmount);

            // Returning false always skips the original CraftItem, so this body is the only
            // crafting logic that runs.
            return false;
        }
    }
}
