/*
 * Dresses a level's scene once at startup. It reads the food and drink definitions through
 * ImportData, clones the food or drink prefab once per entry at the matching slot, and gives each
 * clone its own material. Each texture is loaded from Resources under a folder named by the
 * imported game name. It then retextures fixed scene objects (backgrounds, trash bin, server
 * plate, drink maker, candy, GUI panels, pause and end-game screens) by walking their child
 * hierarchies by index, so the order of those children is part of the contract. It also applies
 * the shop upgrades saved in PlayerPrefs and, when the recipe book is enabled, fills the end-game
 * book panel with a newly unlocked page.
 */
using UnityEngine;

/// <summary>
/// All work happens in Awake, and each Inspector reference it uses is dereferenced without a null
/// check, so those fields must be assigned on the scene object.
/// </summary>
public class LoadItems : MonoBehaviour
{
    /// <summary>
    /// Its children are placement slots: child i supplies the position and scale for food i, so it
    /// needs at least as many children as there are imported foods.
    /// </summary>
    public GameObject foodListParent;
    /// <summary>
    /// Prefab cloned per food entry; it must carry a MeshRenderer and an IngredientsController.
    /// </summary>
    public GameObject food;
    /// <summary>
    /// Its children are placement slots: child i supplies the position and scale for drink i.
    /// </summary>
    public GameObject drinkListParent;
    /// <summary>
    /// Prefab cloned per drink entry; it must carry a MeshRenderer and a SideRequestsController.
    /// </summary>
    public GameObject drinks;

    /// <summary>
    /// Spawned foods and drinks are reparented here only after they have been placed in world
    /// space.
    /// </summary>
    public GameObject ParentGameObject;

    /// <summary>
    /// Only indices 0 and 1 receive a texture in Awake; any further entries keep their existing
    /// material.
    /// </summary>
    public GameObject[] backGroundObjects;

    public GameObject back;
    /// <summary>
    /// Looked up in Awake, so a GlobalVariables component must already be present in the loaded
    /// scene.
    /// </summary>
    GlobalVariables global;

    public GameObject grillObject;
    public GameObject trashBinObject;
    public GameObject serverPlate;
    public GameObject additionalItems;
    public GameObject drinkMaker;
    public GameObject candy;
    public GameObject candyObject;
    public GameObject GUI;
    public GameObject pauseSystem;
    public GameObject endGame;
    [HideInInspector]
    Material mat;
    /// <summary>
    /// Unity's built-in legacy transparent diffuse shader; every material made here uses it, except
    /// the mixed-drink material.
    /// </summary>
    const string ShaderName = "Legacy Shaders/Transparent/Diffuse";
    public GameObject arrow;

    /// <summary>
    /// Root folder under Resources for most asset paths built below, e.g. "&lt;game&gt;/GUI/arrow".
    /// </summary>
    private string _gameName;

