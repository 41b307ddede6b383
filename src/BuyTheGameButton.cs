/*
 * Runs the base click handling, then opens a fixed web page through the platform's URL handler.
 */
using UnityEngine;

public class BuyTheGameButton : GUI3DButton
{
	public override void OnClick (Vector3 position)
	{
		base.OnClick (position);
		
		Application.OpenURL("http://www.telvenia.example");
	}
}
