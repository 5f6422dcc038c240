/*
 * Opens a pause options screen with the O key. Update flips inOpciones and forces it off during
 * the start countdown or after game over. OnGUI then applies that state on every GUI call. While
 * the screen is open it disables shooting and both mouse-look components, sets time scale to 0,
 * pauses audio, frees the cursor and draws the sensitivity and sound buttons. While it is closed
 * it restores all of these and mutes through AudioListener.volume when sinSonido is set.
 */
using UnityEngine;

public class Options : MonoBehaviour {
	
	//escena
	public GameObject hud;
	public HUD hudScript;
	
	private Shoot lanzaScript;
	
	public MouseLook mouseXSens;
	public MouseLook mouseYSens;
	
	public bool inOpciones;
	public bool sinSonido;
	
	public GameObject player;
	public Texture2D opcionesFondo;
	
	//estilos
	public GUISkin skin;
	public GUISkin skinRed;
	public GUISkin skinArial;
	public GUISkin InvisibleBoton;
	
	private string sensibilidadStr;
	
	void Start(){
		
		hud = GameObject.FindWithTag("Hud");
		hudScript = hud.GetComponent<HUD>();
		
		// Horizontal sensitivity is read from the player's MouseLook and vertical sensitivity from
		// this object's own MouseLook.
		mouseXSens = player.GetComponent<MouseLook>();
		mouseYSens = gameObject.GetComponent<MouseLook>();
		
		inOpciones = false;
		
		lanzaScript = gameObject.GetComponent<Shoot>();
		
		Time.timeScale = 1;
		
		sinSonido = false;
		AudioListener.pause = false;
		
		AudioListener.volume = 1;
		
	}
	
	void Update(){
		
		if(!hudScript.gameOver)
		{
			
			if(!hudScript.showTimerToStart)
			{
				if(Input.GetKeyDown(KeyCode.O))
				{
					inOpciones =! inOpciones;
				}
			}
			else
			{
				inOpciones = false;
			}
		}
		else
		{
			inOpciones = false;
		}

		
		
	}
	
	void OnGUI(){
		
		
		if(!hudScript.gameOver)
		{

			
			if(inOpciones)
			{
				
				sensibilidadStr = mouseXSens.sensitivityX.ToString();
				
				lanzaScript.enabled = false;
				
				Time.timeScale = 0;
				AudioListener.pause = true;
				mouseXSens.enabled = false;
				mouseYSens.enabled = false;
				
				Screen.showCursor = true;
				Screen.lockCursor = false;
			
				GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), opcionesFondo);
				
				// Shifts the label 5 pixels left for 10, the only two-digit value the clamps below
				// allow.
				if(mouseXSens.sensitivityX == 10)
				{
					//numero que define la sensibilidad
					GUI.Label(new Rect(385, 307, 500, 100), sensibilidadStr, skin.label);
				}
				else
				{
					//numero que define la sensibilidad
					GUI.Label(new Rect(390, 307, 500, 100), sensibilidadStr, skin.label);
				}
				
				//boton RED
				
				//mas sens
				if(GUI.Button(new Rect(635, 222,16,16), "", skinRed.button)){
					mouseXSens.sensitivityX++;
					mouseYSens.sensitivityY++;
					
					// Only the X value is checked; at 10 a press makes 11, and both values are set
					// back to 10.
					if(mouseXSens.sensitivityX >= 10)
					{
						mouseXSens.sensitivityX = 10;
						mouseYSens.sensitivityY = 10;
					}
					
				}
				
				//boton ARIAL
				
				//menos sens
				if(GUI.Button(new Rect(580, 222,16,16), "", skinArial.button)){
					mouseXSens.sensitivityX--;
					mouseYSens.sensitivityY--;
					
					if(mouseXSens.sensitivityX <= 1)
					{
						mouseXSens.sensitivityX = 1;
						mouseYSens.sensitivityY = 1;
					}
					
				}
				
				//boton ON-OFF SOUND  ON-OFF
				if(GUI.Button(new Rect(580, 275,16,16), "", skinArial.button)){
					sinSonido = !sinSonido;
				}
				
				//boton RED
				
				if(GUI.Button(new Rect(635, 275,16,16), "", skinRed.button)){
					sinSonido = !sinSonido;
				}
				
				if(!sinSonido)
				{
					//sonido
					GUI.Label(new Rect(387, 360, 500, 100), "si", skin.label);
				}
				else
				{
					//sonido
					GUI.Label(new Rect(387, 360, 500, 100), "no", skin.label);
				}
				
				
				//atras
				if(GUI.Button(new Rect(450, 330, 300, 50), "Back To Game(o)", InvisibleBoton.button))
				{
					inOpciones =! inOpciones;
				}
			}
			else
			{
				
				
				
				// This branch runs on every GUI call while the menu is closed, so the volume
				// follows sinSonido right after Back or O.
				if (!sinSonido)
				{
					AudioListener.pause = false;
					AudioListener.volume = 1;
				
				}
				else
				{
					AudioListener.volume = 0;
				}
				
				lanzaScript.enabled = true;
			
			
				Time.timeScale = 1;
			
				Screen.showCursor = false;
				Screen.lockCursor = true;
				
				mouseXSens.enabled = true;
				mouseYSens.enabled = true;
				
			}
			
		}
		else
		{
			
		}

	}
	
	
	
	
}
