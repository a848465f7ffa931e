/*
 * Plays the assigned clip once through GameEngine.SFX on click, only while Global.isBGM is true.
 */
using UnityEngine;

public class ButtonSound : MonoBehaviour {

	public AudioClip sound;
	
	void OnClick(){
		if (Global.isBGM==true){
			GameEngine.SFX.PlayOneShot(sound);
		}
	}
}
