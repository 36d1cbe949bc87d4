/*
 * Flies along its local x at 6 units per second and is removed past world x 14.
 */
using UnityEngine;

public class BulleT : MonoBehaviour {

 
	void Update () 
	{
	
		this.transform.Translate (6 * Time.deltaTime, 0, 0);

		if (this.transform.position.x > 14) {Destroy(this.gameObject);}

	}
}
