/*
 * Cancels a slot deletion. It closes the confirmation panel, gives input back to Controls and pops
 * the two entries that YesRemoveButton would otherwise consume.
 */
using UnityEngine;

public class NoRemoveButton : GUI3DButton 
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
		
		paramMgr.Pop();
		paramMgr.Pop();
	}	
}
