// Does the loader's part and the game's: wakes the plug-in and crafts until refused.
using System;
using System.Linq;

// The plug-in must wake first, because the stub CraftItem does nothing by itself.
new CraftingFix.Main().Awake();

var wood = new InventoryItem { id = 1 };
var plank = new InventoryItem { id = 2, max = 99, craftAmount = 4, requirements = new[] { new InventoryItem.CraftRequirement { item = wood, amount = 5 } } };
// Three cells of 4 wood make 12 in all, enough for at most two crafts of 5.
var inv = new InventoryUI { cells = new[] { 4, 4, 4 }.Select(n => new InventoryCell { currentItem = new InventoryItem { id = 1, amount = n } }).ToArray() };

int held;
do
{
    // This is the amount held before each craft, or 0 while the mouse is empty; if the amount is
    // unchanged afterwards, the loop ends.
    held = inv.currentMouseItem?.amount ?? 0;
    inv.CraftItem(plank);
    Console.WriteLine($"mouse: {Show(inv.currentMouseItem)}; cells: {string.Join(", ", inv.cells.Select(c => Show(c.currentItem)))}");
} while (inv.currentMouseItem.amount != held);
Console.WriteLine("Refused: nothing was taken.");

static string Show(InventoryItem stack) => stack == null ? "empty" : $"{stack.amount} of item {stack.id}";
