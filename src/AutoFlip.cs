using System.Collections;
using UnityEngine;

/// <summary>
/// Turns the book one spread at a time: PageController renders it while the arrows are blocked.
/// </summary>
public class AutoFlip : MonoBehaviour
{
    public float PageFlipTime = 1f;

    public void FlipRightPage()
    {
        Flip(1);
    }

    public void FlipLeftPage()
    {
        Flip(-1);
    }

    private void Flip(int direction)
    {
        Book book = GetComponent<Book>();
        int page = book.currentPage + direction * 2;
        if (page < 0 || page > book.maxPage)
        {
            book.interactable = true;
            return;
        }
        book.currentPage = page;
        FindObjectOfType<ButtonBlock>().Block();
        GetComponent<PageController>().UpdatePage(direction, false, false);
        StartCoroutine(EndFlip(book));
    }

    private IEnumerator EndFlip(Book book)
    {
        yield return new WaitForSeconds(PageFlipTime);
        book.interactable = true;
    }
}
