using UnityEngine;

public class SWmouse : MonoBehaviour {

	public static int spost;			//swipe non ancora usato: 1 su, -1 giù, 0 nessuno
	public float distanza = 40;			//pixel che fanno uno swipe
	private Vector3 inizio;

	void Update () {
		//il tocco arriva come il mouse
		if (Input.GetMouseButtonDown (0)) {
			inizio = Input.mousePosition;
		}
		if (Input.GetMouseButtonUp (0)) {
			// Only vertical travel beyond distanza counts; a shorter swipe leaves spost as it was.
			if (Input.mousePosition.y - inizio.y > distanza) {
				spost = 1;
			}
			if (Input.mousePosition.y - inizio.y < -distanza) {
				spost = -1;
			}
		}
	}
}
