/*
 * Drives the avatar selection screen. When a checkbox in the group is chosen, its avatar id, bios
 * and buy flag flow into UpdateData. UpdateData shows the matching name and bio, eases that
 * avatar's pose panel in and the previous one out, and decides whether the Play or the Buy button
 * takes input. Name and bio are written to the GUI3DText fields when those are assigned; otherwise
 * fixed per-avatar renderers, which exist only for Fred and Dummy, are toggled. CheckBuy leaves
 * the store product id in ProductId, which BuyAvatarButton reads when a purchase starts, and
 * BuyAvatarButton calls UpdateData back after a successful purchase.
 */
using UnityEngine;

public class AvatarOptions : GUI3DOption 
{
	/// <summary>
	/// Pose panels eased in and out as the selection changes. Fred and ZombieFred share FredPose,
	/// and both LadyGaga ids share LadyGagaPose.
	/// </summary>
	public GUI3DPanel FredPose;
	public GUI3DPanel DummyPose;
	public GUI3DPanel GadafiPose;
	public GUI3DPanel OsamaPose;
	public GUI3DPanel LadyGagaPose;
	public GUI3DPanel MetalPose;

	/// <summary>
	/// When both Bio and BioRD are assigned, bios are written as text. Bio is used on screens at
	/// least 1024 pixels wide and BioRD on narrower ones, and the other one is blanked.
	/// </summary>
	public GUI3DText Bio;
	public GUI3DText BioRD;
	public GUI3DText	Name;
	
	
	/// <summary>
	/// Fallback renderers toggled instead of text when the text fields are not assigned.
	/// </summary>
	public GUI3DObject FredBio;
	public GUI3DObject FredBioRD;
	public GUI3DObject FredName;
	
	public GUI3DObject DummyBio;
	public GUI3DObject DummyBioRD;
	public GUI3DObject DummyName;

	public Material DisabledTextMaterial;
	public Material BuyTextMaterial;
	public GUI3DText Play;
	
	public GUI3DInteractiveObject PlayButton;
	public GUI3DInteractiveObject BuyButton;
	
	/// <summary>
	/// Avatar id last applied by UpdateData. PlayGameButton reads it to pass the chosen avatar on
	/// to the game scene.
	/// </summary>
	public string CurrentSelection;	
	/// <summary>
	/// Store product id of the current selection, set by CheckBuy and read by BuyAvatarButton when
	/// a purchase starts. It is empty when the selection has no product.
	/// </summary>
	public string ProductId = string.Empty;
	private bool firstUpdate = true;
	/// <summary>
	/// Play text's material captured at Start. It is restored whenever Play becomes usable again
	/// after being dimmed with DisabledTextMaterial.
	/// </summary>
	private Material enabledTextMaterial;
	/// <summary>
	/// Pose panel currently eased in, kept so the next selection can ease it out. It is null when
	/// no pose is shown.
	/// </summary>
	private GUI3DPanel lastPose;
	/// <summary>
	/// Buy flag from the last UpdateData call, reused by the parameterless overload.
	/// </summary>
	private bool buy;
	