    /// <summary>
    /// Because this runs in Awake, the materials and controller fields are set before any Start
    /// method in the scene runs.
    /// </summary>
    private void Awake()
    {
        ImportData importer = new ImportData();
        importer.ImportDataFood();
        importer.ImportDataDrink();
        _gameName = importer.ReturnGameName();

        global = FindObjectOfType<GlobalVariables>();
        // A sorting order of 499 keeps the arrow just below the pause and end-game tables, which
        // use 500 and above.
        Texture2D arrowTexture = Resources.Load(_gameName + "/GUI/arrow") as Texture2D;
        arrow.GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
        arrow.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", arrowTexture);
        arrow.GetComponent<MeshRenderer>().sortingOrder = 499;

        // One clone per food entry, named FID0, FID1 and so on. With three foods, FID0 to FID2 go
        // to slot children 0 to 2 and load "<game>/Food_Items/FID0" to "FID2".
        for (short i = 0; i < importer.ReturnFoodListSize(); i++)
        {
            Texture2D foodTexture = Resources.Load(_gameName + "/Food_Items/FID" + i) as Texture2D;

            GameObject thisFood = Instantiate(food);
            thisFood.transform.name = "FID" + i;

            // Both values come from the slot child: world position and local scale, not the slot's
            // lossy scale.
            thisFood.transform.position = foodListParent.transform.GetChild(i).position;
            thisFood.transform.localScale = foodListParent.transform.GetChild(i).localScale;

            thisFood.GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
            thisFood.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", foodTexture);
            // SetParent keeps the world position by default, so the placement copied from the slot
            // survives the reparenting.
            thisFood.transform.SetParent(ParentGameObject.transform);
            // Links the clone back to its index in the imported food list.
            thisFood.GetComponent<IngredientsController>().factoryID = i;
            thisFood.GetComponent<MeshRenderer>().sortingOrder = 5;

            // One material per modifying item. Index j in ModifyItemIds maps to slot j in
            // processerMat, so that array must be at least as long as the id list.
            for (short j = 0; j < importer.ReturnObjectFood(i).ModifyItemIds.Count; j++)
            {
                // A new material on each pass keeps every processerMat entry independent.
                mat = new Material(Shader.Find(ShaderName));
                Texture2D processerTexture = Resources.Load(_gameName + "/ModifyingItems/" + importer.ReturnObjectFood(i).ModifyItemIds[j]) as Texture2D;
                mat.SetTexture("_MainTex", processerTexture);
                thisFood.GetComponent<IngredientsController>().processerMat[j] = mat;
            }

            // Only modifying foods get needsProcess and a processor tag; the rest keep whatever
            // the prefab holds.
            if (importer.ReturnObjectFood(i).IsModifying)
            {
                thisFood.GetComponent<IngredientsController>().needsProcess = true;
                thisFood.GetComponent<IngredientsController>().processorTag = importer.ReturnObjectFood(i).ProcessorTag;
            }
        }

        // Drinks follow the food pattern with names DID0, DID1 and so on, taking positions from
        // the drink slots.
        for (short i = 0; i < importer.ReturnDrinkListSize(); i++)
        {
            Texture2D drinkTexture = Resources.Load(_gameName + "/Drinks_Items/DID" + i) as Texture2D;

            GameObject thisDrink = Instantiate(drinks);
            thisDrink.transform.name = "DID" + i;

            thisDrink.transform.position = drinkListParent.transform.GetChild(i).position;
            thisDrink.transform.localScale = drinkListParent.transform.GetChild(i).localScale;

            thisDrink.GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
            thisDrink.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", drinkTexture);
            thisDrink.transform.SetParent(ParentGameObject.transform);
            // The id is one-based: DID0 gets 1 and DID2 gets 3.
            thisDrink.GetComponent<SideRequestsController>().sideReqID = i + 1;

            // A modifying drink has its material replaced by a two-texture "Custom/SimpleMix"
            // material. The one set just above is discarded.
            if (importer.ReturnObjectDrink(i).IsModifying)
            {
                thisDrink.GetComponent<MeshRenderer>().material = new Material(Shader.Find("Custom/SimpleMix"));

                // The base texture path uses the drink's imported Id rather than the DID index
                // used above.
                Texture2D baseTexture = Resources.Load(
                    _gameName + "/Drinks_Items/" + importer.ReturnObjectDrink(i).Id) as Texture2D;

                // Only the first modifying item becomes the blend texture, so a modifying drink
                // needs at least one entry in ModifyItemIds.
                Texture2D blendTexture = Resources.Load(
                    _gameName + "/ModifyingItems/" +
                    importer.ReturnObjectDrink(i).ModifyItemIds[0]) as Texture2D;

                thisDrink.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", baseTexture);
                thisDrink.GetComponent<MeshRenderer>().material.SetTexture("_BlendTex", blendTexture);

                thisDrink.GetComponent<SideRequestsController>().needsProcess = true;
                thisDrink.GetComponent<SideRequestsController>().processorTag = importer.ReturnObjectDrink(i).ProcessorTag;
            }
        }

        // Index 0 gets the level background "BACK0" and index 1 the cooking counter texture.
        for (short i = 0; i < backGroundObjects.Length; i++)
        {

            if (i == 0)
            {
                Texture2D backgroundTexture = Resources.Load(_gameName + "/Backgrounds/BACK" + i) as Texture2D;
                backGroundObjects[i].GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
                backGroundObjects[i].GetComponent<MeshRenderer>().material.SetTexture("_MainTex", backgroundTexture);

            }
            else if (i == 1)
            {
                Texture2D backgroundTexture = Resources.Load(_gameName + "/Shop/Background/cooking counter") as Texture2D;
                backGroundObjects[i].GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
                backGroundObjects[i].GetComponent<MeshRenderer>().material.SetTexture("_MainTex", backgroundTexture);
            }
        }

        // The static wall backdrop behind the scene.
        Texture2D textureBack = Resources.Load(_gameName + "/Shop/Static/sienos bg") as Texture2D;
        back.GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
        back.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", textureBack);
        // Both start at 0; tabIndex advances once per upgradable object, while the item index
        // stays 0, so every tab starts from its first item.
        int _itemIndex = 0;
        int tabIndex = 0;

        // Every upgradable object is paired with the tab at the same position.
        ImportShopData shopDataImporter = new ImportShopData();
        // tabIndex indexes TabInfo and UpgradableObjects in step with this loop, so TabInfo must
        // hold at least as many tabs as there are upgradable objects.
        foreach (ListOfObjects item in global.UpgradableObjects)
        {
            // The default sprite is the first item listed in the tab.
            Item itemData = GlobalVariables.TabInfo[tabIndex].ItemList[_itemIndex];
            string spriteName = itemData.SpriteName;

            // PlayerPrefs.GetString returns an empty string when no key is saved, so a stored
            // choice under the object's name overrides the default only if one exists.
            if (!string.IsNullOrEmpty(PlayerPrefs.GetString(item.ObjectName)))
            {
                spriteName = PlayerPrefs.GetString(item.ObjectName);
            }

            // The controller is looked up by the final sprite name within this tab and recorded as
            // the one now in use.
            var itemController = GlobalVariables.TabInfo[tabIndex].FindItemController(spriteName);
            item.NowUsingItemController = itemController;
            global.UpgradableObjects[tabIndex].NowUsingItemController = itemController;
            // Shop sprites come from the directory named in GlobalVariables, not from the
            // _gameName folder.
            Sprite newSprite = Resources.Load<Sprite>(string.Format("{0}/{1}", global.DirectoryNames.SpriteDirectory, spriteName));

            // Every object in the list must have a UI Image; all of them show the same sprite.
            foreach (var go in item.objects)
            {
                go.GetComponent<UnityEngine.UI.Image>().sprite = newSprite;
            }

            tabIndex++;
        }

        // The loop length follows the controller's state array. T0 is shown at once and stored,
        // and T1 is only stored. Each index from 2 upward logs an error and leaves its slot unset.
        for (short i = 0; i < trashBinObject.GetComponent<TrashBinController>().state.Length; i++)
        {
            Texture2D trashBinTexture = Resources.Load(_gameName + "/Misc/T" + i) as Texture2D;
            switch (i)
            {
                case 0:
                    trashBinObject.GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
                    trashBinObject.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", trashBinTexture);
                    trashBinObject.GetComponent<TrashBinController>().state[i] = trashBinTexture;

                    break;

                case 1:
                    trashBinObject.GetComponent<TrashBinController>().state[i] = trashBinTexture;

                    break;

                default:
                    UnityEngine.Debug.LogError("Error load Trash Bin texture");
                    break;
            }
        }

        // The server plate uses "<game>/GUI/PS0".
        Texture2D serverPlateTexture = Resources.Load(_gameName + "/GUI/PS0") as Texture2D;
        serverPlate.GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
        serverPlate.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", serverPlateTexture);

        // Child i gets the texture "AI{i}-1"; for example, child 2 loads "<game>/Misc/AI2-1".
        for (short i = 0; i < additionalItems.transform.childCount; i++)
        {
            Texture2D addItemTexture = Resources.Load(_gameName + "/Misc/AI" + i + "-1") as Texture2D;
            additionalItems.transform.GetChild(i).GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
            additionalItems.transform.GetChild(i).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", addItemTexture);
        }

        // The drink maker body texture. Its status lights are built next from the controller's
        // statusMat array.
        Texture2D drinkMakerTexture = Resources.Load(_gameName + "/Misc/DM") as Texture2D;
        drinkMaker.GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
        drinkMaker.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", drinkMakerTexture);

        // GL0 becomes "Light-off" and is applied to child 0 straight away. GL1 becomes
        // "Light-green" and is only stored for later swaps. Indices above 1 log an error.
        for (short i = 0; i < drinkMaker.GetComponent<CoffeeMakerController>().statusMat.Length; i++)
        {
            Texture2D drinkMakerLight = Resources.Load(_gameName + "/Misc/GL" + i) as Texture2D;
            mat = new Material(Shader.Find(ShaderName));
            mat.SetTexture("_MainTex", drinkMakerLight);
            switch (i)
            {
                case 0:
                    mat.name = "Light-off";
                    drinkMaker.GetComponent<CoffeeMakerController>().statusMat[i] = mat;
                    drinkMaker.transform.GetChild(0).GetComponent<MeshRenderer>().material = mat;

                    break;

                case 1:

                    mat.name = "Light-green";
                    drinkMaker.GetComponent<CoffeeMakerController>().statusMat[i] = mat;

                    break;

                default:
                    UnityEngine.Debug.LogError("Error with change light name");
                    break;
            }
        }

        // Three fixed steps over candyObject: child 0 and child 2 are retextured, and step 1
        // builds a hidden candy clone instead of touching child 1.
        for (short i = 0; i < 3; i++)
        {
            switch (i)
            {
                case 0:
                    // i + 1 here and plain i in the next case both give 1, so child 0 and the
                    // clone both load "<game>/Misc/C1".
                    Texture2D candyTexture1 = Resources.Load(_gameName + "/Misc/C" + (i + 1)) as Texture2D;
                    candyObject.transform.GetChild(i).GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
                    candyObject.transform.GetChild(i).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", candyTexture1);

                    break;
                case 1:
                    Texture2D candyTexture = Resources.Load(_gameName + "/Misc/C" + i) as Texture2D;
                    // The clone is deactivated and handed to CandyController as candyGO, so it is
                    // not visible until that controller activates it.
                    GameObject candyPrefab = Instantiate(candy);
                    candyPrefab.gameObject.SetActive(false);
                    candyPrefab.GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
                    candyPrefab.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", candyTexture);
                    candyObject.GetComponent<CandyController>().candyGO = candyPrefab;

                    break;
                case 2:
                    Texture2D candyControlTexture = Resources.Load(_gameName + "/Menu/menuCell") as Texture2D;
                    candyObject.transform.GetChild(i).GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
                    candyObject.transform.GetChild(i).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", candyControlTexture);

                    break;
                default:
                    UnityEngine.Debug.LogError("Error then loading candy texture");
                    break;
            }
        }

        // The loop starts at 1, leaving child 0 untouched. Each other child gets the panel
        // texture, or panel_long when it is named "moneyBG". A texture scale of (-1, 1) mirrors it
        // horizontally.
        for (short i = 1; i < GUI.transform.childCount; i++)
        {
            Texture2D guiTexture = Resources.Load(_gameName + "/GUI/panel") as Texture2D;

            if (GUI.transform.GetChild(i).name == "moneyBG")
            {
                guiTexture = Resources.Load(_gameName + "/GUI/panel_long") as Texture2D;
            }
            GUI.transform.GetChild(i).GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
            GUI.transform.GetChild(i).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", guiTexture);
            GUI.transform.GetChild(i).GetComponent<MeshRenderer>().material.mainTextureScale = new Vector2(-1, 1);
            // Child 1's second child gets the clock. Child 2's first child gets the small coin,
            // also mirrored. Child 3's first child gets the same coin texture.
            switch (i)
            {
                case 1:
                    Texture2D timerTexture = Resources.Load(_gameName + "/GUI/clock") as Texture2D;
                    GUI.transform.GetChild(i).GetChild(1).GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
                    GUI.transform.GetChild(i).GetChild(1).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", timerTexture);

                    break;

                case 2:
                    Texture2D coinTexture;

                    if (PlayerPrefs.GetString("gameMode") != "FREEPLAY")
                    {
                        coinTexture = Resources.Load(_gameName + "/GUI/coin ic small") as Texture2D;

                    }
                    else
                    {
                        coinTexture = Resources.Load(_gameName + "/GUI/coin ic small") as Texture2D;
                    }

                    GUI.transform.GetChild(i).GetChild(0).GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
                    GUI.transform.GetChild(i).GetChild(0).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", coinTexture);
                    GUI.transform.GetChild(i).GetChild(0).GetComponent<MeshRenderer>().material.mainTextureScale = new Vector2(-1, 1);

                    break;

                case 3:
                    Texture2D star = Resources.Load(_gameName + "/GUI/coin ic small") as Texture2D;
                    GUI.transform.GetChild(i).GetChild(0).GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
                    GUI.transform.GetChild(i).GetChild(0).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", star);

                    break;
            }
        }

        // The table texture is loaded once and shared with the end-game screen below.
        Texture2D pauseMenuTable = Resources.Load(_gameName + "/GUI/win_lose/table") as Texture2D;
        Texture2D backTexture = Resources.Load(_gameName + "/GUI/back") as Texture2D;
        // Pause child 0 is the back panel. Child 1 is the table, flipped vertically by (1, -1) and
        // drawn at 500, above the arrow at 499.
        pauseSystem.transform.GetChild(0).GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
        pauseSystem.transform.GetChild(0).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", backTexture);
        pauseSystem.transform.GetChild(1).GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
        pauseSystem.transform.GetChild(1).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", pauseMenuTable);
        pauseSystem.transform.GetChild(1).GetComponent<MeshRenderer>().material.mainTextureScale = new Vector2(1, -1);
        pauseSystem.transform.GetChild(1).GetComponent<MeshRenderer>().sortingOrder = 500;

        // The pause table's children are drawn at 501, so the buttons and icons sit above the 500
        // table.
        Texture2D orangeButton = Resources.Load(_gameName + "/GUI/win_lose/orange_btn") as Texture2D;
        pauseSystem.transform.GetChild(1).GetChild(0).GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
        pauseSystem.transform.GetChild(1).GetChild(0).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", orangeButton);
        pauseSystem.transform.GetChild(1).GetChild(0).GetComponent<MeshRenderer>().sortingOrder = 501;
        pauseSystem.transform.GetChild(1).GetChild(0).GetChild(0).GetComponent<MeshRenderer>().sortingOrder = 501;

        // The green button and restart icon are reused on the end-game screen.
        Texture2D greenButton = Resources.Load(_gameName + "/Menu/btnGreen") as Texture2D;
        pauseSystem.transform.GetChild(1).GetChild(1).GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
        pauseSystem.transform.GetChild(1).GetChild(1).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", greenButton);
        pauseSystem.transform.GetChild(1).GetChild(1).GetComponent<MeshRenderer>().sortingOrder = 501;
        pauseSystem.transform.GetChild(1).GetChild(1).GetChild(0).GetComponent<MeshRenderer>().sortingOrder = 501;

        Texture2D restartIconTexture = Resources.Load(_gameName + "/GUI/win_lose/restart") as Texture2D;
        pauseSystem.transform.GetChild(1).GetChild(1).GetChild(0).GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
        pauseSystem.transform.GetChild(1).GetChild(1).GetChild(0).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", restartIconTexture);
        pauseSystem.transform.GetChild(1).GetChild(1).GetChild(0).GetComponent<MeshRenderer>().sortingOrder = 501;
        pauseSystem.transform.GetChild(1).GetChild(1).GetChild(1).GetComponent<MeshRenderer>().sortingOrder = 501;
        pauseSystem.transform.GetChild(1).GetChild(2).GetComponent<MeshRenderer>().sortingOrder = 501;

        // End-game child 0 reuses the table at 500. Child 1 holds the restart layout (green
        // button, orange button and clock), and child 2 holds the next button, stars, cups and the
        // win title.
        endGame.transform.GetChild(0).GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
        endGame.transform.GetChild(0).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", pauseMenuTable);
        endGame.transform.GetChild(0).GetComponent<MeshRenderer>().sortingOrder = 500;

        endGame.transform.GetChild(1).GetChild(0).GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
        endGame.transform.GetChild(1).GetChild(0).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", greenButton);
        endGame.transform.GetChild(1).GetChild(0).GetComponent<MeshRenderer>().sortingOrder = 501;

        endGame.transform.GetChild(1).GetChild(0).GetChild(0).GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
        endGame.transform.GetChild(1).GetChild(0).GetChild(0).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", restartIconTexture);
        endGame.transform.GetChild(1).GetChild(0).GetChild(0).GetComponent<MeshRenderer>().sortingOrder = 501;
        endGame.transform.GetChild(1).GetChild(0).GetChild(1).GetComponent<MeshRenderer>().sortingOrder = 501;

        endGame.transform.GetChild(1).GetChild(1).GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
        endGame.transform.GetChild(1).GetChild(1).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", orangeButton);
        endGame.transform.GetChild(1).GetChild(1).GetComponent<MeshRenderer>().sortingOrder = 501;
        endGame.transform.GetChild(1).GetChild(1).GetChild(0).GetComponent<MeshRenderer>().sortingOrder = 501;

        endGame.transform.GetChild(1).GetChild(2).GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
        // Child 1's third child shows the end-game clock, loaded from the win_lose folder rather
        // than "<game>/GUI/clock".
        Texture2D clockTexture = Resources.Load(_gameName + "/GUI/win_lose/clock") as Texture2D;
        endGame.transform.GetChild(1).GetChild(2).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", clockTexture);
        endGame.transform.GetChild(1).GetChild(2).GetComponent<MeshRenderer>().sortingOrder = 501;
        endGame.transform.GetChild(1).GetChild(3).GetComponent<MeshRenderer>().sortingOrder = 501;
        endGame.transform.GetChild(1).GetChild(4).GetComponent<MeshRenderer>().sortingOrder = 501;

        endGame.transform.GetChild(2).GetChild(0).GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
        endGame.transform.GetChild(2).GetChild(0).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", orangeButton);
        endGame.transform.GetChild(2).GetChild(0).GetComponent<MeshRenderer>().sortingOrder = 501;
        endGame.transform.GetChild(2).GetChild(0).GetChild(0).GetComponent<MeshRenderer>().sortingOrder = 501;

        endGame.transform.GetChild(2).GetChild(1).GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
        endGame.transform.GetChild(2).GetChild(1).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", greenButton);
        endGame.transform.GetChild(2).GetChild(1).GetComponent<MeshRenderer>().sortingOrder = 501;
        endGame.transform.GetChild(2).GetChild(1).GetChild(0).GetComponent<MeshRenderer>().sortingOrder = 501;
        endGame.transform.GetChild(2).GetChild(1).GetChild(1).GetComponent<MeshRenderer>().sortingOrder = 501;

        // The next icon sits on child 2's green button, which was set to 501 just above.
        Texture2D nextIconTexture = Resources.Load(_gameName + "/GUI/win_lose/next") as Texture2D;
        endGame.transform.GetChild(2).GetChild(1).GetChild(0).GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
        endGame.transform.GetChild(2).GetChild(1).GetChild(0).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", nextIconTexture);

        Texture2D starHolder = Resources.Load(_gameName + "/GUI/win_lose/starsHolder") as Texture2D;
        endGame.transform.GetChild(2).GetChild(2).GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
        endGame.transform.GetChild(2).GetChild(2).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", starHolder);
        endGame.transform.GetChild(2).GetChild(2).GetComponent<MeshRenderer>().sortingOrder = 501;

        Texture2D emptyStar = Resources.Load(_gameName + "/Menu/starEmpty") as Texture2D;
        Texture2D filledStar = Resources.Load(_gameName + "/GUI/star") as Texture2D;

        // Every child of the star holder becomes an empty star, and its first child gets the
        // filled star, both at 501.
        foreach (Transform star in endGame.transform.GetChild(2).GetChild(2))
        {
            star.GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
            star.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", emptyStar);
            star.GetComponent<MeshRenderer>().sortingOrder = 501;
            star.GetChild(0).GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
            star.GetChild(0).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", filledStar);
            star.GetChild(0).GetComponent<MeshRenderer>().sortingOrder = 501;
        }

        // Both cups use the same texture at 502, above the other end-game items. Only the first is
        // mirrored.
        Texture2D cupTexture = Resources.Load(_gameName + "/GUI/win_lose/cup") as Texture2D;
        endGame.transform.GetChild(2).GetChild(3).GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
        endGame.transform.GetChild(2).GetChild(3).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", cupTexture);
        endGame.transform.GetChild(2).GetChild(3).GetComponent<MeshRenderer>().material.mainTextureScale = new Vector2(-1, 1);
        endGame.transform.GetChild(2).GetChild(3).GetComponent<MeshRenderer>().sortingOrder = 502;
        endGame.transform.GetChild(2).GetChild(4).GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
        endGame.transform.GetChild(2).GetChild(4).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", cupTexture);
        endGame.transform.GetChild(2).GetChild(4).GetComponent<MeshRenderer>().sortingOrder = 502;

        // Child 2's sixth child shows the win title.
        Texture2D youWinTitle = Resources.Load(_gameName + "/GUI/win_lose/win") as Texture2D;
        endGame.transform.GetChild(2).GetChild(5).GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
        endGame.transform.GetChild(2).GetChild(5).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", youWinTitle);
        endGame.transform.GetChild(2).GetChild(5).GetComponent<MeshRenderer>().sortingOrder = 501;
        endGame.transform.GetChild(2).GetChild(6).GetComponent<MeshRenderer>().sortingOrder = 501;

        // The book block runs only when the imported data enables it, after the book exporter has
        // loaded unlock info and exported book data.
        if (importer.IsBookEnbled())
        {
            BookInfoExporter bookInfo = new BookInfoExporter();
            bookInfo.ImportUnlockPageInfo();
            bookInfo.ExportBookInfo();
            // The saved page is read with a default of 0; a value above the recipe count skips the
            // whole block.
            int pageToUnlock = PlayerPrefs.GetInt("BookPageUnlocked", 0);
            if (pageToUnlock <= bookInfo.ReturnReceptCount())
            {
                // Non-zero pages are converted to zero-based before the check and back to
                // one-based for asset names. A saved 3 checks page 2 and, if it unlocks, loads
                // "tile3" and "icon3"; a saved 0 checks 0 and loads "tile1" and "icon1".
                if (pageToUnlock != 0)
                {
                    pageToUnlock -= 1;
                }
                // The unlock check takes the saved career level id (default 0) and the converted
                // page index.
                if (bookInfo.UnlockedNewRecipe(PlayerPrefs.GetInt("careerLevelID", 0), pageToUnlock))
                {
                    pageToUnlock += 1;
                    // End-game child 3 uses SpriteRenderers, so these assets are loaded as Sprite
                    // rather than Texture2D.
                    Sprite bookSprite = Resources.Load<Sprite>(_gameName + "/Book/recipe-unlock");
                    endGame.transform.GetChild(3).GetChild(0).GetComponent<SpriteRenderer>().sprite = bookSprite;
                    bookSprite = Resources.Load<Sprite>(_gameName + "/Book/green-ribbon");
                    endGame.transform.GetChild(3).GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sprite = bookSprite;
                    bookSprite = Resources.Load<Sprite>(_gameName + "/Book/open-lock");
                    endGame.transform.GetChild(3).GetChild(0).GetChild(0).GetChild(1).GetComponent<SpriteRenderer>().sprite = bookSprite;
                    bookSprite = Resources.Load<Sprite>(_gameName + "/Book/tile" + pageToUnlock);
                    endGame.transform.GetChild(3).GetChild(1).GetComponent<SpriteRenderer>().sprite = bookSprite;
                    bookSprite = Resources.Load<Sprite>(_gameName + "/Book/icon" + pageToUnlock);
                    endGame.transform.GetChild(3).GetChild(2).GetComponent<SpriteRenderer>().sprite = bookSprite;
                    bookSprite = Resources.Load<Sprite>(_gameName + "/Book/orange_btn");
                    endGame.transform.GetChild(3).GetChild(3).GetComponent<SpriteRenderer>().sprite = bookSprite;
                    bookSprite = Resources.Load<Sprite>(_gameName + "/Book/btnGreen");
                    endGame.transform.GetChild(3).GetChild(4).GetComponent<SpriteRenderer>().sprite = bookSprite;
                    bookSprite = Resources.Load<Sprite>(_gameName + "/Book/next");
                    endGame.transform.GetChild(3).GetChild(4).GetChild(0).GetComponent<SpriteRenderer>().sprite = bookSprite;
                }
            }
        }
    }
}
