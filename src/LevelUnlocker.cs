/*
 * Gates the Medium and Hard mode buttons on saved best scores. Start reads EasyScore and
 * MediumScore from PlayerPrefs, compares them with the GlobalParameters unlock thresholds, and
 * sets each button's Disabled flag and text material. The first Update then swaps the enabled and
 * disabled graphics by the same test. Start also presets the tutorial checkbox from the saved
 * Tutorial value.
 */
using UnityEngine;

public class LevelUnlocker : MonoBehaviour 
{
		public MediumButton MediumBtn;
		public GUI3DText Medium;
		
		public HardButton HardBtn;
		public GUI3DText Hard;
		
		public GUI3DCheckbox TutorialCheckbox;
		
		public Material DisabledMaterial;
		
		public GUI3DObject MediumEnabled;
		public GUI3DObject HardEnabled;
		
		public GUI3DObject MediumDisabled;
		public GUI3DObject HardDisabled;
		private bool firstUpdate = true;		

		private int easyScore;
		private int mediumScore;
		
		// Use this for initialization
		void Start () 
		{	
				Debug.Log("LevelUnlocker Start");
				easyScore = PlayerPrefs.GetInt ("EasyScore",0);
				mediumScore = PlayerPrefs.GetInt ("MediumScore",0);
				// A Tutorial value of 0, which is also the default when nothing was saved, checks
				// the tutorial box; any other value unchecks it.
				if (PlayerPrefs.GetInt("Tutorial",0) == 0)
				{
						TutorialCheckbox.Checked = true;
						TutorialCheckbox.UpdateState();
				}
				else
				{
						TutorialCheckbox.Checked = false;
						TutorialCheckbox.UpdateState();
				}
				Debug.Log("LevelUnlocker: 1 = "+easyScore + " - " + GlobalParameters.Instance.MetersToUnlockNormalMode);
				// Medium unlocks at or above the threshold. Example: with a threshold of 500, an
				// easyScore of 499 keeps it disabled and 500 unlocks it.
				if ( easyScore < GlobalParameters.Instance.MetersToUnlockNormalMode)
				{
						MediumBtn.Disabled = true;
						if (Medium != null)
						{
								Medium.renderer.material = DisabledMaterial;
						}
				}
				else
				{
						Debug.Log("Normal mode unlocked!");
						MediumBtn.Disabled = false;
				}
				
				Debug.Log("LevelUnlocker: 2 = "+mediumScore + " - " + GlobalParameters.Instance.MetersToUnlockHardMode);
				// Hard depends on the Medium score, not the Easy one.
				if (mediumScore < GlobalParameters.Instance.MetersToUnlockHardMode)
				{
						HardBtn.Disabled = true;
						if (Hard != null)
						{
								Hard.renderer.material = DisabledMaterial;
						}
						
				}
				else
				{
						Debug.Log("Hard mode unlocked!");
						HardBtn.Disabled = false;
				}
				Debug.Log("LevelUnlocker: 3");
		}
		
		void Update()
		{
			if ( firstUpdate == true )
			{
				firstUpdate = false;
				if ( easyScore < GlobalParameters.Instance.MetersToUnlockNormalMode )
				{
					// Graphics are swapped only when both objects are assigned; if either is
					// missing, both are left as they are.
					if ( MediumEnabled != null && MediumDisabled != null )
					{
						MediumEnabled.renderer.enabled = false;
						MediumDisabled.renderer.enabled = true;
					}
				}
				else if ( MediumEnabled != null && MediumDisabled != null )
				{
					MediumEnabled.renderer.enabled = true;
					MediumDisabled.renderer.enabled = false;
				}
				
				if ( mediumScore < GlobalParameters.Instance.MetersToUnlockHardMode )
				{
					if ( HardEnabled != null && HardDisabled != null )
					{
						HardEnabled.renderer.enabled = false;
						HardDisabled.renderer.enabled = true;
					}
				}
				else if ( HardEnabled != null && HardDisabled != null )
				{
					HardEnabled.renderer.enabled = true;
					HardDisabled.renderer.enabled = false;
				}
			}
		}
}
