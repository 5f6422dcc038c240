/*
 * Launches and tracks one thrown ball. Start adds sound channels, looks up the HUD, score and
 * Shoot components, schedules the ball's destruction and pushes it with a force and spin picked
 * from Shoot's power flags. Update lights a looping fire effect once when the score holds a fire
 * ball. Wall hits on layer 12 count the ball, play bounce sounds and, before any basket, reset the
 * score multipliers; entering the layer 11 trigger scores a basket. The shared recorded counter
 * lets only the first of basket or miss count.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Ball : MonoBehaviour {
	
	public GameObject Score;
	public Score scoreScript;
	public Transform camTrans;
	public GameObject player;
	public Shoot lanzaBolaScript;
	public GameObject fuegoBola;
	public GameObject triggerSale1;
	public GameObject triggerSale2;
	public bool anoto;
	public GameObject hud;
	public HUD hudScript;
	public bool thisBall;
	
	
	//sonidos
	public AudioClip rebote;
	public AudioClip fire;
	
	/// <summary>
	/// One AudioSource is added per channelCount in Start; index 0 carries bounce sounds and index
	/// 1 the fire loop, so channelCount must be at least 2.
	/// </summary>
	private IList<AudioSource> _channels;
	
	public AudioClip[] clips;
	public int channelCount;
	
	private int contadorRebotes;
	
	private float timerExplo;
	private int fireCounter;
	private int recorded;
	private int counted;
	
	void Awake()
	{
	}

	// Use this for initialization
	void Start () {
		
		//para los sonidos
		_channels = new List<AudioSource>();
		for(int i = 0; i < channelCount; i++)
			_channels.Add(gameObject.AddComponent<AudioSource>());
		
		hud = GameObject.FindWithTag("Hud");
		hudScript = hud.GetComponent<HUD>();
		
		Score = GameObject.FindWithTag("Score");
		scoreScript = Score.GetComponent<Score>();
		
		// The ball removes itself 5 seconds after spawning, whether or not it scored.
		Destroy(gameObject, 5);
		
		player = Camera.mainCamera.gameObject;
		lanzaBolaScript = player.GetComponent<Shoot>();
		
		camTrans = Camera.main.transform;
		
		//bolas de fuego
		if(scoreScript.fireBall)
		{		
			thisBall = true;
		}
		
		//lanzamientos
		if(lanzaBolaScript.high2){
			
			// Each flag is tested on its own, so every true flag adds its own force and torque;
			// for high2 the push is 1400 along the camera's up plus 1700 along its forward, then
			// power returns to 0.
			rigidbody.AddForce(camTrans.up * 1400 + camTrans.forward * 1700, ForceMode.Force);
			rigidbody.AddTorque(Vector3.forward * -1 * 100);
			
			lanzaBolaScript.power = 0;
			
		}
		
		if(lanzaBolaScript.high){
			
			rigidbody.AddForce(camTrans.up * 1200 + camTrans.forward * 1500, ForceMode.Force);
			rigidbody.AddTorque(Vector3.forward * -1 * 90);
			
			lanzaBolaScript.power = 0;
			
		}
		
		if(lanzaBolaScript.medium2){
			
			rigidbody.AddForce(camTrans.up * 1000 + camTrans.forward * 1400, ForceMode.Force);
			rigidbody.AddTorque(Vector3.forward * -1 * 80);
			lanzaBolaScript.power = 0;
			
		}
		
		if(lanzaBolaScript.medium){	
			
			rigidbody.AddForce(camTrans.up * 900 + camTrans.forward * 1100, ForceMode.Force);
			rigidbody.AddTorque(Vector3.forward * -1 * 70);
			lanzaBolaScript.power = 0;
			
		}
		
		if(lanzaBolaScript.low2){
			
			rigidbody.AddForce(camTrans.up * 750 + camTrans.forward * 900, ForceMode.Force);
			rigidbody.AddTorque(Vector3.forward * -1 * 50);
			lanzaBolaScript.power = 0;
			
		}
		
		if(lanzaBolaScript.low){
			
			rigidbody.AddForce(camTrans.up * 400 + camTrans.forward * 900, ForceMode.Force);
			rigidbody.AddTorque(Vector3.forward * -1 * 30);
			lanzaBolaScript.power = 0;
			
		}		

	}
	
	void Update () {
		
		
		
		if(thisBall)
		{
			// Waits 0.3 seconds of game time; timerExplo is then set to 1, so the wait never runs
			// again.
			if(timerExplo < 0.3f)
			{
				timerExplo += Time.deltaTime;
			}
			else
			{
				fireCounter++;
				// fireCounter is bumped twice here, to 2, and keeps rising on each later frame, so
				// the effect and the sound start only once.
				if(fireCounter == 1)
				{
					timerExplo = 1;
					GameObject fire = (GameObject)Instantiate(fuegoBola);
					fire.transform.parent = transform;
					fire.transform.position = this.transform.position;
					_channels[1].clip = this.fire;
					_channels[1].Play();
					_channels[1].loop = true;
										_channels[1].minDistance = 10f;
					
					fireCounter++;
					
				}
				
			}
		}
		
		
	}
	
	public void OnCollisionEnter(Collision c) {
		
		//paredes
		if (c.collider.gameObject.layer == 12)
		{
			
			//contador de balls por picarlas
			if(counted == 0)
			{
				scoreScript.CounterBalls(1);
				counted++;
			}
			else
			{
				
			}
			
			//rebotes
			contadorRebotes++;
			
			// Only the first 4 wall hits play the bounce sound.
			if(contadorRebotes <= 4)
			{
				_channels[0].clip = rebote;
				_channels[0].Play();
				_channels[0].minDistance = 7f;
			}
			else
			{
				
			}
			
			// A wall hit before any basket is a miss: multipliers and fire ball reset. recorded blocks
			// a later basket or second reset.
			if(anoto == false && recorded == 0)
			{
				scoreScript.boolx2x3 = false;
				scoreScript.counterx2 = 0;
				scoreScript.counterx3 = 0;
				
				scoreScript.fireBall = false;
				
				thisBall = false;
				
				hudScript.pasodex2ax3 = 0;
				
				recorded++;
			}
			
			
		}
		

	}
	
	

	public void OnTriggerEnter(Collider c) {
		
		// Layer 11 is the basket trigger; recorded == 0 means neither a basket nor a miss has
		// been recorded yet.
		if (c.collider.gameObject.layer == 11 && recorded == 0)
		{
			anoto = true;
			
			scoreScript.PlusBalls(1);
			
			lanzaBolaScript.PlaySound(5,0.6f);
			
			
			recorded++;
		}
	}
	
	
}
