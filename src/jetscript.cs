using UnityEngine;

public class jetscript : MonoBehaviour {
	private float PUTimer;
	public  AudioClip jet;
	private bool suonato;
	// Use this for initialization
	void Start () {
		suonato = false;
		PUTimer = 2.3f;
	}
	
	// Update is called once per frame
	void Update () {
		if (Movimentotoro.distruggere) {
						// After death the ground speed decays by 1 per second down to 0.
						Terreno.velterreno-=Time.deltaTime;
						if(Terreno.velterreno < 0){Terreno.velterreno = 0;}
						this.gameObject.layer = 4;
						this.audio.Stop ();
				}
		if (Movimentotoro.PUP != 3) {this.gameObject.layer = 4;}
		if (Movimentotoro.PUP == 3) {
			// suonato makes the jetpack sound play once per activation.
			if(!suonato){
			this.audio.PlayOneShot (jet);
			suonato = true;}
			GestorePU.act = true;
			// The jetpack fixes ground speed at 6 for its 2.3 seconds.
			Terreno.velterreno = 6;		
			// Layer 1 shows the jetpack while active; layer 4 hides it again.
			this.gameObject.layer = 1;
			PUTimer -= Time.deltaTime;
			if (PUTimer <= 0) {
				GestorePU.act = false;
				Movimentotoro.PUP = 0;
				this.gameObject.layer = 4;
				PUTimer = 2.3f;
				suonato = false;
			}
		}
	}
}
