/*
 * Update spends timerToStart, then gameTime, by Time.deltaTime, and OnGUI picks one of three
 * screens (countdown, play or Game Over) from the same flags. Points, balls and the x2 flag come
 * from the Score found by tag in Start, and Score writes pasodex2ax3 here when the streak steps to
 * x3.
 */
using UnityEngine;

/// <summary>
/// Counts down to the start, then the game time to game over, and draws time, points, balls and
/// the multiplier.
/// </summary>
public class HUD : MonoBehaviour {
	
	public float timerToStart = 3;
	public float gameTime = 60;
	
	public bool showTimerToStart;
	public bool GameStarted;
	public bool gameOver;
	
	// 1 once the streak has stepped from x2 to x3.
	public int pasodex2ax3;
	
	public GUISkin skin;
	private Score scoreScript;
	
	void Start () {
		showTimerToStart = true;
		scoreScript = GameObject.FindWithTag("Score").GetComponent<Score>();
	}
	
	void Update () {
		
		if(showTimerToStart)
		{
			timerToStart -= Time.deltaTime;
			if(timerToStart <= 0)
			{
				showTimerToStart = false;
				GameStarted = true;
			}
		}
		else if(!gameOver)
		{
			gameTime -= Time.deltaTime;
			if(gameTime <= 0)
			{
				gameTime = 0;
				gameOver = true;
			}
		}
	}
	
	void OnGUI () {
		
		if(showTimerToStart)
		{
			// OnGUI follows Update, which ends the countdown at 0 or below, so CeilToInt shows 3
			// for 2.95, 1 for 0.05 and never 0.
			GUI.Label(new Rect(Screen.width/2, Screen.height/2, 100, 100), Mathf.CeilToInt(timerToStart).ToString(), skin.label);
		}
		else if(!gameOver)
		{
			GUI.Label(new Rect(20, 20, 200, 50), "Time: " + Mathf.CeilToInt(gameTime), skin.label);
			GUI.Label(new Rect(20, 60, 200, 50), "Points: " + scoreScript.points, skin.label);
			GUI.Label(new Rect(20, 100, 200, 50), "Balls: " + scoreScript.balls, skin.label);
			
			// Both flags can be set at x3, so x3 is tested first.
			if(pasodex2ax3 == 1)
				GUI.Label(new Rect(20, 140, 200, 50), "x3", skin.label);
			else if(scoreScript.boolx2x3)
				GUI.Label(new Rect(20, 140, 200, 50), "x2", skin.label);
		}
		else
		{
			GUI.Label(new Rect(Screen.width/2 - 100, Screen.height/2, 200, 50), "Game Over", skin.label);
			GUI.Label(new Rect(Screen.width/2 - 100, Screen.height/2 + 50, 200, 50), "Points: " + scoreScript.points, skin.label);
		}
	}
}
