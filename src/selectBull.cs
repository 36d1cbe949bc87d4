using UnityEngine;

public class selectBull : MonoBehaviour {
	/// <summary>
	/// Touching this object opens the bull selection scene.
	/// </summary>
	void OnMouseDown()
	{//apro la pagina in cui si sceglie il toro
		Application.LoadLevel ("SELECTB");

	}
}
