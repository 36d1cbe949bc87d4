/*
 * Scrolls the pepper pickup left at the ground speed. Once GestorePU sets PUP to 2, it plays its
 * clip once, strips its children and holds the power-up for 2 seconds before clearing it and
 * destroying itself.
 */
using UnityEngine;

public class pepescript : MonoBehaviour {
	
	private float PUTimer;
	public AudioClip pipirun;
	private bool suona;
	
	// Use this for initialization
	void Start () {
		suona=true;
		PUTimer = 2;
	}
	
	// Update is called once per frame
	void Update () {
			if (this.gameObject.transform.position.x < 14) {
				if(this.gameObject.transform.position.x > -16){
					this.gameObject.renderer.enabled = true;
				}
						
				} 
			if(Movimentotoro.PUP == 2) {
				if(suona){
					this.audio.PlayOneShot (pipirun);
					suona = false;
				}
				GestorePU.act = true;
				foreach(Transform child in transform) {
							Destroy(child.gameObject);
						}
				PUTimer-=Time.deltaTime;
				if(PUTimer < 0){
					PUTimer = 0;
					GestorePU.act = false;
					Movimentotoro.PUP = 0;
					Destroy (this.gameObject);
				}
			}
				transform.Translate(-Terreno.velterreno * Time.deltaTime,0,0);
		// An active pepper is kept past x -16 so its timer can finish off screen.
		if (transform.position.x < -16 && Movimentotoro.PUP != 2) {
						Destroy (this.gameObject);
				}
		if (Movimentotoro.distruggere) {
			if (this.transform.position.x >= 10) {
				Destroy(this.gameObject);
			}
		}
		}
}
