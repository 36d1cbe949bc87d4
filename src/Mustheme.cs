/*
 * Clicking this object opens two royalty-free music pages in the browser, then shows an ad.
 */
using UnityEngine;

public class musTheme : MonoBehaviour
{
	void OnMouseDown()
	{
		Application.OpenURL ("http://incompetech.com/music/royalty-free/index.html?isrc=usuan1100475");
		Application.OpenURL ("http://incompetech.com/music/royalty-free/index.html?isrc=USUAN1300028");
		AdBuddizBinding.ShowAd ();
	}
}
