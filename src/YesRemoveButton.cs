/*
 * Confirms a slot deletion. It closes the panel and returns input to Controls, then pops the file
 * path and the LoadSlotButton beneath it. The file is deleted if present, and that slot button is
 * hidden and deactivated.
 */
using UnityEngine;
using System.IO;

public class YesRemoveButton : GUI3DButton 
{
	public GUI3DPanel AreYouSurePanel;
	public GUI3DManager Controls;
	private SceneParamsManager paramMgr;
	
	public void Start()
	{
		paramMgr = (SceneParamsManager)FindObjectOfType( typeof(SceneParamsManager) );
	}
	
	public override void OnRelease()
	{
		if ( AreYouSurePanel != null )
		{
			if ( Controls != null )
			{
				Controls.CheckEvents = true;
			}
			AreYouSurePanel.SetVisible( false );
			AreYouSurePanel.CheckEvents = false;
		}
		// The pop order requires the path on top of the stack and the slot button directly below
		// it.
		string filePath = (string)paramMgr.Pop();
		Debug.Log( "Erasing: " + filePath );
		if ( File.Exists( filePath ) )
		{
			File.Delete( filePath );			
		}
		
		LoadSlotButton button = (LoadSlotButton)paramMgr.Pop();
		button.renderer.enabled = false;
		button.buttonActive = false;
	}	
}
