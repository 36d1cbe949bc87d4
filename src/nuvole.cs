using UnityEngine;

public class nuvole : MonoBehaviour {
	int j;				//variabile per posizioni random
	void Update()
	{//le nuvole si muovono in base alla velocità dell' erba
		// Clouds move 1 unit/s slower than the ground, e.g. ground 5 gives clouds -4, for
		// parallax.
		transform.Translate((-Terreno.velterreno+1)*Time.deltaTime,0f,0f);
		// Off the left edge the cloud wraps to x 10 at one of three heights.
		if (transform.position.x <-10)
		{//le nuvole vanno a caso in posizioni y differenti su x costante per un effetto 3D
			j=Random.Range(1,4);
			if(j == 1)
			{
				transform.position=new Vector3(10,4,4.9f);
			}
			if(j == 2)
			{
				transform.position=new Vector3(10,3.85f,4.9f);
			}
			if(j == 3)
			{
				transform.position=new Vector3(10,4.5f,4.9f);
			}
		}
		if(Terreno.velterreno == 0)//se non c'è erba le nuvole non servono più
		{
			// Only this script is removed, so the cloud stays visible but stops moving.
			Destroy(gameObject.GetComponent<nuvole>());
		}
	}
}
