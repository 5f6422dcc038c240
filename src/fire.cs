/*
 * Slingshot launcher: a click on its own collider spawns a kinematic bird, dragging pulls it up to
 * DragDistance away, and release fires it opposite the drag. A two-second reset then tints the
 * Globe red, moves the launcher if a score was flagged, and reopens input. After three counted
 * launches it sets the isInPlay preference to 3.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class fire : MonoBehaviour {
	
	private bool isOnFly    = false;
	private bool hasScored  = false;
	private bool ballReseting = false;
	
	public float DragDistance = 1.4f;
	
	public GameObject Bird;
	public GameObject HelpMe;
	private GameObject BirdCreated;
	
	private Vector3 lastKnownPosition;
	private Vector3 velocity2 ;
	
	int NumberOfBirdCreated;
	bool call;
	bool canUpdateTheNumber;
	float magnitude;
	tk2dSprite globe;
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt("isInPlay",0);
		globe = GameObject.Find("Globe").GetComponent<tk2dSprite>();
		NumberOfBirdCreated = 0;
		call = false;
		canUpdateTheNumber = true;
	}
	
	void Update()
	{
		//Check how many birds have been launched
		if(NumberOfBirdCreated == 3)
		{
			PlayerPrefs.SetInt("isInPlay",3);
		}
		
		if(!GameManager.Instance.hasGameEnded)
		{
			if(!ballReseting)
			{
			bool isHolding = Input.GetButton("Fire1");
			// isOnFly is true while a bird is being dragged, not while it flies.
			if(!isOnFly)
			{
				if(isHolding)
				{
					
					
					if(HelpMe.active)
					{
						HelpMe.SetActiveRecursively(false);
					}
					
					if(canUpdateTheNumber)
					{
						call = true;
					}


					
					Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					RaycastHit hit;
					if (collider.Raycast(ray,out hit, 1000.0f))
					{
						isOnFly = true;
						
						if(null != BirdCreated)
						{
							// Retagging takes the previous bird out of the camera's Shot search.
							BirdCreated.tag = "OldShot";
						}
						BirdCreated = Instantiate(Bird, transform.position, Quaternion.identity) as GameObject; 
						// Being kinematic and ignoring the launcher's collider, the bird can be
						// placed by hand over the launcher without physics pushing it.
						Physics.IgnoreCollision(BirdCreated.collider, collider);
						BirdCreated.rigidbody.isKinematic = true;
					}
					else if(null != BirdCreated)
					{
						// A press that misses the launcher also retires the current bird.
						BirdCreated.tag = "OldShot";
                        BirdCreated = null;
					}
				}
			}
			else
			{
				
				if(isHolding)
				{
					
					Vector3 topLeft = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0));
					// The depth is minus the z of the zero-depth screen corner, which places the
					// point on world z 0 when the camera sits on negative z facing +z.
					lastKnownPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -topLeft.z));
					
					Vector3 distanceVector = transform.position - lastKnownPosition;
					distanceVector.Normalize();
					
					// Clamped pull: with DragDistance 1.4 and the pointer 3 units away, the bird
					// sits 1.4 from the launcher toward the pointer.
					magnitude = Mathf.Min(Vector3.Distance(transform.position, lastKnownPosition), DragDistance);
					
					BirdCreated.transform.position = transform.position + (distanceVector * -magnitude);
				}
				else
				{
					Vector3 distanceVector = transform.position - lastKnownPosition;
					BirdCreated.transform.position = transform.position;
					BirdCreated.rigidbody.isKinematic = false;
					
					distanceVector.Normalize();
					// Fires the bird back through the launcher; a full 1.4 pull gives a speed of
					// 11.2.
					BirdCreated.rigidbody.velocity = distanceVector * 8 * magnitude;
					isOnFly = false;
					BirdCreated.tag = "Shot";
					
					if(call)
					{
						
						canUpdateTheNumber = false;
						NumberOfBirdCreated++;
						canUpdateTheNumber = true;
					}
					
					// Blocks all input until ResetBall clears it.
					ballReseting = true; 
					StartCoroutine("ResetBall");
				}
			}
		}
		}
	}
	
	private void HasScored()
	{
		// Only sets the flag; ResetBall reads and clears it after its wait.
		hasScored = true;
	}
	
	IEnumerator ResetBall()
	{
		globe.color = Color.red;
		yield return new WaitForSeconds(2);
		if(hasScored)
		{
			hasScored = false;
			ResetTheBall();
		}
		globe.color = Color.green;
			globe.color = new Color(globe.color.r,globe.color.g,globe.color.b,0.4f);
		ballReseting = false;
	}
	
	private void ResetTheBall()
	{
		float xPosition = Random.Range(1.8f ,7.5f);
		float yPosition = Random.Range(0.0f,2.5f);
		// Random.Range(0,2) returns 0 or 1, so half the spots fall below the centre line.
		if(Random.Range(0,2)==1)
			yPosition*=-1;
		
		
		if(GameManager.sCurrentLevel == "level 2")
		{
			// Nearly every x from 1.8–7.5 passes this test, so level 2 pushes x away from 3.5: 2.0
			// becomes 0.5 and 4.0 becomes 5.5.
			if(xPosition>1.5 && xPosition <7.5)
			{
				if(xPosition<3.5)xPosition-=1.5f;
				else
					xPosition+=1.5f;
			}
		}
		gameObject.transform.localPosition = new Vector3(xPosition,yPosition,0.33f);
	}
}
