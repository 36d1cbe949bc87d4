/*
 * Moves one of four ally bulls, picked by tag, onto the screen while the horn power-up (PUP 1)
 * runs, and back off to the left otherwise. Each copy counts its own 7-second timer and clears PUP
 * and GestorePU.act when it runs out. The animator's "rinf" value follows the stored "S"
 * selection.
 */
using UnityEngine;

public class ToroCorno : MonoBehaviour {

	public float PUTimer;
	private Animator animator;
	public Transform fumetto1;
	public Transform fumetto2;
	public Transform fumetto3;
	public Transform fumettoexp;
	
	void Awake () {
		PUTimer = 7;
		animator = GetComponent<Animator>();
		// Only values 2 to 6 are set; 0, 1 or any other value keeps the animator's default.
		if (PlayerPrefs.GetInt ("S") == 2){animator.SetInteger("rinf",2);}
		if (PlayerPrefs.GetInt ("S") == 3){animator.SetInteger("rinf",3);}
		if (PlayerPrefs.GetInt ("S") == 4){animator.SetInteger("rinf",4);}
		if (PlayerPrefs.GetInt ("S") == 5){animator.SetInteger("rinf",5);}
		if (PlayerPrefs.GetInt ("S") == 6){animator.SetInteger("rinf",6);}
	}
		void Update(){
		if (Movimentotoro.PUP == 1) {
						if (this.gameObject.tag == "primo") {
								transform.position = Vector3.MoveTowards (transform.position, new Vector3 (-8.58f, .37f, 2.2f), 1.9f * Time.deltaTime);
						}
						if (this.gameObject.tag == "secondo") {
								transform.position = Vector3.MoveTowards (transform.position, new Vector3 (-7.76f, -.77f, 2.1f), .7f * Time.deltaTime);
						}
						if (this.gameObject.tag == "terzo") {
								transform.position = Vector3.MoveTowards (transform.position, new Vector3 (-7.76f, -2.83f, 1.9f), .7f * Time.deltaTime);
						}
						if (this.gameObject.tag == "quarto") {
								transform.position = Vector3.MoveTowards (transform.position, new Vector3 (-8.58f, -3.98f, 1.8f), .7f * Time.deltaTime);
						}
						// The collider is live only during the effect, so only then can pickups
						// hitting the allies be cleared by GestorePU.
						this.collider2D.enabled = true;
						GestorePU.act = true;
						PUTimer -= Time.deltaTime;
						// Once PUP goes to 0 here, the block below runs in the same frame and
						// resets the timer to 7 for the next horn.
						if (PUTimer < 0) {
								GestorePU.act = false;
								Movimentotoro.PUP = 0;
						}
				} 
			// Whenever horn is inactive, reset the timer and slide allies back
			// off screen to the left.
			if (Movimentotoro.PUP != 1) {
				PUTimer = 7;
				this.collider2D.enabled = false;
				if (this.gameObject.tag == "primo") {
					transform.position = Vector3.MoveTowards (transform.position, new Vector3 (-11.5f, .37f, 2.2f), 1.9f * Time.deltaTime);
				}
				if (this.gameObject.tag == "secondo") {
					transform.position = Vector3.MoveTowards (transform.position, new Vector3 (-12f, -.9f, 2.1f), .7f * Time.deltaTime);
				}
				if (this.gameObject.tag == "terzo") {
					transform.position = Vector3.MoveTowards (transform.position, new Vector3 (-12f, -3f, 1.9f), .7f * Time.deltaTime);
				}
				if (this.gameObject.tag == "quarto") {
					transform.position = Vector3.MoveTowards (transform.position, new Vector3 (-12.8f, -3.98f, 1.8f), .7f * Time.deltaTime);
				}
			}
	}
}
