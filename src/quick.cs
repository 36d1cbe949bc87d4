using UnityEngine;

public class quick : MonoBehaviour
{
	void OnMouseDown()//alla pressione di start
	{

		// Marks that the player has started once, then stops the menu fade before loading the game
		// scene.
		PlayerPrefs.SetInt ("firsttime",1);
		FadeoutMain.stop=true;
		Application.LoadLevel ("a");
	}
}
