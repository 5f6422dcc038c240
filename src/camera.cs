/*
 * Moves the camera along x between firePosition and endPoint: it follows the object tagged Shot,
 * or, once 2.2 s have passed since start with no shot, glides back to the fire point; when the
 * isInPlay preference is 4 it parents the gui clone to itself instead.
 */
using UnityEngine;
public class camera : MonoBehaviour {
	public Vector3 firePosition;
	public Vector3 endPoint;
	private Transform guiClone;

	void Start () {
		
		endPoint = new Vector3(21,0,0);
		firePosition = new Vector3(-31,0,0);
		transform.position = new Vector3(endPoint.x,transform.position.y,transform.position.z);
		startTime = Time.time;
	}
	private Vector3 middle(float x) {
		float t = (endPoint.x-firePosition.x)/(endPoint.x-firePosition.x);
		
		return new Vector3(t+firePosition.x,transform.position.y);
		
	}

	float startTime;
	void Update ()
	{
		if(PlayerPrefs.GetInt("isInPlay")!=4)
		{
		GameObject go = GameObject.FindWithTag("Shot");
		if(null != go)
		{
			// Follow bullet
			float newX = Mathf.Max(go.transform.position.x, firePosition.x);
			// Clamped to -31..21, so a shot at x 30 holds the camera at 21.
			newX = Mathf.Min(newX, endPoint.x);
			transform.position = new Vector3(newX, transform.position.y, transform.position.z);   
		}
		else if(Time.time - startTime > 2.2f)
		{
			if(gameObject.transform.position.x > firePosition.x)
			{
				float d = gameObject.transform.position.x-firePosition.x;
				
								// Moves 2% of the remaining gap each frame, so from 21 the first
								// step is 1.04 and the steps shrink as it nears -31.
								float newX = gameObject.transform.position.x-0.02f*d;
				transform.position = new Vector3(newX,transform.position.y,transform.position.z);

			}
		}
		}
		else
		{
			guiClone = GameObject.Find("gui(Clone)").transform;
			guiClone.parent = this.transform;
		}
	}
}
