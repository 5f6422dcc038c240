/*
 * Holds static score, last score and lives counters, and writes the score with this object's Name
 * to its tk2dTextMesh.
 */
using UnityEngine;

public class Scores : MonoBehaviour {

	tk2dTextMesh textMesh;
	static public int score =0;
	static public int lastScore =0;
	static public int lives =3;
	public string Name;
	public GUISkin customSkin;
	// Use this for initialization
	void ScoreUpdate(int s)
	{
		// Needs Start to have run, since textMesh is assigned there.
		score = s;
		textMesh.text = Name +" : "+ s.ToString();
		textMesh.Commit();
		
	}
	void Start () {
		score = 0;
		textMesh = GetComponent<tk2dTextMesh>();
	}
}
