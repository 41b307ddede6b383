/*
 * Tests the popup shown over the main menu, which blocks the menu's input until one of its buttons
 * closes it. OpenMainMenu builds the menu, the hidden popup and its three buttons, then lets
 * PopupManager decide in the first step whether to show the popup. Which close button is visible
 * depends on whether the popup has been shown before. Each choice is remembered through the
 * PlayerPrefs flags read back here.
 */
using UnityEngine;
using Xunit;

public class PopupTests : MenuTest
{
	private GUI3DManager menu;
	private BuyTheGameButton menuButton;
	private GUI3DPanel popup;
	private DontShowItAgain dontShowAgain;
	private ClosePopup notNow;
	private DownloadAppButton download;

	private void OpenMainMenu()
	{
		menu = Add<GUI3DManager>( "MainGUI" );
		menuButton = Add<BuyTheGameButton>( "BuyTheGame", menu );
		popup = HiddenPanel( "Popup" );
		// The popup is hidden and takes no input until the manager shows it.
		popup.CheckEvents = false;
		dontShowAgain = Add<DontShowItAgain>( "DontShowAgain", popup );
		dontShowAgain.PopupPanel = popup;
		dontShowAgain.MainGUIManager = menu;
		notNow = Add<ClosePopup>( "NotNow", popup );
		notNow.PopupPanel = popup;
		notNow.MainGUIManager = menu;
		download = Add<DownloadAppButton>( "Download", popup );
		download.PopupPanel = popup;
		download.MainGUIManager = menu;
		PopupManager manager = Add<PopupManager>();
		manager.PopupPanel = popup;
		manager.MainGUIManager = menu;
		manager.DontShowAgain = dontShowAgain;
		manager.NotNowThanks = notNow;
		Host.Step();
	}

	[Fact]
	public void OnAFirstRunThePopupShowsOverTheBlockedMenuUntilClosed()
	{
		OpenMainMenu();
		Assert.True( popup.Visible && notNow.renderer.enabled );
		Assert.False( dontShowAgain.renderer.enabled );
		// On a first showing "don't show again" is hidden, and the menu is blocked. Neither click
		// sets a flag or opens a URL.
		Click( dontShowAgain );
		Click( menuButton );
		Assert.Equal( 0, PlayerPrefs.GetInt( "DontShowPopup", 0 ) );
		Assert.Empty( Host.OpenedURLs );

		Click( notNow );
		Assert.False( popup.Visible || notNow.renderer.enabled );
		// Once the popup is closed its download button no longer answers, so "DownloadedFFZ" stays
		// 0.
		Click( download );
		Assert.Equal( 0, PlayerPrefs.GetInt( "DownloadedFFZ", 0 ) );
		Click( menuButton );
		// Closing the popup hands input back to the menu, so its button now opens one URL.
		Assert.Single( Host.OpenedURLs );
	}

	[Theory]
	[InlineData( "DontShowPopup" )]
	[InlineData( "DownloadedFFZ" )]
	public void OnALaterShowingEachButtonClosesThePopupAndIsRemembered( string flag )
	{
		// This flag marks the popup as already shown once, which swaps the visible close button.
		PlayerPrefs.SetInt( "PopupFirstTime", 1 );
		OpenMainMenu();
		Assert.True( dontShowAgain.renderer.enabled );
		Assert.False( notNow.renderer.enabled );

		Click( flag == "DontShowPopup" ? dontShowAgain : download );
		Assert.False( popup.Visible );
		Assert.True( menu.CheckEvents );
		Assert.Equal( 1, PlayerPrefs.GetInt( flag, 0 ) );
	}

	[Theory]
	[InlineData( false )]
	[InlineData( true )]
	public void ThePopupStaysHiddenOnceShownTodayOrOnceTheGameIsDownloaded( bool downloaded )
	{
		if ( downloaded )
		{
			PlayerPrefs.SetInt( "DownloadedFFZ", 1 );
		}
		else
		{
			// Opening the menu once and reloading it counts as a showing, so the second opening
			// keeps the popup hidden.
			OpenMainMenu();
			Application.LoadLevel( "MainMenu" );
		}
		OpenMainMenu();
		Assert.False( popup.Visible );
		Assert.True( menu.CheckEvents );
	}
}
