/*
 * Wraps the Everyplay shared instance for screen recording. The static methods forward support
 * checks and recording, playback, thumbnail and page calls straight to that instance, so they need
 * no component. A component instance subscribes its callbacks to the Everyplay events when enabled
 * and unsubscribes them when disabled, so upload, recording and thumbnail notifications are
 * handled only while one is active. Each callback only writes a status or progress message to
 * DEBUG.Log.
 */
using UnityEngine;

public class RSEveryPlay : MonoBehaviour {
	
	void OnEnable() {
		// Setup event handlers
		Everyplay.SharedInstance.UploadDidStart += OnUploadStarted;
		Everyplay.SharedInstance.UploadDidProgress += OnUploadProgress;
		Everyplay.SharedInstance.UploadDidComplete += OnUploadCompleted;
		Everyplay.SharedInstance.RecordingStarted += OnRecordingStart;
		Everyplay.SharedInstance.RecordingStopped += OnRecordingStopped;
		Everyplay.SharedInstance.ThumbnailReadyAtFilePath += OnThumbReadyAtPath;
	}
	
	void OnDisable() {
		// Skips unsubscribing when no shared instance is available, unlike OnEnable, which
		// subscribes without checking.
		if(Everyplay.SharedInstance != null) {
			// Remove event handlers
			Everyplay.SharedInstance.UploadDidStart -= OnUploadStarted;
			Everyplay.SharedInstance.UploadDidProgress -= OnUploadProgress;
			Everyplay.SharedInstance.UploadDidComplete -= OnUploadCompleted;
			Everyplay.SharedInstance.RecordingStarted -= OnRecordingStart;
			Everyplay.SharedInstance.RecordingStopped -= OnRecordingStopped;
			Everyplay.SharedInstance.ThumbnailReadyAtFilePath -= OnThumbReadyAtPath;
		}
	}

 /// <summary>
 /// True only when Everyplay itself is supported and recording is supported too; if the first check
 /// fails, the recording check is not made.
 /// </summary>
 public static bool IsSupportedByDevice()
	{
		return Everyplay.SharedInstance.IsSupported() && Everyplay.SharedInstance.IsRecordingSupported();
	}
	
	public static bool IsRecording()
	{
		return Everyplay.SharedInstance.IsRecording();
	}
	
	public static bool IsPaused()
	{
		return Everyplay.SharedInstance.IsPaused();
	}
	
	public static void ShowEveryPlayPage()
	{
		Everyplay.SharedInstance.Show();
	}
	
	public static void StartRecording()
	{
		
		Everyplay.SharedInstance.StartRecording();
	}
	
	public static void PauseRecording()
	{
		Everyplay.SharedInstance.PauseRecording();
	}
	
	public static void ResumeRecording()
	{
		Everyplay.SharedInstance.ResumeRecording();
	}
	
	public static void StopRecording()
	{
		Everyplay.SharedInstance.StopRecording();
	}
	
	public static void PlayLastRecording()
	{
		Everyplay.SharedInstance.PlayLastRecording();
	}
	
	public static void TakeThumbnail()
	{
		
		Everyplay.SharedInstance.TakeThumbnail();
	}

	

	
	// EVERYPLAY CALLBACKS
	public void OnUploadStarted(int iVideoID)
	{
		DEBUG.Log("On Updload Started!");

	}
	
	public void OnUploadProgress(int iVideoID, float fProgress)
	{

		// Scales the progress fraction to a whole percent, e.g. 0.456 times 100 is 45.6, which
		// rounds to 46, logged as "46% completed.".
		DEBUG.Log(Mathf.RoundToInt(fProgress * 100.0f) + "% completed.");

	}
	
	public void OnUploadCompleted(int iVideoID)
	{
		

		DEBUG.Log("On Updload Completed!");
		
	}
	
	public void OnRecordingStart()
	{
		DEBUG.Log("On Recording Started!");
	}
	
	public void OnRecordingStopped()
	{

		DEBUG.Log("On Recording Stopped!");
	}
	
	public void OnThumbReadyAtPath(string sPath)
	{
		DEBUG.Log("Thumb ready at: "+ sPath);
	}
}
