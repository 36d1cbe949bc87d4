/*
 * Builds the end-of-run screen. When another script sets the static crea flag, the next Update
 * spawns a backdrop, a second panel, the score texts and, if the stored "SPoints" score reaches a
 * new band, an unlock banner with the matching bull. Unlocks are kept in the "Sbloccati"
 * preference, which moves through 2 to 6 as score bands start at 500, 1000, 2000, 4000 and 6000,
 * and is never lowered here. Every prefab is loaded by the name of its inspector reference through
 * Resources.Load, so each reference's name must match an asset in a Resources folder.
 */
using UnityEngine;

public class ApparizioneMOrte : MonoBehaviour {

	public Transform black;
	public Transform stor;
	public Transform ator;
	public Transform robotor;
	public Transform spartor;
	public Transform zombtor;
	public Transform dietro;
	public GUIText spconq;
	public GUIText sptot;
	public GUIText sbloccato;
	/// <summary>
	/// Set elsewhere to request the screen. It is cleared at Start and again when consumed, so each
	/// request builds the screen once, and a request made before this component's Start is dropped.
	/// </summary>
	public static bool crea;
	private int sbloccatiPrima;
	
	// Use this for initialization
	void Start () {
	
		// Read once, so the "already have it" checks below compare against the old value even
		// after the unlock branches raise "Sbloccati".
		sbloccatiPrima = PlayerPrefs.GetInt("Sbloccati");
		crea = false;

	}
	
