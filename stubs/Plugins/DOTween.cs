// Stand-in for the DOTween plugin: RectTransform.DOAnchorPos with SetEase, run by a hidden driver
// object each frame; the position reaches its end over the duration.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease
	{
		OutBack,
		InBack
	}

	public class Tweener
	{
		internal RectTransform target;
		internal Vector2 from, to;
		internal float duration, elapsed;
		internal Ease ease = Ease.OutBack;

		public Tweener SetEase(Ease ease)
		{
			this.ease = ease;
			return this;
		}

		internal float Eased(float t)
		{
			const float s = 1.70158f;
			if (ease == Ease.InBack)
				return t * t * ((s + 1) * t - s);
			t -= 1;
			return t * t * ((s + 1) * t + s) + 1;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping)
		{
			Tweener tween = new Tweener { target = target, from = target.anchoredPosition, to = endValue, duration = duration };
			DOTweenDriver.Driver().tweens.Add(tween);
			return tween;
		}
	}

	public class DOTweenDriver : MonoBehaviour
	{
		static DOTweenDriver driver;
		internal List<Tweener> tweens = new List<Tweener>();

		internal static DOTweenDriver Driver()
		{
			if (!driver)
			{
				driver = new GameObject("[DOTween]").AddComponent<DOTweenDriver>();
				DontDestroyOnLoad(driver);
			}
			return driver;
		}

		void Update()
		{
			foreach (Tweener tween in tweens.ToArray())
			{
				tween.elapsed += Time.deltaTime;
				float t = tween.duration > 0 ? System.Math.Min(tween.elapsed / tween.duration, 1) : 1;
				if (tween.target)
					tween.target.anchoredPosition = t < 1 ? Vector2.LerpUnclamped(tween.from, tween.to, tween.Eased(t)) : tween.to;
				if (t >= 1 || !tween.target)
					tweens.Remove(tween);
			}
		}
	}
}
