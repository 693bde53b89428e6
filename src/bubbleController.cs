/*
 * A speech bubble that trails a customer, shows one of three moods by angryLevel, and destroys
 * itself 1.1 seconds after being created.
 */
using UnityEngine;

public class bubbleController : MonoBehaviour
{
    public void ChangeState()
    {
        Debug.Log("angry: " + angryLevel);
        // Only 0, 1 and 2 select a child; the default -1 or any other level leaves all children as
        // they are.
        if (angryLevel == 0)
        {
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(false);
            transform.GetChild(2).gameObject.SetActive(false);
        }

        else if (angryLevel == 1)
        {
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(true);
            transform.GetChild(2).gameObject.SetActive(false);
        }
        else if (angryLevel == 2)
        {
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(false);
            transform.GetChild(2).gameObject.SetActive(true);
        }
    }

    void Awake()
    {
     StartCoroutine(WaitForDestroy());

    }

    // Update is called once per frame
    void Update()
    {
        if (customer != null)
        {
            // Keeps a fixed offset from the customer each frame; with no customer set, the bubble
            // stays where it is.
            transform.position = new Vector3(customer.position.x - 0.618224f, customer.position.y + 0.997317f, customer.position.z);
        }
    }

    System.Collections.IEnumerator WaitForDestroy()
    {
        yield return new WaitForSeconds(1.1f);
       Destroy(this.gameObject);
    }
    public Transform customer;
    public int angryLevel = -1;

}
