/*
 * Resets its object's scale to one and removes every TweenScale component on it.
 */
using UnityEngine;

public class NumUI : MonoBehaviour {
	
	public void OnNumUI_Finish(){
		gameObject.transform.localScale =Vector3.one;
		if(gameObject.GetComponents<TweenScale>().Length>0){
			foreach(TweenScale ts in gameObject.GetComponents<TweenScale>()){
				Destroy(ts);
			}
		}
	}
}
