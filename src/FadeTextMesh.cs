using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FadeTextMesh : MonoBehaviour {
	tk2dTextMesh sprite;
	public float fadeTime = 1.0f;
	// Use this for initialization
	void Start () {
		sprite = gameObject.GetComponent<tk2dTextMesh>();
		DoFadeIn();
	}
	
	public void DoFadeIn()
	{
		// Starts a fade-in that chains into a fade-out, so the label shows once and then
		// disappears.
		StartCoroutine("FadeIn", (float)fadeTime);
	}
	
	public void DoFadeOut()
	{
		StartCoroutine("FadeOut", (float)fadeTime);
	}
	IEnumerator FadeIn(float time)
	{
			float originalTime = time;
		while(time>=0)
		{
			time-=Time.deltaTime;
			// t runs from 1 down to 0, so alpha rises from 0 to 1. Color.Lerp clamps t, so a
			// negative final time still ends at full alpha.
			sprite.color = Color.Lerp(new Color(sprite.color.r, sprite.color.g, sprite.color.b, 1), new Color(sprite.color.r, sprite.color.g, sprite.color.b, 0), time/originalTime);
			sprite.Commit();
			yield return null;
		}
		
		StartCoroutine("FadeOut", (float)fadeTime);
	}
	
	IEnumerator FadeOut(float time)
	{
		float originalTime = time;
		while(time>=0)
		{
			time-=Time.deltaTime;
// Alpha falls from 1 to 0, and the colour is forced to white.
sprite.color = Color.Lerp(new Color(1, 1, 1, 0),new Color(1, 1, 1, 1), time/originalTime);
			sprite.Commit();
			yield return null;
		}
	}
}
