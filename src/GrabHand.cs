using System.Collections;
using UnityEngine;

/// <summary>
/// A melee strike (lightning, lantern or anchor). Enemy sets bHit when it lands. A strike that ends
/// without a hit costs AttackCost, as a missed grab costs GrabCost: not in Fever, not in practice.
/// </summary>
public class GrabHand : MonoBehaviour {

	public bool bHit;

	// Seconds a strike stays out.
	float strikeTime = 0.2f;

	void OnEnable () {
		bHit = false;
		StartCoroutine("Strike");
	}

	IEnumerator Strike () {
		yield return new WaitForSeconds(strikeTime);
		if (!bHit && GameEngine.gameType == GameType.ARCADE)
			GameObject.Find("GameEngine").GetComponent<GameEngine>().MinusMana(GameEngine.AttackCost);
		gameObject.SetActive(false);
	}
}
