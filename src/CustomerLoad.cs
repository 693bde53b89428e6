/*
 * Builds one customer object per imported customer record when the scene wakes, and stores each
 * one in MainGameController's customers array. For each record it clones the customerMain template
 * under customerHolder and copies the patience value. It then builds materials from textures under
 * the game's Resources folder: a base face, three mood faces, a frame and two patience-bar layers.
 */
using UnityEngine;

public class CustomerLoad : MonoBehaviour
{
    public GameObject customerHolder, customerMain;
    
    /// <summary>
    /// Scratch material for the mood loop; each pass creates a new one, so each mood slot gets its
    /// own instance.
    /// </summary>
    [HideInInspector]
    private Material _mat;
    private const string ShaderName = "Legacy Shaders/Transparent/Diffuse";

    void Awake()
    {
        ImportData _import = new ImportData();
        _import.ImportDataCustomer();
        string gameName = _import.ReturnGameName();

        //set customer holder
        GetComponent<MainGameController>().CutomerSize();
        // The array is sized to the list length, so index i in the loop below always fits.
        GetComponent<MainGameController>().customers = new GameObject[_import.ReturnCustomerListLenght()];

        Texture2D _baseTexture;

        for (short i = 0; i < _import.ReturnCustomerListLenght(); i++)
        {
            // The path is gameName/Customers/<Id>/<Id>-0; the loop below loads the same texture
            // again as mood 0.
            _baseTexture = Resources.Load(gameName + "/Customers/" + _import.ReturnObjectCustomer(i).Id + "/" + _import.ReturnObjectCustomer(i).Id + "-0") as Texture2D;

            GameObject _go = Instantiate(customerMain);
            _go.GetComponent<CustomerController>().id = i;
            _go.transform.parent = customerHolder.transform;
            // Customers are placed one unit apart in a row at y -15, so customer 3 sits at (-7,
            // -15, 0).
            _go.transform.position = new Vector3(-10 + i, -15, 0);
            _go.name = "Customer-" + i;
            _go.GetComponent<CustomerController>().customerPatience = _import.ReturnObjectCustomer(i).Patience;
            _go.GetComponent<CustomerController>().generated = false;
            _go.GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
            _go.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", _baseTexture);
            // A scale of -1 on x mirrors the texture horizontally.
            _go.GetComponent<MeshRenderer>().material.mainTextureScale = new Vector2(-1f, 1f);

            // customerMoods must already hold at least three slots, since j indexes it directly;
            // mood j uses the texture <Id>-j.
            for (short j = 0; j < 3; j++)
            {
                Texture2D _customTexture = Resources.Load(gameName + "/Customers/" + _import.ReturnObjectCustomer(i).Id + "/" + _import.ReturnObjectCustomer(i).Id + "-" + j) as Texture2D;
                _mat = new Material(Shader.Find(ShaderName));
                _mat.SetTexture("_MainTex", _customTexture);
                _mat.mainTextureScale = new Vector2(-1f, 1f);

                _go.GetComponent<CustomerController>().customerMoods[j] = _mat;
            }

            Texture2D _frameTex = Resources.Load(gameName + "/Customers/frame") as Texture2D;
            Texture2D _bgTex = Resources.Load(gameName + "/Customers/patienceBar-BG") as Texture2D;
            Texture2D _fgTex = Resources.Load(gameName + "/Customers/patienceBar-FG") as Texture2D;

            // The template's children are found by position: child 0 gets the frame, child 1 the
            // bar foreground, and child 2 a LineRenderer with the bar background.
            _go.transform.GetChild(0).GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
            _go.transform.GetChild(0).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", _frameTex);

            _go.transform.GetChild(1).GetComponent<MeshRenderer>().material = new Material(Shader.Find(ShaderName));
            _go.transform.GetChild(1).GetComponent<MeshRenderer>().material.SetTexture("_MainTex", _fgTex);

            _go.transform.GetChild(2).GetComponent<LineRenderer>().material = new Material(Shader.Find("Mobile/Particles/Alpha Blended"));
            _go.transform.GetChild(2).GetComponent<LineRenderer>().material.SetTexture("_MainTex", _bgTex);
            GetComponent<MainGameController>().customers[i] = _go;
        }
    }

}

/// <summary>
/// Record of a customer's id string and patience value.
/// </summary>
public class Customer
{
    public string Id;
    public int Patience;
}
