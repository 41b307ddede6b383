/*
 * Loads the configured scene on click through the SceneLoader found at Start; unlike
 * LoadSlotButton, it never creates one.
 */
using UnityEngine;

public class OtherReplaysButton : GUI3DButton
{
	public string SceneName;
	SceneLoader loader;
	
	public bool LoadingScreen = true;
	
	private void Start()
	{
		loader = FindObjectOfType(typeof(SceneLoader)) as SceneLoader;
	}
	
	public override void OnClick(Vector3 relativePosition)
	{
		loader.LoadScene(SceneName, LoadingScreen);
	}
}
