// Stand-in for the 2D Toolkit's text mesh and sprite renderers: they hold what the scripts set;
// there is no mesh for Commit to build.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;

	public void Commit() { }
}

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
}
