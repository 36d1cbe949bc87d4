using UnityEngine;

public class tredueunosmash : MonoBehaviour
{
	public static float spawnTimer = 3.3f;
	public GUIText tredueuno;
	public static bool urlo;//variabile se la gui "smash" è apparsa
	bool one;				//variabile di comparazione se smash è apparsa
	public AudioClip beep;
	bool beep3;
	bool beep2;
	bool beep1;
	void Start () 
	{//inizializzo tutte le variabili
		beep3 = true;
		beep2 = true;
		beep1 = true;
		urlo = false;
		one = false;
		spawnTimer = 3.3f;
	}

	void Update ()
	{
		//faccio partire il beep
		if (tredueuno.text == "3" && beep3) 
		{
			audio.PlayOneShot(beep);
			beep3 = false;
		}
		if (tredueuno.text == "2" && beep2) 
		{
			audio.PlayOneShot (beep);
			beep2 = false;
		}
		if (tredueuno.text == "1" && beep1) 
		{
			audio.PlayOneShot (beep);
			beep1 = false;
		}
		//reset delle spost
		if (SWmouse.spost != 0) 
		{
			SWmouse.spost=0;
		}
		//conto alla rovescia
		spawnTimer-= Time.deltaTime;
		// "f0" rounds, e.g. 1.6 shows "2", so the 0.2 to 1 range is forced to "1".
		tredueuno.text = spawnTimer.ToString("f0");
		if(spawnTimer > 0.2f && spawnTimer < 1f)
		{
			tredueuno.text = "1";
		}
		// From 0.2 to -1 the text moves and shows SMASH for about 1.2 s.
		if(spawnTimer > -1f && spawnTimer <= 0.2f)
		{
			transform.position = new Vector3(0.09f,0.7f,-9.3f);//se arrivo al punto 0 sposto la gui e mostro smash
			tredueuno.text = "SMASH!";
			// urlo is set once, not every frame while SMASH is shown.
			if(!one)//questo if è per impostare urlo una sola volta
			{
				urlo = true; 
				one = true;
			}
		}
		// Below -1 the countdown object is removed; spawnTimer is static and restarts at 3.3 in
		// Start.
		if(spawnTimer < -1)//se smash è già fuori dal canvas mi autodistruggo
		{
			Destroy(gameObject);
		}
	}
}
