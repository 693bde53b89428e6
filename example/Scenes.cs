// The host's part: builds each scene's objects as the editor's scene and prefab files would hold
// them (those files are not written) and registers the prefabs that Resources.Load finds.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Registers each scene by name with the function that builds its objects, then builds the
    /// prefabs that are loaded by path.
    /// </summary>
    public static void Register()
    {
        Host.RegisterScene("Loading", Loading);
        Host.RegisterScene("Menu-c#", Menu);
        Host.RegisterScene("LevelSelection-c#", LevelSelection);
        Host.RegisterScene("Book", BookScene);
        Host.RegisterScene("Game-c#", Game);

        // The loading-screen canvas is built once and deactivated before it is registered.
        // BarMover, which carries LoadingBarMoving, holds the Mask whose x Program.Run prints.
        GameObject canvas = Go("Canvas");
        canvas.SetActive(false);
        GameObject panel = Go("Panel", canvas);
        Go("Background", panel); Go("Logo", panel); Go("Title", panel, typeof(Text));
        Go("Mask", Go("BarMover", Go("Bar", panel), typeof(LoadingBarMoving)));
        Host.RegisterPrefab("indian/LoadingScreen/Canvas", canvas);

        // Four page prefabs and the instruction prefabs are registered under the Book/Prefabs
        // path, each as a root object.
        GameObject page1 = Go("1Page");
        Go("Tile", page1, typeof(RawImage)); Go("Icon", page1, typeof(Image));
        Go("Title", Go("TitleBox", page1), typeof(Text));
        Host.RegisterPrefab("indian/Book/Prefabs/1Page", page1);
        GameObject page2 = Go("2Page");
        Go("Header", page2); Go("Line1", page2, typeof(Image)); Go("Line2", page2, typeof(Image));
        Go("Ingredients", page2, typeof(Text));
        Host.RegisterPrefab("indian/Book/Prefabs/2Page", page2);
        GameObject lockPage = Go("LockPage");
        Go("Lock", lockPage, typeof(Image));
        Go("LockText", lockPage, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>().text = "Unlocks at level {x}";
        // The lock page's Button has both a Button and LockPageClick; Program.Book finds
        // LockPageClick and calls TaskOnClick on it.
        Go("Button", Go("ButtonBG", lockPage, typeof(Image)), typeof(Button), typeof(LockPageClick));
        Host.RegisterPrefab("indian/Book/Prefabs/LockPage", lockPage);
        GameObject instruction = Go("Instruction");
        Go("Direction1", instruction, typeof(Image)); Go("Direction2", instruction, typeof(Image)); Go("Header", instruction);
        Go("Text", instruction, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>().text = "{x}";
        Host.RegisterPrefab("indian/Book/Prefabs/Instruction", instruction);
        // InstructionPt2 carries its TextMeshProUGUI on the root itself and has no children.
        GameObject instruction2 = Go("InstructionPt2", null, typeof(TextMeshProUGUI));
        instruction2.GetComponent<TextMeshProUGUI>().text = "{x}";
        Host.RegisterPrefab("indian/Book/Prefabs/InstructionPt2", instruction2);
    }

    /// <summary>An object under parent with the given components.</summary>
    public static GameObject Go(string name, GameObject parent = null, params Type[] components)
    {
        var go = new GameObject(name);
        // A null parent leaves the object at the root. Passing false keeps the local position,
        // rotation and scale unchanged by reparenting.
        go.transform.SetParent(parent?.transform, false);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    /// <summary>
    /// The MeshRenderer is added before the given components, so it comes first after the
    /// Transform.
    /// </summary>
    static GameObject Mesh(string name, GameObject parent = null, params Type[] components) =>
        Go(name, parent, components.Prepend(typeof(MeshRenderer)).ToArray());

    static GameObject Sprite(string name, GameObject parent = null, params Type[] components) =>
        Go(name, parent, components.Prepend(typeof(SpriteRenderer)).ToArray());

    /// <summary>
    /// Adds a root Fade sprite with FadeEffect. Menu, LevelSelection, BookScene and Game each call
    /// this.
    /// </summary>
    static void Fade() => Sprite("Fade", null, typeof(FadeEffect));

    static void Loading()
    {
        // Loading holds just this one tagged object. The loading canvas comes from the registered
        // prefab.
        Go("LoadingScreen", null, typeof(LoadingScreenManager)).tag = "loadingScreen";
    }

    static void Menu()
    {
        Go("Main Camera", null, typeof(Camera), typeof(FixedView), typeof(FPSDisplay));
        Go("HideLoadingScreen", null, typeof(HideLoadingScreen));
        Fade();
        var presets = Go("ClearPrefab", null, typeof(ClearPrefab)).GetComponent<ClearPrefab>();
        // Each preset is true only when its key is stored as 1; a missing key reads as 0 and so as
        // false.
        presets.Clear = PlayerPrefs.GetInt("Clear") == 1;
        presets.Level7 = PlayerPrefs.GetInt("Level7") == 1;
        presets.Level10 = PlayerPrefs.GetInt("Level10") == 1;
        presets.Level14 = PlayerPrefs.GetInt("Level14") == 1;
        presets.Level20 = PlayerPrefs.GetInt("Level20") == 1;
        presets.Page2 = PlayerPrefs.GetInt("Page2") == 1;
        presets.Page3 = PlayerPrefs.GetInt("Page3") == 1;
        GameObject panel = Mesh("MenuPanel");
        // Play's click holds MenuPanel, the panel that carries Water and Sun.
        Mesh("Play", null, typeof(Image), typeof(click)).GetComponent<click>().panel = panel;
        Mesh("Water", panel, typeof(TextureScroller)).GetComponent<MeshRenderer>().material = new Material(Shader.Find("Unlit/Texture"));
        GameObject sun = Go("Sun", panel, typeof(CFX_AutoRotate), typeof(CFX_InspectorHelp));
        sun.GetComponent<CFX_AutoRotate>().rotation = new Vector3(0, 0, 90);
        // Sun starts locked; Program.Menu later calls its private Unlock through reflection.
        sun.GetComponent<CFX_InspectorHelp>().Locked = true;
        GameObject window = Go("Window", null, typeof(Scaler));
        // The Scaler gets a single window target, created as Window's own child.
        window.GetComponent<Scaler>().windowTargets = new[] { Go("WindowTarget", window) };

        var shop = Go("Shop", null, typeof(GlobalVariables)).GetComponent<GlobalVariables>();
        shop.DirectoryNames = new ShopDirectoryNames();
        GameObject item = Go("ShopItem", null, typeof(ShopItemProperties));
        var properties = item.GetComponent<ShopItemProperties>();
        properties.itemPrice = 300;
        properties.priceTag = Go("Label-Price", item, typeof(TextMesh));
        // Index 0 is the material named cant-buy and index 1 the one named buy, both with the
        // Unlit/Texture shader.
        properties.buttonMaterial = new[] { new Material(Shader.Find("Unlit/Texture")) { name = "cant-buy" }, new Material(Shader.Find("Unlit/Texture")) { name = "buy" } };
        Mesh("coin", item); Mesh("button", item); Mesh("buy", item);
        // Bougth starts inactive among the item's meshes.
        Mesh("Bougth", item).SetActive(false);
    }

    static void LevelSelection()
    {
        Go("HideLoadingScreen", null, typeof(HideLoadingScreen));
        Fade();
        var load = Go("LevelSelectionLoad", null, typeof(LevelSelectionLoad)).GetComponent<LevelSelectionLoad>();
        load.background = Mesh("Background");
        load.backButton = Mesh("Back");
        load.arrowNext = Mesh("ArrowNext");
        load.arrowPrev = Mesh("ArrowPrev");
        load.buttonHolder = Go("buttonHolder", null, typeof(StarController));
        Go("CareerController", null, typeof(CareerMapManager));
        // Level numbers run across both pages. The counts {3, 2} give Level1 to Level5. The first
        // page is named "Page0" (1/3 = 0), and the second, entered with level 4, is "Page1" (4/3 =
        // 1).
        int level = 1;
        foreach (int count in new[] { 3, 2 })
        {
            GameObject page = Go("Page" + (level / 3), load.buttonHolder);
            for (int i = 0; i < count; i++, level++)
            {
                // Every level button has a collider, CareerLevelSetup and a
                // HeartBeatAnimationEffect that starts disabled.
                GameObject button = Mesh("Level" + level, page, typeof(BoxCollider), typeof(CareerLevelSetup), typeof(HeartBeatAnimationEffect));
                button.GetComponent<HeartBeatAnimationEffect>().enabled = false;
                // The label color has green 0.2, not 1, so Program.Describe prints it next to the
                // text.
                Go("Label-name", button, typeof(TextMesh)).GetComponent<TextMesh>().color = new Color(0.4f, 0.2f, 0f);
                GameObject ribbon = Mesh("ribbon", button);
                // Each ribbon holds stars 1 to 3, and each star holds an "empty" mesh.
                for (int s = 1; s <= 3; s++) Mesh("empty", Mesh("star " + s, ribbon));
                Mesh("staric", Go("Requirement", button, typeof(TextMesh)));
            }
        }
    }

    static void BookScene()
    {
        // LeftButton is created first and RightButton second; Program.Book and the loader's
        // ArrowLeft and ArrowRight depend on this child order.
        GameObject arrows = Go("Arrows", null, typeof(ButtonBlock));
        // Both arrow buttons share this one clip as their click sound.
        var clip = new AudioClip { name = "page-turn" };
        foreach (string side in new[] { "LeftButton", "RightButton" })
            Sprite(side, arrows, typeof(BoxCollider), typeof(AudioSource), typeof(NavButton)).GetComponent<NavButton>().menuClickSfx = clip;
        GameObject book = Go("Book");
        Go("BookLeft", book, typeof(Image)); Go("BookRight", book, typeof(Image));
        // Book, AutoFlip, PageController and BookController sit on one object because Book and
        // AutoFlip reach the others with GetComponent. The tag "book" is how Program.Book finds
        // it.
        GameObject pages = Go("Pages", book, typeof(Book), typeof(AutoFlip), typeof(PageController), typeof(BookController));
        pages.tag = "book";
        var pageController = pages.GetComponent<PageController>();
        // Left and Right need an Image, because Book.Start sets the page sprites on these two
        // transforms' Images.
        pageController.left = Go("Left", pages, typeof(Image)).transform;
        pageController.right = Go("Right", pages, typeof(Image)).transform;
        pageController.leftNext = Go("LeftNext", pages).transform;
        pageController.rightNext = Go("RightNext", pages).transform;
        var loader = Go("BookSceneLoader", null, typeof(BookSceneLoader)).GetComponent<BookSceneLoader>();
        loader.Background = Mesh("Background");
        loader.MenuBtn = Sprite("MenuBtn");
        loader.ArrowLeft = arrows.transform.GetChild(0).gameObject;
        loader.ArrowRight = arrows.transform.GetChild(1).gameObject;
        loader.Book = book;
        Fade();
    }

    /// <summary>The levels of LevelData, made from levelsInfo.</summary>
    public static LevelData Levels()
    {
        // Level settings are read by index from 0 upward until ReturnLevelData throws
        // ArgumentOutOfRangeException, which ends the loop and returns what was gathered. With no
        // settings at all, the list is empty.
        var data = ScriptableObject.CreateInstance<LevelData>();
        data.levels = new List<Level>();
        var import = new ImportData();
        import.ImportLevelSettings();
        for (short i = 0; ; i++)
        {
            LevelSettings s;
            try { s = import.ReturnLevelData(i); }
            catch (ArgumentOutOfRangeException) { return data; }
            // Each LevelSettings is copied field by field; its CareerAvaibleTime goes into
            // CareerAvailableTime.
            data.AddLevel(new Level
            {
                LevelID = s.Id, LevelPrize = s.LevelPrize, CareerGoalBallance = s.CareerGoalBallance,
                CareerAvailableTime = s.CareerAvaibleTime, SpawnRate = s.SpawnRate, CanUseCandy = s.CanUseCandy,
                Tutorial = s.Tutorial, OneCustomer = s.OneCustomer, AvailableProducts = s.AvailableProducts,
                AvailableIngredients = s.AvailableIngredients
            });
        }
    }

    static void Game()
    {
        // The game camera has FixedView but, unlike the menu's, no FPSDisplay.
        Go("Main Camera", null, typeof(Camera), typeof(FixedView));
        Go("HideLoadingScreen", null, typeof(HideLoadingScreen));
        Fade();
        var global = Go("GlobalVariables", null, typeof(GlobalVariables)).GetComponent<GlobalVariables>();
        global.DirectoryNames = new ShopDirectoryNames();
        // There are two upgradable objects, Wall and Counter, each a list with a single Image
        // object.
        global.UpgradableObjects = new List<ListOfObjects>();
        foreach (string name in new[] { "Wall", "Counter" })
            global.UpgradableObjects.Add(new ListOfObjects { ObjectName = name, objects = new List<GameObject> { Go(name, null, typeof(Image)) } });

        var items = Go("LoadItems", null, typeof(LoadItems)).GetComponent<LoadItems>();
        items.foodListParent = Go("FoodSlots");
        // There are six food slots at x = 0, 1.5, ..., 7.5 on y = -3. The two drink slots below
        // continue at x = 9 and 10.5.
        for (int i = 0; i < 6; i++) Go("Slot" + i, items.foodListParent).transform.localPosition = new Vector3(i * 1.5f, -3, 0);
        // Food, Drink, Candy, Customer, Order and DrinkImg are passed through Host.Asset before
        // being assigned.
        items.food = Host.Asset(Mesh("Food", null, typeof(IngredientsController)));
        items.drinkListParent = Go("DrinkSlots");
        for (int i = 0; i < 2; i++) Go("Slot" + i, items.drinkListParent).transform.localPosition = new Vector3(9 + i * 1.5f, -3, 0);
        items.drinks = Host.Asset(Mesh("Drink", null, typeof(SideRequestsController)));
        items.ParentGameObject = Go("Counter Items");
        items.backGroundObjects = new[] { Mesh("BG0"), Mesh("BG1") };
        items.back = Mesh("BackWall");
        items.arrow = Mesh("Arrow");
        items.grillObject = Mesh("Grill");
        items.trashBinObject = Mesh("TrashBin", null, typeof(TrashBinController));
        items.serverPlate = Mesh("ServerPlate");
        items.additionalItems = Go("AdditionalItems");
        Mesh("AI0", items.additionalItems); Mesh("AI1", items.additionalItems);
        items.drinkMaker = Mesh("DrinkMaker", null, typeof(CoffeeMakerController));
        Mesh("Light", items.drinkMaker);
        items.candy = Host.Asset(Mesh("Candy"));
        items.candyObject = Go("CandyJar", null, typeof(CandyController));
        Mesh("Jar", items.candyObject); Mesh("Lid", items.candyObject); Mesh("Control", items.candyObject);
        items.GUI = Go("GUI");
        Go("Score", items.GUI, typeof(TextMesh));
        GameObject time = Mesh("timeBG", items.GUI);
        Go("Time", time, typeof(TextMesh)); Mesh("clock", time);
        Mesh("coin", Mesh("moneyBG", items.GUI));
        Mesh("icon", Mesh("starBG", items.GUI));

        items.pauseSystem = Go("PauseSystem");
        // PauseManager sits on PauseBtn and holds PauseTable. BookBtn and Outside, which
        // Program.Game clicks, are children of that table.
        GameObject pauseBtn = Mesh("PauseBtn", items.pauseSystem, typeof(PauseManager));
        GameObject table = Mesh("PauseTable", items.pauseSystem);
        pauseBtn.GetComponent<PauseManager>().pauseTable = table;
        Mesh("Label", Mesh("Continue", table));
        GameObject restart = Mesh("Restart", table);
        Mesh("Icon", restart); Mesh("Label", restart);
        Mesh("BookBtn", table, typeof(BoxCollider), typeof(InGameButton));
        Go("Outside", table, typeof(BoxCollider), typeof(PauseClickOutside));

        // EndGame's click has maksLevel 6 and Win as its panel; Program.Game calls NextLevel on
        // this component.
        GameObject end = items.endGame = Go("EndGame", null, typeof(Image), typeof(click));
        end.GetComponent<click>().maksLevel = 6;
        Mesh("Table", end);
        GameObject lose = Go("Lose", end);
        GameObject retry = Mesh("Retry", lose);
        Mesh("Icon", retry); Mesh("Label", retry);
        Mesh("Label", Mesh("Menu", lose));
        Mesh("Clock", lose); Mesh("Time", lose); Mesh("Money", lose);
        GameObject win = Go("Win", end);
        Mesh("Label", Mesh("Menu", win));
        GameObject next = Mesh("Next", win);
        end.GetComponent<click>().panel = win;
        Mesh("Icon", next); Mesh("Label", next);
        GameObject stars = Mesh("StarsHolder", win);
        for (int i = 1; i <= 3; i++) Mesh("full", Mesh("star " + i, stars));
        Mesh("Cup1", win); Mesh("Cup2", win); Mesh("Title", win); Mesh("Money", win);
        GameObject recipe = Go("RecipeUnlock", end);
        GameObject ribbon = Sprite("Ribbon", Sprite("Panel", recipe));
        Go("Text", ribbon, typeof(TextMesh)); Sprite("Lock", ribbon);
        Sprite("Tile", recipe); Sprite("Icon", recipe);
        // Close and OpenBook are the recipe popup's clickable objects; Program.Game clicks Close
        // and may later click OpenBook.
        Sprite("Close", recipe, typeof(BoxCollider), typeof(BookWinScreenClose));
        Sprite("Next", Sprite("OpenBook", recipe, typeof(BoxCollider), typeof(WinScreenOpenBook)));

        var customers = Go("Customers", null, typeof(MainGameController), typeof(CustomerLoad)).GetComponent<CustomerLoad>();
        customers.customerHolder = Go("CustomerHolder");
        customers.customerMain = Host.Asset(Mesh("Customer", null, typeof(CustomerController)));
        Mesh("Frame", customers.customerMain); Mesh("PatienceFG", customers.customerMain);
        // PatienceBG carries a LineRenderer, while Frame and PatienceFG are meshes.
        Go("PatienceBG", customers.customerMain, typeof(LineRenderer));

        var orders = Go("GenerateProduct", null, typeof(GenerateProduct)).GetComponent<GenerateProduct>();
        orders.imgHolder = Go("Orders");
        orders.imgPrefab = Host.Asset(Go("Order", null, typeof(ProductManager), typeof(OrderLayerFix)));
        // Each order holds six layer meshes whose renderers start disabled.
        for (int i = 0; i < 6; i++) Mesh("Layer" + i, orders.imgPrefab).GetComponent<MeshRenderer>().enabled = false;
        orders.drinkImgHolder = Go("DrinkOrders");
        orders.drinkPrefab = Host.Asset(Mesh("DrinkImg", null, typeof(SideRequestsController)));
        // The drink image prefab is tagged "drink".
        orders.drinkPrefab.tag = "drink";

        GameObject smoke = Go("GrillSmoke", null, typeof(ParticleSystem), typeof(CFX_AutoDestructShuriken));
        // Only Sparks gets a set duration of 2 seconds. Both root effects are started with Play at
        // build time.
        Go("Sparks", smoke, typeof(ParticleSystem)).GetComponent<ParticleSystem>().duration = 2f;
        smoke.GetComponent<ParticleSystem>().Play();
        GameObject steam = Go("DrinkSteam", null, typeof(ParticleSystem), typeof(CFX_AutoDestructShuriken), typeof(CFX_ShurikenThreadFix));
        // The steam effect is marked OnlyDeactivate; the smoke effect keeps the default.
        steam.GetComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
        steam.GetComponent<ParticleSystem>().Play();
        Go("EmptyEffect", null, typeof(CFX_AutodestructWhenNoChildren));
        Go("Coins", Go("CoinBurst", null, typeof(CFX_AutodestructWhenNoChildren)));
        // MoneyText starts with the text "+50"; Program.Game calls its start method directly.
        Go("MoneyText", null, typeof(TextMeshPro), typeof(TextMeshController)).GetComponent<TextMeshController>().myText = "+50";
        GameObject bubble = Go("Bubble", null, typeof(bubbleController));
        // The bubble has Happy, Waiting and Angry children, and Program.Game sets angryLevel to 2
        // before ChangeState.
        Go("Happy", bubble); Go("Waiting", bubble); Go("Angry", bubble);
    }
}
