/*
 * Sets up the main menu. Start asks RateUs to check whether to prompt, and the first physics step
 * loads the saved volumes (default 1) into SoundConfig and SoundManager and starts music track 0.
 * OnGUI draws the rate prompt while RateUs wants it shown.
 */
using UnityEngine;

public class MainMenuManager : MonoBehaviour
{
	private bool firstUpdate = true;
	
	private RateUs rateUs;
	
	void Start()
	{
		rateUs = FindObjectOfType( typeof(RateUs) ) as RateUs;
		if ( rateUs != null )
		{
			rateUs.Check();
		}
	}
	
	void FixedUpdate()
	{
		if ( firstUpdate )
		{
			SoundConfig.fxVolume = PlayerPrefs.GetFloat("fxVolume",1f );
			SoundConfig.musicVolume = PlayerPrefs.GetFloat("musicVolume",1f );
			SoundManager.FxVolume = SoundConfig.fxVolume;
			SoundManager.MusicVolume = SoundConfig.musicVolume;
			SoundManager.PlayMusic( 0 );
			firstUpdate = false;
		}
	}
	
	void OnGUI()
	{
		if ( rateUs != null && rateUs.HaveToShowMessage() )
		{
			rateUs.Draw();
		}
	}
}
