/*
 * Renders one level marker on the career map. LevelSetup stores a level's settings on the
 * component, and Start draws the marker as unlocked or locked by comparing levelID with
 * CareerMapManager.userLevelAdvance. Unlocked markers get the first material, a ribbon and an
 * enabled collider, and the next playable one also pulses. Locked markers get the second material
 * and show the player's total stars against requirementStar.
 */
using System.Collections.Generic;
using UnityEngine;

public class CareerLevelSetup : MonoBehaviour
{
    public GameObject label;
    public int levelID;
    public int requirementStar;

    public int levelPrize = 150;
    public int careerGoalBallance = 1500;
    public int careerAvailableTime = 300;
    public float spawnRate;
    public bool canUseCandy = true;
    public List<int> availableProducts;
    public Material[] mat;

    public bool isTutorial;
    public List<string> availableIngredients;
    public bool oneCutomer;


    // Start is called before the first frame update
    void Start()
    {
        label = transform.Find("Label-name").gameObject;
        // A level opens once the player has advanced to the level before it: with userLevelAdvance
        // 4, levels 1 to 5 are unlocked.
        if (CareerMapManager.userLevelAdvance >= levelID - 1)
        {
            GetComponent<BoxCollider>().enabled = true;
            label.GetComponent<TextMesh>().text = levelID.ToString();
            GetComponent<MeshRenderer>().material = mat[0];
            transform.Find("ribbon").gameObject.SetActive(true);

            transform.Find("Requirement").gameObject.SetActive(false);
            transform.GetChild(0).localPosition = new Vector3(-0.062f, 0.14f, -0.2f);

            // Only the level equal to userLevelAdvance + 1 pulses.
            if(CareerMapManager.userLevelAdvance == levelID - 1)
            {
                GetComponent<HeartBeatAnimationEffect>().enabled = true;
            }
        }
        else
        {
            // Shows progress such as "12/20" from the saved totalStar count and this level's
            // requirement.
            transform.Find("Requirement").GetComponent<TextMesh>().text = PlayerPrefs.GetInt("totalStar", 0).ToString() + "/" + requirementStar;
            transform.GetChild(0).localPosition = new Vector3(-0.062f, 0.14f, -0.2f);
            GetComponent<BoxCollider>().enabled = false;
            label.GetComponent<TextMesh>().text = levelID.ToString();
            label.GetComponent<TextMesh>().color = Color.white;
            GetComponent<MeshRenderer>().material = mat[1];
            transform.Find("ribbon").gameObject.SetActive(false);
            GetComponent<HeartBeatAnimationEffect>().enabled = false;
        }
    }

    public void InitArray()
    {
        // Creates two empty slots; Start reads both mat[0] and mat[1], so both must be assigned
        // before it runs.
        mat = new Material[2];
    }

    public void LevelSetup(int id, int star, int prize, int goal, int time, float spawnRate,bool canUseCandy, List<int> products, bool tutorial, List<string> availableIngredients, bool oneCutomer)
    {
        levelID = id;
        requirementStar = star;
        levelPrize = prize;
        careerGoalBallance = goal;
        careerAvailableTime = time;
        this.spawnRate = spawnRate;
        this.canUseCandy = canUseCandy;
        availableProducts = products;
        this.isTutorial = tutorial;
        this.availableIngredients = availableIngredients;
        this.oneCutomer = oneCutomer;
    }

}
