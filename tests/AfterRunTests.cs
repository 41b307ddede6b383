/*
 * Tests the after-run scenes, driving real components inside the static host that each test
 * resets. The scenes are the newspaper, the play-again and replay buttons, the replay slot list
 * with its remove prompt, and the replay start/stop button. Values go in through the
 * SceneParamsManager stack, which returns the last pushed value first. Each scene object is built
 * before Host.Step lets it start. Mouse input is sent as messages, and every result is read from
 * text, renderer state, the stack, the files on disk or the host's loaded levels and log.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class AfterRunTests : MenuTest
{
	/// <summary>
	/// Builds a newspaper with only the parts that both tests need; each test adds its own texts.
	/// </summary>
	private static NewspaperManager Newspaper()
	{
		NewspaperManager newspaper = Add<NewspaperManager>();
		newspaper.TotalMeters = Add<GUI3DText>();
		newspaper.TotalMetersTxt = "[meters] m";
		newspaper.Picture = Add<GUI3DObject>();
		// The Fred and Dummy arrays are set empty, not left null. Each chained assignment makes
		// the two fields share one empty array.
		newspaper.FredKorContent = newspaper.DummyKorContent = new GUI3DObject[0];
		newspaper.FredKorText = newspaper.DummyKorText = new GUI3DText[0];
		return newspaper;
	}

	[Fact]
	public void TheNewspaperTellsTheRunOfThePoppedAvatar()
	{
		SceneParamsManager parameters = Add<SceneParamsManager>();
		// The stack returns these last first: avatar "Gadafi", level "Hard", then 3 amputations, 2
		// fractures and 1234 meters.
		foreach ( object value in new object[] { 1234, 2, 3, "Hard", "Gadafi" } )
		{
			parameters.Push( value );
		}
		NewspaperManager newspaper = Newspaper();
		newspaper.Title = Add<GUI3DText>();
		newspaper.SubTitle = Add<GUI3DText>();
		newspaper.PicComment = Add<GUI3DText>();
		newspaper.MainContent = Add<GUI3DText>();
		newspaper.GadafiTitles = new[] { "Title" };
		newspaper.GadafiSubtitles = new[] { "Subtitle" };
		newspaper.GadafiPicComments = new[] { "Comment" };
		newspaper.GadafiContent = "[meters] m, [fractures] fractures, [amputations] amputations, [liters] l, [dollars]";
		// The picture starts hidden, so the later check shows that the newspaper turned it on for
		// this avatar.
		newspaper.Picture.renderer.enabled = false;
		Host.Step();

		Assert.Equal( "Hard", newspaper.LastLevel );
		Assert.Equal( new[] { "Title", "Subtitle", "Comment" }, new[] { newspaper.Title.Text, newspaper.SubTitle.Text, newspaper.PicComment.Text } );
		// Liters and dollars are not pushed, so these come from the newspaper's own computation
		// using 2 fractures and 3 amputations.
		Assert.Equal( "1234 m, 2 fractures, 3 amputations, 9 l, $78000", newspaper.MainContent.Text );
		Assert.Equal( "1234 m", newspaper.TotalMeters.Text );
		Assert.Equal( "News_Gadafi", newspaper.Picture.renderer.material.mainTexture.name );
		Assert.True( newspaper.Picture.renderer.enabled );
	}

	[Theory]
	[InlineData( "Fred", false )]
	[InlineData( "ZombieFred", true )]
	public void WithoutParametersOrMainContentFredsOwnTextsShowTheDefaultRun( string avatar, bool pictureShown )
	{
		NewspaperManager newspaper = Newspaper();
		newspaper.CurrentAvatar = avatar;
		// The order of this array matches the expected meters, fractures, amputations, liters and
		// dollars below.
		GUI3DText[] stats = { Add<GUI3DText>(), Add<GUI3DText>(), Add<GUI3DText>(), Add<GUI3DText>(), Add<GUI3DText>() };
		newspaper.FredMeters = stats[0];
		newspaper.FredFractures = stats[1];
		newspaper.FredAmputations = stats[2];
		newspaper.FredLiters = stats[3];
		newspaper.FredDollars = stats[4];
		Host.Step();

		// With an empty stack the newspaper falls back to a default run: level "Easy" and 4321
		// meters.
		Assert.Equal( "Easy", newspaper.LastLevel );
		Assert.Equal( new[] { "4321", "10", "10", "35", "277500" }, System.Array.ConvertAll( stats, stat => stat.Text ) );
		Assert.Equal( "4321 m", newspaper.TotalMeters.Text );
		// Only "ZombieFred" turns the picture on; plain "Fred" leaves it hidden.
		Assert.Equal( pictureShown, newspaper.Picture.renderer.enabled );
	}

	[Fact]
	public void PlayAgainAndViewReplayPushWhatTheGamePopsAndLoadInGame()
	{
		SceneParamsManager parameters = Add<SceneParamsManager>();
		Add<SceneLoader>();
		Newspaper().CurrentAvatar = "Fred";
		PlayAgainButton playAgain = Add<PlayAgainButton>();
		ViewReplayButton viewReplay = Add<ViewReplayButton>();
		Host.Step();

		Click( playAgain );
		// The three pops come back in the order the game reads them, so the button pushed "Easy"
		// first and "Play" last.
		Assert.Equal( new object[] { "Play", "Fred", "Easy" }, Pop( parameters, 3 ) );
		Click( viewReplay );
		Assert.Equal( new object[] { "View Replay", "Easy", "currentreplay.replay" }, Pop( parameters, 3 ) );
		Assert.Contains( "SolnoLioFlurry: EventWithParams [Replay, Fred]", Host.Log );
		// The scene load only shows up two steps after the click.
		Host.Step( 2 );
		Assert.Equal( new[] { "InGame" }, Host.LoadedLevels );
	}

	private SceneParamsManager parameters;
	private GUI3DManager replayLoader;
	private GUI3DPanel areYouSure;
	private LoadSlotButton slot;
	private LoadSlotButton emptySlot;
	private YesRemoveButton yes;
	private NoRemoveButton no;
	private string slotFile;

	private void OpenReplays()
	{
		// A new temporary folder each time means only slot0.replay exists, so the second slot has
		// no file.
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		slotFile = Path.Combine( Application.persistentDataPath, "slot0.replay" );
		File.WriteAllText( slotFile, "replay" );
		parameters = Add<SceneParamsManager>();
		replayLoader = Add<GUI3DManager>( "ReplayLoaderGUI" );
		areYouSure = HiddenPanel( "AreYouSurePanel" );
		// The hidden confirmation panel takes no input until a long press opens it.
		areYouSure.CheckEvents = false;
		Add<GUI3DText>( "RemoveReplayText", areYouSure ).Text = "Remove replay";
		yes = Add<YesRemoveButton>( "Yes", areYouSure );
		yes.AreYouSurePanel = areYouSure;
		yes.Controls = replayLoader;
		no = Add<NoRemoveButton>( "No", areYouSure );
		no.AreYouSurePanel = areYouSure;
		no.Controls = replayLoader;
		slot = Add<LoadSlotButton>( "Slot1", replayLoader );
		emptySlot = Add<LoadSlotButton>( "Slot2", replayLoader );
		// Slot1 keeps its unset SlotId, which maps to the slot0.replay file written above.
		emptySlot.SlotId = 1;
		Host.Step();
	}

	[Fact]
	public void AShortPressLoadsASlotAndASlotWithoutFileIsHiddenAndIgnoresIt()
	{
		OpenReplays();
		Assert.True( slot.renderer.enabled );
		Assert.False( emptySlot.renderer.enabled );
		Click( emptySlot );
		// A click on the slot without a file pushes nothing.
		Assert.True( parameters.IsEmpty );

		Click( slot );
		Assert.Equal( new object[] { "Load Replay", "slot0.replay" }, Pop( parameters, 2 ) );
		Host.Step( 2 );
		Assert.Equal( new[] { "InGame" }, Host.LoadedLevels );
	}

	[Theory]
	[InlineData( true, false )]
	[InlineData( true, true )]
	[InlineData( false, false )]
	public void HoldingASlotForASecondAsksWhetherToRemoveIt( bool remove, bool fileAlreadyGone )
	{
		OpenReplays();
		slot.gameObject.SendMessage( "OnMouseDown" );
		// Sixty host steps, with a drag after each, keep the press held long enough to count as a
		// hold rather than a click.
		for ( int frame = 0; frame < 60; frame++ )
		{
			Host.Step();
			slot.gameObject.SendMessage( "OnMouseDrag" );
		}
		slot.gameObject.SendMessage( "OnMouseUp" );
		Assert.True( areYouSure.Visible );
		// The slot whose file is slot0.replay is numbered 1 in the prompt.
		Assert.Equal( "Remove replay 1?", areYouSure.GetComponentInChildren<GUI3DText>().Text );
		// The slot list stops taking input while the prompt is open.
		Assert.False( replayLoader.CheckEvents );

		if ( fileAlreadyGone )
		{
			// This case removes a slot whose file has already been deleted; the prompt must still
			// close normally.
			File.Delete( slotFile );
		}
		Click( remove ? yes : no );
		Host.Step( 2 );
		Assert.False( areYouSure.Visible );
		Assert.True( replayLoader.CheckEvents );
		Assert.True( parameters.IsEmpty );
		Assert.Empty( Host.LoadedLevels );
		// After a removal both the file and the slot's renderer are gone; after "No" both remain.
		Assert.Equal( !remove, File.Exists( slotFile ) );
		Assert.Equal( !remove, slot.renderer.enabled );
	}

	[Fact]
	public void StartStopReplayRunsAndHaltsTheReplay()
	{
		Add<ReplayManager>();
		StartStopReplayButton button = Add<StartStopReplayButton>();
		button.PlayPauseButtonText = Add<GUI3DText>();
		Host.Step();

		Click( button );
		// The label shows the next action, so it reads "Stop Replay" while the replay runs.
		Assert.Equal( "Stop Replay", button.PlayPauseButtonText.Text );
		Click( button );
		Host.Step();
		Assert.Equal( "Start Replay", button.PlayPauseButtonText.Text );
		// A halted replay holds the frame time at zero until the next click restores
		// Host.FrameTime.
		Assert.Equal( 0f, Time.deltaTime );
		Click( button );
		Host.Step();
		Assert.Equal( Host.FrameTime, Time.deltaTime );
	}
}
