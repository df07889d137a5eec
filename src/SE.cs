/*
 * Plays one-shot sound effects when the user has them turned on. Each play takes a pooled
 * AudioSource on this object or adds a new one. A coroutine checks once per frame and returns the
 * source to the pool when it stops playing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SE : MonoBehaviour {
	public static SE se;

	private Stack<AudioSource> sources = new Stack<AudioSource>();

	void Awake() {
		se = this;
	}

	public void Play(AudioClip clip, float volume = 1F) {
		if(!User.user.se)
			return;
		AudioSource source;
		if(sources.Count == 0) {
			source = gameObject.AddComponent<AudioSource>();
			source.playOnAwake = false;
		} else {
			source = sources.Pop();
		}
		source.PlayOneShot(clip, volume);
		StartCoroutine(RecycleSource(source));
	}

	IEnumerator RecycleSource(AudioSource source) {
		while(source.isPlaying) {
			yield return null;
		}
		sources.Push(source);
	}
}
