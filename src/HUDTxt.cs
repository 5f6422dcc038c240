/*
 * Shows a score or lives label on a tk2dTextMesh, reading the static counters on Scores rather
 * than its own static fields, and can flash a message through the fade component on the same
 * object.
 */
using UnityEngine;

public class HUDTxt : MonoBehaviour {
	
	tk2dTextMesh textMesh;
	
	static public int score =0;
	static public int lastScore =0;
	int scoreInLastPass = 0;
	static public int lives =3;
	
	public enum LabelName
	{
	score,lives,bestScore,infoPopUp
	}
	
	public LabelName labelName;
	// Use this for initialization
	void Start () {
		textMesh = GetComponent<tk2dTextMesh>();
		// bestScore and infoPopUp have no case here, so their text stays as authored but is still
		// committed.
		switch(labelName)
		{
	  	case LabelName.score:
			textMesh.text = "SCORE: "+Scores.score.ToString();
			break;
		case LabelName.lives:
			textMesh.text = "LIVES: "+Scores.lives.ToString();
			break; 
		}
		textMesh.Commit();
	}
	
	public void ShowInfo(string info)
	{
		SendMessage("DoFadeIn");
		textMesh.text = info;
		textMesh.Commit();
	}

	
	public void ChangeScore()
	{
		switch(labelName)
		{
		case LabelName.score:
			textMesh.text = "SCORE: "+Scores.score.ToString();
			break;
		case LabelName.lives:
			textMesh.text = "LIVES: "+Scores.lives.ToString();
			break;
		case LabelName.infoPopUp:
			textMesh.text = "+: "+Scores.lives.ToString();
			break;
		}
		textMesh.Commit();
	}
	
	void Update()
	{
		
	}
}
