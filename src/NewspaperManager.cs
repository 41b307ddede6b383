/*
 * Builds the end-of-run newspaper page. Start pops the avatar, level and run counts from the
 * SceneParamsManager, or keeps built-in defaults when none is found or it is empty. It then
 * derives liters and dollars, picks a random headline set for the avatar, and fills either
 * MainContent through placeholder tokens or the per-avatar number fields. LoadPicture swaps in the
 * avatar's picture, and the first FixedUpdate starts the music and shows either the
 * "Fred"/"ZombieFred" layout or the "Dummy" layout while hiding the other. Other buttons read
 * LastLevel and CurrentAvatar from here.
 */
using System;
using UnityEngine;

public class NewspaperManager : MonoBehaviour
{
	public GUI3DText Title;
	public GUI3DText SubTitle;
	public GUI3DText PicComment;
	public GUI3DText MainContent;
	public GUI3DText TotalMeters;
	public GUI3DObject Picture;	
	
	/// <summary>
	/// Each avatar's title, subtitle and caption arrays are read with one shared random index, so
	/// the subtitle and caption arrays need at least as many entries as the title array.
	/// </summary>
	public string[] Titles;
	public string[] Subtitles;
	public string[] PicComments;
	
	public string[] DummyTitles;
	public string[] DummySubtitles;	
	public string[] DummyPicComments;
	
	public string[] GadafiTitles;
	public string[] GadafiSubtitles;
	public string[] GadafiPicComments;	
	
	public string[] OsamaTitles;
	public string[] OsamaSubtitles;	
	public string[] OsamaPicComments;	
	
	public string[] LadyGagaTitles;
	public string[] LadyGagaSubtitles;
	public string[] LadyGagaPicComments;
	
	public string[] LadyGagaAndrTitles;
	public string[] LadyGagaAndrSubtitles;
	public string[] LadyGagaAndrPicComments;
	
	public string[] MetalTitles;
	public string[] MetalSubtitles;
	public string[] MetalPicComments;
	
	public string[] ZombieFredTitles;
	public string[] ZombieFredSubtitles;
	public string[] ZombieFredPicComments;
	
	/// <summary>
	/// Template text for MainContent; Start replaces the tokens [meters], [fractures],
	/// [amputations], [liters] and [dollars].
	/// </summary>
	public string Content;
	public string DummyContent;
	public string GadafiContent;
	public string OsamaContent;
	public string LadyGagaContent;
	public string LadyGagaAndrContent;
	public string MetalContent;
	public string ZombieFredContent;
	/// <summary>
	/// Template for TotalMeters; only [meters] is replaced.
	/// </summary>
	public string TotalMetersTxt;


	/// <summary>
	/// Defaults to "Easy" when no parameters are available; in that case CurrentAvatar keeps its
	/// serialized value.
	/// </summary>
	public string LastLevel;	
	public string CurrentAvatar;

	/// <summary>
	/// Objects shown only in the "Fred" and "ZombieFred" layout; the Dummy arrays are the "Dummy"
	/// counterparts. FixedUpdate loops over every entry without null checks.
	/// </summary>
	public GUI3DObject[] FredKorContent;
	public GUI3DText[] FredKorText;
	
	public GUI3DObject[] DummyKorContent;
	public GUI3DText[] DummyKorText;
	
	public GUI3DText FredMeters;
	public GUI3DText FredFractures;
	public GUI3DText FredAmputations;
	public GUI3DText FredLiters;
	public GUI3DText FredDollars;
	
	public GUI3DText DummyMeters;
	public GUI3DText DummyFractures;
	public GUI3DText DummyAmputations;
	public GUI3DText DummyLiters;
	public GUI3DText DummyDollars;
	
	private bool firstUpdate = true;

	private SceneParamsManager paramMgr;
	
