/*
 * Builds the level-selection menu's look and per-level data in Awake. It asks ImportData for a
 * game name, which serves as the Resources folder prefix for every texture. Each renderer gets a
 * fresh material using the legacy transparent diffuse shader. Level buttons are the grandchildren
 * of buttonHolder, and each one is handed the next LevelSettings record in hierarchy order.
 * LevelSettings is the plain record whose values are copied into CareerLevelSetup.LevelSetup.
 */
using UnityEngine;
public class LevelSelectionLoad : MonoBehaviour
{
    public GameObject background, backButton, arrowNext, arrowPrev, buttonHolder;

    [HideInInspector]
    private const string shaderName= "Legacy Shaders/Transparent/Diffuse";

    void Awake() {
        Material levelMat;

        ImportData load = new ImportData();
        string GameName = load.ReturnGameName();
        // Called once here, before the loop below asks ReturnLevelData for each level's record.
        load.ImportLevelSettings();

        // Resources.Load returns null for a missing asset, and the as cast gives null for a
        // non-texture, so a missing image leaves the slot without a texture rather than throwing.
        var bg = Resources.Load(GameName + "/Menu/menuImg") as Texture2D;
        // A new Material per renderer keeps each object's texture separate instead of editing a
        // shared asset.
        this.background.GetComponent<MeshRenderer>().material = new Material(Shader.Find(shaderName));
        this.background.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", bg);

        var tex = Resources.Load(GameName + "/GUI/back") as Texture2D;
        this.backButton.GetComponent<MeshRenderer>().material = new Material(Shader.Find(shaderName));
        this.backButton.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", tex);

        var arrowTex = Resources.Load(GameName + "/Menu/arrow") as Texture2D;
        this.arrowPrev.GetComponent<MeshRenderer>().material = new Material(Shader.Find(shaderName));
        this.arrowPrev.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", arrowTex);

        this.arrowNext.GetComponent<MeshRenderer>().material = new Material(Shader.Find(shaderName));
        this.arrowNext.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", arrowTex);
        // Scaling both axes by -1 turns the same arrow image through 180 degrees, so one texture
        // serves both directions.
        this.arrowNext.GetComponent<MeshRenderer>().material.SetTextureScale("_MainTex", new Vector2(-1f, -1f));

        var unlockedTex = Resources.Load(GameName + "/Menu/lvlBG") as Texture2D;
        var lockedTex = Resources.Load(GameName + "/Menu/lvlLock") as Texture2D;
        var star = Resources.Load(GameName + "/Menu/star") as Texture2D;
        var staremp = Resources.Load(GameName + "/Menu/starEmpty") as Texture2D;
        var ribb = Resources.Load(GameName + "/Menu/lvl ribbon") as Texture2D;
        var staric = Resources.Load(GameName + "/GUI/staric") as Texture2D;

        // The index runs across all groups, not per group: with two groups of six buttons, the
        // second group's first button receives record 6.
        short levelIndex = 0;
        foreach(Transform child in buttonHolder.transform) {
            foreach(Transform levelButton in child.transform) {
                LevelSettings set = load.ReturnLevelData(levelIndex);
                levelButton.GetComponent<CareerLevelSetup>().LevelSetup(set.Id,set.StarRequirement,set.LevelPrize,set.CareerGoalBallance,set.CareerAvaibleTime,set.SpawnRate,
                    set.CanUseCandy, set.AvailableProducts, set.Tutorial, set.AvailableIngredients, set.OneCustomer);
                levelIndex++;
                // Called before the mat slots are filled below.
                levelButton.GetComponent<CareerLevelSetup>().InitArray();
                levelMat = new Material(Shader.Find(shaderName));
                levelMat.SetTexture("_MainTex", unlockedTex);
                levelMat.name="unlock";
                // Slot 0 holds the unlocked look and slot 1 the locked look; the renderer starts
                // with the unlocked one.
                levelButton.GetComponent<CareerLevelSetup>().mat[0] = levelMat;
                levelButton.GetComponent<MeshRenderer>().material = levelMat;
                levelMat = new Material(Shader.Find(shaderName));
                levelMat.SetTexture("_MainTex", lockedTex);
                levelMat.name="lock";
                levelButton.GetComponent<CareerLevelSetup>().mat[1] = levelMat;
                
                // Relies on a fixed child layout: child 1 is the ribbon holding the stars, and
                // child 2's first child shows the star icon.
                Transform ribbon = levelButton.GetChild(1);
                ribbon.GetComponent<MeshRenderer>().material = new Material(Shader.Find(shaderName));
                ribbon.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", ribb);

                levelButton.GetChild(2).GetChild(0).GetComponent<MeshRenderer>().material = new Material(Shader.Find(shaderName));
                levelButton.GetChild(2).GetChild(0).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", staric);


                // Each ribbon star shows the filled star, and its first child carries the
                // empty-star image.
                foreach (Transform ribbonStar in ribbon) {
                    ribbonStar.gameObject.GetComponent<MeshRenderer>().material = new Material(Shader.Find(shaderName));
                    ribbonStar.gameObject.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", star);

                    ribbonStar.GetChild(0).gameObject.GetComponent<MeshRenderer>().material = new Material(Shader.Find(shaderName));
                    ribbonStar.GetChild(0).gameObject.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", staremp);
                }
            }
        }
    }
}

/// <summary>
/// Plain data record for one level; nothing here checks or limits its values.
/// </summary>
public class LevelSettings
{
    public int Id { get; set; }
    public int StarRequirement { get; set; }
    public int LevelPrize { get; set; }
    public int CareerGoalBallance { get; set; }
    public int CareerAvaibleTime { get; set; }
    public float SpawnRate { get; set; }
    public bool CanUseCandy { get; set; }

    public bool OneCustomer;

    /// <summary>
    /// Both lists start empty, so a record with no entries still passes non-null lists to
    /// LevelSetup.
    /// </summary>
    public System.Collections.Generic.List<int> AvailableProducts = new System.Collections.Generic.List<int>();
    public System.Collections.Generic.List<string> AvailableIngredients = new System.Collections.Generic.List<string>();

    public bool Tutorial { get; set; }
}
