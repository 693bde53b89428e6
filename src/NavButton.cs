/*
 * Turns a click on the book's left or right arrow into a page flip. The object name picks the
 * direction. A click sound plays and the arrow flashes gray. The Book is made non-interactive
 * while AutoFlip turns the page.
 */
using UnityEngine;
using System.Collections;

public class NavButton : MonoBehaviour {

    public AudioClip menuClickSfx;
    
    void OnMouseDown() {
        string name = transform.name;
        GameObject book = GameObject.FindGameObjectWithTag("book");
        if (book != null) {
            
            // Clicks are ignored while the parent ButtonBlock reports a blocked state.
            if (transform.GetComponentInParent<ButtonBlock>().ReturnStatus()) return;

            switch (name) {
                case "LeftButton":
                    PlaySfx(menuClickSfx);
                    StartCoroutine(ChangeColor());
                    book.GetComponent<Book>().interactable = false;
                    book.GetComponent<AutoFlip>().FlipLeftPage();
                    break;
                case "RightButton":
                    PlaySfx(menuClickSfx);
                    StartCoroutine(ChangeColor());
                    book.GetComponent<Book>().interactable = false;
                    book.GetComponent<AutoFlip>().FlipRightPage();
                    break;
                default:
                    Debug.Log("Wrong button name: " + name);
                    break;
            }
        }
    }
    
    private void PlaySfx(AudioClip sfx) {
            GetComponent<AudioSource>().clip = sfx;
            // A sound that is already playing is not restarted; only the clip is swapped.
            if (!GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Play();
            }
    }

    /// <summary>
    /// Tints the sprite gray for 0.2 seconds and then back to white, as click feedback.
    /// </summary>
    IEnumerator ChangeColor () {
        // Start gray
        GetComponent<SpriteRenderer>().color = Color.gray;
        // Wait briefly
        yield return new WaitForSeconds(0.2f);
        //Make white
        GetComponent<SpriteRenderer>().color = Color.white;
        
    }
}
