// A small working replacement for iTween, written from its callers: ValueTo eases a float from
// "from" to "to" over "time", sending it to "onupdate" each frame and then calling "oncomplete".
using System;
using System.Collections;
using UnityEngine;

public static class iTween {

	public enum EaseType { easeInSine, easeOutSine }

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ValueTo(GameObject target, Hashtable args) {
		float from = Convert.ToSingle(args["from"]), to = Convert.ToSingle(args["to"]), time = Convert.ToSingle(args["time"]);
		object ease = args["easetype"];
		int frames = 0;
		Action step = null;
		step = () => {
			float t = Math.Min(1, ++frames * Time.deltaTime / time);
			if (t > 0.9999f) t = 1;
			float eased = Equals(ease, EaseType.easeInSine) ? 1 - MathF.Cos(t * MathF.PI / 2) : Equals(ease, EaseType.easeOutSine) ? MathF.Sin(t * MathF.PI / 2) : t;
			if (args["onupdate"] is string update) (args["onupdatetarget"] as GameObject ?? target).SendMessage(update, from + (to - from) * eased);
			if (t < 1) return;
			Engine.Tick -= step;
			if (args["oncomplete"] is string complete) (args["oncompletetarget"] as GameObject ?? target).SendMessage(complete);
		};
		Engine.Tick += step;
	}
}
