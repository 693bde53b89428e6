/*
 * Shows the stars earned on each career-map level when the map wakes, then calls
 * CareerMapManager's SetLevel. Each grandchild of this object is a level, with a CareerLevelSetup
 * holding its star requirement and a "ribbon" child holding the star meshes. The stars shown are
 * the saved totalStar minus that requirement, capped at three. Each level whose requirement is met
 * also rewrites the saved userLevelAdvance.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarController : MonoBehaviour
{
    private void Awake()
    {
        // Counts the levels reached so far; each reached level saves the count before it, so the
        // last reached level leaves its own zero-based position saved.
        int i = 0;
        int totalStar = PlayerPrefs.GetInt("totalStar", 0);
        for (short idx = 0; idx < transform.childCount; idx++)
        {
            for (short j = 0; j < transform.GetChild(idx).childCount; j++)
            {
                bool star = false;
                GameObject starRibbon = transform.GetChild(idx).GetChild(j).Find("ribbon").gameObject;
                int requirement = starRibbon.transform.parent.GetComponent<CareerLevelSetup>().requirementStar;
                // Example: with 20 saved stars and a requirement of 18, starLeft is 2 and two
                // stars show; a requirement of 25 gives -5 and the level is not reached.
                int starLeft = totalStar - requirement;
                int starNum = 0;
                if (starLeft > 3)
                {
                    star = true;
                    starNum = 3;
                }
                else if (starLeft == 3 && starLeft != 0)
                {
                    star = true;
                    starNum = 3;
                }
                else if (starLeft < 3 && starLeft >= 0)
                {
                    star = true;
                    starNum = starLeft;
                }
                else if (starLeft < 0)
                {
                    starNum = 0;
                    star = false;
                }
                // Levels whose requirement is not met skip both the ribbon update and the count,
                // so their star meshes keep their current state.
                if (star)
                {
                    PlayerPrefs.SetInt("userLevelAdvance", i);
                    switch (starNum)
                    {
                        case 0:
                            // Zero stars hides every child of the ribbon, not just the three named
                            // stars.
                            foreach (Transform t in starRibbon.transform)
                            {
                                t.GetComponent<MeshRenderer>().enabled = false;
                            }
                            break;
                        case 1:
                            starRibbon.transform.Find("star 1").GetComponent<MeshRenderer>().enabled = true;
                            starRibbon.transform.Find("star 2").GetComponent<MeshRenderer>().enabled = false;
                            starRibbon.transform.Find("star 3").GetComponent<MeshRenderer>().enabled = false;
                            break;
                        case 2:
                            starRibbon.transform.Find("star 1").GetComponent<MeshRenderer>().enabled = true;
                            starRibbon.transform.Find("star 2").GetComponent<MeshRenderer>().enabled = true;
                            starRibbon.transform.Find("star 3").GetComponent<MeshRenderer>().enabled = false;
                            break;
                        case 3:
                            starRibbon.transform.Find("star 1").GetComponent<MeshRenderer>().enabled = true;
                            starRibbon.transform.Find("star 2").GetComponent<MeshRenderer>().enabled = true;
                            starRibbon.transform.Find("star 3").GetComponent<MeshRenderer>().enabled = true;
                            break;
                        default:
                            Debug.LogError("Star loading problem");
                            break;
                    }
                    i += 1;
                }
            }
        }
        // SetLevel is called only after all levels are processed; if no object named
        // CareerController exists, this line throws.
        GameObject ctrl = GameObject.Find("CareerController");
        ctrl.GetComponent<CareerMapManager>().SetLevel();
    }
}
