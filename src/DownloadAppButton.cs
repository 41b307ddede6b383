/*
 * After the URLButton click handling, closes the popup and returns events to the main manager,
 * then records DownloadedFFZ = 1 in PlayerPrefs whether or not a popup was assigned.
 */
using UnityEngine;

public class DownloadAppButton : URLButton
{
	public GUI3DPanel PopupPanel;
	public GUI3DManager MainGUIManager;
	
	public override void OnClick (Vector3 position)
	{
		base.OnClick (position);
		
		if(PopupPanel != null)
		{
			if(MainGUIManager != null)
			{
				MainGUIManager.CheckEvents = true;
			}
			
			PopupPanel.SetVisible(false);
			PopupPanel.CheckEvents = false;
		}
		
		PlayerPrefs.SetInt("DownloadedFFZ", 1);
	}
}
