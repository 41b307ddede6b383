/*
 * Closes the popup the same way ClosePopup does, and also stores DontShowPopup = 1 in PlayerPrefs,
 * even when no popup panel is assigned.
 */
using UnityEngine;

public class DontShowItAgain : GUI3DButton
{
	public GUI3DPanel PopupPanel;
	public GUI3DManager MainGUIManager;
	
	public override void OnRelease()
	{
		if(PopupPanel != null)
		{
			if(MainGUIManager != null)
			{
				MainGUIManager.CheckEvents = true;
			}
			
			PopupPanel.SetVisible(false);
			PopupPanel.CheckEvents = false;
		}
		
		PlayerPrefs.SetInt("DontShowPopup", 1);
	}
}
