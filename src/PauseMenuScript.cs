/*
 * Draws a pause panel with Resume and Main Menu buttons on every GUI pass while this component is
 * enabled.
 */
using UnityEngine;

public class PauseMenuScript : MonoBehaviour {


	public GUISkin newSkin;
	public Texture2D logoTexture;
	private void thePauseMenu(){	
		
		GUI.BeginGroup(new Rect(Screen.width/2 - 150, 50, 300, 250));
		GUI.Box (new Rect (0, 0, 300, 250), "");
		GUI.Label(new Rect(25, 10, 300, 68), logoTexture);

		
		
		if (GUI.Button (new Rect (55, 100, 180, 40), "Resume")) {
			// timeScale persists, so it is restored first; disabling this component stops OnGUI
			// and so hides the menu.
			Time.timeScale = 1;
			GetComponent<PauseMenuScript>().enabled = false;
		}
		if(GUI.Button (new Rect (55, 150, 180, 40), "Main Menu")){
			Time.timeScale = 1;
			Application.LoadLevel("Menu");
		}
		
		GUI.EndGroup();
	}
	void OnGUI(){
		// resize the gui's with different screen resolutions
		float scale = Screen.width / 480.0f;
		// Layout numbers assume a 480-pixel-wide screen; at 960 wide the scale is 2.
		GUI.matrix = Matrix4x4.Scale(new Vector3(scale, scale, scale));
		// Draw the skin attached to this script 
		GUI.skin = newSkin;
		Screen.showCursor = true;
		thePauseMenu();
	}
}