	void Start (){
		paramMgr =  FindObjectOfType(typeof(SceneParamsManager)) as SceneParamsManager;
		
		//You're after some default values of your selection. Just in case no params manager empty is founded.
		int numFracturas = 10;
		int numAmputaciones = 10;
		int numMetros = 4321;
		LastLevel = "Easy";

		// Values are popped avatar first, then level, amputations, fractures and meters, so the
		// previous scene must leave them in that order; each cast throws if a type differs.
		if(paramMgr != null && !paramMgr.IsEmpty){
			CurrentAvatar = (string) paramMgr.Pop();
			LastLevel = (string) paramMgr.Pop();
			numAmputaciones = (int) paramMgr.Pop();
			numFracturas = (int) paramMgr.Pop();
			numMetros = (int) paramMgr.Pop();
		}
		
		// With the defaults, liters = floor(10 * 1.5 + 10 * 2) = 35 and dollars = (10 * 525 + 10 *
		// 2250) * 10 = 277500.
		int numLitros = Mathf.FloorToInt(numFracturas * 1.5f + numAmputaciones * 2f);
		int numDolares = ((numFracturas * 525) + (numAmputaciones * 2250)) * 10;
		
		//Content for the news paper.
		int rndVal;
		string content = string.Empty;
		
		if(Title != null && SubTitle != null && PicComment != null){
			// An avatar that matches no case leaves the headline texts unchanged and content
			// empty.
			switch(CurrentAvatar){
				case "Fred":
					 // Integer Random.Range excludes its upper bound, so rndVal is a valid index
					 // for any non-empty title array; an empty array yields 0 and the lookup
					 // throws.
					 rndVal = UnityEngine.Random.Range(0, Titles.Length);
					Title.Text = Titles[rndVal];
					SubTitle.Text = Subtitles[rndVal];
					PicComment.Text = PicComments[rndVal];
					content = Content;
				break;
				case "Dummy":
					rndVal = UnityEngine.Random.Range(0, DummyTitles.Length);
					Title.Text = DummyTitles[rndVal];
					SubTitle.Text = DummySubtitles[rndVal];
					PicComment.Text = DummyPicComments[rndVal];
					content = DummyContent;
				break;
				case "Gadafi":
					rndVal = UnityEngine.Random.Range(0, GadafiTitles.Length);
					Title.Text = GadafiTitles[rndVal];
					SubTitle.Text = GadafiSubtitles[rndVal];
					PicComment.Text = GadafiPicComments[rndVal];
					content = GadafiContent;
				break;
				case "Osama":
					rndVal = UnityEngine.Random.Range(0, OsamaTitles.Length);
					Title.Text = OsamaTitles[rndVal];
					SubTitle.Text = OsamaSubtitles[rndVal];
					PicComment.Text = OsamaPicComments[rndVal];
					content = OsamaContent;
				break;
				case "LadyGaga":
					rndVal = UnityEngine.Random.Range(0, LadyGagaTitles.Length);
					Title.Text = LadyGagaTitles[rndVal];
					SubTitle.Text = LadyGagaSubtitles[rndVal];
					PicComment.Text = LadyGagaPicComments[rndVal];
					content = LadyGagaContent;
				break;
				
				case "LadyGaga_Android":
					rndVal = UnityEngine.Random.Range(0, LadyGagaAndrTitles.Length);
					Title.Text = LadyGagaAndrTitles[rndVal];
					SubTitle.Text = LadyGagaAndrSubtitles[rndVal];
					PicComment.Text = LadyGagaAndrPicComments[rndVal];
					content = LadyGagaAndrContent;				
				break;
				case "Metal":
					rndVal = UnityEngine.Random.Range(0, MetalTitles.Length);
					Title.Text = MetalTitles[rndVal];
					SubTitle.Text = MetalSubtitles[rndVal];
					PicComment.Text = MetalPicComments[rndVal];
					content = MetalContent;	
				break;
				case "ZombieFred":
					rndVal = UnityEngine.Random.Range(0, ZombieFredTitles.Length);
					Title.Text = ZombieFredTitles[rndVal];
					SubTitle.Text = ZombieFredSubtitles[rndVal];
					PicComment.Text = ZombieFredPicComments[rndVal];
					content = ZombieFredContent;
				break;
			}//end of switch.
		}//end of if.
		
		//Splitting content between roles. One for GUI3DObjects and Texts that have been designed for each specific character. One for GUI3DTexts that have to be
		//filled automatically. 

		if(MainContent != null){
			// Only MainContent shows the dollars value with a "$" prefix; the per-avatar fields
			// below show the bare number.
			content = content.Replace("[meters]", numMetros.ToString());
			content = content.Replace("[fractures]", numFracturas.ToString());
			content = content.Replace("[amputations]", numAmputaciones.ToString());
			content = content.Replace("[liters]", numLitros.ToString());
			content = content.Replace("[dollars]", "$"+numDolares);
			
			MainContent.Text = content;
		} else {
				// Without MainContent, the counts go into fixed fields, and only for "Fred",
				// "ZombieFred" or "Dummy"; any other avatar shows no counts.
				switch(CurrentAvatar){
				case "Fred":
				case "ZombieFred":
					if(FredMeters != null && FredAmputations != null && FredFractures != null && FredLiters != null && FredDollars != null){
						FredMeters.Text = numMetros.ToString();
						FredAmputations.Text = numAmputaciones.ToString();
						FredFractures.Text = numFracturas.ToString();
						FredLiters.Text = numLitros.ToString();
						FredDollars.Text = numDolares.ToString();
					}
					break;
				case "Dummy":
					if(DummyMeters != null && DummyAmputations != null && DummyFractures != null && DummyLiters != null && DummyDollars != null) {
						DummyMeters.Text = numMetros.ToString();
						DummyAmputations.Text = numAmputaciones.ToString();
						DummyFractures.Text = numFracturas.ToString();
						DummyLiters.Text = numLitros.ToString();
						DummyDollars.Text = numDolares.ToString();
					}
					break;
				}
			}
		
		//Content for total meters.
		
		content = TotalMetersTxt;
		content = content.Replace("[meters]", numMetros.ToString());

		// TotalMeters is written with no null check.
		TotalMeters.Text = content;
		
		LoadPicture();
	}
	
