/*
 * Shows PopupPanel at most once a day unless the DownloadedFFZ or DontShowPopup flag is saved.
 * Start checks those flags and the last shown time, and disables the component when nothing is
 * due. The first physics step then opens the panel, blocks the main GUI and hides one of the two
 * dismiss buttons.
 */
using System;
using System.Diagnostics;
using UnityEngine;

public class PopupManager : MonoBehaviour 
{
	public GUI3DPanel PopupPanel;
	public GUI3DManager MainGUIManager;
	public GUI3DButton DontShowAgain;
	public GUI3DButton NotNowThanks;
	public int SessionsUntilDontShowAgain = 1;	
	public bool ForceFirstTime;
	public bool IsDebugging;
	
	private bool showPopup;
	private int sessions;
	
	// Use this for initialization
	void Start () 
	{
		bool hasDownloadedFFZ = PlayerPrefs.GetInt( "DownloadedFFZ", 0 ) != 0;
		bool saidDontShowAgain = PlayerPrefs.GetInt( "DontShowPopup", 0 ) != 0;
		
		// && binds tighter than ||, so IsDebugging forces entry regardless of both flags.
		if ( !hasDownloadedFFZ && !saidDontShowAgain || IsDebugging )
		{
			UnityEngine.Debug.Log( "Didn't download game" );
			string LAST_POPUP = "LastPopup";
			DateTime old;
			TimeSpan t;
			// With no saved time, the default DateTime.MinValue makes the gap huge, so the first
			// run shows the popup. t.Days >= 1 requires 24 full hours since the last showing.
			old = Convert.ToDateTime( PlayerPrefs.GetString( LAST_POPUP, DateTime.MinValue.ToString() ) );
			t = DateTime.Now - old;
			
			if ( t.Days >= 1 || IsDebugging )
			{
				UnityEngine.Debug.Log( "Showing popup!" );
				showPopup = true;
				PlayerPrefs.SetString( LAST_POPUP, DateTime.Now.ToString() );
				// sessions holds the count before this showing, so it is 0 the first time.
				sessions = PlayerPrefs.GetInt( "PopupFirstTime", 0 );
				PlayerPrefs.SetInt( "PopupFirstTime",sessions + 1 );
			}
			else
			{
				UnityEngine.Debug.Log( "Already showed popup today!" );
				enabled = false;
			}
		}
		else
		{
			UnityEngine.Debug.Log( "Game already downloaded!" );
			enabled = false;
		}
	}
	
	void FixedUpdate()
	{
		if ( showPopup )
		{
			if ( PopupPanel != null )
			{
				if ( MainGUIManager != null )
				{
					MainGUIManager.CheckEvents = false;
				}
				PopupPanel.SetVisible( true );
				PopupPanel.CheckEvents = true;
			}
			
			// Example with SessionsUntilDontShowAgain at 1: the first showing (sessions 0) hides
			// DontShowAgain, and later showings hide NotNowThanks instead.
			if ( sessions < SessionsUntilDontShowAgain || ForceFirstTime )
			{
				if ( DontShowAgain != null )
				{
					Renderer[] list = DontShowAgain.GetComponentsInChildren<Renderer>();
					foreach( Renderer renderer in list )
					{
						renderer.enabled = false;	
					}
					
					DontShowAgain.CheckEvents = false;
				}
			}
			else
			{				
				if ( NotNowThanks != null )
				{
					Renderer[] list = NotNowThanks.GetComponentsInChildren<Renderer>();
					foreach( Renderer renderer in list )
					{
						renderer.enabled = false;	
					}
					
					NotNowThanks.CheckEvents = false;
				}					
			}
			
			// Disabling the component makes this block run only once.
			enabled = false;
		}
	}
}
