// Working replacement for the HOTween tween library: moves a named Vector3 member of a target (position,
// localScale) from its value at the start to the given one, eased in-out-back, and then calls OnComplete.
// A hidden MonoBehaviour, kept across level loads, advances the tweens once a frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween {
	public enum EaseType { EaseInOutBack }

	public class TweenParms {
		internal string prop;
		internal Vector3 to;
		internal Action done;
		public TweenParms Prop(string name, object value) {
			prop = name;
			to = (Vector3)value;
			return this;
		}
		// EaseInOutBack is the only ease the game names, and the one every tween takes.
		public TweenParms Ease(EaseType type) { return this; }
		public TweenParms OnComplete(Action callback) {
			done = callback;
			return this;
		}
	}

	public class HOTween : MonoBehaviour {
		static HOTween runner;
		List<Action<float>> tweens = new List<Action<float>>();

		public static void To(object target, float duration, TweenParms parms) {
			if (runner == null || runner.gameObject.destroyed) {
				GameObject g = new GameObject("HOTween");
				DontDestroyOnLoad(g);
				runner = g.AddComponent<HOTween>();
			}
			PropertyInfo p = target.GetType().GetProperty(parms.prop);
			FieldInfo f = target.GetType().GetField(parms.prop);
			Vector3 from = (Vector3)(p != null ? p.GetValue(target) : f.GetValue(target));
			float elapsed = 0;
			Action<float> tween = null;
			tween = dt => {
				elapsed += dt;
				float k = Math.Min(1, elapsed / duration);
				object v = from + (parms.to - from) * InOutBack(k);
				if (p != null) p.SetValue(target, v); else f.SetValue(target, v);
				if (k < 1) return;
				runner.tweens.Remove(tween);
				parms.done?.Invoke();
			};
			runner.tweens.Add(tween);
		}

		// Pulls back a little, then overshoots a little, at both ends.
		static float InOutBack(float t) {
			float s = 1.70158f * 1.525f;
			t *= 2;
			if (t < 1) return 0.5f * t * t * ((s + 1) * t - s);
			t -= 2;
			return 0.5f * (t * t * ((s + 1) * t + s) + 2);
		}

		void Update() {
			foreach (Action<float> t in tweens.ToList()) t(Time.deltaTime);
		}
	}
}
