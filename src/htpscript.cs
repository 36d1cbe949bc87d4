/*
 * Clicking this object switches to the guide scene, replacing the current scene.
 */
using UnityEngine;

public class htpscript : MonoBehaviour {
	void OnMouseDown()
	{
		Application.LoadLevel ("guide");
	}
}
