/*
 * Fills the recipe book's page spreads. Awake loads the recipe data and builds pageNumbers, the
 * number of spreads for each recipe. UpdatePage moves the position (current recipe, step within
 * it) forward or back, saves the previous position in oldCurrent and oldStep, and calls
 * ChangePage. ChangePage compares current with the saved BookPageUnlocked value and checks step to
 * pick a renderer: main spread, instructions spread or locked spread. Each renderer clears its two
 * target transforms, instantiates prefabs from Resources under gameMainPath, and fills their
 * children by fixed child index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PageController : MonoBehaviour {
    /// <summary>
    /// ExportBookInfo in Awake must run before the recipe count or any recipe lookup is used.
    /// </summary>
    BookInfoExporter bookinfo = new BookInfoExporter();
    /// <summary>
    /// Spreads per recipe index: 2 for unlocked recipes (main and instructions), 1 for locked ones
    /// (locked spread only).
    /// </summary>
    private List<int> pageNumbers = new List<int>();
    /// <summary>
    /// Lets the very first forward call draw recipe 0 in place instead of advancing.
    /// </summary>
    private bool _firstRun = true;
    /// <summary>
    /// current is the recipe index and step is the spread within it: 1 for the main spread, 2 for
    /// instructions.
    /// </summary>
    public int current;
    public int maxPageNumber;
    public int step = 1;
    string gameMainPath;
    public int oldStep;
    public int oldCurrent;

    /// <summary>
    /// UpdatePage moves a child between these parents before rendering, so the pair that gets
    /// filled depends on the direction.
    /// </summary>
    public Transform left;
    public Transform right;
    public Transform leftNext;
    public Transform rightNext;

    private void Awake(){
        ImportData settings = new ImportData();
        gameMainPath = settings.ReturnGameMainPath();
        settings = null;
        bookinfo.ExportBookInfo();
           int maxPages = bookinfo.ReturnReceptCount();
        int unlockedPage = PlayerPrefs.GetInt("BookPageUnlocked",0);
        // Example: with BookPageUnlocked 1 and four recipes, pageNumbers becomes [2, 2, 1, 1].
        for(int i =0; i < maxPages; i++){
            if (i <= unlockedPage){
                this.pageNumbers.Add (2);  
            }else{
                this.pageNumbers.Add (1);
            }
        }
    }


    /// <summary>
    /// direction is 1 for forward and -1 for back. reset first restores oldCurrent and oldStep. The
    /// two forward branches that move the position require reset to be false, and direction -1 with
    /// reset re-renders the restored position without stepping. recursion marks the internal call
    /// made when crossing into the next recipe, so the saved position is not overwritten.
    /// </summary>
    public void UpdatePage(int direction, bool reset, bool recursion)
    {
        if (reset)
        {
            step = oldStep;
            current = oldCurrent;
        }

        // First forward call at recipe 0, step 1: nothing advances, and the first spread is only
        // drawn into leftNext and rightNext.
        if(step == 1 && current == 0 && direction == 1 && _firstRun){
            _firstRun = false;

            if (!recursion)
            {
                oldCurrent = current;
                oldStep = step;
            }
            ChangePage(leftNext, rightNext);
        }else if(pageNumbers[current] > step && direction == 1 && !reset)
        {
            // ChangePage below destroys every child of right and rightNext, so the page under
            // rightNext is moved to left first to keep it alive.
            rightNext.transform.GetChild(0).SetParent(left);

            if (!reset)
            {
                if (!recursion)
                {
                    oldCurrent = current;
                    oldStep = step;
                }
                step++;
            }

            ChangePage(right, rightNext);

        }else if(pageNumbers[current] <= step && direction == 1 && !reset)
        {
            // The last spread of this recipe has been reached. The position moves to the next
            // recipe at step 0 and recurses, and the branch above then raises step to 1 and
            // renders the main spread. Example: at current 0, step 2 with pageNumbers[0] = 2, the
            // move ends at current 1, step 1, while oldCurrent and oldStep keep 0 and 2.
            if (!recursion)
            {
                oldCurrent = current;
                oldStep = step;
            }
            current++;
            step = 0;

            UpdatePage(1, false, true);
        }
        if(direction == -1)
        {
            if (!reset)
            {
                // At the first spread (recipe 0, step 1), going back leaves the position as it is,
                // but the page is still re-rendered below.
                if (step == 1 && current == 0)
                {

                }
                else
                {
                    oldCurrent = current;
                    oldStep = step;

                    step--;
                    // Stepping back past a recipe's first spread lands on the previous recipe's
                    // last spread. From current 1, step 1, the position becomes current 0, step
                    // pageNumbers[0].
                    if (step <= 0 && current > 0)
                    {
                        current--;
                        step = pageNumbers[current];

                    }
                }
            }

            // As in the forward case, leftNext's first child is moved out before ChangePage clears
            // leftNext and left.
            leftNext.GetChild(0).SetParent(right);    
            ChangePage(leftNext, left);
        }
    }

    /// <summary>
    /// Unlocked recipes (current at most BookPageUnlocked) show the main spread at step 1 and
    /// instructions at step 2. Recipes beyond that show the locked spread at any step. An unlocked
    /// recipe at any other step renders nothing.
    /// </summary>
    private void ChangePage(Transform parentLeft, Transform parentRight){
        if (current <= PlayerPrefs.GetInt("BookPageUnlocked",0) && step == 1){
            UpdatePageInfo(0, current, parentLeft, parentRight);
        }else if(current <= PlayerPrefs.GetInt("BookPageUnlocked",0) && step == 2){
            UpdatePageInfo(2, current, parentLeft, parentRight);
        }else if(current > PlayerPrefs.GetInt("BookPageUnlocked",0)){
            UpdatePageInfo(1, current, parentLeft, parentRight);
        }
    }

    /// <summary>
    /// pageType 0 is main, 1 is locked and 2 is instructions; any other value only logs an error.
    /// </summary>
    private void UpdatePageInfo(int pageType, int currentPage, Transform parentLeft, Transform parentRight){
        switch (pageType){
            case 0:
            UpdateMain(currentPage, parentLeft, parentRight);
            break;
            case 1:
            UpdateMainLocked(currentPage, parentLeft, parentRight);
            break;
            case 2:
            UpdateInstructions(currentPage, parentLeft, parentRight);
            break;
            default:
                Debug.LogError("Unexpected page type");            
            break;
        }
    }

    /// <summary>
    /// Left page gets the recipe's tile texture, icon sprite and About text. Right page gets the
    /// ingredients sprite on two images plus the ingredient list.
    /// </summary>
    private void UpdateMain(int currentPage, Transform parentLeft, Transform parentRight){
        bool success = false;

        GameObject main1 = Resources.Load(gameMainPath + "/Book/Prefabs/1Page") as GameObject;
        // Destroy is deferred to the end of the frame, so childCount stays fixed during the loop
        // and every old child is removed.
        for (int i = 0; i < parentLeft.childCount; i++)
        {
            Destroy(parentLeft.GetChild(i).gameObject);
        }
        for (int i = 0; i < parentRight.childCount; i++)
        {
            Destroy(parentRight.GetChild(i).gameObject);
        }
        GameObject left = GameObject.Instantiate(main1, parentLeft);
        if (left == null)
        {
            Debug.LogError("1Page not found in /Book/Prefabs");
        }
        else
        {
            success = true;
        }

        main1 = Resources.Load(gameMainPath + "/Book/Prefabs/2Page") as GameObject;
        GameObject right = GameObject.Instantiate(main1, parentRight);

        if (right == null)
        {
            success = false;
            Debug.LogError("Page2 prefab not found in " + gameMainPath + "/Book/Prefabs");

        }
        else
        {
            success = true;
        }

        if (success)
        {
            // The recipe index also names the art, so recipe 3 loads tile3 and icon3.
            BookInfoExporter.Recipes recept = bookinfo.ReturnOneRecept(currentPage);

            // Setting Image
            RawImage img = left.transform.GetChild(0).GetComponent<RawImage>();
            if (img != null)
            {

                img.texture = Resources.Load(gameMainPath + "/Book/tile" + currentPage) as Texture;

            }
            else
            {
                Debug.LogError("Title image component not found");
            }

            Image iconImage = left.transform.GetChild(1).GetComponent<Image>();
            if (iconImage != null)
            {
                Sprite iconToSet = Resources.Load<Sprite>(gameMainPath + "/Book/icon" + currentPage);
                iconImage.sprite = iconToSet;
            }
            else
            {
                Debug.LogError("Icon image component not found");
            }

            // Setting Title
            Text title = left.transform.GetChild(2).GetChild(0).GetComponent<Text>();
            if (title != null)
            {
                title.text = recept.About;

            }
            else
            {
                Debug.LogError("About text component not found");
            }

            // Setting Ingridiants
            Sprite sprite = Resources.Load<Sprite>(gameMainPath + "/Book/ingredients");


            Image image = right.transform.GetChild(1).GetComponent<Image>();
            if (image != null)
            {
                // Assign the loaded sprite to the Image component
                image.sprite = sprite;
            }
            else
            {
                Debug.LogError("Image component not found");
            }
            image = right.transform.GetChild(2).GetComponent<Image>();
            if (image != null)
            {
                // Assign the loaded sprite to the Image component
                image.sprite = sprite;
            }
            else
            {
                Debug.LogError("Image component not found");
            }

            string ingredientsText = string.Empty;

            foreach (string ingredient in recept.Ingredient)
            {
                ingredientsText += ingredient;
            }
            // Each "@" becomes a blank line, so ["Flour@", "Sugar@"] turns into Flour and Sugar,
            // each followed by two line breaks.
            ingredientsText = ingredientsText.Replace("@", string.Empty + Environment.NewLine + Environment.NewLine);
            Text text = right.transform.GetChild(3).GetComponent<Text>();
            if (text != null)
            {
                text.text = ingredientsText;
            }
            else
            {
                Debug.LogError("Ingrediant text component not found");
            }
        }

        currentPage +=2;

    }

    /// <summary>
    /// The left page is the same as in the main spread, while the right page is the LockPage prefab
    /// with a lock sprite and the recipe's unlock level.
    /// </summary>
    private void UpdateMainLocked(int currentPage, Transform parentLeft, Transform parentRight){
        bool success = false;
        GameObject main1 = Resources.Load(gameMainPath + "/Book/Prefabs/1Page") as GameObject;
        for (int i = 0; i < parentLeft.childCount; i++)
        {
            Destroy(parentLeft.GetChild(i).gameObject);
        }
        for (int i = 0; i < parentRight.childCount; i++)
        {
            Destroy(parentRight.GetChild(i).gameObject);
        }
        GameObject left = GameObject.Instantiate(main1, parentLeft);
        if (left == null)
        {
            Debug.LogError("1Page prefab not found in" + gameMainPath + "/Book/Prefabs");
        }
        else
        {
            success = true;
        }

        main1 = Resources.Load(gameMainPath + "/Book/Prefabs/LockPage") as GameObject;
        GameObject right = GameObject.Instantiate(main1, parentRight);

        if (right == null)
        {
            success = false;
            Debug.LogError("LockPage prefab not found in " + gameMainPath + "/Book/Prefabs");

        }
        else
        {
            success = true;
        }

        if (success)
        {
            BookInfoExporter.Recipes recept = bookinfo.ReturnOneRecept(currentPage);

            // Setting Image
            RawImage img = left.transform.GetChild(0).GetComponent<RawImage>();
            if (img != null)
            {

                img.texture = Resources.Load(gameMainPath + "/Book/tile" + currentPage) as Texture;

            }
            else
            {
                Debug.LogError("Title image component not found");
            }

            Image iconImage = left.transform.GetChild(1).GetComponent<Image>();
            if (iconImage != null)
            {
                Sprite iconToSet = Resources.Load<Sprite>(gameMainPath + "/Book/icon" + currentPage);
                iconImage.sprite = iconToSet;
            }
            else
            {
                Debug.LogError("Icon image component not found");
            }

            // Setting Title
            Text title = left.transform.GetChild(2).GetChild(0).GetComponent<Text>();
            if (title != null)
            {
                title.text = recept.About;

            }
            else
            {
                Debug.LogError("About text component not found");
            }

            // Setting lock image
            Image image = right.transform.GetChild(0).GetComponent<Image>();
            if (image != null)
            {
                // Assign the loaded sprite to the Image component
                image.sprite = Resources.Load<Sprite>(gameMainPath + "/Book/lock");
            }
            else
            {
                Debug.LogError("Lock image component not found");
            }

            TextMeshProUGUI lockText = right.transform.GetChild(1).GetComponent<TextMeshProUGUI>();
            if (lockText != null)
            {
                // Setting levelCount;
                string text = lockText.text;
                // The prefab text carries a "{x}" placeholder, so "level {x}" becomes "level 5"
                // when UnlockedAt is 5.
                text = text.Replace("{x}", recept.UnlockedAt.ToString());
                lockText.text = text;
            }
            else
            {
                Debug.LogError("Lock TextMeshProUGUI component not found");
            }
        }

        currentPage++;
    }

    /// <summary>
    /// Both parents are cleared before the Instruction and InstructionPt2 pages are added.
    /// </summary>
    private void UpdateInstructions(int currentPage, Transform parentLeft, Transform parrentRight){
        GameObject instruction = Resources.Load(gameMainPath + "/Book/Prefabs/Instruction") as GameObject;

        for (int i = 0; i < parentLeft.childCount; i++)
        {
            Destroy(parentLeft.GetChild(i).gameObject);
        }

        for (int i = 0; i < parrentRight.childCount; i++)
        {
            Destroy(parrentRight.GetChild(i).gameObject);
        }

        GameObject left = null;
        // A missing Instruction prefab leaves left null, which skips all the filling below.
        if (instruction != null)
        {
            left = GameObject.Instantiate(instruction, parentLeft);
        }

        instruction = Resources.Load(gameMainPath + "/Book/Prefabs/InstructionPt2") as GameObject;

        GameObject right = null;

        if (instruction != null)
        {
            right = GameObject.Instantiate(instruction, parrentRight);
        }

        bool success = false;

        if (left == null)
        {
            Debug.LogError("Instruction prefab not found in " + gameMainPath + "/Book/Prefabs");
        }
        else
        {
            success = true;
        }


        if (success)
        {
            BookInfoExporter.Recipes recept = bookinfo.ReturnOneRecept(currentPage);
            Sprite sprite;

            sprite = Resources.Load<Sprite>(gameMainPath + "/Book/direction");

            // Setting the directions on the left part and right
            if (sprite != null)
            {
                left.transform.GetChild(0).GetComponent<Image>().sprite = sprite;
                left.transform.GetChild(1).GetComponent<Image>().sprite = sprite;
            }
            else
            {
                Debug.LogError("directions image not found in " + gameMainPath + "/Book/");
            }

            // Writing Instructions
            List<string> instructions = recept.Directions;

            string leftPage = string.Empty;
            string rightPage = string.Empty;

            // Loop through the strings
            int count = 0;
            // The first four direction strings fill the left page and the rest fill the right.
            // With six directions, items 0 to 3 go left and items 4 and 5 go right.
            foreach (string part in instructions)
            {
                if(count < 4)
                {
                    leftPage += part;
                }
                else
                {
                    rightPage += part;
                }
                count++;
            }

            leftPage = leftPage.Replace("@", string.Empty + Environment.NewLine + Environment.NewLine);
            rightPage = rightPage.Replace("@", string.Empty + Environment.NewLine + Environment.NewLine);

            // The left text sits on child 3 of Instruction, while InstructionPt2 has its
            // TextMeshProUGUI on the root. Each has a "{x}" placeholder that receives its
            // directions, with "@" already turned into blank lines.
            string leftText = left.transform.GetChild(3).GetComponent<TextMeshProUGUI>().text;

            string rightText = right.transform.GetComponent<TextMeshProUGUI>().text;


            leftText = leftText.Replace("{x}", leftPage);
            rightText = rightText.Replace("{x}", rightPage);

            left.transform.GetChild(3).GetComponent<TextMeshProUGUI>().text = leftText;
            right.transform.GetComponent<TextMeshProUGUI>().text = rightText;
        }

        currentPage++;
    }
}
