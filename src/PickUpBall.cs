/*
 * Lets the player take the ball: once the game starts it refetches the Shoot component every
 * frame, and an object on layer 10 entering the trigger destroys Bola if no ball is held.
 */
using UnityEngine;

public class PickUpBall : MonoBehaviour {
	
	public GameObject player; 
	public Shoot lanzaScript;
	
	public GameObject hud;
	public HUD hudScript;
	public GameObject Bola;
	
	void Start(){
		
		hudScript = hud.GetComponent<HUD>();
		
		
	}
	
	void Update(){
		
		if(hudScript.GameStarted)
		{
			player = GameObject.FindWithTag("Player");
			lanzaScript = Camera.mainCamera.GetComponent<Shoot>();
			
			
			
		}
		
		
	}
	
	void OnTriggerEnter(Collider c){
		
		if(c.collider.gameObject.layer == 10 && lanzaScript != null)
		{
			
			if(!lanzaScript.inHand)
			{

				Destroy(Bola);
				lanzaScript.inHand = true;
			}
			
			
		}
		
		
	}
	
	
}
