/*
 * Reads recipe-book content from the JSON node that ImportData supplies and fills a list of
 * Recipes and a list of unlock levels. Both lists start empty. ExportBookInfo must run before
 * ReturnOneRecept, and ImportUnlockPageInfo or ReturnUnockAtList must run before
 * UnlockedNewRecipe.
 */
using SimpleJSON;
using System.Collections.Generic;

public class BookInfoExporter {
    public struct Recipes {
        public int Id;
        public int UnlockedAt;
        public string About;
        public List<string> Ingredient;
        public List<string> Directions;
    }

    private int _recipesCount;

    private List<int> UnlockAt = new List<int>();
    private List<Recipes> recipes = new List<Recipes>();

    public BookInfoExporter() { }

    public void ExportBookInfo() {
        ImportData import = new ImportData();
        JSONNode recipeNode = import.RetrunBookJsonNode();

        // The count comes from the "pages" field, not from the number of parsed recipes, so the
        // two can differ.
        _recipesCount = recipeNode["pages"].AsInt;

        JSONArray readList = recipeNode["recipes"].AsArray;

        for (int i = 0; i < readList.Count; i++) {

            // Each recipe gets fresh lists, so entries never share ingredient or direction lists.
            Recipes info = new Recipes {
                Ingredient = new List<string>(),
                Directions = new List<string>(),
                Id = readList[i]["id"].AsInt,
                About = readList[i]["about"].Value,
                UnlockedAt = readList[i]["unlockedAt"].AsInt
            };

            JSONArray tempList = readList[i]["ingredients"].AsArray;

            for (int j = 0; j < tempList.Count; j++) {
                info.Ingredient.Add(tempList[j].Value);
            }

            tempList = readList[i]["directions"].AsArray;

            for (int j = 0; j < tempList.Count; j++) {
                info.Directions.Add(tempList[j].Value);
            }

            recipes.Add(info);
        }
    }

    public void ImportUnlockPageInfo() {
        ImportData import = new ImportData();

        JSONNode recipeNode = import.RetrunBookJsonNode();
        JSONArray readList = recipeNode["unlockPagesAt"].AsArray;

        // Clearing first keeps repeated imports from stacking the same levels.
        UnlockAt.Clear();
        for (int i = 0; i < readList.Count; i++) {
            UnlockAt.Add(readList[i].AsInt);
        }
    }

    public Recipes ReturnOneRecept(int id) {
        // The id is a list index, not the recipe's Id field; an index outside the list throws
        // ArgumentOutOfRangeException.
        return recipes[id];
    }

    public int ReturnReceptCount() {
        return _recipesCount;
    }

    public bool UnlockedNewRecipe(int levelId, int recipeId) {
        // The recipeId indexes UnlockAt, and only an exact match returns true. For example, with
        // UnlockAt [3, 7], levelId 7 and recipeId 1 give true.
        if (levelId == UnlockAt[recipeId])
            return true;

        return false;
    }

    /// <summary>
    /// Reads the unlock levels again on every call, replacing the list's contents.
    /// </summary>
    public List<int> ReturnUnockAtList() {
        ImportUnlockPageInfo();
        // The same list instance is returned each time, so a caller holding it sees it refilled by
        // later calls.
        return UnlockAt;
    }
}
