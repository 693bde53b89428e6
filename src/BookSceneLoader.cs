/*
 * Skins the book scene at startup by loading assets from Resources under the game's main path and
 * assigning them to the linked objects. The background gets a new material with the loaded
 * texture. Both arrows share one sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class BookSceneLoader : MonoBehaviour {
    public GameObject Background;
    public GameObject ArrowLeft;
    public GameObject ArrowRight;
    public GameObject Book;
    public GameObject MenuBtn;

    // shader name
    [HideInInspector]
    private const string ShaderName = "Legacy Shaders/Transparent/Diffuse";

    void Awake() {
        ImportData import = new ImportData();
        string path = import.ReturnGameMainPath();

        // load background
        Texture2D texture = Resources.Load(path + "/Book/bg") as Texture2D;
        // Shader.Find looks up the shader by name; the new material takes the background texture
        // in its _MainTex slot.
        Background.GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
        Background.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", texture);
        texture = null;


        // load arrows
        Sprite newSprite = Resources.Load<Sprite>(path + "/Book/arrow");
        ArrowLeft.GetComponent<SpriteRenderer>().sprite = newSprite;
        ArrowRight.GetComponent<SpriteRenderer>().sprite = newSprite;


        // load back button
        newSprite = Resources.Load<Sprite>(path + "/Book/back");
        MenuBtn.GetComponent<SpriteRenderer>().sprite = newSprite;

        // load book parts
        newSprite = Resources.Load<Sprite>(path + "/Book/book-left");
        // Child order matters: index 0 takes the left cover image, index 1 the right one, and
        // index 2 must carry the Book component that takes the page sprites.
        Book.transform.GetChild(0).GetComponent<Image>().sprite = newSprite;

        newSprite = Resources.Load<Sprite>(path + "/Book/book-right");
        Book.transform.GetChild(1).GetComponent<Image>().sprite = newSprite;

        
        newSprite = Resources.Load<Sprite>(path + "/Book/left-page");
        Book.transform.GetChild(2).GetComponent<Book>().bookPageLeft = newSprite;
        
        newSprite = Resources.Load<Sprite>(path + "/Book/right-page");
        Book.transform.GetChild(2).GetComponent<Book>().bookPageRight =  newSprite;
        
    }
}
