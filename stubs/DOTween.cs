// A small working replacement for DOTween, written from its callers: each tween moves its value
// frame by frame over its duration, from what the value is when it starts, then calls OnComplete.
using System;
using UnityEngine;

namespace DG.Tweening {

	public delegate void TweenCallback();

	public class Tween {
		readonly float duration;
		readonly Func<Action<float>> begin;
		Action<float> apply;
		float delay;
		int frames;
		TweenCallback complete;

		internal Tween(float duration, Func<Action<float>> begin) {
			this.duration = duration;
			this.begin = begin;
			Engine.Tick += Step;
		}

		public Tween SetDelay(float delay) {
			this.delay = delay;
			return this;
		}

		public Tween OnComplete(TweenCallback action) {
			complete = action;
			return this;
		}

		void Step() {
			float elapsed = ++frames * Time.deltaTime - delay;
			if (elapsed <= 0) return;
			if (apply == null) apply = begin();
			float t = Math.Min(1, elapsed / duration);
			if (t > 0.9999f) t = 1;
			apply(t);
			if (t < 1) return;
			Engine.Tick -= Step;
			complete?.Invoke();
		}
	}

	public static class ShortcutExtensions {
		public static Tween DOMove(this Transform target, Vector3 to, float duration, bool snapping = false) {
			return new Tween(duration, () => {
				Vector3 from = target.position;
				return t => target.position = Vector3.Lerp(from, to, t);
			});
		}

		public static Tween DOColor(this Material target, Color to, float duration) {
			return new Tween(duration, () => {
				Color from = target.color;
				return t => target.color = Color.Lerp(from, to, t);
			});
		}

		/// <summary>Shakes the position by up to strength, less and less, vibrato times a second, then puts it back.</summary>
		public static Tween DOShakePosition(this Camera target, float duration, float strength, int vibrato, float randomness) {
			return new Tween(duration, () => {
				Vector3 from = target.transform.position;
				return t => {
					float angle = UnityEngine.Random.Range(-randomness, randomness) * MathF.PI / 180 + t * duration * vibrato * MathF.PI;
					float reach = t < 1 ? strength * (1 - t) : 0;
					target.transform.position = from + new Vector3(MathF.Cos(angle), MathF.Sin(angle), 0) * reach;
				};
			});
		}
	}
}
