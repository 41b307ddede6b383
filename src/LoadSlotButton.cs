/*
 * Acts as a replay slot button. Awake finds its confirmation panel, prompt text and loader GUI by
 * object name, creates a SceneLoader and a SceneParamsManager if none exist, and marks the button
 * active only when the slot's replay file exists. A release with under one second of accumulated
 * press time pushes the file name and "Load Replay" and loads InGame. Holding for one second
 * instead pushes this button and the full path and opens the confirmation panel.
 */
using UnityEngine;
using System.IO;

public class LoadSlotButton : GUI3DButton
{
	public int SlotId;
	public GUI3DManager ReplayLoaderGUI;
	public GUI3DPanel AreYouSurePanel;
	public GUI3DText RemoveReplayText;
    private SceneParamsManager paramsMgr;
    private SceneLoader loader;
    public bool buttonActive;
    private string filename;
    private string pathfilename;
    private float pressedTime;
    private bool firstUpdate = true;
    int textLength;
    
    public bool LoadingScreen = true;
    
    protected override void Awake()
    {
		base.Awake();
		
		GameObject go = GameObject.Find("AreYouSurePanel");
		AreYouSurePanel = go.GetComponent<GUI3DPanel>();

		go = GameObject.Find("RemoveReplayText");
		
		if(go != null)
		{
			RemoveReplayText = go.GetComponent<GUI3DText>();
			// Keeps the original label length, so each prompt cuts the text back to it before
			// appending the slot number.
			textLength = RemoveReplayText.Text.Length;
		}
		
		go = GameObject.Find("ReplayLoaderGUI");
		ReplayLoaderGUI = go.GetComponent<GUI3DManager>();

        // SlotId is already set from the scene here; for example, SlotId 2 gives "slot2.replay".
        filename = "slot" + SlotId + ".replay";

        loader = FindObjectOfType(typeof(SceneLoader)) as SceneLoader;
        if (loader == null)
        {
            GameObject tempLoader = new GameObject();
            loader = tempLoader.AddComponent<SceneLoader>();
        }

        paramsMgr = FindObjectOfType(typeof(SceneParamsManager)) as SceneParamsManager;

        if (paramsMgr == null)
        {
            GameObject tempParamMgr = new GameObject();
            paramsMgr = tempParamMgr.AddComponent<SceneParamsManager>();
        }

		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			pathfilename = IPhonePaths.Documents() + "/slot" + SlotId + ".replay"; 
		}
		else
		{
			pathfilename = Application.persistentDataPath + "/slot" + SlotId + ".replay";
		}
		
		// An inactive button stays hidden and ignores both press and release.
		buttonActive = File.Exists(pathfilename);

        if (buttonActive)
        {
            SetTexture();
        }
        else
        {
            this.renderer.enabled = false;
        }

        
    }

    void Start()
    {
		// Start hides the renderer even for an active slot; the first Update then restores it from
		// buttonActive.
		this.renderer.enabled = false;
    }

    void SetTexture()
    {
		this.renderer.enabled = true;
    }

    void Update()
    {
		if(firstUpdate)
		{
			if (!buttonActive)
	        {
				this.renderer.enabled = false;
	        }
			else
			{
				this.renderer.enabled = true;
			}
			
			firstUpdate = false;
		}
    }
    
    public override void OnClick(Vector3 position)
	{
		base.OnClick(position);
		pressedTime = 0f;
	}
    
    public override void OnPress(Vector3 position)
    {
		if(buttonActive)
		{
			// Adding deltaTime on each OnPress call measures how long the button has been held.
			pressedTime += Time.deltaTime;
			
			if(pressedTime >= 1f)
			{
				pressedTime = 0f;
				
				paramsMgr.Push(this);
				
				paramsMgr.Push(pathfilename);
				
				if(RemoveReplayText != null)
				{
					// The prompt counts slots from one; for example, SlotId 2 appends " 3?".
					RemoveReplayText.Text = RemoveReplayText.Text.Substring(0, textLength) + " " + (SlotId+1) + "?";
				}
				
				AreYouSurePanel.Visible = true;
				AreYouSurePanel.CheckEvents = true;
				AreYouSurePanel.SetVisible(true);
				
				// Blocks the slot list's input while the confirmation panel takes the events.
				ReplayLoaderGUI.CheckEvents = false;
			}
		}
    }

    public override void OnRelease()
    {
		Debug.Log("Button Release");
		if(buttonActive && pressedTime < 1f)
		{
	        paramsMgr.Push(filename);
	        paramsMgr.Push("Load Replay");
			
	        loader.LoadScene("InGame", LoadingScreen);
        }
    }
}
