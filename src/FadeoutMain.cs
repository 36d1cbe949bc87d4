using UnityEngine;

public class FadeoutMain : MonoBehaviour {

	public static bool stop;			//quick la mette a true quando parte la corsa
	private static FadeoutMain instance;	//una musica alla volta

	void Start () {
		if (instance != null && instance != this) {
			Destroy (gameObject);
			return;
		}
		instance = this;
		stop = false;
		DontDestroyOnLoad (gameObject);
		audio.Play ();
	}

	void Update () {
		//la musica sfuma in circa un secondo, poi si ferma e mi autodistruggo
		if (stop) {
			audio.volume -= Time.deltaTime;
			if (audio.volume <= 0) {
				audio.volume = 0;
				audio.Stop ();
				Destroy (gameObject);
			}
		}
	}
}
