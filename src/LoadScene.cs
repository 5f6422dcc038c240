using UnityEngine;

public class LoadScene : MonoBehaviour {

	public string 	SceneName 	= string.Empty;
	public bool		loadUrl		= false;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// When loadUrl is set, SceneName is opened as a URL instead.
	/// </summary>
	void OnSendMessage()
	{
		if(loadUrl){
			Application.OpenURL(SceneName);
		}
		else{
			Application.LoadLevel(SceneName);
		}
	}
}
