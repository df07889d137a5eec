// Stand-in for DOTween (DG.Tweening): tweens advance on scaled time in the engine's frame, set
// their value each frame and call OnComplete when done.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
	public class Tween
	{
		internal static List<Tween> all = new List<Tween>();
		readonly float duration;
		readonly Action<float> set;
		float elapsed;
		Action complete;

		internal Tween(float duration, Action<float> set)
		{
			this.duration = duration;
			this.set = set;
			all.Add(this);
		}

		public Tween OnComplete(Action action)
		{
			complete = action;
			return this;
		}

		internal static void Step(float deltaTime)
		{
			foreach (Tween t in all.ToList())
			{
				t.elapsed = Math.Min(t.elapsed + deltaTime, t.duration);
				Engine.Call(() => t.set(t.elapsed / t.duration));
				if (t.elapsed >= t.duration)
				{
					all.Remove(t);
					if (t.complete != null)
					{
						Engine.Call(t.complete);
					}
				}
			}
		}
	}

	public static class ShortcutExtensions
	{
		public static Tween DOLocalMoveY(this Transform target, float endValue, float duration)
		{
			float start = target.localPosition.y;
			// Linear here, as are DOScale and DOFade; DOTween eases with OutQuad unless told
			// otherwise.
			return new Tween(duration, k => target.localPosition = new Vector3(target.localPosition.x, start + (endValue - start) * k, target.localPosition.z));
		}

		public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 start = target.localScale;
			return new Tween(duration, k => target.localScale = start + (endValue - start) * k);
		}

		/// <summary>
		/// Swings vibrato times about the start scale, dying away, and ends back at it.
		/// </summary>
		public static Tween DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity)
		{
			Vector3 start = target.localScale;
			// elasticity is ignored here, unlike DOTween, where it sets how far the punch swings
			// back past the start.
			return new Tween(duration, k => target.localScale = start + punch * (float)(Math.Sin(k * vibrato * Math.PI) * (1F - k)));
		}

		public static Tween DOFade(this AudioSource target, float endValue, float duration)
		{
			float start = target.volume;
			return new Tween(duration, k => target.volume = start + (endValue - start) * k);
		}
	}
}
