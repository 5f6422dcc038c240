/*
 * Spawns a separate shadow object and, each frame after movement, pins it to the floor plane under
 * this object, growing it as the object nears the floor; the shadow is destroyed along with this
 * object.
 */
using UnityEngine;

public class FollowShadow : MonoBehaviour
{
	public GameObject			shadowPrefab	= null;

	public float				maxShadowHeight	= 1.0f;
	public float				maxShadowSize	= 1.0f;
	public float				BottomFloor = -38;
	
	private GameObject			shadow			= null;
	public Transform			shadowTransform = null;
	public Transform			thisTransform	= null;

	void Awake()
	{
		shadow = Instantiate(shadowPrefab) as GameObject;
		// Overrides any value set in the inspector.
		BottomFloor = -38;
		thisTransform = gameObject.transform;
		
	}

	void OnDestroy()
	{
		Destroy(shadow);
	}

	void Update()
	{
	}

	float CalculateDistanceFromGround()
	{
		// Height is measured from 6.84 above the floor, not from the floor itself.
		return thisTransform.position.y - (BottomFloor+6.84f);
	}
	
	void LateUpdate()
	{
		float distanceFromGround = CalculateDistanceFromGround();
		
		ScaleShadow(distanceFromGround);

		// set xyz position of shadow (same x and z as projectile, y at the bottom floor)
		shadow.transform.position = new Vector3(thisTransform.position.x, BottomFloor, thisTransform.position.z);
	}

	void ScaleShadow(float distanceFromGround)
	{
		float shadowSize = 2f; 
		shadowSize -= distanceFromGround/100f;
		
		// Scale is 2 minus a hundredth of the height, so 50 up gives 1.5; from 100 up the scale
		// stays as it last was.
		if(shadowSize>1)
		shadow.transform.localScale = new Vector3(shadowSize,shadowSize,shadowSize);
	}
}
