/*
 * Builds the visible order and drink objects for a scene by reading game data through ImportData
 * and instantiating prefabs under two holder objects. Food orders come from three sources: the
 * product list at Start in career mode when the tutorial flag is off, a random order from
 * createOrder, and the tutorial list in makeOrder. Each order prefab gets one child mesh per
 * layer, textured from Resources. Its ProductManager receives the layer count, price and numeric
 * ingredient ids, and then OrderLayerFix.OrderFix runs. Drink rows are laid out by drinkLoad and
 * ManualDrinkLoad, both of which create one object per drink entry.
 */
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class GenerateProduct : MonoBehaviour
{
    public GameObject imgHolder;
    public GameObject imgPrefab;

    public GameObject drinkImgHolder;
    public GameObject drinkPrefab;
    
    /// <summary>
    /// Every layer and drink material is created with this shader, and its texture goes into
    /// "_MainTex", so the shader must be findable by name at runtime.
    /// </summary>
    const string shaderName = "Legacy Shaders/Transparent/Diffuse";
    /// <summary>
    /// Horizontal spacing between consecutive order prefabs: order i is placed at x = i * 2, so the
    /// third order (i = 2) sits at x = 4.
    /// </summary>
    const float PositionX = 2f;
    
    /// <summary>
    /// Counter that persists across ManualDrinkLoad calls on this component, so the "DID" names it
    /// produces keep growing instead of restarting at zero.
    /// </summary>
    int _drinkid;

    private void Start()
    {
        // Orders are built here only when the stored tutorial flag is 0 (its default when unset)
        // and the game mode string is exactly "CAREER"; otherwise Start creates nothing.
        if (PlayerPrefs.GetInt("carrerIsTutorial", 0) == 0)
        {
            // Both imports are needed: product data supplies the layer ids and prices, and food
            // data supplies the IsModifying flag and modifier ids used to choose each texture.
            ImportData dataInstance = new ImportData();
            dataInstance.ImportProductData();
            dataInstance.ImportDataFood();

            if (PlayerPrefs.GetString("gameMode") == "CAREER")
            {
                for (short i = 0; i < dataInstance.ReturnProductSize(); i++)
                {
                    GameObject prefabInstance = Instantiate(imgPrefab);
                    prefabInstance.transform.name = "Order-" + i.ToString();
                    prefabInstance.transform.parent = imgHolder.transform;
                    // Orders are spaced along x by product index and all placed at y = -20;
                    // product 0 lands at x = 0 and product 1 at x = 2.
                    float positionX = i * PositionX;
                    prefabInstance.transform.position = new Vector3(positionX, -20, 0);

                    Product product = dataInstance.ReturnObjectProduct(i);
                
                    // InitList must run before the layer loop because ingredientsIDs is indexed by
                    // layer position right after.
                    prefabInstance.GetComponent<ProductManager>().InitList(product.ReturnLayerSize());
                    prefabInstance.GetComponent<ProductManager>().price = product.Price;
                
                    for (short j = 0; j < product.ReturnLayerSize(); j++)
                    {
                        // Fallback texture: if no food entry matches the layer id, this blank 1x1
                        // texture is what the layer shows.
                        Texture2D texture = new Texture2D(1, 1);
                        // The numeric id is taken by dropping the first three characters of the
                        // layer id and parsing the rest, so an id like "abc12" stores 12; a
                        // shorter id or a non-digit remainder throws.
                        prefabInstance.GetComponent<ProductManager>().ingredientsIDs[j] = int.Parse(product.ReturnLayerId(j).Remove(0,3));
                    
                        // Linear search of the whole food list by string id; if several entries
                        // share an id, the last match wins because the loop does not stop early.
                        for (short k = 0; k < dataInstance.ReturnFoodListSize(); k++)
                        {
                            if (product.Layers[j] == dataInstance.ReturnObjectFood(k).Id)
                            {
                                if (dataInstance.ReturnObjectFood(k).IsModifying == false)
                                {
                                    texture = Resources.Load(dataInstance.ReturnGameName() + "/Food_Items/" + product.ReturnLayerId(j)) as Texture2D;
                                }
                                else
                                {
                                    // Modifying foods are drawn with their second modifier id, so
                                    // such an entry needs at least two ModifyItemIds.
                                    texture = Resources.Load(dataInstance.ReturnGameName() + "/ModifyingItems/" +dataInstance.ReturnObjectFood(k).ModifyItemIds[1]) as Texture2D;
                                }
                            }
                        }
                    
                        // Child j of the prefab is the mesh for layer j, so the prefab must have
                        // at least as many children as the product has layers.
                        prefabInstance.transform.GetChild(j).GetComponent<MeshRenderer>().enabled = true;
                        prefabInstance.transform.GetChild(j).GetComponent<MeshRenderer>().material = new Material(Shader.Find(shaderName));
                        prefabInstance.transform.GetChild(j).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", texture);
                    }
                    // Runs only after every layer is textured and enabled.
                    prefabInstance.GetComponent<OrderLayerFix>().OrderFix();   
                }
            }
        }
    }

    /// <summary>
    /// Builds one random order from ImportData.CreateNewOrder and returns it; unlike Start, it
    /// always places the object at x = 2, y = -20, whatever orders already exist.
    /// </summary>
    public GameObject createOrder()
    {
        ImportData dataInstance = new ImportData();
        dataInstance.ImportProductData();
        dataInstance.ImportDataFood();

        List<string> tempProduct = dataInstance.CreateNewOrder();

        GameObject newOrder = Instantiate(imgPrefab);
        // Random.Range with float arguments gives a fractional value, so names look like
        // "Order537.2841" and are not guaranteed unique.
        newOrder.transform.name = "Order" + Random.Range(1f, 1000f);
        newOrder.transform.parent = imgHolder.transform;
        newOrder.transform.position = new Vector3(2, -20, 0);

        newOrder.GetComponent<ProductManager>().InitList((short)tempProduct.Count);
        // The int cast truncates the float range, giving 40 to 119 in practice, with 120 only when
        // Range returns its inclusive maximum exactly.
        newOrder.GetComponent<ProductManager>().price = (int)Random.Range(40f, 120f);
        for (short i = 0; i < tempProduct.Count; i++)
        {
            newOrder.GetComponent<ProductManager>().ingredientsIDs[i] = int.Parse(tempProduct[i].Remove(0, 3));

            Texture2D texture = new Texture2D(1, 1);
            Destroy(texture);
            // Here the numeric suffix of the id is used directly as an index into the food list,
            // so this branch assumes food entry n sits at position n; Start and makeOrder instead
            // search by id.
            if (dataInstance.ReturnObjectFood(short.Parse(tempProduct[i].Remove(0, 3))).IsModifying == false)
            {
                texture = Resources.Load(dataInstance.ReturnGameName() + "/Food_Items/" + tempProduct[i]) as Texture2D;
            }
            else
            {
                texture = Resources.Load(dataInstance.ReturnGameName() + "/ModifyingItems/" + dataInstance.ReturnObjectFood(short.Parse(tempProduct[i].Remove(0, 3))).ModifyItemIds[1]) as Texture2D;
            }

            newOrder.transform.GetChild(i).GetComponent<MeshRenderer>().enabled = true;
            newOrder.transform.GetChild(i).GetComponent<MeshRenderer>().material = new Material(
                Shader.Find(shaderName));
            newOrder.transform.GetChild(i).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", texture);
        }

        newOrder.GetComponent<OrderLayerFix>().OrderFix();
        return newOrder;
    }

    /// <summary>
    /// Lays out one object per drink entry at y = -10, stepping 2 units right from the holder's x;
    /// for example, drink 3 lands at holder.x + 6.
    /// </summary>
    public void drinkLoad()
    {
        ImportData dataInstance = new ImportData();
        dataInstance.ImportDataDrink();
        
        for (short i = 0; i < dataInstance.ReturnDrinkListSize(); i++)
        {
            Material material = new Material(Shader.Find(shaderName));
            
            GameObject drinkInstance = Instantiate(drinkPrefab);
            // DestroyImmediate removes the component at once rather than at the end of the frame,
            // so it is already gone while the object is set up below.
            DestroyImmediate(drinkInstance.GetComponent<SideRequestsController>());
            
            Drink drink = dataInstance.ReturnObjectDrink(i);
            Texture2D drinkTexture = Resources.Load(dataInstance.ReturnGameName() + "/Drinks_Items/" + drink.Id) as Texture2D;
            
            material.SetTexture("_MainTex",drinkTexture);
            drinkInstance.GetComponent<MeshRenderer>().material = material;
            
            drinkInstance.transform.name = "Drink-" + i.ToString();
            drinkInstance.transform.parent = drinkImgHolder.transform;
            drinkInstance.transform.position = new Vector3(drinkImgHolder.transform.position.x + (i * 2), -10, 0);

            // An empty modifier list or a first id of "0" keeps the base drink texture; otherwise
            // the same material gets the modifier texture in its place.
            if (drink.ModifyItemIds.Count != 0 && drink.ModifyItemIds[0] != "0")
            {
                Texture2D modItemTexture = Resources.Load(dataInstance.ReturnGameName() + "/ModifyingItems/" + drink.ModifyItemIds[0]) as Texture2D;
                material.SetTexture("_MainTex", modItemTexture);
                drinkInstance.GetComponent<MeshRenderer>().material = material;
            }
        }
    }
    //Tutorial
    public void makeOrder(int lvl)
    {
        // Tutorial variant of the Start layout: for each tutorial entry with NeedFood it builds an
        // order from FoodIngredientsList priced at Reward, spaced by entry index so skipped
        // entries leave gaps.
        ImportData dataInstance = new ImportData();
        dataInstance.ImportDataFood();
        dataInstance.ImportLevelTutorialInfo();
        if (PlayerPrefs.GetString("gameMode") == "CAREER")
        {
            for (short i = 0; i < dataInstance.ReturnTutorialSize(); i++)
            {
                TutorialInfo tutorialInfo = dataInstance.ReturnTutorialObject(i);

                if (tutorialInfo.NeedFood)
                {
                    GameObject prefabInstance = Instantiate(imgPrefab);
                    prefabInstance.transform.name = "Order-" + i.ToString();
                    prefabInstance.transform.parent = imgHolder.transform;
                    float positionX = i * PositionX;
                    prefabInstance.transform.position = new Vector3(positionX, -20, 0);
                    
                    prefabInstance.GetComponent<ProductManager>().InitList((short)tutorialInfo.FoodIngredientsList.Count);
                    prefabInstance.GetComponent<ProductManager>().price = tutorialInfo.Reward;
                    
                    for (short j = 0; j < tutorialInfo.FoodIngredientsList.Count; j++)
                    {
                        Texture2D texture = new Texture2D(1, 1);
                        prefabInstance.GetComponent<ProductManager>().ingredientsIDs[j] = int.Parse(tutorialInfo.FoodIngredientsList[j].Remove(0,3));
                    
                        for (short k = 0; k < dataInstance.ReturnFoodListSize(); k++)
                        {
                            if (tutorialInfo.FoodIngredientsList[j] == dataInstance.ReturnObjectFood(k).Id)
                            {
                                if (dataInstance.ReturnObjectFood(k).IsModifying == false)
                                {
                                    texture = Resources.Load(dataInstance.ReturnGameName() + "/Food_Items/" + tutorialInfo.FoodIngredientsList[j]) as Texture2D;
                                }
                                else
                                {
                                    texture = Resources.Load(dataInstance.ReturnGameName() + "/ModifyingItems/" +dataInstance.ReturnObjectFood(k).ModifyItemIds[1]) as Texture2D;
                                }
                            }
                        }
                    
                        prefabInstance.transform.GetChild(j).GetComponent<MeshRenderer>().enabled = true;
                        prefabInstance.transform.GetChild(j).GetComponent<MeshRenderer>().material = new Material(Shader.Find(shaderName));
                        prefabInstance.transform.GetChild(j).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", texture);
                    }
                    prefabInstance.GetComponent<OrderLayerFix>().OrderFix();
                    // A drink row is requested only for entries that also need food, because this
                    // check sits inside the NeedFood branch.
                    if (dataInstance.ReturnTutorialObject(i).NeedDrink)
                    {
                        ManualDrinkLoad(dataInstance.ReturnTutorialObject(i).DrinkId);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same layout as drinkLoad, but here objects are untagged and named from the shared counter,
    /// and every drink entry is created again on each call.
    /// </summary>
    public void ManualDrinkLoad(string id)
    {
        ImportData dataInstance = new ImportData();
        dataInstance.ImportDataDrink();
        
        for (short i = 0; i < dataInstance.ReturnDrinkListSize(); i++)
        {
            Material material = new Material(Shader.Find(shaderName));
            
            
            GameObject drinkInstance = Instantiate(drinkPrefab);
            DestroyImmediate(drinkInstance.GetComponent<SideRequestsController>());
            
            Drink drink = dataInstance.ReturnObjectDrink(i);
            drinkInstance.tag = "Untagged";
            Texture2D drinkTexture = Resources.Load(dataInstance.ReturnGameName() + "/Drinks_Items/" + drink.Id) as Texture2D;
            
            material.SetTexture("_MainTex",drinkTexture);
            drinkInstance.GetComponent<MeshRenderer>().material = material;
            
            // Because _drinkid is never reset, a second call continues the numbering: with three
            // drinks, the first call makes DID0 to DID2 and the next makes DID3 to DID5.
            drinkInstance.transform.name = "DID" + _drinkid;
            _drinkid++;
            drinkInstance.transform.parent = drinkImgHolder.transform;
            drinkInstance.transform.position = new Vector3(drinkImgHolder.transform.position.x + (i * 2), -10, 0);

            if (drink.ModifyItemIds.Count != 0 && drink.ModifyItemIds[0] != "0")
            {
                Texture2D modItemTexture = Resources.Load(dataInstance.ReturnGameName() + "/ModifyingItems/" + drink.ModifyItemIds[0]) as Texture2D;
                material.SetTexture("_MainTex", modItemTexture);
                drinkInstance.GetComponent<MeshRenderer>().material = material;
            }
        }
    }
}
