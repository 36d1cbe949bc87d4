using UnityEngine;

public class fumetti : MonoBehaviour
{
	public Transform fumetto1;		//varibili pubbliche dei diversi fumetti e esplosioni
	public Transform fumetto2;		//ogni assegnata ad uno script e immagine
	public Transform fumetto3;
	public Transform fumettoexp;
	public Transform fumettozap;
	private int i;					//variabile x scegliere il fumetto da mostrare (in modo random)

	void OnCollisionEnter2D(Collision2D other)
	{

		// Only the first contact is used as the spawn point for the bubble or explosion.
		ContactPoint2D point = other.contacts [0];		//point è il punto coordinate di collisione
		// Random.Range with int bounds excludes the upper bound, so i is 1, 2 or 3, one per bubble
		// prefab.
		i = Random.Range (1, 4);
		// Plain projectiles hitting anything but the player: ground gets the zap bubble, anything
		// else a random bubble, both add 5 SP.
		if (other.gameObject.tag != "Player" && gameObject.tag != "danno")//collisione tra i proiettili e gli altri oggetti, proiettili normali
		{
			if(other.gameObject.tag == "terreno")//se il proiettile tocca il terreno
			{
				Instantiate(fumettozap,point.point,Quaternion.identity); //istanzio fumetto corrispondente
					Movimentotoro.SP+=5;				//applico sp extra x eventi fortunati
					Destroy(this.gameObject);
			}
			// Checked after the ground branch, so exactly one of the two runs per hit.
			if(other.gameObject.tag != "terreno")// Altrimenti se normali nemici
			{
				if(i == 1) //il fumetto mostrato va a caso
				{
					Instantiate(fumetto1,point.point,Quaternion.identity);
				}  
				if(i == 2)
				{
					Instantiate(fumetto2,point.point,Quaternion.identity);
				}
				if(i == 3)
				{
					Instantiate(fumetto3,point.point,Quaternion.identity);
				}
					Movimentotoro.SP+=5;				//applico sp extra x eventi fortunati
					Destroy(this.gameObject);
			}

		}

		// A "danno" projectile hitting anything but the player always explodes and adds 5 SP.
		if (gameObject.tag == "danno" && other.gameObject.tag != "Player")
		{//mi assicuro che il proiettile attuale non colpisca il personaggio 
			//esplosione con il fumetto e sp extra
			Instantiate(fumettoexp,point.point,Quaternion.identity);
				Movimentotoro.SP+=5;				//applico sp extra x eventi fortunati
				Destroy(this.gameObject);

		}

    //-------------COLLISIONE PLAYER
    if (i == 1 && gameObject.tag != "danno" && other.gameObject.tag == "Player") 
		{//mi assicuro che il proiettile attuale non sia un proiettile "danno" 

			Instantiate(fumetto1,point.point,Quaternion.identity);
			//per ogni toro cambia il danno che provocano i vari proiettili
			if(Movimentotoro.selectbull == 0 || (Movimentotoro.selectbull == 1 && gameObject.tag == "big"))
			{
				// Example: bull 0 at 100 health survives four plain hits (100 - 4*20 = 20);
				// nothing here clamps health at zero.
				Movimentotoro.vitatoro-=20;
			}
			if(Movimentotoro.selectbull == 2 && gameObject.tag == "big")
			{
				Movimentotoro.vitatoro-=25;
			}
			if(Movimentotoro.selectbull == 3 && gameObject.tag == "big")
			{
				Movimentotoro.vitatoro-=18;
			}
			if(Movimentotoro.selectbull == 4 && gameObject.tag == "big")
			{
				Movimentotoro.vitatoro-=16;
			}
			if(Movimentotoro.selectbull == 5 && gameObject.tag == "big")
			{
				Movimentotoro.vitatoro-=15;
			}
			if(Movimentotoro.selectbull == 6 && gameObject.tag == "big")
			{
				Movimentotoro.vitatoro-=18;
			}
	   Destroy(this.gameObject);
		}  
		if (i == 2 && gameObject.tag != "danno" && other.gameObject.tag == "Player")
		{
			Instantiate(fumetto2,point.point,Quaternion.identity);
			if(Movimentotoro.selectbull == 0 || (Movimentotoro.selectbull == 1 && gameObject.tag == "big"))
			{
				Movimentotoro.vitatoro-=20;
			}
			if(Movimentotoro.selectbull == 2 && gameObject.tag == "big")
			{
				Movimentotoro.vitatoro-=25;
			}
			if(Movimentotoro.selectbull == 3 && gameObject.tag == "big")
			{
				Movimentotoro.vitatoro-=18;
			}
			if(Movimentotoro.selectbull == 4 && gameObject.tag == "big")
			{
				Movimentotoro.vitatoro-=16;
			}
			if(Movimentotoro.selectbull == 5 && gameObject.tag == "big")
			{
				Movimentotoro.vitatoro-=15;
			}
			if(Movimentotoro.selectbull == 6 && gameObject.tag == "big")
			{
				Movimentotoro.vitatoro-=18;
			}
	   Destroy(this.gameObject);
		}  
		if (i == 3 && gameObject.tag != "danno" && other.gameObject.tag == "Player")
		{
			Instantiate(fumetto3,point.point,Quaternion.identity);
			if(Movimentotoro.selectbull == 0 || (Movimentotoro.selectbull == 1 && gameObject.tag == "big"))
			{
				Movimentotoro.vitatoro-=20;
			}
			if(Movimentotoro.selectbull == 2 && gameObject.tag == "big")
			{
				Movimentotoro.vitatoro-=25;
			}
			if(Movimentotoro.selectbull == 3 && gameObject.tag == "big")
			{
				Movimentotoro.vitatoro-=18;
			}
			if(Movimentotoro.selectbull == 4 && gameObject.tag == "big")
			{
				Movimentotoro.vitatoro-=16;
			}
			if(Movimentotoro.selectbull == 5 && gameObject.tag == "big")
			{
				Movimentotoro.vitatoro-=15;
			}
			if(Movimentotoro.selectbull == 6 && gameObject.tag == "big")
			{
				Movimentotoro.vitatoro-=18;
			}
	   Destroy(this.gameObject);
		} 
		// A "danno" hit on the player costs more health than a "big" hit for the same bull and
		// also grants 10 SP.
		if (gameObject.tag == "danno" && other.gameObject.tag == "Player")
		{
			Instantiate(fumettoexp,point.point,Quaternion.identity);
			// Bulls 0 and 1 share the same damage here, unlike the plain-hit table where bull 1 is
			// spared small hits.
			if(Movimentotoro.selectbull == 0 || (Movimentotoro.selectbull == 1))
			{
				Movimentotoro.vitatoro-=25;
				Movimentotoro.SP+=10;
			}
			if(Movimentotoro.selectbull == 2)
			{
				Movimentotoro.vitatoro-=30;
				Movimentotoro.SP+=10;
			}
			if(Movimentotoro.selectbull == 3)
			{
				Movimentotoro.vitatoro-=20;
				Movimentotoro.SP+=10;
			}
			if(Movimentotoro.selectbull == 4)
			{
				Movimentotoro.vitatoro-=18;
				Movimentotoro.SP+=10;
			}
			if(Movimentotoro.selectbull == 5)
			{
				Movimentotoro.vitatoro-=20;
				Movimentotoro.SP+=10;
			}
			if(Movimentotoro.selectbull == 6)
			{
				Movimentotoro.vitatoro-=18;
				Movimentotoro.SP+=10;
			}
	   Destroy(this.gameObject);
		}  
		
	}

}
