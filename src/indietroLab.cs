using UnityEngine;

public class indietroLAB : MonoBehaviour
{
	void Update()
	{//se non è in pausa il gui butt indietro si elimina
		// Only the "Respawn" tagged back button removes itself once the pause flag is set.
		if (PAUSALAB.pvis && gameObject.tag == "Respawn") 
		{
			Destroy(gameObject);
		}
	}
	void OnMouseDown()
	{
		PAUSALAB.pvis = true;
		Application.LoadLevel ("Main menu lab");
		// Objects tagged "big" leave the menu without showing an ad.
		if(gameObject.tag != "big")//annuncio pubblicitario
		{
			AdBuddizBinding.ShowAd ();
		}

	}


}
