/*
 * Every frame, this shows or hides this object's first two children to match the page of the
 * object tagged "book": child 0 is hidden on page 0 and child 1 on the last page. Block raises a
 * temporary flag, and callers can poll it through ReturnStatus.
 */
using UnityEngine;


public class ButtonBlock : MonoBehaviour
{
    private GameObject _book;
    private int _currentPage;
    int _maxPage;

    public bool Blocked;

    void Awake()
    {
        _book = GameObject.FindGameObjectWithTag("book");
    }

    void Update()
    {
        _currentPage = _book.GetComponent<Book>().currentPage;
        _maxPage = _book.GetComponent<Book>().maxPage;


        if (_currentPage == 0)
            transform.GetChild(0).gameObject.SetActive(false);
        else
            transform.GetChild(0).gameObject.SetActive(true);



        // With a one-page book (maxPage 0), both children end up hidden.
        if (_currentPage == _maxPage)
            transform.GetChild(1).gameObject.SetActive(false);
        else
            transform.GetChild(1).gameObject.SetActive(true);
    }

    public bool ReturnStatus()
    {
        return Blocked;
    }

    public void Block()
    {
        StopAllCoroutines();
        StartCoroutine(Sleep());
    }

    private System.Collections.IEnumerator Sleep()
    {
        Blocked = true;
        // Block stops any earlier Sleep, so Blocked clears 1.9 seconds after the last call.
        yield return new WaitForSeconds(1.9f);
        Blocked = false;
    }
}
