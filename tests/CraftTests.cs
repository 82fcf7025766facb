/*
 * Drives the patched CraftItem over stub inventories and checks what is left in the cells and on
 * the mouse. The static constructor sends console output to one shared writer before waking the
 * plug-in once. That lets the log test read what Awake printed, and every test crafts through the
 * same patch. Emptied cells read as null.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

public class CraftTests
{
    static readonly StringWriter log = new StringWriter();
    /// <summary>
    /// Max 8 lets exactly two crafts of 4 stack on the mouse.
    /// </summary>
    static readonly InventoryItem plank = new InventoryItem { id = 2, max = 8, craftAmount = 4, requirements = new[] { new InventoryItem.CraftRequirement { item = Wood(0), amount = 5 } } };

    // Harmony's patches hold for the whole process, so the plug-in wakes once.
    static CraftTests()
    {
        Console.SetOut(log);
        new CraftingFix.Main().Awake();
    }

    static InventoryItem Wood(int amount) => new InventoryItem { id = 1, amount = amount };

    static InventoryUI Inventory(params int[] stacks) => new InventoryUI { cells = stacks.Select(n => new InventoryCell { currentItem = Wood(n) }).ToArray() };

    static int?[] Cells(InventoryUI inv) => inv.cells.Select(c => c.currentItem?.amount).ToArray();

    [Fact]
    public void AwakeLogsEachPatchAndTheCount()
    {
        Assert.Contains("Patched InventoryUI.CraftItem", log.ToString());
        Assert.Contains("1 patches applied", log.ToString());
    }

    [Fact]
    public void CraftTakesIngredientsAcrossCellsAndStacksTheResultOnTheMouse()
    {
        // 14 wood in all: the first craft empties the 2 and 3 cells, and the second takes 5 of the
        // 9.
        var inv = Inventory(2, 3, 9);
        inv.CraftItem(plank);
        Assert.Equal(new int?[] { null, null, 9 }, Cells(inv));
        Assert.Equal((2, 4), (inv.currentMouseItem.id, inv.currentMouseItem.amount));

        inv.CraftItem(plank);
        Assert.Equal(new int?[] { null, null, 4 }, Cells(inv));
        Assert.Equal(8, inv.currentMouseItem.amount);
    }

    /// <summary>
    /// 4 wood is under the 5 needed; held item 3 is not plank 2; 5 held plus 4 crafted exceeds the
    /// max of 8.
    /// </summary>
    [Theory]
    [InlineData(4, 2, 1)] // not craftable
    [InlineData(9, 3, 1)] // another item held
    [InlineData(9, 2, 5)] // no room for craftAmount
    public void RefusedCraftConsumesNothing(int wood, int heldId, int heldAmount)
    {
        var inv = Inventory(wood);
        inv.currentMouseItem = new InventoryItem { id = heldId, amount = heldAmount, max = 8 };
        inv.CraftItem(plank);
        Assert.Equal(new int?[] { wood }, Cells(inv));
        Assert.Equal(heldAmount, inv.currentMouseItem.amount);
    }
}
