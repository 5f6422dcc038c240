// Stand-in for Standard Assets' MouseLook: only the sensitivities that the options screen steps;
// turning the view is not simulated.
using UnityEngine;

public class MouseLook : MonoBehaviour
{
	public float sensitivityX, sensitivityY;
}
