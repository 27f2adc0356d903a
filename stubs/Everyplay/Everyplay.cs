// Stand-in for the Everyplay video-recording service, written for this project: a device that
// supports recording. It keeps the recording state, and its page uploads the last recording.
using System;
using System.IO;
using UnityEngine;

public class Everyplay
{
	private static readonly Everyplay s_instance = new Everyplay();

	public static Everyplay SharedInstance
	{
		get { return s_instance; }
	}

	public event Action<int> UploadDidStart;
	public event Action<int, float> UploadDidProgress;
	public event Action<int> UploadDidComplete;
	public event Action RecordingStarted;
	public event Action RecordingStopped;
	public event Action<string> ThumbnailReadyAtFilePath;

	private bool m_recording;
	private bool m_paused;
	private int m_lastRecording;
	private int m_uploaded;
	private int m_thumbnails;

	public bool IsSupported()
	{
		return true;
	}

	public bool IsRecordingSupported()
	{
		return true;
	}

	public bool IsRecording()
	{
		return m_recording;
	}

	public bool IsPaused()
	{
		return m_paused;
	}

	public void StartRecording()
	{
		m_recording = true;
		m_paused = false;
		RecordingStarted?.Invoke();
	}

	public void StopRecording()
	{
		m_recording = false;
		m_paused = false;
		m_lastRecording++;
		RecordingStopped?.Invoke();
	}

	public void PauseRecording()
	{
		m_paused = m_recording;
	}

	public void ResumeRecording()
	{
		m_paused = false;
	}

	public void PlayLastRecording()
	{
		Debug.Log(m_lastRecording > 0 ? "Everyplay: playing recording " + m_lastRecording : "Everyplay: no recording to play");
	}

	public void TakeThumbnail()
	{
		m_thumbnails++;
		// No image is written at this path. The Everyplay plugin raises this event once it has
		// saved a thumbnail file.
		ThumbnailReadyAtFilePath?.Invoke(Path.Combine(Path.GetTempPath(), "everyplay-thumbnail-" + m_thumbnails + ".png"));
	}

	// Opens the page; a recording not uploaded yet is uploaded there.
	public void Show()
	{
		Debug.Log("Everyplay: page open");
		if (m_lastRecording == m_uploaded)
		{
			return;
		}
		m_uploaded = m_lastRecording;
		UploadDidStart?.Invoke(m_uploaded);
		UploadDidProgress?.Invoke(m_uploaded, 0.5f);
		UploadDidProgress?.Invoke(m_uploaded, 1.0f);
		UploadDidComplete?.Invoke(m_uploaded);
	}
}