	// Update is called once per frame
	void Update () {
		if (crea) {
			crea = false;
			// z values near -9 keep these objects in front of the scene.
			Instantiate(Resources.Load(black.name), new Vector3(0f, 0f, -9.25f), Quaternion.identity);
				Instantiate(Resources.Load(dietro.name),new Vector3(7.84f, -4.05f, -9.3f),Quaternion.identity);
			// Lower score line (y .56): shown below 500 points, or when sbloccatiPrima already
			// reaches the score's band, so nothing new is unlocked. Example: 1500 points with
			// sbloccatiPrima == 3 or more shows this line.
			if(PlayerPrefs.GetInt("SPoints")<500){
			// The GUIText prefabs take x and y as screen fractions from 0 to 1, so .56 and .83 are
			// heights on screen.
			Instantiate(Resources.Load(spconq.name),new Vector3(.02f, .56f, -9.25f),Quaternion.identity);
			Instantiate(Resources.Load(sptot.name),new Vector3(.58f, .56f, -9.25f),Quaternion.identity);}
			// At 6000 or more there is no higher band, so this lower line shows only once all six
			// levels are unlocked.
			if(PlayerPrefs.GetInt("SPoints") >= 6000 && sbloccatiPrima == 6){
				Instantiate(Resources.Load(spconq.name),new Vector3(.02f, .56f, -9.25f),Quaternion.identity);
				Instantiate(Resources.Load(sptot.name),new Vector3(.58f, .56f, -9.25f),Quaternion.identity);}
			if(PlayerPrefs.GetInt("SPoints")>=500 && PlayerPrefs.GetInt("SPoints")<1000 && sbloccatiPrima>=2){
				Instantiate(Resources.Load(spconq.name),new Vector3(.02f, .56f, -9.25f),Quaternion.identity);
				Instantiate(Resources.Load(sptot.name),new Vector3(.58f, .56f, -9.25f),Quaternion.identity);}
			if(PlayerPrefs.GetInt("SPoints")>=1000 && PlayerPrefs.GetInt("SPoints")<2000 && sbloccatiPrima>=3){
				Instantiate(Resources.Load(spconq.name),new Vector3(.02f, .56f, -9.25f),Quaternion.identity);
				Instantiate(Resources.Load(sptot.name),new Vector3(.58f, .56f, -9.25f),Quaternion.identity);}
			if(PlayerPrefs.GetInt("SPoints")>=2000 && PlayerPrefs.GetInt("SPoints")<4000 && sbloccatiPrima>=4){
				Instantiate(Resources.Load(spconq.name),new Vector3(.02f, .56f, -9.25f),Quaternion.identity);
				Instantiate(Resources.Load(sptot.name),new Vector3(.58f, .56f, -9.25f),Quaternion.identity);}
			if(PlayerPrefs.GetInt("SPoints")>=4000 && PlayerPrefs.GetInt("SPoints")<6000 && sbloccatiPrima>=5){
				Instantiate(Resources.Load(spconq.name),new Vector3(.02f, .56f, -9.25f),Quaternion.identity);
				Instantiate(Resources.Load(sptot.name),new Vector3(.58f, .56f, -9.25f),Quaternion.identity);
			}
			// The unlock branches read the live "Sbloccati" and only raise it. Score bands do not
			// overlap, so at most one branch runs per request. Example: 1500 points with a stored
			// 2 falls in the 1000 to 1999 band and 2 < 3. The score then goes on the upper line at
			// .83 with the unlock text, the ator prefab appears at the bottom, and "Sbloccati"
			// becomes 3. Since sbloccatiPrima is 2, no lower line is drawn.
			if(PlayerPrefs.GetInt("SPoints")>=500 && PlayerPrefs.GetInt("SPoints")<1000 && PlayerPrefs.GetInt ("Sbloccati")<2){
				Instantiate(Resources.Load(spconq.name),new Vector3(.02f, .83f, -9.25f),Quaternion.identity);
				Instantiate(Resources.Load(sptot.name),new Vector3(.58f, .83f, -9.25f),Quaternion.identity);
				Instantiate(Resources.Load(sbloccato.name),new Vector3(.07f, .5f, -9f),Quaternion.identity);
				Instantiate(Resources.Load(stor.name), new Vector3(0f, -3.4f, -9.3f), Quaternion.identity);
				PlayerPrefs.SetInt("Sbloccati" , 2);
			}
			if(PlayerPrefs.GetInt("SPoints")>=1000 && PlayerPrefs.GetInt("SPoints")<2000 && PlayerPrefs.GetInt ("Sbloccati")<3){
				Instantiate(Resources.Load(spconq.name),new Vector3(.02f, .83f, -9.25f),Quaternion.identity);
				Instantiate(Resources.Load(sptot.name),new Vector3(.58f, .83f, -9.25f),Quaternion.identity);
				Instantiate(Resources.Load(sbloccato.name),new Vector3(.07f, .5f, -9f),Quaternion.identity);
				Instantiate(Resources.Load(ator.name), new Vector3(0f, -3.4f, -9.3f), Quaternion.identity);
				PlayerPrefs.SetInt("Sbloccati" , 3);
			}
			if(PlayerPrefs.GetInt("SPoints")>=2000 && PlayerPrefs.GetInt("SPoints")<4000 && PlayerPrefs.GetInt ("Sbloccati")<4){
				Instantiate(Resources.Load(spconq.name),new Vector3(.02f, .83f, -9.25f),Quaternion.identity);
				Instantiate(Resources.Load(sptot.name),new Vector3(.58f, .83f, -9.25f),Quaternion.identity);
				Instantiate(Resources.Load(sbloccato.name),new Vector3(.07f, .5f, -9f),Quaternion.identity);
				Instantiate(Resources.Load(robotor.name), new Vector3(0f, -3.4f, -9.3f), Quaternion.identity);
				PlayerPrefs.SetInt("Sbloccati" , 4);
			}
			if(PlayerPrefs.GetInt("SPoints")>=4000 && PlayerPrefs.GetInt("SPoints")<6000 && PlayerPrefs.GetInt ("Sbloccati")<5){
				Instantiate(Resources.Load(spconq.name),new Vector3(.02f, .83f, -9.25f),Quaternion.identity);
				Instantiate(Resources.Load(sptot.name),new Vector3(.58f, .83f, -9.25f),Quaternion.identity);
				Instantiate(Resources.Load(sbloccato.name),new Vector3(.07f, .5f, -9f),Quaternion.identity);
				Instantiate(Resources.Load(zombtor.name), new Vector3(0f, -3.4f, -9.3f), Quaternion.identity);
				PlayerPrefs.SetInt("Sbloccati" , 5);
			}
			// This top band has no upper bound, so any score from 6000 up unlocks the spartor
			// bull.
			if(PlayerPrefs.GetInt("SPoints")>=6000 && PlayerPrefs.GetInt ("Sbloccati")<6){
				Instantiate(Resources.Load(spconq.name),new Vector3(.02f, .83f, -9.25f),Quaternion.identity);
				Instantiate(Resources.Load(sptot.name),new Vector3(.58f, .83f, -9.25f),Quaternion.identity);
				Instantiate(Resources.Load(sbloccato.name),new Vector3(.07f, .5f, -9f),Quaternion.identity);
				Instantiate(Resources.Load(spartor.name), new Vector3(0f, -3.4f, -9.3f), Quaternion.identity);
				PlayerPrefs.SetInt("Sbloccati" , 6);
			}
		}
	}
}
