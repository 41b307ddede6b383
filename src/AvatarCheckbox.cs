/*
 * A selectable avatar entry. AvatarOptions reads its avatar id, bios and buy flag when this
 * checkbox becomes the chosen option.
 */
using UnityEngine;

public class AvatarCheckbox : GUI3DCheckbox
{	
	public string Avatar;
	public string Bio;
	public string BioRD;
	public bool 	Buy;	
}
