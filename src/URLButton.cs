/*
 * Two buttons that hold link strings set in the editor; both OnClick overrides have empty bodies.
 */
using UnityEngine;

public class PsychobanURLButton : GUI3DButton 
{
	public string URL;
	public string URL_HD;
	public string AndroidURL;

	public override void OnClick(Vector3 relativePosition)
	{
	}
}

public class URLButton : GUI3DButton 
{
	public string URL;
	public string AndroidURL;
	public override void OnClick(Vector3 relativePosition)
	{
	}
}
