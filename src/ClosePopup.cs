/*
 * On release, hides the popup panel, stops its input events, and hands events back to the main GUI
 * manager if one is set.
 */
using UnityEngine;

public class ClosePopup : GUI3DButton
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
	}
}
