using UnityEngine;

/// <summary>
/// A group of GUI3D objects shown and hidden together. Easing in shows it and slides it from
/// EaseOffset into place; easing out slides it back out and then hides it.
/// </summary>
public class GUI3DPanel : MonoBehaviour
{
	/// <summary>
	/// While off, no interactive object under it takes pointer events.
	/// </summary>
	public bool CheckEvents = true;
	/// <summary>
	/// Whether it shows; Start applies it to every renderer under the panel.
	/// </summary>
	public bool Visible = true;
	/// <summary>
	/// Off, the panel appears and disappears at once.
	/// </summary>
	public bool EaseIn = true;
	public bool EaseInOnStart;
	public float EaseTime = 0.5f;
	public Vector3 EaseOffset = new Vector3( 0f, -10f, 0f );
	
	private Vector3 place;
	private float easeTimer;
	private bool isEasingIn;
	private bool isEasingOut;
	
	public bool IsEasingIn
	{
		get { return isEasingIn; }
	}
	
	public bool IsEasingOut
	{
		get { return isEasingOut; }
	}
	
	public bool IsShowing
	{
		get { return Visible && !isEasingIn && !isEasingOut; }
	}
	
	void Awake()
	{
		place = transform.localPosition;
	}
	
	void Start()
	{
		SetVisible( Visible );
		if ( EaseInOnStart )
		{
			StartEaseIn();
		}
	}
	
	void Update()
	{
		if ( isEasingIn || isEasingOut )
		{
			easeTimer += Time.deltaTime;
			float offset = Mathf.Clamp01( easeTimer / EaseTime );
			if ( isEasingIn )
			{
				offset = 1f - offset;
			}
			transform.localPosition = place + EaseOffset * offset;
			
			if ( easeTimer >= EaseTime )
			{
				if ( isEasingOut )
				{
					SetVisible( false );
				}
				isEasingIn = false;
				isEasingOut = false;
			}
		}
	}
	
	/// <summary>
	/// Shows or hides every renderer under the panel.
	/// </summary>
	public void SetVisible( bool visible )
	{
		Visible = visible;
		foreach ( Renderer child in GetComponentsInChildren<Renderer>() )
		{
			child.enabled = visible;
		}
	}
	
	public void StartEaseIn()
	{
		SetVisible( true );
		isEasingOut = false;
		isEasingIn = EaseIn;
		easeTimer = 0f;
	}
	
	public void StartEaseOut()
	{
		isEasingIn = false;
		isEasingOut = EaseIn;
		easeTimer = 0f;
		if ( !EaseIn )
		{
			SetVisible( false );
		}
	}
}
