/*
 * On player contact with no power-up active, removes the hay's child objects and plays the clip f.
 */
using UnityEngine;

public class fienoscript : MonoBehaviour {

		
	public  AudioClip f;
	
	void OnCollisionEnter2D(Collision2D other) {
				if (other.gameObject.tag == "Player" && this.gameObject.tag == "fieno"  && !GestorePU.act) {
						
						foreach(Transform child in transform) {
							Destroy(child.gameObject);
						}
						this.audio.PlayOneShot (f);
				} 
		}
		
}
