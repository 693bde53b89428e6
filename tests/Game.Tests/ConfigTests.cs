/*
 * Reads every config file through ImportData's import methods and BookInfoExporter.ExportBookInfo,
 * without opening a scene. It then queries the parsed objects through their Return getters. All
 * imports run before any getter is called, and the results are checked against the values in the
 * test resources.
 */
using System.Linq;
using Xunit;

public class ConfigTests : GameTest
{
    [Fact]
    public void ImportDataAndBookInfoExporterReadEveryConfigFile()
    {
        var import = new ImportData();
        import.ImportDataFood();
        import.ImportDataDrink();
        import.ImportDataCustomer();
        import.ImportProductData();
        import.ImportLevelSettings();
        import.ImportShopData();
        import.ImportLevelTutorialInfo();
        import.ImportedEndlessModeData();

        // Food index 2 yields FID2, so food lookups use the number in the id.
        Food grilled = import.ReturnObjectFood(2);
        Assert.Equal(("FID2", true, "grill"), (grilled.Id, grilled.IsModifying, grilled.ProcessorTag));
        Assert.Equal(new[] { "FID2-raw", "FID2-cooked" }, grilled.ModifyItemIds);
        Assert.Equal(new[] { 1 }, grilled.Layer);
        Assert.Equal(("DID1", true, "DID1-mix"), (import.ReturnObjectDrink(1).Id, import.ReturnObjectDrink(1).IsModifying, import.ReturnObjectDrink(1).ModifyItemIds[0]));
        Assert.Equal(30, import.ReturnObjectCustomer(1).Patience);
        // ReturnLayerSize returns a short, so the expected value is cast to short; otherwise
        // Assert.Equal would compare different types.
        Assert.Equal((short)5, import.ReturnObjectProduct(1).ReturnLayerSize());
        Assert.Equal(("FID2", 80), (import.ReturnObjectProduct(1).ReturnLayerId(1), import.ReturnObjectProduct(1).Price));
        // Level lookups are zero-based while level Ids start at 1: index 3 returns the level whose
        // Id is 4.
        LevelSettings level = import.ReturnLevelData(3);
        Assert.Equal((4, 18, 3.5f, true), (level.Id, level.StarRequirement, level.SpawnRate, level.CanUseCandy));
        Assert.Equal(new[] { 1 }, level.AvailableProducts);
        Assert.Equal("FID4", level.AvailableIngredients[3]);
        Assert.Equal(("Counter", 500), (import.ReturnShopData(3).Name, import.ReturnShopData(3).Price));
        Assert.Equal(new[] { "FID0", "FID2", "FID3", "FID5" }, import.ReturnTutorialObject(1).FoodIngredientsList);
        Assert.Equal(("DID0", 35), (import.ReturnTutorialObject(1).DrinkId, import.ReturnTutorialObject(1).Reward));
        // Step 0 has no drink keys: a missing key reads as empty.
        Assert.Equal(("", false), (import.ReturnTutorialObject(0).DrinkId, import.ReturnTutorialObject(0).NeedDrink));
        Assert.Equal(new[] { 1, 2 }, import.ImportMainScreenAdsInfo().Select(ad => ad.Priority));
        Assert.Equal("com.example.first", import.ImportMainScreenAdsInfo()[0].BundleId);
        Assert.Equal(new[] { 1, 5 }, import.ImportWinScreenAdData().Select(ad => ad.Priority));
        // RetrumMaxLayer returns a float, hence 3f in the expected tuple.
        Assert.Equal(("indian", 3f, "FID5"), (import.ReturnGameName(), import.RetrumMaxLayer(), import.TopLayerId));
        Assert.True(import.IsLoadingScreenEnabled() && import.IsBookEnbled());
        Assert.False(import.IsAdsEnabled() || import.IsNewShopEnaled());
        Assert.Equal(40, import.ReturnEndlessModeData());

        var book = new BookInfoExporter();
        book.ExportBookInfo();
        // The count of 3 matches the three entries of ReturnUnockAtList, one unlock level per
        // recipe.
        Assert.Equal(3, book.ReturnReceptCount());
        Assert.Equal(("Jeera rice", 3, 4), (book.ReturnOneRecept(1).About, book.ReturnOneRecept(1).UnlockedAt, book.ReturnOneRecept(1).Directions.Count));
        Assert.Equal(new[] { 1, 3, 5 }, book.ReturnUnockAtList());
        Assert.True(book.UnlockedNewRecipe(5, 2));
    }
}
