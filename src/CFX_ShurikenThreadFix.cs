using System.Collections;
using UnityEngine;

/// <summary>There is a (fairly rare) bug with Unity's shuriken particle system which seems to bug out once in a while.
/// Deactivating / Reactivating the gameobject fixes this, which cannot be done on enable because the init code has not been called yet there.
/// So we wait one frame instead ^^</summary>
public class CFX_ShurikenThreadFix : MonoBehaviour
{
    ParticleSystem[] systems;
	
	void OnEnable()
    {
        // Collected on each enable, so child systems added later are picked up on the next enable.
        systems = this.GetComponentsInChildren<ParticleSystem>();

        foreach(ParticleSystem ps in systems)
        {
            // Stopped and cleared, children included, so nothing shows during the one-frame wait.
            ps.Stop(true);
            ps.Clear(true);
        }
        
        StartCoroutine("WaitFrame");
    }
    
    IEnumerator WaitFrame()
    {
        // Waits exactly one frame before restarting every system.
        yield return null;
        
        foreach(ParticleSystem ps in systems)
        {
            ps.Play(true);
        }
    }
}
