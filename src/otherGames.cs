using UnityEngine;

public class otherGames : MonoBehaviour {
	/// <summary>
	/// Opens the store page listing the developer's other games.
	/// </summary>
	void OnMouseDown()//apre il market sulla pagina degli altri giochi
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Torterel%20Studios&hl=it");
	}
}
