/*
 * Handles a pickup touching things. Stray pickups are removed, and the player taking one sets
 * Movimentotoro.PUP to 1 for corno, 2 for pepe, 3 for jetpack or 4 for occhiale, each only while
 * no power-up is active.
 */
using UnityEngine;

public class GestorePU : MonoBehaviour {
	public static bool act; 
	// Use this for initialization
	void Start () {
		act = false;
	}
	void OnCollisionEnter2D (Collision2D other) 
	{ 
		if (other.gameObject.tag == "invuln" || other.gameObject.tag == "primo"|| other.gameObject.tag == "secondo"||other.gameObject.tag == "terzo"||other.gameObject.tag == "quarto"||other.gameObject.tag == "terreno"){Destroy (this.gameObject);}
		// && binds tighter than ||, so this removes the pickup on "invuln" contact, or on player
		// contact while a power-up is running.
		if (other.gameObject.tag == "invuln"||other.gameObject.tag == "Player" && Movimentotoro.PUP!=0) {
			Destroy (this.gameObject);
		}
		if (other.gameObject.tag == "Player" && this.gameObject.tag == "pepe") {
			if (Movimentotoro.PUP != 0) {
				Destroy (this.gameObject);
			} else {
				Movimentotoro.PUP = 2;
				// The pepe object is kept rather than destroyed, so its own script can run the
				// effect timer.
				this.collider2D.enabled = false;
				this.gameObject.layer = 4;
		}
		}
		if (other.gameObject.tag == "Player" && this.gameObject.tag == "corno" && Movimentotoro.PUP == 0) {
			Movimentotoro.PUP = 1;
			Destroy (this.gameObject);
		}
		if (other.gameObject.tag == "Player" && this.gameObject.tag == "fieno") {
			Movimentotoro.vitatoro+=10;
			this.collider2D.enabled = false;
			this.gameObject.layer = 4;
		}
		if (other.gameObject.tag == "Player" && this.gameObject.tag == "jetpack" && Movimentotoro.PUP == 0) {
			Movimentotoro.PUP = 3;
			Destroy (this.gameObject);
		}
		if (other.gameObject.tag == "Player" && this.gameObject.tag == "occhiale" && Movimentotoro.PUP == 0) {
			Movimentotoro.PUP = 4;
			Destroy (this.gameObject);
		}
	}
}
