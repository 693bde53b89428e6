using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On the object tagged book: the page art, the spread shown (currentPage, two pages a spread) and
/// the last one (maxPage, BookController's page count).
/// </summary>
public class Book : MonoBehaviour
{
    public Sprite bookPageLeft;
    public Sprite bookPageRight;
    public int currentPage;
    public int maxPage;
    public bool interactable = true;

    void Start()
    {
        maxPage = GetComponent<BookController>().ReturnBookTotalPageCount();
        GetComponent<PageController>().left.GetComponent<Image>().sprite = bookPageLeft;
        GetComponent<PageController>().right.GetComponent<Image>().sprite = bookPageRight;
    }
}
