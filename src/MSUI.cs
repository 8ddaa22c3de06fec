/*
 * Destroys its own object when OnMSUI_Finish is called.
 */
using UnityEngine;

public class MSUI : MonoBehaviour {
	
	public void OnMSUI_Finish(){
		Destroy(this.gameObject);
	}
}
