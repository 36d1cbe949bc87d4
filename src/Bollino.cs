/*
 * Places this marker over one of six slots in a three-by-two grid, chosen by the stored "S" value:
 * 0 or 1, then 2 and 3, fill the top row from left to right, and 4 to 6 fill the bottom row. Other
 * values leave the marker where it is.
 */
using UnityEngine;

public class Bollino : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if ((PlayerPrefs.GetInt ("S") == 0) || (PlayerPrefs.GetInt ("S") == 1)){
			this.transform.position = new Vector3(-7.3f,3.92f,-9f);
		}
		if (PlayerPrefs.GetInt ("S") == 2){
			this.transform.position = new Vector3(-2.36f,3.92f,-9f);
		}
		if (PlayerPrefs.GetInt ("S") == 3){
			this.transform.position = new Vector3(2.59f,3.92f,-9f);
		}
		if (PlayerPrefs.GetInt ("S") == 4){
			this.transform.position = new Vector3(-7.3f,-0.67f,-9f);
		}
		if (PlayerPrefs.GetInt ("S") == 5){
			this.transform.position = new Vector3(-2.36f,-0.67f,-9f);
		}
		if (PlayerPrefs.GetInt ("S") == 6){
			this.transform.position = new Vector3(2.59f,-0.67f,-9f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Repeated every frame so the marker follows changes to "S" made while the scene runs.
		if ((PlayerPrefs.GetInt ("S") == 0) || (PlayerPrefs.GetInt ("S") == 1)){
			this.transform.position = new Vector3(-7.3f,3.92f,-9f);
		}
		if (PlayerPrefs.GetInt ("S") == 2){
			this.transform.position = new Vector3(-2.36f,3.92f,-9f);
		}
		if (PlayerPrefs.GetInt ("S") == 3){
			this.transform.position = new Vector3(2.59f,3.92f,-9f);
		}
		if (PlayerPrefs.GetInt ("S") == 4){
			this.transform.position = new Vector3(-7.3f,-0.67f,-9f);
		}
		if (PlayerPrefs.GetInt ("S") == 5){
			this.transform.position = new Vector3(-2.36f,-0.67f,-9f);
		}
		if (PlayerPrefs.GetInt ("S") == 6){
			this.transform.position = new Vector3(2.59f,-0.67f,-9f);
		}
	}
}
