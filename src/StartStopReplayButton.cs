/*
 * Toggles replay playback on each click, calling ReplayManager Play or Stop and relabelling the
 * button to match.
 */
using UnityEngine;

public class StartStopReplayButton : GUI3DButton
{
	public GUI3DText PlayPauseButtonText;
	
    ReplayManager replayManager;
    /// <summary>
    /// Starts false, so the first click plays and the label then reads "Stop Replay".
    /// </summary>
    bool play = false;

    void Start()
    {
		replayManager = FindObjectOfType(typeof(ReplayManager)) as ReplayManager;
    }
         
    public override void OnClick(Vector3 position)
    {
        base.OnClick(position);
        play = !play;

        if (play) {
			PlayPauseButtonText.Text = "Stop Replay";
            replayManager.Play();
        } else {
			PlayPauseButtonText.Text = "Start Replay";
            replayManager.Stop();
        }
    }
}
