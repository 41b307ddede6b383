/*
 * Restarts a run: on click it pushes the NewspaperManager's last level and avatar into the
 * SceneParamsManager, then the "Play" marker, and loads InGame.
 */
using UnityEngine;

public class PlayAgainButton : GUI3DButton
{
	private SceneParamsManager paramsMgr;
	private SceneLoader loader;
	private NewspaperManager manager;
	
	public bool LoadingScreen = true;
	
	protected virtual void Start(){
		loader = FindObjectOfType(typeof(SceneLoader)) as SceneLoader;
		paramsMgr =  FindObjectOfType(typeof(SceneParamsManager)) as SceneParamsManager;
		manager = FindObjectOfType(typeof(NewspaperManager)) as NewspaperManager;
	}

	public override void OnClick(Vector3 position)
	{
		// Level goes in before avatar and the mode string goes last, the same mode-last pattern
		// that ViewReplayButton and LoadSlotButton use.
		paramsMgr.Push(manager.LastLevel);
		paramsMgr.Push(manager.CurrentAvatar);
		paramsMgr.Push("Play");
		
		loader.LoadScene("InGame", LoadingScreen);
	}
}
