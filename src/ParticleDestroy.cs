/*
 * Deactivates its GameObject one second after every enable, restarting the timer when re-enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParticleDestroy : MonoBehaviour {

	void OnEnable(){
		StopCoroutine ("Hide");
		StartCoroutine ("Hide");
	}

	IEnumerator Hide(){
		yield return new WaitForSeconds (1);
		gameObject.SetActive (false);
	}
}
