using UnityEngine;

/// <summary>
/// Base of every GUI3D element: an object showing an image through its renderer.
/// </summary>
public class GUI3DObject : MonoBehaviour
{
	/// <summary>
	/// The object's starting material. Left empty, Awake takes the renderer's; set, Awake puts it on
	/// the renderer.
	/// </summary>
	public Material ImageMaterial;
	
	protected virtual void Awake()
	{
		if ( ImageMaterial == null )
		{
			ImageMaterial = renderer.material;
		}
		else
		{
			renderer.material = ImageMaterial;
		}
	}
	
	/// <summary>
	/// Re-applies the image after the texture of ImageMaterial changed.
	/// </summary>
	public void UpdateUV()
	{
		renderer.material.mainTexture = ImageMaterial.mainTexture;
	}
}
