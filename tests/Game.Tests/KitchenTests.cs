/*
 * Opens the game scene under different PlayerPrefs values (gameMode, oneCostumer,
 * carrerIsTutorial, careerLevelID, BookPageUnlocked). The tests check how the kitchen is built
 * from config: ingredient and drink objects, customers, orders, buttons and the end-of-level flow.
 * Orders are read through the Layers helper, which lists visible layers from bottom to top. Button
 * flows are driven with Host.Click, and their analytics output is checked in Debug.Lines.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class KitchenTests : GameTest
{
    /// <summary>
    /// Keeps only enabled MeshRenderers and sorts them by sortingOrder, so hidden layer slots are
    /// skipped and the names come out bottom layer first.
    /// </summary>
    static string[] Layers(GameObject order) =>
        order.GetComponentsInChildren<MeshRenderer>().Where(r => r.enabled).OrderBy(r => r.sortingOrder).Select(r => r.material.mainTexture.name).ToArray();

    [Fact]
    public void KitchenGetsItsFoodsDrinksUpgradesAndScreens()
    {
        PlayerPrefs.SetString("gameMode", "CAREER");
        PlayerPrefs.SetString("Counter", "counter-1");
        Open("Game-c#");

        var grilled = Find("FID2").GetComponent<IngredientsController>();
        // FID2 needs processing at the grill; its processerMat holds the raw texture before the
        // cooked one, matching ModifyItemIds in the food config.
        Assert.Equal(((short)2, true, "grill", 5), (grilled.factoryID, grilled.needsProcess, grilled.processorTag, Find("FID2").GetComponent<MeshRenderer>().sortingOrder));
        Assert.Equal(new[] { "FID2-raw", "FID2-cooked" }, grilled.processerMat.Select(m => m.mainTexture.name));
        Assert.Equal(Find("Slot2").transform.position, Find("FID2").transform.position);
        Material mix = Find("DID1").GetComponent<MeshRenderer>().material;
        // DID1 is drawn with the mix shader, which blends in its DID1-mix texture, and it serves
        // side request 2.
        Assert.Equal(("Custom/SimpleMix", "DID1-mix", 2), (mix.shader.name, mix.GetTexture("_BlendTex").name, Find("DID1").GetComponent<SideRequestsController>().sideReqID));
        Assert.Equal(("BACK0", "cooking counter", "sienos bg"), (Texture(Find("BG0")), Texture(Find("BG1")), Texture(Find("BackWall"))));
        Assert.Equal(("wall-0", "counter-1"), (Find("Wall").GetComponent<Image>().sprite.name, Find("Counter").GetComponent<Image>().sprite.name));
        // The "counter-1" value stored under Counter picks the counter sprite and becomes the item
        // in use at UpgradableObjects[1].
        Assert.Equal("counter-1", Object.FindObjectOfType<GlobalVariables>().UpgradableObjects[1].NowUsingItemController.Item.SpriteName);
        Assert.Equal(("T0", "T1"), (Texture(Find("TrashBin")), Find("TrashBin").GetComponent<TrashBinController>().state[1].name));
        Assert.Equal(("Light-off", "Light-green"), (Find("Light").GetComponent<MeshRenderer>().material.name, Find("DrinkMaker").GetComponent<CoffeeMakerController>().statusMat[1].name));
        GameObject candy = Find("CandyJar").GetComponent<CandyController>().candyGO;
        Assert.Equal(("C1", "C1", false), (Texture(Find("Jar")), Texture(candy), candy.activeSelf));
        Assert.Equal(("panel_long", "clock"), (Texture(Find("moneyBG")), Texture(Find("clock"))));
        // The pause table and its buttons use sorting orders from 500 up, so they draw above
        // kitchen objects such as ingredients (5) and order layers (10 to 14).
        Assert.Equal((500, 501, 502), (Find("PauseTable").GetComponent<MeshRenderer>().sortingOrder, Find("Restart").GetComponent<MeshRenderer>().sortingOrder, Find("Cup1").GetComponent<MeshRenderer>().sortingOrder));
    }

    [Fact]
    public void CustomersStandWithPatienceAndThreeMoods()
    {
        PlayerPrefs.SetInt("oneCostumer", 1);
        Open("Game-c#");

        var game = Object.FindObjectOfType<MainGameController>();
        Assert.Equal(new[] { "Customer-0", "Customer-1" }, game.customers.Select(c => c.name));
        // oneCostumer set to 1 limits the kitchen to one customer at a time, although both
        // customer objects exist.
        Assert.Equal(1, game.customersAtOnce);
        var customer = game.customers[1].GetComponent<CustomerController>();
        Assert.Equal(((short)1, 30), (customer.id, customer.customerPatience));
        // Each customer has three mood materials, and it starts with the first one.
        Assert.Equal(new[] { "CID1-0", "CID1-1", "CID1-2" }, customer.customerMoods.Select(m => m.mainTexture.name));
        Assert.Equal(("CID1-0", "frame"), (Texture(game.customers[1]), Texture(game.customers[1].transform.GetChild(0).gameObject)));
    }

    [Fact]
    public void CareerOrdersShowEachProductInStackOrder()
    {
        PlayerPrefs.SetString("gameMode", "CAREER");
        Open("Game-c#");

        var order = Find("Order-1").GetComponent<ProductManager>();
        Assert.Equal(80, order.price);
        // Product 1's ingredient ids map to FID0, FID2, FID3, FID4 and FID5, with FID2 shown in
        // its cooked form. They are drawn at sorting orders 10 to 14 in that order.
        Assert.Equal(new[] { 0, 2, 3, 4, 5 }, order.ingredientsIDs);
        Assert.Equal(new[] { "FID0", "FID2-cooked", "FID3", "FID4", "FID5" }, Layers(Find("Order-1")));
        Assert.Equal(new[] { 10, 11, 12, 13, 14 }, Find("Order-1").GetComponentsInChildren<MeshRenderer>().Where(r => r.enabled).Select(r => r.sortingOrder));
        Assert.Equal(50, Find("Order-0").GetComponent<ProductManager>().price);
    }

    [Fact]
    public void RandomOrdersFollowTheLayerRules()
    {
        Open("Game-c#");
        var orders = Object.FindObjectOfType<GenerateProduct>();
        // Forty random orders each get a price from 40 to 119, FID0 at the bottom, FID5 on top,
        // and 4 or 5 distinct layers. Each inner slot holds a food whose first Layer value equals
        // the slot. In a five-layer order, for example, ids[3] must be a layer-3 food.
        for (int n = 0; n < 40; n++)
        {
            GameObject order = orders.createOrder();
            string[] layers = Layers(order);
            int[] ids = order.GetComponent<ProductManager>().ingredientsIDs;
            Assert.InRange(order.GetComponent<ProductManager>().price, 40, 119);
            Assert.Equal(("FID0", "FID5"), (layers[0], layers[^1]));
            Assert.InRange(ids.Length, 4, 5);
            Assert.Equal(ids.Length, ids.Distinct().Count());
            Assert.Equal(ids.Length, layers.Length);
            var import = new ImportData();
            import.ImportDataFood();
            for (int slot = 1; slot < ids.Length - 1; slot++) Assert.Equal(slot, import.ReturnObjectFood((short)ids[slot]).Layer[0]);
        }
    }

    [Fact]
    public void TutorialOrdersAndDrinkRows()
    {
        PlayerPrefs.SetString("gameMode", "CAREER");
        PlayerPrefs.SetInt("carrerIsTutorial", 1);
        Open("Game-c#");
        // In tutorial mode no order exists until makeOrder is called.
        Assert.Null(Find("Order-0"));

        var orders = Object.FindObjectOfType<GenerateProduct>();
        orders.makeOrder(1);
        orders.drinkLoad();
        // The 35 price equals the Reward of tutorial step 1, and Order-1's layers follow that
        // step's FoodIngredientsList with FID2 cooked.
        Assert.Equal((20, 35), (Find("Order-0").GetComponent<ProductManager>().price, Find("Order-1").GetComponent<ProductManager>().price));
        Assert.Equal(new[] { "FID0", "FID2-cooked", "FID3", "FID5" }, Layers(Find("Order-1")));
        // DrinkOrders holds DID0, DID1 and the order copies Drink-0 and Drink-1. The copies carry
        // no SideRequestsController, and DID0 is untagged.
        Assert.Equal(new[] { "DID0", "DID1", "Drink-0", "Drink-1" }, Find("DrinkOrders").GetComponentsInChildren<MeshRenderer>().Select(r => r.gameObject.name));
        Assert.Equal(("DID0", "DID1-mix", "Untagged"), (Texture(Find("Drink-0")), Texture(Find("Drink-1")), Find("DID0").tag));
        Assert.Null(Find("Drink-0").GetComponent<SideRequestsController>());
    }

    [Fact]
    public void PauseAndExitButtons()
    {
        Open("Game-c#");
        GameObject table = Find("PauseTable"), popup = Find("RecipeUnlock");
        // Time is frozen first so the check shows that closing the popup restores timeScale to 1
        // and logs the analytics line.
        Time.timeScale = 0;
        Host.Click(Find("Outside"));
        Host.Click(Find("Close"));
        Assert.False(table.activeSelf || popup.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("analytics event: Close_New_Recipies_Win_Screen", Debug.Lines);

        // The scene is reopened before each button so the earlier scene change does not carry
        // over.
        Open("Game-c#");
        Host.Click(Find("OpenBook"));
        Host.Step();
        Assert.Equal("Book", Host.ActiveScene);
        Assert.Contains("analytics event: Enter_To_Book_From_Career_Mode", Debug.Lines);

        Open("Game-c#");
        Host.Click(Find("BookBtn"));
        Host.Step();
        Assert.Equal("Book", Host.ActiveScene);
    }

    [Theory]
    [InlineData(3, "Game-c#", 4)]
    [InlineData(0, "Game-c#", 1)]
    [InlineData(5, "LevelSelection-c#", 5)]
    public void NextLevelStoresTheLevelAndOpensIt(int current, string scene, int stored)
    {
        // Level 0 leaves careerLevelID unset, which reads as 0 and stores 1. Level 3 stores 4 and
        // reopens the game. Level 5 stays 5 and goes to the level map.
        if (current > 0) PlayerPrefs.SetInt("careerLevelID", current);
        Open("Game-c#");
        int loads = Host.SceneLoads;
        Find("EndGame").GetComponent<click>().NextLevel(Scenes.Levels());
        Assert.Equal(stored, PlayerPrefs.GetInt("careerLevelID"));
        Host.Step(5);
        // The loading screen is shown after 5 frames only when the next scene is the game scene.
        Assert.Equal(scene == "Game-c#", GameObject.FindGameObjectWithTag("loadingScreen").transform.GetChild(0).gameObject.activeSelf);
        Host.StepUntilLoad();
        // SceneLoads rising by exactly one shows that NextLevel started a single load.
        Assert.Equal((scene, loads + 1), (Host.ActiveScene, Host.SceneLoads));
        if (current == 3)
            Assert.Equal((250, 0, 1, "FID4"), (PlayerPrefs.GetInt("careerPrize"), PlayerPrefs.GetInt("carrerIsTutorial"), PlayerPrefs.GetInt("careerProduct_0"), PlayerPrefs.GetString("careerIngredients_3")));
    }

    [Theory]
    [InlineData(0, 1, "tile1")]
    [InlineData(2, 3, "tile2")]
    [InlineData(2, 4, null)]
    [InlineData(4, 5, null)]
    public void RecipeUnlockPanelShowsForTheLevelThatUnlocksTheStoredPage(int page, int level, string tile)
    {
        PlayerPrefs.SetInt("BookPageUnlocked", page);
        PlayerPrefs.SetInt("careerLevelID", level);
        Open("Game-c#");
        // sprite?.name gives null when no sprite is set, which is what the two cases without a
        // tile expect.
        Assert.Equal(tile, Find("RecipeUnlock").transform.GetChild(1).GetComponent<SpriteRenderer>().sprite?.name);
    }
}
