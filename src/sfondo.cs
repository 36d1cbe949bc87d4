using UnityEngine;

public class sfondo : MonoBehaviour
{
	
	SpriteRenderer myRenderer;          //impostazioni sprite dello sfondo
	SpriteRenderer  myRenderer1;		//renderer di comparazione per il cambio dell'immagine
	public Sprite sfondoalberi;			//sfondo alberi rendendolo un png trasparente
	public Sprite sfondocampo;			//semplice sfondo campo
	public Sprite sfondocapannone;		//sfondo capannone
	public Sprite sfondomucche;			//sfondo mucche
	int s;								//variabile per randomizzare l' immagine dello sfondo
	void Start ()
	{
		myRenderer =gameObject.GetComponent<SpriteRenderer>();
		// myRenderer1 holds the same reference as myRenderer, not a copy.
		myRenderer1 = myRenderer;
	
	}
	
	void Update ()//lo sfondo scorre insieme all'erba
	{
		//velocità dello sfondo in base all'erba e default su x
		transform.Translate(-Terreno.velterreno* Time.deltaTime, 0, 0);
		if (transform.position.x <-18) { //se è fuori dallo schermo lo riposiziono
			// Wraps from past x -18 to x 19, just off the right side.
			transform.position = new Vector3(19, 2.18f, 5); //resetto la x 		
			s= Random.Range(1,5);
			// Clearing myRenderer1 lets the first sprite branch that matches s run; it sets myRenderer1
			// back, so the branches after it are skipped.
			if(myRenderer1 == myRenderer)							//randomizzo l'immagine
			{
				s=Random.Range(1,5);
				myRenderer1=null;
			}

			if(s==1 && myRenderer1 != myRenderer)
				{													//metto lo sfondo e aggiorno la varibile di comparazione
					myRenderer.sprite = sfondoalberi;
					myRenderer1=myRenderer;
				}
		if(s==2 && myRenderer1 != myRenderer)
			{
				myRenderer.sprite = sfondocampo;
				myRenderer1=myRenderer;
			}
		if(s==3 && myRenderer1 != myRenderer)
			{
				myRenderer.sprite = sfondocapannone;
				myRenderer1=myRenderer;
			}
			if(s==4 && myRenderer1 != myRenderer)
			{
				myRenderer.sprite = sfondomucche;
				myRenderer1=myRenderer;
			}
		if(s==3 && myRenderer1 != myRenderer)
		{
			myRenderer.sprite = sfondomucche;
			myRenderer1=myRenderer;
		}
		}
	}
}