	void LoadPicture(){
		
		// "Fred" keeps the picture already on the object, which FixedUpdate then hides. Any other
		// avatar loads "Textures/Newspaper/News_" plus the avatar name, and a missing resource
		// gives a null texture.
		if(CurrentAvatar != "Fred"){
			Texture2D tex = Resources.Load("Textures/Newspaper/News_" + CurrentAvatar, typeof(Texture2D)) as Texture2D;
			// Both the stored ImageMaterial and the renderer's current material get the texture
			// before UpdateUV is called.
			Picture.ImageMaterial.mainTexture = tex;
			Picture.renderer.material.mainTexture = tex;
			Picture.UpdateUV();
		}
	}
	
	void FixedUpdate(){
		// Runs once, on the first physics step, after Start has set CurrentAvatar.
		if(firstUpdate){
			SoundManager.PlayMusic(0);
			firstUpdate = false;
			//If the panel starts enabled, enable objects whether current Avatar is someone else.
			switch(CurrentAvatar){
			case "Fred":
			case "ZombieFred":
				//Enabling newspaper specific elements.
				foreach(GUI3DObject go in FredKorContent){
					go.renderer.enabled = true;
				}
				foreach(GUI3DText got in FredKorText){
					got.renderer.enabled = true;
				}
				
				//Disabling newspaper specific elements.
				foreach(GUI3DObject go in DummyKorContent){
					go.renderer.enabled = false;
				}
				foreach(GUI3DText got in DummyKorText){
					got.renderer.enabled = false;
				}
				
				//Split the picture.
				if(CurrentAvatar == "Fred"){
					Picture.renderer.enabled = false;
				}
				
				if(FredMeters != null && FredAmputations != null && FredFractures != null && FredLiters != null && FredDollars != null){
					if(CurrentAvatar == "Fred"){
						Picture.renderer.enabled = false;
					}
					FredMeters.renderer.enabled = true;
					FredAmputations.renderer.enabled = true;
					FredFractures.renderer.enabled = true;
					FredLiters.renderer.enabled = true;
					FredDollars.renderer.enabled = true;
				}
				
				// Each group of number fields is toggled only when all five of its fields are
				// assigned.
				if(DummyMeters != null && DummyAmputations != null && DummyFractures != null && DummyLiters != null && DummyDollars != null) {
					DummyMeters.renderer.enabled = false;
					DummyAmputations.renderer.enabled = false;
					DummyFractures.renderer.enabled = false;
					DummyLiters.renderer.enabled = false;
					DummyDollars.renderer.enabled = false;
				}
				
				break;
			case "Dummy":
				//Disabling newspaper specific elements.
				foreach(GUI3DObject go in FredKorContent){
					go.renderer.enabled = false;
				}
				foreach(GUI3DText got in FredKorText){
					got.renderer.enabled = false;
				}
				
				//Enabling newspaper specific elements.
				foreach(GUI3DObject go in DummyKorContent){
					go.renderer.enabled = true;
				}
				foreach(GUI3DText got in DummyKorText){
					got.renderer.enabled = true;
				}
				
				// The Dummy layout shows the picture that LoadPicture set.
				Picture.renderer.enabled = true;
				
				if(FredMeters != null && FredAmputations != null && FredFractures != null && FredLiters != null && FredDollars != null){
					FredMeters.renderer.enabled = false;
					FredAmputations.renderer.enabled = false;
					FredFractures.renderer.enabled = false;
					FredLiters.renderer.enabled = false;
					FredDollars.renderer.enabled = false;
				}
				
				if(DummyMeters != null && DummyAmputations != null && DummyFractures != null && DummyLiters != null && DummyDollars != null) {
					DummyMeters.renderer.enabled = true;
					DummyAmputations.renderer.enabled = true;
					DummyFractures.renderer.enabled = true;
					DummyLiters.renderer.enabled = true;
					DummyDollars.renderer.enabled = true;
				}
				
				break;
				
			// Other avatars only show the picture; the Fred-specific and Dummy-specific elements
			// keep their scene state.
			default:
				Picture.renderer.enabled = true;
				break;
			}
			
		}
	}
}
