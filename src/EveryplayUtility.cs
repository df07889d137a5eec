/*
 * Wraps Everyplay screen recording around a run. Recording starts only if the SDK is supported and
 * has reported it is ready. Thumbnails are taken during the game-over sequence, and stopping tags
 * the clip with the distance. ShowThumbnail then shows the thumbnail and the replay button.
 */
using UnityEngine;
using DG.Tweening;
 
public class EveryplayUtility : MonoBehaviour
{
	public static EveryplayUtility everyplayUtility;
	public GameObject thumbnail;
	private bool ready;

	private void Awake()
	{
		everyplayUtility = this;
	}

	public void OnReadyForRecording(bool enabled)
	{
		if (enabled)
		{
			// Only a true value sets the flag, so a later false leaves it set.
			ready = true;
		}
	}

	private void Start()
	{
		Everyplay.ReadyForRecording += OnReadyForRecording;
	}

	public void RecordStart()
	{
		if (Everyplay.IsRecordingSupported() && ready)
		{
			Everyplay.StartRecording();
		}
	}

	public void RecordStop(int meter)
	{
		if (Everyplay.IsRecording())
		{
			Everyplay.StopRecording();
			// The distance is stored under the key "Meter" just after recording stops.
			Everyplay.SetMetadata("Meter", meter);
		}
	}

	public void TakeThumbnail()
	{
		if (Everyplay.IsRecording())
		{
			Everyplay.TakeThumbnail();
		}
	}

	public void ShowThumbnail()
	{
		if (Everyplay.IsRecordingSupported() && ready)
		{
			thumbnail.SetActive(true);
			UI.ui.replayButton.gameObject.SetActive(true);
		}
	}
 }
