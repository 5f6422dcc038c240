/*
 * Finds HOOP1 on start; Wobble shakes the board and that hoop together for two seconds, the hoop
 * twice as far in y.
 */
using UnityEngine;

public class WobbleBackBoard : MonoBehaviour {

GameObject hoop;

	// Use this for initialization
	void Start () {
		hoop = GameObject.Find("HOOP1");
	}
	
	public void Wobble(){
		iTween.PunchPosition(gameObject,iTween.Hash("z",1.0f,"y",1.0f,"time",2.0f));
		iTween.PunchPosition(hoop,iTween.Hash("z",1.0f,"y",2.0f,"time",2.0f));
	}
}
