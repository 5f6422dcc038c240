/*
 * Fades this object's tk2dTextMesh in over fadeTime seconds on start and then always straight back
 * out, committing the mesh after every colour change so each frame shows it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FadeTextMesh : MonoBehaviour {
	tk2dTextMesh textMesh;
	public float fadeTime = 1.0f;
	// Use this for initialization
	void Start () {
		textMesh = gameObject.GetComponent<tk2dTextMesh>();
		DoFadeIn();
	}
	
	public void DoFadeIn()
	{
		StartCoroutine("FadeIn", fadeTime);
	}
	
	public void DoFadeOut()
	{
		StartCoroutine("FadeOut", fadeTime);
	}
	IEnumerator FadeIn(float time)
	{
			float originalTime = time;
		while(time>=0)
		{
			time-=Time.deltaTime;
			// The lerp factor time/originalTime falls from 1 to 0, so alpha rises from 0 to 1;
			// with fadeTime 1, after 0.25 s the factor is 0.75 and alpha is 0.25.
			textMesh.color = Color.Lerp(new Color(textMesh.color.r, textMesh.color.g, textMesh.color.b, 1), new Color(textMesh.color.r, textMesh.color.g, textMesh.color.b, 0), time/originalTime);
			textMesh.Commit();
			yield return null;
		}
		
		StartCoroutine("FadeOut", fadeTime);
	}
	
	IEnumerator FadeOut(float time)
	{
		float originalTime = time;
		while(time>=0)
		{
			time-=Time.deltaTime;
// Forces the colour to white while alpha drops from 1 to 0.
textMesh.color = Color.Lerp(new Color(1, 1, 1, 0),new Color(1, 1, 1, 1), time/originalTime);
			textMesh.Commit();
			yield return null;
		}
	}
}
