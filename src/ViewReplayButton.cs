/*
 * Starts viewing the current replay. It logs an analytics event with the avatar, pushes the replay
 * file name, the last level and "View Replay" into the SceneParamsManager, then loads InGame with
 * the optional loading screen.
 */
using UnityEngine;
using System.Collections.Generic;

public class ViewReplayButton : GUI3DButton
{
	private SceneParamsManager paramsMgr;
	private SceneLoader loader;
	private NewspaperManager mgr;
	
	public bool LoadingScreen = true;
	
	protected virtual void Start(){
		loader = FindObjectOfType(typeof(SceneLoader)) as SceneLoader;
		paramsMgr =  FindObjectOfType(typeof(SceneParamsManager)) as SceneParamsManager;
		mgr = FindObjectOfType(typeof(NewspaperManager)) as NewspaperManager;
	}
	
	public override void OnClick(Vector3 position)
	{
		// The event is logged under the name "EventWithParams", with the avatar as its "Replay"
		// value.
		var eventParams = new Dictionary<string, string>();
		eventParams.Add ("Replay", mgr.CurrentAvatar);
		SolnoLioFlurry.LogEvent("EventWithParams", eventParams);
		
		string filename = "currentreplay.replay";
		paramsMgr.Push(filename);
		paramsMgr.Push(mgr.LastLevel);
		paramsMgr.Push("View Replay");
		
		loader.LoadScene("InGame", LoadingScreen);
	}
}
