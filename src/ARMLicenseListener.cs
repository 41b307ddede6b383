/*
 * Gates entry to the game on a license result. On Android it waits for Response to be called with
 * a code, while on any other platform it goes straight to loading. OnGUI reads the flags that
 * Start and Response set, and draws an "authorizing" label, an error dialog with a quit button, or
 * a loading label while it starts the scene load once. The object survives scene changes, so it
 * can keep drawing and still receive the response after the next scene starts.
 */
using UnityEngine;
using System;

public class ARMLicenseListener : MonoBehaviour {
	
	public String gameAppID;
	public GUIStyle loadingTextStyle;

	// License Response Code
	private int resCode;
	/// <summary>
	/// Response clears this, and so does Start off Android; while it is true, OnGUI shows the
	/// waiting label.
	/// </summary>
	private bool authorizing = true;
	private bool showError = false;
	private Texture dlg;
	private Texture dlgMsg;
	private bool loadMainMenuScene = false;
	/// <summary>
	/// Counts OnGUI calls since loading began, so the level load is issued only on the first one.
	/// </summary>
	private int loadingUpdateCount;
	
	void Start ()
	{
		// Keeps this component alive across the level load it triggers, so the loading label stays
		// up until HideLoadingMessage is called.
		DontDestroyOnLoad(this);

		if (Application.platform == RuntimePlatform.Android) {
			authorizing = true;
		} else {
			authorizing = false;
			loadMainMenuScene = true;
		}
	}
	
	void OnGUI() {
		
		if (authorizing) {
			GUI.Label (new Rect(4, Screen.height - 22, Screen.width, 22), "authorizing...");
		}
		
		if (showError) {
			if (dlgMsg != null) {
				// Centres the message texture by halving with shifts; for example, on an 800x480
				// screen a 400x200 texture lands at (200, 140).
				GUI.DrawTexture(new Rect(Screen.width >> 1 
	                                 - (dlgMsg.width >> 1), 
	                                 Screen.height >> 1 
	                                 - (dlgMsg.height >> 1), 
	                                 dlgMsg.width, dlgMsg.height), 
	                    dlgMsg);
			}

			float buttonWidth = 200f;
			float buttonHeight = 75f;
			float offset = 10f;
            
			// The OK button is centred 10 pixels above the bottom edge and is the only way out of
			// the error state; pressing it quits.
			if (GUI.Button(new Rect((Screen.width/2) - (buttonWidth)/2, Screen.height - buttonHeight - offset, buttonWidth, buttonHeight), "OK")) {
				Application.Quit();
            }
		}
		
		if (loadMainMenuScene) {
			loadingUpdateCount++;
			// OnGUI runs several times per frame, so the counter, not the flag, limits LoadLevel
			// to a single call.
			if (loadingUpdateCount == 1) {
				Application.LoadLevel("CheckOpenFeint");
			}
			
			drawLoadingScreen();
		}
	}
	
	// Handler function called from native Java code
	public void Response(string code) {
		
		authorizing = false;
		// Convert.ToInt32 throws on text that is not a whole number, which leaves authorizing
		// cleared and no dialog shown.
		resCode = System.Convert.ToInt32(code);
		Debug.Log(string.Format("License operation returns with value: {0}", resCode));

		// Only 1 lets the game continue; each listed negative code loads its own message texture.
		if (resCode == 1) {
			loadMainMenuScene = true;
		} else if (resCode == -268435452) {
			dlgMsg = Resources.Load("ARMLicense/msg04", typeof(Texture)) as Texture;
		} else if (resCode == -268435448) {
			dlgMsg = Resources.Load("ARMLicense/msg08", typeof(Texture)) as Texture;
		} else if (resCode == -268435442) {
			dlgMsg = Resources.Load("ARMLicense/msg0E", typeof(Texture)) as Texture;
		} else if (resCode == -268435447) {
			dlgMsg = Resources.Load("ARMLicense/msg09", typeof(Texture)) as Texture;
		} else if (resCode == -268435446) {
			dlgMsg = Resources.Load("ARMLicense/msg0A", typeof(Texture)) as Texture;
		} else if (resCode == -268435444) {
			dlgMsg = Resources.Load("ARMLicense/msg0C", typeof(Texture)) as Texture;
		} else if (resCode == -268435443) {
			dlgMsg = Resources.Load("ARMLicense/msg0D", typeof(Texture)) as Texture;
		} else if (resCode == -268435439) {
			dlgMsg = Resources.Load("ARMLicense/msg11", typeof(Texture)) as Texture;
		} else if (resCode == -268435438) {
			dlgMsg = Resources.Load("ARMLicense/msg12", typeof(Texture)) as Texture;
		} else if (resCode == -268435437) {
			dlgMsg = Resources.Load("ARMLicense/msg13", typeof(Texture)) as Texture;
		} else if (resCode == -268435436) {
			dlgMsg = Resources.Load("ARMLicense/msg14", typeof(Texture)) as Texture;
		} else {
			Debug.Log("No known error code.");
		}
		
		// Any code other than 1 shows the dialog, including unrecognised codes that loaded no
		// texture; for those, only the OK button is drawn.
		if (resCode != 1) {
			showError = true;
		}
	}
	
	private void drawLoadingScreen() {
		GUI.Label (new Rect(4, Screen.height - 22, Screen.width, 22), "Loading...", loadingTextStyle);
	}
	
	public void HideLoadingMessage () {		
		// Stops the loading label; loadingUpdateCount is not reset, so a later Response of 1 would
		// not load the level again.
		loadMainMenuScene = false;
	}
}
