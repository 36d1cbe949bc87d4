using UnityEngine;

public class Terreno : MonoBehaviour {

	public static float velterreno;		//velocità dell' erba, tutto scorre con questa
	public static bool cambio;			//cambiata dalle frecce (transiz) ogni volta che atterrano
	public static bool y;				//orientamento delle prossime frecce
	public float velocita;				//velocità di partenza
	public Transform frecce;			//prefab delle frecce

	void Start () {
		velterreno = velocita;
		cambio = false;
	}

	void Update () {
		// durante il jetpack la velocità la tiene jetscript, dopo la morte la rallenta fino a 0
		if (Movimentotoro.PUP != 3 && !Movimentotoro.distruggere) {
			velterreno = velocita;
		}
		// una freccia alla volta, orientata secondo l' ultimo atterraggio
		if (transiz.Instance == null) {
			y = cambio;
			Instantiate (frecce);
		}
	}
}
