using UnityEngine;

/// <summary>
/// A group of the checkboxes under it, of which one is checked.
/// </summary>
public class GUI3DOption : MonoBehaviour
{
	/// <summary>
	/// Checks current and unchecks the others; OnOptionChanged follows when current was unchecked.
	/// </summary>
	public void Check( GUI3DCheckbox current )
	{
		bool changed = !current.Checked;
		foreach ( GUI3DCheckbox checkbox in GetComponentsInChildren<GUI3DCheckbox>() )
		{
			checkbox.Checked = checkbox == current;
			checkbox.UpdateState();
		}
		
		if ( changed )
		{
			OnOptionChanged( current );
		}
	}
	
	protected virtual void OnOptionChanged( GUI3DCheckbox current )
	{
	}
}
