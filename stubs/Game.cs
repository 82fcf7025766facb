// Plain stand-in for the game: only what CraftingFix and its example use.
using System;
using System.Linq;
using UnityEngine;

public class InventoryItem : ScriptableObject
{
    public int id, amount, max, craftAmount;
    public CraftRequirement[] requirements;

    public class CraftRequirement
    {
        public InventoryItem item;
        public int amount;
    }

    public bool Compare(InventoryItem other) => id == other.id;

    public void Copy(InventoryItem item, int amount)
    {
        (id, max, craftAmount, requirements) = (item.id, item.max, item.craftAmount, item.requirements);
        this.amount = amount;
    }
}

public class InventoryCell
{
    public InventoryItem currentItem;

    // Nothing to draw here.
    public void UpdateCell() { }

    public void RemoveItem() => currentItem = null;
}

public class InventoryUI
{
    public InventoryCell[] cells;
    public InventoryItem currentMouseItem;
    public CraftingUI CraftingUi = new CraftingUI();

    public bool IsCraftable(InventoryItem item) => item.requirements.All(r =>
        cells.Where(c => c.currentItem != null && c.currentItem.Compare(r.item)).Sum(c => c.currentItem.amount) >= r.amount);

    public void UpdateMouseSprite() { }

    // The game's own crafting, which CraftingFix's prefix replaces whole: left empty.
    public void CraftItem(InventoryItem item) { }
}

public class CraftingUI
{
    public void UpdateCraftables() { }
}

public class UiEvents
{
    public static UiEvents Instance = new UiEvents();

    public void CheckNewUnlocks(int id) => Console.WriteLine($"UiEvents: new unlocks checked for item {id}");
}

public class AchievementManager
{
    public static AchievementManager Instance = new AchievementManager();

    public void ItemCrafted(InventoryItem item, int amount) => Console.WriteLine($"AchievementManager: {amount} of item {item.id} crafted");
}
