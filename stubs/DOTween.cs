// Plain stand-in for DOTween: the DO... shortcuts that the game calls, run frame by frame on
// scaled time (linear ease), with relative ends, loops and pause, play and restart by target.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public enum LoopType { Restart, Yoyo, Incremental }
	public enum RotateMode { Fast }

	public class Tweener
	{
		internal readonly UnityEngine.Object target;
		readonly Func<float[]> get;
		readonly Action<float[]> set;
		readonly float[] end;
		readonly float duration;
		readonly bool snapping;
		float[] origin, from, change;
		float elapsed;
		int loops = 1, done;
		LoopType loopType;
		bool relative, backwards;
		internal bool playing = true;

		internal Tweener(UnityEngine.Object target, Func<float[]> get, Action<float[]> set, float[] end, float duration, bool snapping = false)
		{
			this.target = target; this.get = get; this.set = set; this.end = end; this.duration = duration; this.snapping = snapping;
			DOTween.tweens.Add(this);
		}

		public Tweener SetRelative() { relative = true; return this; }

		public Tweener SetLoops(int loops, LoopType loopType) { this.loops = loops; this.loopType = loopType; return this; }

		internal void Restart()
		{
			if (origin != null) { from = origin; backwards = false; Apply(0); }
			elapsed = 0; done = 0; playing = true;
		}

		/// <summary>Moves the tween on; false once it is complete or its target is destroyed.</summary>
		internal bool Step(float deltaTime)
		{
			if (!target) return false;
			if (!playing) return true;
			if (origin == null) {
				origin = from = get();
				change = relative ? end : end.Select((v, i) => v - from[i]).ToArray();
			}
			elapsed += deltaTime;
			while (elapsed >= duration) {
				Apply(1);
				if (loops >= 0 && ++done >= loops) return false;
				if (duration <= 0) return true;
				elapsed -= duration;
				if (loopType == LoopType.Yoyo) backwards = !backwards;
				else if (loopType == LoopType.Incremental) from = from.Select((v, i) => v + change[i]).ToArray();
			}
			// Progress is linear here; DOTween's default ease is OutQuad, so the values in between
			// differ.
			Apply(elapsed / duration);
			return true;
		}

		void Apply(float t)
		{
			float part = backwards ? 1 - t : t;
			set(from.Select((v, i) => snapping ? (float)Math.Round(v + change[i] * part) : v + change[i] * part).ToArray());
		}
	}

	public static class DOTween
	{
		internal static List<Tweener> tweens = new List<Tweener>();

		internal static void Step(float deltaTime)
		{
			foreach (Tweener t in tweens.ToList()) if (!t.Step(deltaTime)) tweens.Remove(t);
		}

		internal static int ForTarget(UnityEngine.Object target, Action<Tweener> action)
		{
			List<Tweener> found = tweens.Where(t => t.target == target).ToList();
			found.ForEach(action);
			return found.Count;
		}
	}

	public static class ShortcutExtensions
	{
		static float[] Of(Vector3 v) { return new[] { v.x, v.y, v.z }; }
		static Vector3 V(float[] f) { return new Vector3(f[0], f[1], f[2]); }

		public static Tweener DOScale(this Transform t, Vector3 end, float duration)
		{
			return new Tweener(t, () => Of(t.localScale), v => t.localScale = V(v), Of(end), duration);
		}

		public static Tweener DOMoveX(this Transform t, float end, float duration, bool snapping = false)
		{
			return new Tweener(t, () => new[] { t.position.x }, v => t.position = new Vector3(v[0], t.position.y, t.position.z), new[] { end }, duration, snapping);
		}

		public static Tweener DOLocalMoveZ(this Transform t, float end, float duration, bool snapping = false)
		{
			return new Tweener(t, () => new[] { t.localPosition.z }, v => t.localPosition.z = v[0], new[] { end }, duration, snapping);
		}

		/// <summary>
		/// The mode argument is ignored and each Euler angle is interpolated as a plain number, so
		/// 350 to 10 turns back through 180, where DOTween's Fast mode takes the short way.
		/// </summary>
		public static Tweener DOLocalRotate(this Transform t, Vector3 end, float duration, RotateMode mode = RotateMode.Fast)
		{
			return new Tweener(t, () => Of(t.localEulerAngles), v => t.localEulerAngles = V(v), Of(end), duration);
		}

		public static Tweener DOFade(this Graphic g, float end, float duration)
		{
			return new Tweener(g, () => new[] { g.color.a }, v => g.color.a = v[0], new[] { end }, duration);
		}

		public static Tweener DOColor(this Graphic g, Color end, float duration)
		{
			return new Tweener(g, () => new[] { g.color.r, g.color.g, g.color.b, g.color.a }, v => g.color = new Color(v[0], v[1], v[2], v[3]), new[] { end.r, end.g, end.b, end.a }, duration);
		}

		public static int DOPause(this Component target) { return DOTween.ForTarget(target, t => t.playing = false); }

		public static int DOPlay(this Component target) { return DOTween.ForTarget(target, t => t.playing = true); }

		public static int DORestart(this Component target) { return DOTween.ForTarget(target, t => t.Restart()); }
	}
}