	// Use this for initialization
	void Start () 
	{
		if ( Play != null )
		{
			enabledTextMaterial = Play.ImageMaterial;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Runs only on the first frame. Without text fields, Fred's name and the bio object for
		// the screen width are shown. UpdateData then refreshes the bio split and the Play/Buy
		// state; poses are not touched because the avatar id is unchanged.
		if ( firstUpdate )
		{
			if ( Bio == null || BioRD == null )
			{
				FredName.renderer.enabled = true;
				DummyName.renderer.enabled = false;
				
				if ( Screen.width >= 1024 )
				{
					FredBio.renderer.enabled = true;
					DummyBio.renderer.enabled = false;
					FredBioRD.renderer.enabled = false;
					DummyBioRD.renderer.enabled = false;
				}
				else
				{
					FredBioRD.renderer.enabled = true;
					DummyBioRD.renderer.enabled = false;
					
					FredBio.renderer.enabled = false;
					DummyBio.renderer.enabled = false;
				}
			}
			
			UpdateData();
			firstUpdate = false;	
		}
	}
	
	protected override void OnOptionChanged( GUI3DCheckbox current )
	{
		// Every checkbox in this option group must be an AvatarCheckbox; any other type makes this
		// cast throw InvalidCastException.
		AvatarCheckbox checkbox = (AvatarCheckbox)current;
		UpdateData( checkbox.Avatar,checkbox.Bio,checkbox.BioRD,checkbox.Buy );
	}
	
	public void UpdateData()
	{
		// Re-applies the current selection using the texts already on screen and the stored buy
		// flag, and does nothing unless both text fields are assigned. On a narrow screen Bio.Text
		// is already empty, so the bio step below is skipped and only the Play/Buy state is
		// refreshed.
		if ( Bio != null && BioRD != null )
		{
			UpdateData( CurrentSelection,Bio.Text,BioRD.Text,buy );
		}
	}
	
	public void UpdateData( string avatar, string bio, string bioRd,bool buy  )
	{
		// Stored first so the parameterless overload can reuse it later.
		this.buy = buy;
		// Empty bio strings leave the current texts unchanged. Example: width 1280 writes bio into
		// Bio and clears BioRD; width 800 does the reverse.
		if ( Bio != null && BioRD != null && bio != string.Empty && bioRd != string.Empty )
		{
			if ( Screen.width >= 1024 )
			{
				Bio.Text = bio;
				BioRD.Text = string.Empty;
			}
			else
			{
				Bio.Text = string.Empty;
				BioRD.Text = bioRd;
			}
		}
		
		// The switch runs only when the avatar id changes, so repeating a selection does not
		// restart pose easing. An id that matches no case still becomes CurrentSelection but
		// changes nothing else.
		if ( CurrentSelection != avatar )
		{
			CurrentSelection = avatar;
			switch ( CurrentSelection )
			{
				case "Fred":
				case "ZombieFred":
					// With a Name text, the displayed name is written. Otherwise the Fred
					// renderers are shown and the Dummy ones hidden, choosing the Bio or BioRD
					// objects by the same 1024-pixel rule.
					if ( Name != null )
					{
						if ( CurrentSelection == "Fred" )
						{
							Name.Text = "Richardson L. Frederick A.K.A \"Fred\"";
						}
						else
						{
							Name.Text = "Richardson Z. Maggotworth AKA \"Fred\"";
						}
					}
					else
					{
						FredName.renderer.enabled = true;
						DummyName.renderer.enabled = false;
						
						if ( Screen.width >= 1024 )
						{
							FredBio.renderer.enabled = true;
							DummyBio.renderer.enabled = false;
							FredBioRD.renderer.enabled = false;
							DummyBioRD.renderer.enabled = false;
						}
						else
						{
							FredBioRD.renderer.enabled = true;
							DummyBioRD.renderer.enabled = false;
							
							FredBio.renderer.enabled = false;
							DummyBio.renderer.enabled = false;
						}
					}
					
					FredPose.StartEaseIn();
					// The previous pose eases out only if it is a different panel. Going from Fred
					// to ZombieFred therefore keeps FredPose shown instead of easing it out right
					// after easing it in.
					if ( lastPose != null && lastPose != FredPose )
					{
						lastPose.StartEaseOut();
					}
					lastPose = FredPose;
					break;
					
				case "Dummy":
					if ( Name != null )
					{
						Name.Text = "Doctor Crash T. Dummy";
						Debug.Log( avatar );
					}
					else
					{
						FredName.renderer.enabled = false;
						DummyName.renderer.enabled = true;
	
						if ( Screen.width >= 1024 )
						{
							FredBio.renderer.enabled = false;
							DummyBio.renderer.enabled = true;
							FredBioRD.renderer.enabled = false;
							DummyBioRD.renderer.enabled = false;
						}
						else
						{
							FredBioRD.renderer.enabled = false;
							DummyBioRD.renderer.enabled = true;
							
							FredBio.renderer.enabled = false;
							DummyBio.renderer.enabled = false;							
						}						
					}	
					
					DummyPose.StartEaseIn();
					if ( lastPose != null )
					{
						lastPose.StartEaseOut();
					}
					lastPose = DummyPose;					
					break;
					
				case "Gadafi":
					if ( Name != null )
					{						
						Name.Text = "M. Gandalfi";
					}	
					GadafiPose.StartEaseIn();
					if ( lastPose != null )
					{
						lastPose.StartEaseOut();
					}
					lastPose = GadafiPose;					
					break;
					
				case "Osama":
					if ( Name != null )
					{						
						Name.Text = "Ogama Ben Ladder";
					}	
					OsamaPose.StartEaseIn();
					if ( lastPose != null )
					{
						lastPose.StartEaseOut();
					}
					lastPose = OsamaPose;					
					break;
					
				case "LadyGaga":
					if ( Name != null )
					{						
						Name.Text = "Emotika Diva";
					}	
					LadyGagaPose.StartEaseIn();
					// Both LadyGaga ids use LadyGagaPose, so this same-panel check keeps it shown
					// when switching between them.
					if ( lastPose != null && lastPose != LadyGagaPose )
					{
						lastPose.StartEaseOut();
					}
					lastPose = LadyGagaPose;					
					break;
				
				case "LadyGaga_Android":
					if ( Name != null )
					{						
						Name.Text = "Blondie \"Gigi\" Lala";
					}	
					LadyGagaPose.StartEaseIn();
					if ( lastPose != null && lastPose != LadyGagaPose )
					{
						lastPose.StartEaseOut();
					}
					lastPose = LadyGagaPose;					
					break;
				
				case "Metal":
					if ( Name != null )
					{						
						Name.Text = "Outrageous B.";
					}	
					MetalPose.StartEaseIn();
					if ( lastPose != null )
					{
						lastPose.StartEaseOut();
					}
					lastPose = MetalPose;					
					break;
					
				// None shows no pose: the previous pose eases out and lastPose is cleared, so the
				// next selection has nothing to ease out.
				case "None":
					if ( Name != null )
					{						
						Name.Text = string.Empty;
					}	

					if ( lastPose != null )
					{
						lastPose.StartEaseOut();
					}
					lastPose = null;					
					break;
			}
		}
		
		// For avatars that must be bought, CheckBuy decides. An owned avatar enables Play and
		// takes input off Buy; an unowned one lets Buy take clicks and blocks Play.
		if ( buy )
		{
			if ( CheckBuy(CurrentSelection) )
			{
				Play.Text = "Play";
				Play.renderer.material = enabledTextMaterial;
				PlayButton.CheckEvents = true;
				BuyButton.CheckEvents = false;
			}
			else
			{
				BuyButton.CheckEvents = true;
				PlayButton.CheckEvents = false;
				Play.Text = "Play";
				
			}	
		}
		else if ( Play != null )
		{	
			Play.Text = "Play";
			
			// A free avatar never uses Buy, and Buy's Disabled flag is reset. The cast below
			// requires BuyButton to be a BuyAvatarButton.
			BuyButton.CheckEvents = false;
			((BuyAvatarButton)BuyButton).Disabled = false;
			
			// None leaves nothing to play, so Play is dimmed with DisabledTextMaterial and stops
			// taking input.
			if ( CurrentSelection == "None" )
			{
				Play.Text = "Play";
				Play.renderer.material = DisabledTextMaterial;
				PlayButton.CheckEvents = false;
			}
			else
			{
				Play.Text = "Play";
				Play.renderer.material = enabledTextMaterial;
				PlayButton.CheckEvents = true;
			}
		}
		else
		{
			// Without a Play text, only the Play button's input is enabled.
			PlayButton.CheckEvents = true;
		}
	}
	
	private bool CheckBuy( string currentSelection )
	{
		// Maps each purchasable avatar id to its store product id. Any other id, including Fred,
		// Dummy and None, gets an empty id.
		switch ( currentSelection )
		{
			case "Gadafi":
				ProductId = "com.telvenia.fallingfred.mgandalfi";
				break;
			case "Osama":
				ProductId = "com.telvenia.fallingfred.ogama";
				break;
			case "LadyGaga":
				ProductId = "com.telvenia.fallingfred.emotikadiva";
				break;
			case "LadyGaga_Android":
				ProductId = "com.telvenia.fallingfred.blondielala";
				break;
			case "Metal":
				ProductId = "com.telvenia.fallingfred.outrageousb";
				break;				
			default:
				ProductId = string.Empty;
				break;
		}
		
		// An empty id returns false without asking the store. Otherwise ownership comes from
		// SolnoLioInApp.Instance.IsInAppPurchased.
		if ( ProductId != string.Empty && SolnoLioInApp.Instance.IsInAppPurchased( ProductId ) )
		{
			return true;
		}
		else
		{
			return false;
		}
	}
}
