/*
 * Draws the bull's health bar with IMGUI at a fixed screen spot, its width proportional to
 * Movimentotoro.vitatoro and its label showing the same value, with the bar texture switched by
 * the pause state.
 */
using UnityEngine;

public class Barrasalute : MonoBehaviour
{
	 public GUIStyle myGUIStyle;
	 public Texture2D aTexture1;
	 public Texture2D aTexture2;
	 public Vector3 screenPosition; 
	 public Vector3 screenPosition1;

	 void Update() {
		if(PAUSALAB.pvis) {
			myGUIStyle.normal.background = aTexture1;
		}
		// This runs after the check above, so aTexture2 wins whenever tredueunosmash.spawnTimer is
		// above -1, even while PAUSALAB.pvis is true.
		if(!PAUSALAB.pvis || tredueunosmash.spawnTimer > -1) {
			myGUIStyle.normal.background = aTexture2;
		}
	}
	
	void Start() {
		// Computed once, so the bar stays put if this object moves later. y is flipped because GUI
		// coordinates start at the top of the screen.
		screenPosition = Camera.main.WorldToScreenPoint(transform.position);
		screenPosition.y = Screen.height - screenPosition.y;
	}
	 
	public void OnGUI() {
		// Width is 0.1% of screen width per life point, times a factor chosen by selectbull. For
		// example, a 1000 px wide screen, 100 life and selectbull 2 give 310 px. Values outside 0
		// to 6 draw nothing.
		if(Movimentotoro.selectbull == 1 || Movimentotoro.selectbull == 0) {
			GUI.Box(new Rect (screenPosition.x, screenPosition.y, 0.001f * Screen.width * Movimentotoro.vitatoro * 2.5f, 0.022f * Screen.height), Movimentotoro.vitatoro.ToString(), myGUIStyle);
		}
		if(Movimentotoro.selectbull == 2) {
			GUI.Box(new Rect (screenPosition.x, screenPosition.y, 0.001f * Screen.width * Movimentotoro.vitatoro * 3.1f, 0.022f * Screen.height), Movimentotoro.vitatoro.ToString(), myGUIStyle);
		}
		if(Movimentotoro.selectbull == 3) {
			GUI.Box(new Rect (screenPosition.x, screenPosition.y, 0.001f * Screen.width * Movimentotoro.vitatoro * 2.1f, 0.022f * Screen.height), Movimentotoro.vitatoro.ToString(), myGUIStyle);
		}
		if(Movimentotoro.selectbull == 4) {
			GUI.Box(new Rect (screenPosition.x, screenPosition.y, 0.001f * Screen.width * Movimentotoro.vitatoro * 1.53f, 0.022f * Screen.height), Movimentotoro.vitatoro.ToString(), myGUIStyle);
		}
		if(Movimentotoro.selectbull == 5) {
			GUI.Box(new Rect (screenPosition.x, screenPosition.y, 0.001f * Screen.width * Movimentotoro.vitatoro * 1.4f, 0.022f * Screen.height), Movimentotoro.vitatoro.ToString(), myGUIStyle);
		}
		if(Movimentotoro.selectbull == 6) {
			GUI.Box(new Rect (screenPosition.x, screenPosition.y, 0.001f * Screen.width * Movimentotoro.vitatoro * 1.25f, 0.022f * Screen.height), Movimentotoro.vitatoro.ToString(), myGUIStyle);
		}
	}
}
