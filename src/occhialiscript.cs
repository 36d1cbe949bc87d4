/*
 * While the glasses power-up (PUP 4) is active, fires a loaded bullet prefab every 0.6 seconds for
 * 2.5 seconds, then clears the power-up.
 */
using UnityEngine;

public class occhialiscript : MonoBehaviour {

	public Transform bullet;
	private float PUTimer=2.5f;
	private float sparotimer = .6f;
	public AudioClip las;
	// Update is called once per frame
	void Update () {
		if (Movimentotoro.PUP == 4) {
						GestorePU.act = true;		
						this.gameObject.layer = 1;
						PUTimer -= Time.deltaTime;
						sparotimer -= Time.deltaTime;
						// sparotimer is not reset when the effect ends, so the next activation
						// continues from its leftover value.
						if(sparotimer < 0){
							Instantiate(Resources.Load(bullet.name),transform.position,Quaternion.identity);
							this.audio.PlayOneShot(las);
							sparotimer = .6f;
						}
						if (PUTimer <= 0) {
								GestorePU.act = false;
								Movimentotoro.PUP = 0;
								this.gameObject.layer = 4;
								PUTimer = 2.5f;
						}
				}
	}
}
