/*
 * Checks a particle effect every half second and, once it and its child systems have stopped,
 * deactivates the object if OnlyDeactivate is set and destroys it otherwise.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
    public bool OnlyDeactivate;
	
	void OnEnable()
    {
        // This runs on every enable, so a reused effect starts checking again.
        StartCoroutine("CheckIfAlive");
    }

    IEnumerator CheckIfAlive ()
    {
        while(true) {
            yield return new WaitForSeconds(0.5f);
            if(!particleSystem.IsAlive(true))
            {
                if(OnlyDeactivate)
                {
                    gameObject.SetActive(false);
                }
                else
                    GameObject.Destroy(gameObject);
                break;
            }
        }
    }
}
