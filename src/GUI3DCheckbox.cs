using UnityEngine;

/// <summary>
/// A click toggles it; inside a GUI3DOption it checks it and unchecks the others.
/// </summary>
public class GUI3DCheckbox : GUI3DInteractiveObject
{
	public bool Checked;
	/// <summary>
	/// Shown while checked; ImageMaterial shows while unchecked.
	/// </summary>
	public Material CheckedMaterial;
	
	public void UpdateState()
	{
		if ( Checked )
		{
			renderer.material = CheckedMaterial;
		}
		else
		{
			renderer.material = ImageMaterial;
		}
	}
	
	public override void OnClick( Vector3 relativePosition )
	{
		for ( Transform parent = transform.parent; parent != null; parent = parent.parent )
		{
			GUI3DOption option = parent.GetComponent<GUI3DOption>();
			if ( option != null )
			{
				option.Check( this );
				return;
			}
		}
		Checked = !Checked;
		UpdateState();
	}
}
