/*
 * Replays the fade tween from its start each time the object is enabled, and the position tween
 * too unless the object is named Label_Gold(Clone); Hide deactivates the object.
 */
using UnityEngine;

public class DestroyLabel : MonoBehaviour {

	void OnEnable () {
		GetComponent<TweenAlpha>().ResetToBeginning();
		GetComponent<TweenAlpha>().enabled = true;
		
		if(gameObject.name!="Label_Gold(Clone)"){
			GetComponent<TweenPosition>().ResetToBeginning();
			GetComponent<TweenPosition>().enabled = true;
		}
	}
	
	public void Hide(){
		gameObject.SetActive(false);
	}
}
