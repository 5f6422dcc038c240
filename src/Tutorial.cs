/*
 * Waits one second, then moves the hand object by (0.1, -1) over two seconds with iTween, looping
 * back and forth for a flick or running once for a drag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Tutorial : MonoBehaviour {

public GameObject hand;
public bool drag;

	IEnumerator Start () {
		yield return new WaitForSeconds(1);
		if(drag)
		{
			DragAnimation();
		}
		else
		{
			FlickAnimation();
		}
	}
	
	void OnDisable()
	{
		// With no arguments this stops every running iTween, not just the hand's.
		iTween.Stop();
	}
	
	public void FlickAnimation(){
		iTween.MoveAdd(hand,iTween.Hash("x",0.1f,"y",-1,"time",2,"looptype",iTween.LoopType.pingPong,"easetype",iTween.EaseType.linear));
	}
	
	public void DragAnimation(){
		iTween.MoveAdd(hand,iTween.Hash("x",0.1f,"y",-1,"time",2,"looptype",iTween.LoopType.none,"easetype",iTween.EaseType.linear));
	}

}
