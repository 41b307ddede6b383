using UnityEngine;

public class StartStopReplayButton : GUI3DButton
{
	public GUI3DText PlayPauseButtonText;
	
    ReplayManager replaySaver;
    /// <summary>
    /// Starts false, so the first click plays. The label text must start as "Start Replay" to
    /// match.
    /// </summary>
    bool play = false;

    void Start()
    {
		replaySaver = FindObjectOfType(typeof(ReplayManager)) as ReplayManager;
    }
         
    public override void OnClick(Vector3 position)
    {
        base.OnClick(position);
        play = !play;

        if (play) {
			PlayPauseButtonText.Text = "Stop Replay";
            replaySaver.Play();
        } else {
			PlayPauseButtonText.Text = "Start Replay";
            replaySaver.Stop();
        }
    }
}
