/*
 * Tests the character selection scene. AvatarOptions reacts to the checked character by setting
 * its name, bio and pose, and by letting either Play or Buy take input. Play pushes the choice
 * onto the SceneParamsManager stack above the mode and tutorial flag that the main menu left
 * there. Buying goes through SolnoLioInApp.Instance, whose answer (unpaid, cancelled or purchased)
 * decides whether an error shows and whether Play is allowed.
 */
using UnityEngine;
using Xunit;

public class SelectAvatarTests : MenuTest
{
	private SceneParamsManager parameters;
	private AvatarOptions options;
	private AvatarCheckbox fred;
	private AvatarCheckbox dummy;
	private AvatarCheckbox gadafi;
	private AvatarCheckbox none;
	private PlayGameButton play;
	private BuyAvatarButton buy;

	/// <summary>
	/// Adds a checkbox under the options object; the bio texts are built from the character's name
	/// so the tests can recognise them.
	/// </summary>
	private AvatarCheckbox Character( string avatar, bool mustBuy )
	{
		AvatarCheckbox checkbox = Add<AvatarCheckbox>( avatar, options );
		checkbox.Avatar = avatar;
		checkbox.Bio = avatar + " bio";
		checkbox.BioRD = avatar + " short bio";
		checkbox.Buy = mustBuy;
		return checkbox;
	}

	private void OpenSelectAvatar()
	{
		parameters = Add<SceneParamsManager>();
		Add<SceneLoader>();
		GUI3DManager controls = Add<GUI3DManager>( "Controls" );
		options = Add<AvatarOptions>( "Options", controls );
		options.Bio = Add<GUI3DText>();
		options.BioRD = Add<GUI3DText>();
		options.Name = Add<GUI3DText>();
		options.Play = Add<GUI3DText>();
		options.DisabledTextMaterial = new Material();
		options.FredPose = HiddenPanel();
		options.DummyPose = HiddenPanel();
		options.GadafiPose = HiddenPanel();
		fred = Character( "Fred", false );
		dummy = Character( "Dummy", false );
		gadafi = Character( "Gadafi", true );
		none = Character( "None", false );
		options.PlayButton = play = Add<PlayGameButton>( "Play", controls );
		play.SceneName = "InGame";
		options.BuyButton = buy = Add<BuyAvatarButton>( "Buy", controls );
		// This is the manager that the buy button blocks and unblocks while a purchase runs.
		buy.manager = controls;
		buy.BuyText = Add<GUI3DText>();
		buy.Error = HiddenPanel();
		// The error panel needs a text child to hold the message.
		Add<GUI3DText>( "ErrorText", buy.Error );
		Host.Step();
	}

	/// <summary>
	/// Two steps give the deferred scene load time to land before checking for "InGame".
	/// </summary>
	private bool PlayStartsTheGame()
	{
		Click( play );
		Host.Step( 2 );
		return Host.LoadedLevels.Contains( "InGame" );
	}

	[Fact]
	public void PickingACharacterShowsItsNameBioAndPoseAndNoneShutsPlay()
	{
		OpenSelectAvatar();
		Click( dummy );
		Assert.True( dummy.Checked );
		// The name comes from the options, not the checkbox, so it differs from the avatar string
		// "Dummy".
		Assert.Equal( "Doctor Crash T. Dummy", options.Name.Text );
		Assert.Equal( "Dummy bio", options.Bio.Text );
		Assert.True( options.DummyPose.IsEasingIn );
		Assert.True( play.CheckEvents );

		// Choosing None unchecks the previous character, eases its pose out and greys the Play
		// text.
		Click( none );
		Assert.False( dummy.Checked );
		Assert.True( options.DummyPose.IsEasingOut );
		Assert.Same( options.DisabledTextMaterial, options.Play.renderer.material );
		Assert.False( PlayStartsTheGame() );
	}

	[Fact]
	public void AnUnboughtCharacterCanOnlyBeBoughtAndTheStoreAnswersUnpaid()
	{
		OpenSelectAvatar();
		Click( fred );
		// Gadafi must be bought, so the buy button takes input and Play does not.
		Click( gadafi );
		Assert.True( buy.CheckEvents );

		// An unpaid answer shows an error, leaves the label as "Buy" and gives input back to the
		// button and its manager.
		Click( buy );
		Assert.True( buy.Error.IsEasingIn );
		Assert.StartsWith( "Error: ", buy.Error.GetComponentInChildren<GUI3DText>().Text );
		Assert.Equal( "Buy", buy.BuyText.Text );
		Assert.True( buy.CheckEvents && buy.manager.CheckEvents );
		Assert.False( PlayStartsTheGame() );

		SolnoLioInApp.Instance.MarkPurchased( options.ProductId );
		// UpdateData reads the purchase again; after that the buy button is off and Play starts
		// the game.
		options.UpdateData();
		Assert.False( buy.CheckEvents );
		Assert.True( PlayStartsTheGame() );
	}

	[Fact]
	public void ACancelledPurchaseShowsNoErrorAndADisabledBuyButtonOnlyItsOwn()
	{
		OpenSelectAvatar();
		Click( gadafi );
		// A cancelled purchase shows no error.
		SolnoLioInApp.Instance.PlayerCancels = true;
		Click( buy );
		Assert.False( buy.Error.Visible );
		Assert.True( buy.CheckEvents && buy.manager.CheckEvents );
		Assert.Equal( "Buy", buy.BuyText.Text );

		buy.Disabled = true;
		buy.BuyError = "no store";
		Click( buy );
		Assert.True( buy.Error.IsEasingIn );
		Assert.Equal( "Error: no store", buy.Error.GetComponentInChildren<GUI3DText>().Text );
		// The disabled button shows its own error without calling the store, so only the first
		// purchase reached the store log.
		Assert.Single( Host.Log, line => line.StartsWith( "SolnoLioInApp" ) );
	}

	[Fact]
	public void PlayLeavesTheStackAsTheGamePopsItAndLogsTheChoice()
	{
		OpenSelectAvatar();
		// The tutorial flag is pushed before the mode, as the main menu leaves them.
		parameters.Push( true );
		parameters.Push( "Hard" );
		Click( fred );
		Assert.True( PlayStartsTheGame() );
		// Play pushes the avatar and then "Play" on top, and the stack is empty after these four
		// pops.
		Assert.Equal( new object[] { "Play", "Fred", "Hard", true }, Pop( parameters, 4 ) );
		Assert.True( parameters.IsEmpty );
		Assert.Contains( "SolnoLioFlurry: EventWithParams [Juega, Fred], [Juega_Modo, Hard]", Host.Log );
	}

	[Fact]
	public void PlayWithoutAChosenModeStartsEasyWithoutTheTutorial()
	{
		OpenSelectAvatar();
		Click( dummy );
		Assert.True( PlayStartsTheGame() );
		// With nothing pushed, Play fills in "Easy" and a false tutorial flag.
		Assert.Equal( new object[] { "Play", "Dummy", "Easy", false }, Pop( parameters, 4 ) );
	}
}
