/*
 * Builds the recipe book data when the object wakes, then answers recipe lookups and the page
 * count from it.
 */
using UnityEngine;

public class BookController : MonoBehaviour {
    private BookInfoExporter bookInfo;
    private int totalpageCount;

    private void Awake() {
        this.bookInfo = new BookInfoExporter();
        this.bookInfo.ExportBookInfo();
        this.totalpageCount = CalculatePageCount();
    }

    private int CalculatePageCount() {
        int page = PlayerPrefs.GetInt("BookPageUnlocked", 0);

        if (page == 0)
            return 6;
        else
            page++;

        // A saved value of 0 gives 6 pages; other values are incremented first, so 1 gives 8 and 2
        // gives 10.
        return page * 2 + 4;
    }

    public BookInfoExporter.Recipes ReturnOneRecipe(int id) {
        return this.bookInfo.ReturnOneRecept(id);
    }

    public int ReturnBookTotalPageCount() {
        return totalpageCount;
    }
}
