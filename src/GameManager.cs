using UnityEngine;
using System.Collections;

/// <summary>
/// Ends the slingshot level once the launcher has made its last launch (isInPlay 3): the launcher
/// stops, the end screen appears and isInPlay turns 4.
/// </summary>
public class GameManager : MonoBehaviour {
	
	public static GameManager Instance;
	public static string sCurrentLevel;
	
	public bool hasGameEnded;
	public GameObject gui;
	public fire launcher;
	
	private bool ending;
	
	void Awake () {
		Instance = this;
		sCurrentLevel = Application.loadedLevelName;
	}
	
	void Update () {
		if(!ending && PlayerPrefs.GetInt("isInPlay") == 3)
		{
			ending = true;
			StartCoroutine("EndGame");
		}
	}
	
	IEnumerator EndGame () {
		// Waits as long as the last ball's reset.
		yield return new WaitForSeconds(2);
		hasGameEnded = true;
		launcher.enabled = false;
		Instantiate(gui);
		PlayerPrefs.SetInt("isInPlay", 4);
	}
}
