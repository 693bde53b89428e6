/*
 * Loads game configuration from JSON text assets under a fixed Resources folder and keeps the
 * parsed entries in lists that callers read by index. Each Import method reads one file and
 * appends to its list, so it must be called before the matching accessor, and calling it twice
 * duplicates entries. Some methods, such as IsAdsEnabled and ReturnGameName, re-parse the game
 * info file on every call. CreateNewOrder builds a random ingredient list from the food list and
 * the layer settings that ImportDataFood stores.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SimpleJSON;
public class ImportData
{
    /// <summary>
    /// Filled only by the Import methods and never cleared, so a fresh ImportData starts empty and
    /// each import adds to what is already there.
    /// </summary>
    List<Food> food_list = new List<Food>();
    List<Drink> drink_list = new List<Drink>();
    List<Customer> customer_list = new List<Customer>();
    List<Product> product_list = new List<Product>();
    List<ShopData> shopData_list = new List<ShopData>();
    List<LevelSettings> levelSettings = new List<LevelSettings>();

    List<TutorialInfo> levelTutorial = new List<TutorialInfo>();

    /// <summary>
    /// Stays 0 until ImportedEndlessModeData runs.
    /// </summary>
    int _endlessModeCustomersPatience;
    
    //json file names
    const string GameMainPath = "indian";
    /// <summary>
    /// Resource names of the config files, all loaded from GameMainPath + "/Config/"; several also
    /// serve as the key of the JSON array inside their file.
    /// </summary>
    const string BookInfo = "book";
    const string CustomerInfo = "CustomerInfo";
    const string DrinksInfo = "drinksInfo";
    const string FoodItemData = "foodItemData";
    const string GameInfo = "gameInfo";
    const string LevelsInfo = "levelsInfo";
    const string ProductsInfo = "productsInfo";
    const string ShopData = "shopData";
    const string TutorialInfo = "tutorialInfo";
    const string AdsInfo = "adsInfo";
    
    /// <summary>
    /// These layer settings, together with TopLayerId, are filled by ImportDataFood and read by
    /// CreateNewOrder.
    /// </summary>
    bool _topLayerReq;
    string _baseLayerId, _gameName;

    public string TopLayerId;
    
    bool _baseLayerReq;

    bool _bookEnable;

    public void ImportLevelTutorialInfo()
    {
        JSONNode jsonNode = JSON.Parse(Resources.Load<TextAsset>(GameMainPath + "/Config/" + TutorialInfo).text);
        JSONArray jsonArray = jsonNode[TutorialInfo].AsArray;

        for (int i = 0; i < jsonArray.Count; i++)
        {
            TutorialInfo tutorial = new TutorialInfo
            {
                Id = jsonArray[i]["id"].AsInt,
                NeedDrink = jsonArray[i]["needDrink"].AsBool,
                DrinkId = jsonArray[i]["drinkID"].Value,
                NeedFood = jsonArray[i]["needFood"].AsBool,
                Reward = jsonArray[i]["reward"].AsInt
            };

            // Each tutorial entry carries its own ingredient id list, copied in file order.
            for (int j = 0; j < jsonArray[i]["foodIngredientsList"].Count; j++)
            {
                tutorial.FoodIngredientsList.Add(jsonArray[i]["foodIngredientsList"][j].Value);
            }
            
            levelTutorial.Add(tutorial);
        }
    }

    /// <summary>
    /// Stores the patience value that ReturnEndlessModeData later returns.
    /// </summary>
    public void ImportedEndlessModeData()
    {
        JSONNode jsonNode =  JSON.Parse(Resources.Load<TextAsset>(GameMainPath + "/Config/" + GameInfo).text);
        _endlessModeCustomersPatience = jsonNode["endlessModeCustomersPatience"].AsInt;
    }
    
    public void ImportLevelSettings()
    {
        JSONNode jsonNode = JSON.Parse(Resources.Load<TextAsset>(GameMainPath + "/Config/" + LevelsInfo).text);
        JSONArray jsonArray = jsonNode["levelInfo"].AsArray;

        for (int i = 0; i < jsonArray.Count; i++)
        {
            LevelSettings settings = new LevelSettings
            {
                Id = jsonArray[i]["id"].AsInt,
                StarRequirement = jsonArray[i]["starRequirement"].AsInt,
                LevelPrize = jsonArray[i]["levelPrize"].AsInt,
                CareerGoalBallance = jsonArray[i]["careerGoalBallance"].AsInt,
                CareerAvaibleTime = jsonArray[i]["careerAvailableTime"].AsInt,
                SpawnRate = jsonArray[i]["spawnRate"].AsFloat,
                CanUseCandy = jsonArray[i]["canUseCandy"].AsBool,
                Tutorial = jsonArray[i]["tutorial"].AsBool,
                OneCustomer = jsonArray[i]["oneCustomer"].AsBool
            };

            // Availability lists keep file order; product ids are read as ints and ingredient ids
            // as strings.
            for (int j = 0; j < jsonArray[i]["availableProducts"].Count; j++)
            {
                settings.AvailableProducts.Add(jsonArray[i]["availableProducts"][j].AsInt);
            }
            
            for (int j = 0; j < jsonArray[i]["availableIngredients"].Count; j++)
            {
                settings.AvailableIngredients.Add(jsonArray[i]["availableIngredients"][j].Value);
            }

            levelSettings.Add(settings);
        }
    } 
    public void ImportShopData()
    {
        JSONNode jsonNode = JSON.Parse(Resources.Load<TextAsset>(GameMainPath + "/Config/" + ShopData).text);
        JSONArray jsonArray = jsonNode[ShopData].AsArray;

        for (int i = 0; i < jsonArray.Count; i++)
        { 
            ShopData shopItem = new ShopData();
            shopItem.Id = jsonArray[i]["id"].AsInt;
            shopItem.Name = jsonArray[i]["name"].Value;
            shopItem.Price = jsonArray[i]["price"].AsInt;
            shopItem.Text = jsonArray[i]["text"].Value;
            shopData_list.Add(shopItem);
        }
    }

    /// <summary>
    /// Layer ids keep the file's order, which is the order GenerateProduct uses to pick child
    /// meshes.
    /// </summary>
    public void ImportProductData()
    {
        JSONNode jsonNode = JSON.Parse(Resources.Load<TextAsset>(GameMainPath + "/Config/" + ProductsInfo).text);
        JSONArray jsonArray = jsonNode[ProductsInfo].AsArray;

        for (int i = 0; i < jsonArray.Count; i++)
        {
            Product product = new Product {Id = jsonArray[i]["id"].AsInt};

            for (short j = 0; j < jsonArray[i]["layer"].Count; j++)
            {
                product.Layers.Add(jsonArray[i]["layer"][j].Value);
            }

            product.Price = jsonArray[i]["price"].AsInt;

            product_list.Add(product);
        }
    }
    
    /// <summary>
    /// The integer maxLayer is returned as a float, which makes CreateNewOrder's Random.Range calls
    /// use the float overload with an inclusive maximum.
    /// </summary>
    public float RetrumMaxLayer()
    {
        JSONNode jsonNode = JSON.Parse(Resources.Load<TextAsset>(GameMainPath + "/Config/" + GameInfo).text);
        return jsonNode["maxLayer"].AsInt;
    }

    public void ImportGameName()
    {
        JSONNode jsonNode = JSON.Parse(Resources.Load<TextAsset>(GameMainPath + "/Config/" + GameInfo).text);
        _gameName = jsonNode["gameName"].Value;
    }

    public void ImportDataCustomer()
    {
        JSONNode jsonNode = JSON.Parse(Resources.Load<TextAsset>(GameMainPath + "/Config/" + CustomerInfo).text);
        JSONArray jsonArray = jsonNode["customerInfo"].AsArray;

        for (int i = 0; i < jsonArray.Count; i++)
        {
            Customer customer = new Customer{Id = jsonArray[i]["id"].Value,Patience = jsonArray[i]["patience"]
                .AsInt};

            customer_list.Add(customer);
        }
    }

    /// <summary>
    /// ModifyItemIds keep file order; GenerateProduct treats the first entry as the drink's
    /// modifier texture.
    /// </summary>
    public void ImportDataDrink()
    {
        JSONNode jsonNode = JSON.Parse(Resources.Load<TextAsset>(GameMainPath + "/Config/" + DrinksInfo).text);
        JSONArray jsonArray = jsonNode[DrinksInfo].AsArray;

        for (int i = 0; i < jsonArray.Count; i++)
        {
            Drink drink = new Drink();

            drink.Id = jsonArray[i]["id"].Value;
            drink.IsModifying = jsonArray[i]["isModifying"].AsBool;

            for (short j = 0; j < jsonArray[i]["modifyItemIds"].Count; j++)
            {
                drink.ModifyItemIds.Add(jsonArray[i]["modifyItemIds"][j].Value);
            }
            drink.ProcessorTag = jsonArray[i]["processorTag"].Value;
            drink_list.Add(drink);
        }
    }
    
    /// <summary>
    /// Besides the food list, this also loads the base and top layer settings from the game info
    /// file, so CreateNewOrder depends on this call.
    /// </summary>
    public void ImportDataFood()
    {
        JSONNode jsonNodeGame = JSON.Parse(Resources.Load<TextAsset>(GameMainPath + "/Config/" + GameInfo).text);
        _topLayerReq = jsonNodeGame["topLayerReq"].AsBool;
        TopLayerId = jsonNodeGame["topLayerID"].Value;
        _baseLayerId = jsonNodeGame["baseLayerID"].Value;
        _baseLayerReq = jsonNodeGame["baseLayerReq"].AsBool;
        
        JSONNode jsonNode = JSON.Parse(Resources.Load<TextAsset>(GameMainPath + "/Config/" + FoodItemData).text);
        JSONArray jsonArray = jsonNode["foodItmesData"].AsArray;

        for (int i = 0; i < jsonArray.Count; i++)
        {
            Food food = new Food();
            food.Id = jsonArray[i]["id"].Value;
            food.IsModifying = jsonArray[i]["isModifying"].AsBool;
            food.ProcessorTag = jsonArray[i]["processorTag"].Value;
            
            for (short j = 0; j < jsonArray[i]["modifyItemIds"].Count; j++)
            {
                food.ModifyItemIds.Add(jsonArray[i]["modifyItemIds"][j]);
            }

            // Layer[0] is the value CreateNewOrder compares with the current layer index, so each
            // food needs at least one layer value.
            for (short j = 0; j < jsonArray[i]["layer"].Count; j++)
            {
                food.Layer.Add(jsonArray[i]["layer"][j]);
            }

            food_list.Add(food);
        }
    }

    /// <summary>
    /// Builds a random order as a list of food ids, one per layer index from the lowest up to a
    /// random highest, with the base and top ids added around it when the game info asks for them.
    /// </summary>
    public List<string> CreateNewOrder()
    {
        List<string> tempNewProduct = new List<string>();
        short tempLayer;
        short tempMinLayerValue;

        if (_baseLayerReq)
        {
            tempNewProduct.Add(_baseLayerId);
            
            // With a base layer, layers 1 to tempLayer are filled after it. Example: maxLayer 5
            // and a draw of 3.6 gives tempLayer 3, so foods for layers 1, 2 and 3 are picked,
            // producing the base, three foods and, if required, the top id.
            tempLayer = (short) Random.Range(2, RetrumMaxLayer());
            tempMinLayerValue = 1;
        }
        else
        {
            // Without a base, the picks start at layer 0, so maxLayer 5 and a draw of 2.1 yields
            // foods for layers 0, 1 and 2.
            tempLayer = (short) Random.Range(1, RetrumMaxLayer());
            tempMinLayerValue = 0;
        }
        
        bool _isNewFood = false;
        
        bool _crateListOnStart = true;
        
        // Holds the foods whose first layer equals the current layer index; it is rebuilt only
        // after a pick is accepted, so a rejected duplicate retries from the same candidates.
        List<Food> _tempLayerList = new List<Food>();

        while (tempMinLayerValue <= tempLayer)
        {
            if (_crateListOnStart)
            {
                _crateListOnStart = false;
                for (int i = 0; i < food_list.Count; i++)
                {
                    if (food_list[i].Layer[0] == tempMinLayerValue)
                    {
                        _tempLayerList.Add(food_list[i]);
                    }
                }
            }
            
            // The int overload of Random.Range excludes its maximum, so this picks an index within
            // the candidate list.
            var randomValue = Random.Range(0, _tempLayerList.Count);
            
            var _tempProductId = _tempLayerList[randomValue].Id;

            if (tempNewProduct.Count == 0)
            {
                _isNewFood = true;
            }
            else
            {
                // A candidate counts as new only if it matches no id already chosen, including the
                // base id; on a match the loop stops with _isNewFood false.
                for (int i = 0; i < tempNewProduct.Count; i++)
                {
                    if (tempNewProduct[i] == _tempProductId)
                    {
                        _isNewFood = false;
                        break;
                    }
                    _isNewFood = true;
                }
            }

            // Accepting a pick moves on to the next layer index; a duplicate leaves the index
            // unchanged and the loop draws again.
            if (_isNewFood)
            {
                tempNewProduct.Add(_tempProductId);
                _tempLayerList.Clear();
                tempMinLayerValue++;
                _crateListOnStart = true;
            }
        }

        // The top id is appended after the loop, so when required it is always last.
        if (_topLayerReq)
        {
            tempNewProduct.Add(TopLayerId);
        }
        
        return tempNewProduct;
    }

    /// <summary>
    /// Reads the main menu ad entries and returns them in ascending Priority; OrderBy is stable, so
    /// equal priorities keep file order.
    /// </summary>
    public List<MainMenuAdData> ImportMainScreenAdsInfo()
    {
        JSONNode jsonNode = JSON.Parse(Resources.Load<TextAsset>(GameMainPath + "/Config/" + AdsInfo).text);
        JSONArray jsonArray = jsonNode["mainMenu"].AsArray;

        List<MainMenuAdData> tempList = new List<MainMenuAdData>();
        
        for (int i = 0; i < jsonArray.Count; i++)
        {
            MainMenuAdData data = new MainMenuAdData
            {
                Id = jsonArray[i]["id"].AsInt,
                StartSession = jsonArray[i]["startSession"].AsInt,
                FirstShowTime = jsonArray[i]["firstShowTime"].AsInt,
                NextShowIn = jsonArray[i]["nextShowIn"].AsInt,
                Priority = jsonArray[i]["priority"].AsInt,
                BundleId = jsonArray[i]["budleId"].Value
            };

            tempList.Add(data);
        }

        return tempList.OrderBy(priority => priority.Priority).ToList();
    }
    
    /// <summary>
    /// Same shape as the main menu list but read from the "winScreen" array, also sorted by
    /// ascending Priority.
    /// </summary>
    public List<WinScreenAdData> ImportWinScreenAdData()
    {
        JSONNode jsonNode = JSON.Parse(Resources.Load<TextAsset>(GameMainPath + "/Config/" + AdsInfo).text);
        JSONArray jsonArray = jsonNode["winScreen"].AsArray;

        List<WinScreenAdData> tempList = new List<WinScreenAdData>();
        
        for (int i = 0; i < jsonArray.Count; i++)
        {
            WinScreenAdData data = new WinScreenAdData()
            {
                Id = jsonArray[i]["id"].AsInt,
                ShowRate = jsonArray[i]["showRate"].AsInt,
                Priority = jsonArray[i]["priority"].AsInt,
                BundleId = jsonArray[i]["budleId"].Value
            };

            tempList.Add(data);
        }
        
        return tempList.OrderBy(priority => priority.Priority).ToList();
    }

    public bool IsLoadingScreenEnabled()
    {
        JSONNode jsonNode = JSON.Parse(Resources.Load<TextAsset>(GameMainPath + "/Config/" + GameInfo).text);
        return jsonNode["loadingScreenEnable"].AsBool;
    }
    
    public bool IsAdsEnabled()
    {
        JSONNode jsonNode = JSON.Parse(Resources.Load<TextAsset>(GameMainPath + "/Config/" + GameInfo).text);
        return jsonNode["showAds"].AsBool;
    }

    /// <summary>
    /// Only fills _bookEnable; IsBookEnbled calls it each time, so the value is re-read from the
    /// file on every check.
    /// </summary>
    void GetBookStatus()
    {
        JSONNode jsonNode = JSON.Parse(Resources.Load<TextAsset>(GameMainPath + "/Config/" + GameInfo).text);
        _bookEnable = jsonNode["bookEnable"].AsBool;
    }
    
    /// <summary>
    /// Returns the parsed book file as it is, without storing it in any list.
    /// </summary>
    public JSONNode RetrunBookJsonNode()
    {
        return JSON.Parse(Resources.Load<TextAsset>(GameMainPath + "/Config/" + BookInfo).text);
    }

    /// <summary>
    /// Accessors index the lists directly, so the matching Import method must have run and the
    /// index must be below the list size, or the list throws ArgumentOutOfRangeException.
    /// </summary>
    public Customer ReturnObjectCustomer(short id)
    {
        return customer_list[id];
    }

    public Food ReturnObjectFood(short id)
    {
        return food_list[id];
    }

    public Drink ReturnObjectDrink(short id)
    {
        return drink_list[id];
    }

    /// <summary>
    /// Counts are cast to short, so the lists are expected to stay within short range.
    /// </summary>
    public short ReturnCustomerListLenght()
    {
        return (short) customer_list.Count;
    }

    /// <summary>
    /// Re-reads the game info file on each call; GenerateProduct calls this once per texture load.
    /// </summary>
    public string ReturnGameName()
    {
        ImportGameName();
        return _gameName;
    }

    public Product ReturnObjectProduct(short id)
    {
        return product_list[id];
    }

    public short ReturnProductSize()
    {
        return (short)product_list.Count;
    }
    
    public short ReturnDrinkListSize()
    {
        return (short)drink_list.Count;
    }

    public short ReturnFoodListSize()
    {
        return (short) food_list.Count;
    }

    public ShopData ReturnShopData(short id)
    {
        return shopData_list[id];
    }
    
    public LevelSettings ReturnLevelData(short id)
    {
        return levelSettings[id];
    }

    public int ReturnEndlessModeData()
    {
        return _endlessModeCustomersPatience;
    }

    public TutorialInfo ReturnTutorialObject(int id)
    {
        return levelTutorial[id];
    }

    public int ReturnTutorialSize()
    {
        return levelTutorial.Count;
    }

    public bool IsBookEnbled()
    {
        GetBookStatus();
        return _bookEnable;
    }

    public string ReturnGameMainPath()
    {
        return GameMainPath;
    }
    
    public bool IsNewShopEnaled()
    {
        JSONNode jsonNode = JSON.Parse(Resources.Load<TextAsset>(GameMainPath + "/Config/" + GameInfo).text);
        return jsonNode["newShopEnabled"].AsBool;
    }
}
