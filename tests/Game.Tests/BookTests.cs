/*
 * Checks the Book scene, which each test opens through GameTest.Open after the base constructor
 * has reset Host and PlayerPrefs. The tests turn pages by clicking the arrows with Host.Click and
 * letting time pass with Host.StepSeconds, or by calling PageController.UpdatePage directly. They
 * then read what sits on the controller's four page transforms: left, right, leftNext and
 * rightNext. BookPageUnlocked, set before Open, changes how many pages the book counts: six with
 * none unlocked and two more for each unlocked recipe.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class BookTests : GameTest
{
    /// <summary>
    /// Sprite name of the UI Image on the named object; a missing object or Image throws instead of
    /// comparing.
    /// </summary>
    static string Sprite(string name) => Find(name).GetComponent<Image>().sprite.name;
    /// <summary>
    /// The first UI Text under a page slot, which these tests read as the recipe title shown on
    /// that page.
    /// </summary>
    static string Title(Transform slot) => slot.GetComponentsInChildren<Text>().First().text;

    [Fact]
    public void BookSceneGetsItsArt()
    {
        Open("Book");
        Assert.Equal("bg", Texture(Find("Background")));
        Assert.Equal(("arrow", "back"), (Find("RightButton").GetComponent<SpriteRenderer>().sprite.name, Find("MenuBtn").GetComponent<SpriteRenderer>().sprite.name));
        Assert.Equal(("book-left", "book-right", "left-page", "right-page"), (Sprite("BookLeft"), Sprite("BookRight"), Sprite("Left"), Sprite("Right")));
    }

    [Fact]
    public void ArrowsTurnTheRecipesOneSpreadAtATime()
    {
        Open("Book");
        // The left arrow is reached as the first child of Arrows, not by name, because it starts
        // inactive and GameObject.Find does not return inactive objects.
        GameObject left = Find("Arrows").transform.GetChild(0).gameObject, right = Find("RightButton");
        var pages = Object.FindObjectOfType<PageController>();
        Assert.False(left.activeSelf);
        // With BookPageUnlocked unset the book has 6 pages, the same as the first case of the
        // theory below.
        Assert.Equal(6, Object.FindObjectOfType<Book>().maxPage);

        // A click tints the right arrow grey and plays its sound; the white tint only comes back
        // after time is stepped.
        Host.Click(right);
        Assert.Equal(Color.gray, right.GetComponent<SpriteRenderer>().color);
        Assert.True(right.GetComponent<AudioSource>().isPlaying);
        // After one turn the following spread holds the first recipe: its title on leftNext and
        // its ingredients on rightNext.
        Assert.Equal("Dal tadka", Title(pages.leftNext));
        // Carriage returns are stripped so the text compares the same whatever line endings the
        // recipe data uses.
        Assert.Equal("1 cup lentils\n\n2 tomatoes\n\n1 onion", pages.rightNext.GetComponentsInChildren<Text>()[0].text.Replace("\r", ""));
        Assert.Equal("tile0", pages.leftNext.GetComponentsInChildren<RawImage>()[0].texture.name);
        Host.Click(right);
        Assert.Equal(2, Object.FindObjectOfType<Book>().currentPage);
        // Two seconds of stepped time let the grey tint from the clicks wear off.
        Host.StepSeconds(2);
        Assert.Equal(Color.white, right.GetComponent<SpriteRenderer>().color);

        Host.Click(right);
        // One recipe's directions run over two pages: right ends after the fourth step with its
        // blank gap, and rightNext holds the last two.
        Assert.Equal("Rinse the lentils.\n\nBoil them soft.\n\nFry the onion.\n\nAdd the tomatoes.\n\n", pages.right.GetComponentsInChildren<TextMeshProUGUI>()[0].text.Replace("\r", ""));
        Assert.Equal("Stir in the lentils.\n\nServe hot.", pages.rightNext.GetComponentsInChildren<TextMeshProUGUI>()[0].text.Replace("\r", ""));
        Host.StepSeconds(2);
        Host.Click(right);
        Assert.Equal("Jeera rice", Title(pages.right));
        // With no page unlocked in this test, rightNext shows the unlock text instead of the
        // second recipe's directions.
        Assert.Equal("Unlocks at level 3", pages.rightNext.GetComponentsInChildren<TextMeshProUGUI>()[0].text);
        Host.StepSeconds(2);
        // On the last spread the right arrow deactivates itself.
        Assert.False(right.activeSelf);

        Host.Click(left);
        Host.StepSeconds(2);
        // Turning back one spread leaves currentPage at 4 and makes the right arrow active again.
        Assert.Equal((4, true), (Object.FindObjectOfType<Book>().currentPage, right.activeSelf));
    }

    [Fact]
    public void LockPageButtonStartsTheLevelTheMapReached()
    {
        // With userLevelAdvance at 2, the click below stores careerLevelID 3 together with that
        // level's settings.
        PlayerPrefs.SetInt("userLevelAdvance", 2);
        Open("Book");
        // The LockPage prefab is loaded from Resources and instantiated, and its handler is called
        // directly instead of through Host.Click.
        GameObject lockPage = Object.Instantiate(Resources.Load("indian/Book/Prefabs/LockPage") as GameObject);
        lockPage.GetComponentsInChildren<LockPageClick>()[0].TaskOnClick();

        Assert.Same(Find("ButtonBG").GetComponent<Image>(), Find("Button").GetComponent<Button>().targetGraphic);
        // Every key the click writes is read back here, and the key names must match letter for
        // letter as written.
        Assert.Equal(("CAREER", 3, 200, 600, 180, 0, 0), (PlayerPrefs.GetString("gameMode"), PlayerPrefs.GetInt("careerLevelID"), PlayerPrefs.GetInt("careerPrize"),
            PlayerPrefs.GetInt("careerGoalBallance"), PlayerPrefs.GetInt("careerAvailableTime"), PlayerPrefs.GetInt("oneCostumer"), PlayerPrefs.GetInt("carrerIsTutorial")));
        Assert.Equal((4f, 2, 1, 6, "FID4", 1, 0), (PlayerPrefs.GetFloat("spawnRate"), PlayerPrefs.GetInt("availableProducts"), PlayerPrefs.GetInt("careerProduct_1"),
            PlayerPrefs.GetInt("availableIngredients"), PlayerPrefs.GetString("careerIngredients_4"), PlayerPrefs.GetInt("canUseCandy"), PlayerPrefs.GetInt("levelStar3")));
        // The loading screen's first child is still hidden after 14 frames and shown by frame 16.
        // Only after that does the game scene finish loading.
        Host.Step(14);
        Assert.False(GameObject.FindGameObjectWithTag("loadingScreen").transform.GetChild(0).gameObject.activeSelf);
        Host.Step(2);
        Assert.True(GameObject.FindGameObjectWithTag("loadingScreen").transform.GetChild(0).gameObject.activeSelf);
        Host.StepUntilLoad();
        Assert.Equal("Game-c#", Host.ActiveScene);
    }

    [Fact]
    public void PageControllerMovesWithinAndAcrossRecipes()
    {
        PlayerPrefs.SetInt("BookPageUnlocked", 1);
        Open("Book");
        var pages = Object.FindObjectOfType<PageController>();

        // Forward turns walk through one recipe's steps and then move to the next recipe at step
        // 1, saving the old position. Trace: (0,0) goes to (0,1), then to (0,2), then to (1,1),
        // leaving oldCurrent 0 and oldStep 2.
        pages.UpdatePage(1, false, false);
        Assert.Equal((0, 1, "Dal tadka"), (pages.current, pages.step, Title(pages.leftNext)));
        pages.UpdatePage(1, false, false);
        Assert.Equal((0, 2), (pages.current, pages.step));
        Assert.Equal("Instruction", pages.right.GetChild(0).name);
        pages.UpdatePage(1, false, false);
        Assert.Equal((1, 1, 0, 2), (pages.current, pages.step, pages.oldCurrent, pages.oldStep));
        Assert.Equal("Jeera rice", Title(pages.right));
        Host.Step();
        // Turning back from (1,1) returns to the last step (0,2) of the previous recipe, whose
        // instructions then sit on leftNext.
        pages.UpdatePage(-1, false, false);
        Assert.Equal((0, 2), (pages.current, pages.step));
        Assert.Equal("Instruction", pages.leftNext.GetChild(0).name);
        // A forward turn from (0,2) with the second argument set also lands on recipe 1, step 1.
        pages.UpdatePage(1, true, false);
        Assert.Equal((1, 1), (pages.current, pages.step));
    }

    [Theory]
    [InlineData(0, 6)]
    [InlineData(1, 8)]
    [InlineData(2, 10)]
    public void BookHasSixPagesAndTwoMoreForEachUnlockedRecipe(int unlocked, int pages)
    {
        // Expected total is 6 + 2 × unlocked, so 2 unlocked recipes give 10. Recipe 0 is "Dal
        // tadka" in every case.
        PlayerPrefs.SetInt("BookPageUnlocked", unlocked);
        Open("Book");
        var book = Object.FindObjectOfType<BookController>();
        Assert.Equal((pages, "Dal tadka"), (book.ReturnBookTotalPageCount(), book.ReturnOneRecipe(0).About));
    }
}
