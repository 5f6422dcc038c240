using UnityEngine;

/// <summary>
/// Flags whether an object on layer 10 is inside this trigger area: doble while inside, triple
/// otherwise.
/// </summary>
public class Limitation : MonoBehaviour {

	public bool doble;
	public bool triple;
	
	// Use this for initialization
	void Start () {
		
		// Triple is the default until a layer 10 object enters.
		triple = true;
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	
	


	void OnTriggerStay(Collider c) {

		if (c.collider.gameObject.layer == 10)
		{
			doble = true;
			triple = false;
		}
	}
	
	void OnTriggerExit(Collider d) {
		
		if (d.collider.gameObject.layer == 10)
		{
			doble = false;
			triple = true;
		}
	}
}
