/*
 * Buy button of the avatar screen. A click starts a store purchase for the product id
 * AvatarOptions last chose, blocks GUI input and animates a Buying label until a callback restores
 * input. A successful purchase makes AvatarOptions refresh so that the bought avatar becomes
 * playable.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuyAvatarButton : GUI3DInteractiveObject 
{
	public const string EventName = "BuyCharacter";
	/// <summary>
	/// Seconds between the dot steps of the Buying animation.
	/// </summary>
	public float Timer = 0.4f;
	public GUI3DManager manager;
	public GUI3DText BuyText;
	public GUI3DPanel Error;
	/// <summary>
	/// Set by AvatarOptions. While true, a click only shows BuyError in the Error panel.
	/// </summary>
	public bool Disabled;
	public string BuyError;
	private AvatarOptions options;
	private bool isBuying;
	private int count;
	private float timer;
	private GUI3DText errorText;

	
	// Use this for initialization
	void Start () 
	{
		options = FindObjectOfType( typeof(AvatarOptions) ) as AvatarOptions;
		errorText = Error.GetComponentInChildren<GUI3DText>();
	}
	
	void FixedUpdate()
	{
		if ( isBuying )
		{
			timer += Time.fixedDeltaTime;
			
			// Leftover time is kept by subtracting Timer. count cycles 0, 1, 2, 3, giving "Buying"
			// up to "Buying...", then wraps back to 0.
			if ( timer >= Timer )
			{
				BuyText.Text = "Buying";
				timer -= Timer;
				
				for ( int i = 0; i < count; i++ )
				{
					BuyText.Text += ".";
				}
				
				count ++;
				if ( count > 3 )
				{
					count = 0;
				}
			}
		}
	}
	
	public override void OnClick( Vector3 relativePosition )
	{
		if ( Disabled )
		{
			// Skipped while the panel is already showing, so repeat clicks do not restart it.
			if ( !Error.IsShowing )
			{
				Error.StartEaseIn();
				errorText.Text = "Error: " + BuyError;			
			}
		}
		else
		{
			
			// Both the whole GUI manager and this button stop taking input until a callback runs.
			manager.CheckEvents = false;
			isBuying = true;
			CheckEvents = false;
			BuyText.Text = "Buying";
			// Buys one unit. A cancellation goes to OnCancel, which restores input like OnError
			// but shows no error panel.
			SolnoLioInApp.Instance.Buy( options.ProductId,1,new SolnoLioInApp.OnSuccess( OnSuccess ),new SolnoLioInApp.OnError( OnError ),new SolnoLioInApp.OnError( OnCancel ) );
		}
	}
	
	private void OnSuccess( string productId, string receipt, int quantity )
	{
		Debug.Log( "Success! " + productId );
		manager.CheckEvents = true;
		BuyText.Text = "Play";
		// Re-runs AvatarOptions' buy check, so an owned avatar now enables Play and takes input
		// off this button.
		options.UpdateData();
		isBuying = false;
		Dictionary<string, string> logs = new Dictionary<string, string>();
		logs.Add( "Compra",productId );
		SolnoLioFlurry.LogEvent( "EventWithParams",logs );
	}
	
	private void OnError( string error )
	{
		manager.CheckEvents = true;
		BuyText.Text = "Buy";
		Error.StartEaseIn();
		errorText.Text = "Error: " + error;
		CheckEvents = true;
		isBuying = false;
	}
	
	private void OnCancel( string error )
	{
		manager.CheckEvents = true;
		BuyText.Text = "Buy";
		CheckEvents = true;
		isBuying = false;
	}
}
