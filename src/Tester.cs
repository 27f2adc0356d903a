/*
 * Immediate-mode debug menu in two columns: scene-load buttons, and RSEveryPlay controls whose
 * recording buttons follow the device's support and its recording and paused state. The layout is
 * rebuilt on every OnGUI call, so the buttons shown always match the current state.
 */
using UnityEngine;

public class Tester : MonoBehaviour {

	
	void OnGUI () 
	{
		
		GUILayout.BeginHorizontal ();
		
		GUILayout.BeginVertical();
		
		if (GUILayout.Button ("LOAD SCENE", GUILayout.Height(80))) 
		{
			Application.LoadLevel ("LoadedScene");
		}
		
		if (GUILayout.Button ("LOAD MAIN SCENE", GUILayout.Height(80))) 
		{
			Application.LoadLevel ("DemoScene");
		}
		
		GUILayout.EndVertical();
		
		
		GUILayout.BeginVertical();
		
		if (GUILayout.Button ("Show EveryPlay", GUILayout.Height(80))) 
		{
			RSEveryPlay.ShowEveryPlayPage ();
		}
		
		if (GUILayout.Button ("Take Thumb" , GUILayout.Height(80))) 
		{
			RSEveryPlay.TakeThumbnail ();
		}
			
		// Unsupported devices get only a label; supported ones show Start Recording and Play Video
		// while idle, or Stop plus Pause or Resume while recording.
		if(RSEveryPlay.IsSupportedByDevice())
		{
			if(!RSEveryPlay.IsRecording())
			{
				if (GUILayout.Button ("Start Recording" , GUILayout.Height(80))) 
				{
					RSEveryPlay.StartRecording();
				}
				
				if (GUILayout.Button ("Play Video" , GUILayout.Height(80))) 
				{
					RSEveryPlay.PlayLastRecording();
				}
			}
			else
			{
				if (GUILayout.Button ("Stop Recording" , GUILayout.Height(80))) 
				{
					RSEveryPlay.StopRecording();
				}
				
				if(RSEveryPlay.IsPaused())
				{
					if (GUILayout.Button ("Resume Recording" , GUILayout.Height(80))) 
					{
						RSEveryPlay.ResumeRecording();
					}
				}
				else
				{
					if (GUILayout.Button ("Pause Recording" , GUILayout.Height(80))) 
					{
						RSEveryPlay.PauseRecording();
					}
				}
			}
		}
		else
		{
			GUILayout.Label("DEVICE NOT SUPPORTED!");
		}
		GUILayout.EndVertical();
		
		GUILayout.EndHorizontal();
	}
}
