using UnityEngine;

public class resppunti : MonoBehaviour {
	float Timer = 4.3f;
	public static float punti;
	void Start()
	{//resetto la y e mantengo la X di partenza
		// Keeps the starting x and places the counter at y 0, z 0.
		transform.position= new Vector3 (transform.localPosition.x,0,0);
	}
	void Update()
	{//inizio dopo una pausa e poi mi muovo nel tempo in base alla velocità dell' erba
		Timer-=Time.deltaTime;
		// Waits about 4.3 s, roughly the 3.3 s countdown plus a second.
		if (Timer < 0) {
			transform.Translate(0,-Terreno.velterreno*4 * Time.deltaTime, 0);
			// Moves down at four times the ground speed, so the score grows at 4 per unit of
			// ground speed per second.
			punti =- transform.localPosition.y; //distanza percorsa fin ora
		
		}
	}
}
