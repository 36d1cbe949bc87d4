using UnityEngine;

public class transiz : MonoBehaviour
{
	private static transiz instance;	//singleton sulla varabile per un pattern di comunicazione alla classe terreno
	private bool move;					//flag per muovere le frecce
	void Awake()						//eseguite prima di ogni start()
	{
		move = false;					//move false e collider true e che non si possa istanziare + copie
		collider2D.enabled = true;
		// Any extra copy destroys itself so only one arrow object keeps the static instance.
		if (instance != null && instance != this) 
		{
			Destroy (gameObject);
			return;
		}
		instance = this;
	}

	public static transiz Instance
	{
		get{return instance;}			//passo il valore dell' instanza alla classe terreno
	}

	void Start ()
	{//orientamento delle frecce in base a Terreno.y
		// Terreno.y picks the arrow direction by mirroring the x scale.
		if(Terreno.y == true)
		{
			transform.localScale = new Vector3(1.5f,1.5f,1);
		}
		if(Terreno.y == false)
		{
			transform.localScale = new Vector3(-1.5f,1.5f,1);
		}
	}

	void OnCollisionEnter2D(Collision2D other) //se avviene una collisione
	{
		// The first ground contact starts the scroll and disables the collider so it only happens
		// once.
		if(other.gameObject.tag=="terreno")//se collido con il terreno
		{
			move=true;
			collider2D.enabled= false;
			// Toggles Terreno.cambio on each landing so the ground side alternates.
			if(Terreno.cambio == true)//variabile che passa a terreno per là posizione delle frecce, se è cambiata
			{
				Terreno.cambio=false;
			}
			else if(Terreno.cambio == false) //altrimenti..
			{
				Terreno.cambio=true;
			}
		}
	}
	void Update ()
	{//le frecce si muovono alla velocità dell' erba
	if (move) 
		{
			transform.Translate(-Terreno.velterreno* Time.deltaTime, 0f, 0f);
		}
		// Off screen at x -13 the arrow destroys itself.
		if (transform.position.x <-13)
		{//se sono out mi autodistruggo
			Destroy(this.gameObject);
		}
	}
}
