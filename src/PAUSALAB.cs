using UnityEngine;

public class PAUSALAB : MonoBehaviour {

	public static bool pvis;			//true mentre si gioca, false in pausa
	public Transform resume;			//gui butt "resume"
	public Transform indietro;			//gui butt indietro, tag "Respawn"

	void Start () {
		pvis = true;
	}

	void Update () {
		//tolta la pausa il gioco riparte
		if (pvis) {
			// While playing, the scale is forced back to 1 every frame, so resuming only needs
			// pvis set.
			Time.timeScale = 1;
		}
	}

	void OnMouseDown () {
		if (pvis) {
			pvis = false;
			Time.timeScale = 0;
			Instantiate (resume);
			Instantiate (indietro);
		}
	}
}
