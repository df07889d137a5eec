// Stand-in for the Everyplay replay-sharing plug-in: recording is supported and ready; it records
// nothing and logs what it would share.
using System;
using UnityEngine;

public static class Everyplay
{
	static bool recording;
	static string replay;
	static int thumbnails;

	/// <summary>
	/// A handler added is told at once that recording is ready.
	/// </summary>
	public static event Action<bool> ReadyForRecording
	{
		add { value(true); }
		remove { }
	}

	public static bool IsRecordingSupported()
	{
		return true;
	}

	public static bool IsRecording()
	{
		return recording;
	}

	public static void StartRecording()
	{
		recording = true;
		thumbnails = 0;
		replay = "a replay";
		Debug.Log("replay recording started");
	}

	public static void StopRecording()
	{
		recording = false;
		Debug.Log("replay recording stopped");
	}

	public static void SetMetadata(string key, object value)
	{
		replay += ", " + key + " " + value;
	}

	public static void TakeThumbnail()
	{
		thumbnails++;
	}

	public static void ShowSharingModal()
	{
		Debug.Log(replay == null ? "no replay to share" : "sharing " + replay + ", " + thumbnails + " thumbnails");
	}
}
