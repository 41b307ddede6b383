/*
 * Tests the main menu flow in the static host. It covers the license check on and off Android, the
 * saved sound volumes, the rate prompt counted over launches, and mode unlocking from saved
 * scores. It also covers the mode, navigation and buy buttons. Saved settings go in through
 * PlayerPrefs before the components start. Results are read from what the host drew, loaded,
 * opened or quit, and from the SceneParamsManager stack, which returns values last in, first out.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : MenuTest
{
	[Fact]
	public void OffAndroidTheStartShowsTheLoadingMessageAndLoadsCheckOpenFeintOnce()
	{
		ARMLicenseListener listener = Add<ARMLicenseListener>();
		// Over three steps the loading text is drawn and "CheckOpenFeint" is loaded only once.
		Host.Step( 3 );
		Assert.Equal( new[] { "Loading..." }, Host.Drawn );
		Assert.Equal( new[] { "CheckOpenFeint" }, Host.LoadedLevels );

		// Hiding the message takes effect on the next step, after which nothing is drawn.
		listener.HideLoadingMessage();
		Host.Step();
		Assert.Empty( Host.Drawn );
	}

	[Theory]
	[InlineData( "-268435452", "msg04" )]
	[InlineData( "-5", null )]
	public void OnAndroidALicenceRefusalShowsItsMessageAndOkQuits( string code, string picture )
	{
		// Off Android the listener skips the license check, as the first test shows; setting the
		// platform sends it into the check instead.
		Application.platform = RuntimePlatform.Android;
		ARMLicenseListener listener = Add<ARMLicenseListener>();
		Host.Step();
		Assert.Equal( new[] { "authorizing..." }, Host.Drawn );

		// The response code arrives as a message. The first code adds its picture above the OK
		// button; the second shows only the button.
		listener.gameObject.SendMessage( "Response", code );
		// The press is queued before the step that draws the refusal, so that same step quits and
		// loads no level.
		Host.PressButton( "OK" );
		Host.Step();
		Assert.Equal( picture == null ? new[] { "OK" } : new[] { picture, "OK" }, Host.Drawn );
		Assert.True( Host.Quitted );
		Assert.Empty( Host.LoadedLevels );
	}

	[Fact]
	public void TheMainMenuAppliesTheSavedVolumesAndPlaysTheFirstTrack()
	{
		// Both volumes are saved before the menu starts, so the menu must read them back from
		// PlayerPrefs.
		PlayerPrefs.SetFloat( "fxVolume", 0.25f );
		PlayerPrefs.SetFloat( "musicVolume", 0.5f );
		SoundManager sound = Add<SoundManager>();
		sound.Music = new[] { new AudioClip(), new AudioClip() };
		Add<MainMenuManager>();
		Host.Step();

		Assert.Equal( 0.25f, SoundConfig.fxVolume );
		Assert.Equal( 0.25f, SoundManager.FxVolume );
		Assert.Equal( 0.5f, SoundConfig.musicVolume );
		AudioSource music = sound.GetComponent<AudioSource>();
		Assert.True( music.isPlaying );
		Assert.Same( sound.Music[0], music.clip );
		// The music source plays the first clip at the saved music volume of 0.5.
		Assert.Equal( 0.5f, music.volume );
	}

	/// <summary>
	/// Each call reloads "MainMenu" and stands for one launch. LaunchesBeforeAsking of 2 makes the
	/// second launch the one that asks.
	/// </summary>
	private static void LaunchMainMenu()
	{
		Application.LoadLevel( "MainMenu" );
		RateUs rateUs = Add<RateUs>();
		rateUs.LaunchesBeforeAsking = 2;
		rateUs.URL = "http://store.example/rate";
		Add<MainMenuManager>();
		Host.Step();
	}

	[Theory]
	[InlineData( "Rate", false )]
	[InlineData( "No, thanks", false )]
	[InlineData( "Later", true )]
	public void RateUsAsksOnTheSecondLaunchAndItsButtonsDecideWhetherToAskAgain( string button, bool asksAgain )
	{
		LaunchMainMenu();
		Assert.Empty( Host.Drawn );
		LaunchMainMenu();
		Assert.Contains( button, Host.Drawn );

		Host.PressButton( button );
		Host.Step();
		// Only "Rate" opens the store URL.
		Assert.Equal( button == "Rate", Host.OpenedURLs.Contains( "http://store.example/rate" ) );
		// Launches three and four: only "Later" asks again on the fourth; "Rate" and "No, thanks"
		// stop the prompt for good.
		LaunchMainMenu();
		Assert.Empty( Host.Drawn );
		LaunchMainMenu();
		Assert.Equal( asksAgain, Host.Drawn.Contains( button ) );
	}

	[Fact]
	public void ScoresUnlockTheModesFromTheirThresholdsAndTheTutorialBoxStartsChecked()
	{
		// The scores are compared with the thresholds below. EasyScore 100 meets the Medium
		// threshold of 100 exactly, so Medium unlocks, while MediumScore 199 is one short of 200,
		// so Hard stays locked.
		PlayerPrefs.SetInt( "EasyScore", 100 );
		PlayerPrefs.SetInt( "MediumScore", 199 );
		GlobalParameters parameters = Add<GlobalParameters>();
		parameters.MetersToUnlockNormalMode = 100;
		parameters.MetersToUnlockHardMode = 200;
		LevelUnlocker unlocker = Add<LevelUnlocker>();
		unlocker.MediumBtn = Add<MediumButton>();
		unlocker.HardBtn = Add<HardButton>();
		unlocker.Medium = Add<GUI3DText>();
		unlocker.Hard = Add<GUI3DText>();
		unlocker.DisabledMaterial = new Material();
		unlocker.TutorialCheckbox = Add<GUI3DCheckbox>();
		unlocker.TutorialCheckbox.CheckedMaterial = new Material();
		unlocker.MediumEnabled = Add<GUI3DObject>();
		unlocker.MediumDisabled = Add<GUI3DObject>();
		unlocker.HardEnabled = Add<GUI3DObject>();
		unlocker.HardDisabled = Add<GUI3DObject>();
		Host.Step();

		Assert.False( unlocker.MediumBtn.Disabled );
		Assert.True( unlocker.HardBtn.Disabled );
		Assert.NotSame( unlocker.DisabledMaterial, unlocker.Medium.renderer.material );
		Assert.Same( unlocker.DisabledMaterial, unlocker.Hard.renderer.material );
		Assert.True( unlocker.MediumEnabled.renderer.enabled && unlocker.HardDisabled.renderer.enabled );
		Assert.False( unlocker.MediumDisabled.renderer.enabled || unlocker.HardEnabled.renderer.enabled );
		// The tutorial box starts checked and shows its checked material.
		Assert.True( unlocker.TutorialCheckbox.Checked );
		Assert.Same( unlocker.TutorialCheckbox.CheckedMaterial, unlocker.TutorialCheckbox.renderer.material );
	}

	[Theory]
	[InlineData( typeof(EasyButton), "Easy" )]
	[InlineData( typeof(MediumButton), "Medium" )]
	[InlineData( typeof(HardButton), "Hard" )]
	public void AnOpenModePushesTheTutorialFlagAndItsNameAndLoadsSelectAvatar( System.Type buttonType, string mode )
	{
		SceneParamsManager parameters = Add<SceneParamsManager>();
		Add<SceneLoader>();
		Add<GUI3DCheckbox>().Checked = true;
		// The object is named after the mode and takes the button type from the test data.
		Component button = new GameObject( mode ).AddComponent( buttonType );
		Host.Step();

		Click( button );
		Assert.Equal( new[] { "SelectAvatar" }, Host.LoadedLevels );
		// The mode comes off the stack before the tutorial flag, so the flag was pushed first.
		Assert.Equal( new object[] { mode, true }, Pop( parameters, 2 ) );
		Assert.True( parameters.IsEmpty );
	}

	[Fact]
	public void ALockedModeOnlyShowsItsUnlockPopup()
	{
		SceneParamsManager parameters = Add<SceneParamsManager>();
		Add<SceneLoader>();
		Add<GUI3DCheckbox>();
		MediumButton medium = Add<MediumButton>();
		medium.Disabled = true;
		medium.UnlockMediumPopup = HiddenPanel();
		HardButton hard = Add<HardButton>();
		hard.Disabled = true;
		hard.UnlockHardPopup = HiddenPanel();
		Host.Step();

		// Locked buttons only ease their unlock popups in; they push nothing and load nothing.
		Click( medium );
		Click( hard );
		Host.Step();
		Assert.True( medium.UnlockMediumPopup.IsEasingIn && medium.UnlockMediumPopup.Visible );
		Assert.True( hard.UnlockHardPopup.IsEasingIn && hard.UnlockHardPopup.Visible );
		Assert.True( parameters.IsEmpty );
		Assert.Empty( Host.LoadedLevels );
	}

	[Fact]
	public void NavigationButtonsLoadTheirScenesWithOrWithoutTheLoadingMessage()
	{
		// Each section adds a new SceneLoader before its button. LoadedLevels keeps adding up,
		// which is why the later checks index into it.
		Add<SceneLoader>();
		NewGameButton newGame = Add<NewGameButton>();
		newGame.SceneName = "ChooseLevel";
		newGame.LoadingScreen = false;
		Host.Step();
		Click( newGame );
		// With LoadingScreen off, the scene loads on the click itself.
		Assert.Equal( new[] { "ChooseLevel" }, Host.LoadedLevels );

		Add<SceneLoader>();
		OtherReplaysButton otherReplays = Add<OtherReplaysButton>();
		otherReplays.SceneName = "OtherReplays";
		Host.Step();
		Click( otherReplays );
		Host.Step();
		// With the loading screen on, the message is drawn first and the scene loads one step
		// later.
		Assert.Equal( new[] { "Loading..." }, Host.Drawn );
		Assert.Single( Host.LoadedLevels );
		Host.Step();
		Assert.Equal( "OtherReplays", Host.LoadedLevels[1] );

		Add<SceneLoader>();
		HowToPlayButton howToPlay = Add<HowToPlayButton>();
		Host.Step();
		Click( howToPlay );
		// How To Play loads "InGame" after two steps.
		Host.Step( 2 );
		Assert.Equal( "InGame", Host.LoadedLevels[2] );
	}

	[Fact]
	public void BuyTheGameOpensItsPage()
	{
		BuyTheGameButton button = Add<BuyTheGameButton>();
		Host.Step();
		Click( button );
		Assert.Equal( new[] { "http://www.telvenia.example" }, Host.OpenedURLs );
	}
}
