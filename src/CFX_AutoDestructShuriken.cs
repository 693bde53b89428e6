using System.Collections;
using UnityEngine;

/// <summary>Destroys a particle gameobject when its particle system is no longer alive.</summary>
[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
    // If true, deactivate the GO when particle life is over instead of destroying it.
    // Be careful with GO pooling and keeping references!
    public bool OnlyDeactivate;
	
	/// <summary>Checks periodically if our particle system is alive so we can kill its gameobject.</summary>
    private void OnEnable()
    {
        // Started again on every enable, so a pooled object that is reactivated starts checking
        // again.
        StartCoroutine("CheckIfAlive");
    }
    private IEnumerator CheckIfAlive ()
    {
        ParticleSystem ps = this.GetComponent<ParticleSystem>();

        while(ps!=null)
        {
            // Checks every half second, so the object can outlive its particles by up to 0.5 s.
            yield return new WaitForSeconds(0.5f);

            // Passing true includes child systems, so it waits until every child has finished.
            if (!ps.IsAlive(true))
            {
                if(OnlyDeactivate)
                {
                    this.gameObject.SetActive(false);
                }
                else
                    GameObject.Destroy(this.gameObject);
                    
                break;
            }
        }
    }    
}
