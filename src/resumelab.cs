using UnityEngine;

public class resumeLAB : MonoBehaviour {
	void Update()
	{//se non c'è pausa mi autodistruggo
		// Removes itself whenever the pause flag is set, including right after the touch below.
		if (PAUSALAB.pvis) {
			Destroy (gameObject);
		} 
	}
	void OnMouseDown()
	{//se tocco il gui butt "resume" non è più in pausa e mi autodistruggo
		PAUSALAB.pvis = true;
		Destroy (gameObject);
	}
}
