/*
 * Plays background music through the attached AudioSource only when the user's music setting is
 * on. Stop fades the volume to zero over 0.8 seconds before it halts playback.
 */
using UnityEngine;
using DG.Tweening;
 
[RequireComponent(typeof(AudioSource))]
public class BGM : MonoBehaviour
{
	public static BGM bgm;
	private AudioSource source;

	private void Awake()
	{
		bgm = this;
		source = GetComponent<AudioSource>();
	}

	public void Play(AudioClip clip, float volume = 1)
	{
		if (!User.user.bgm)
		{
			return;
		}

		source.clip = clip;
		// Setting the volume here matters after Stop, because the fade leaves the source at zero.
		source.volume = volume;
		source.Play();
	}

	public void Stop()
	{
		if (!User.user.bgm)
		{
			return;
		}

		source.DOFade(0, 0.8f).OnComplete(() =>
		{
			source.Stop();
		});
	}
}
