using UnityEngine;

public class Movimentotoro : MonoBehaviour {

	public static int selectbull;		//toro scelto (PlayerPrefs "S", 0 e 1 sono il primo toro)
	public static int vitatoro;			//salute del toro
	public static int SP;				//SP della corsa
	public static int PUP;				//power-up in corso: 1 corno, 2 pepe, 3 jetpack, 4 occhiali, 0 nessuno
	public static bool distruggere;		//true quando la corsa è finita
	// salute piena di ogni toro: Barrasalute la moltiplica per un fattore, così le barre piene sono lunghe uguali
	private int[] salute = {100, 100, 80, 120, 163, 180, 200};
	// le tre corsie, le stesse degli ostacoli di CreatoreGrandi
	private float[] corsiay = {-3.36f, -1.3f, 0.82f};
	private float[] corsiaz = {0.9f, 1f, 1.1f};
	private int corsia;

	void Start () {
		selectbull = PlayerPrefs.GetInt ("S");
		vitatoro = salute [selectbull];
		SP = 0;
		PUP = 0;
		distruggere = false;
		corsia = 1;
		transform.position = new Vector3 (transform.position.x, corsiay [corsia], corsiaz [corsia]);
	}

	void Update () {
		if (distruggere) {
			return;
		}
		// alla prima volta senza salute la corsa finisce: gli SP vanno nel totale e appare il game over
		if (vitatoro <= 0) {
			distruggere = true;
			PlayerPrefs.SetInt ("SPoints", PlayerPrefs.GetInt ("SPoints") + SP);
			ApparizioneMOrte.crea = true;
			return;
		}
		//uno swipe sposta il toro di una corsia, mai fuori dalle tre
		if (SWmouse.spost == 1 && corsia < 2) {
			corsia++;
		}
		if (SWmouse.spost == -1 && corsia > 0) {
			corsia--;
		}
		SWmouse.spost = 0;
		transform.position = new Vector3 (transform.position.x, corsiay [corsia], corsiaz [corsia]);
	}
}
