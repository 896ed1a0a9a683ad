// Stand-in for the iTween tweening library: Hash, MoveTo and FadeTo, without easing. A tween lands on the
// values given once its "delay" (default 0) plus "time" (default 1) of game time have passed.
using System;
using System.Collections;
using UnityEngine;

public class iTween {
	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		Later(target, args, () => {
			Vector3 p = target.transform.position;
			target.transform.position = new Vector3(Get(args, "x", p.x), Get(args, "y", p.y), Get(args, "z", p.z));
		});
	}

	public static void FadeTo(GameObject target, Hashtable args) {
		Later(target, args, () => {
			Color c = target.guiTexture.color;
			target.guiTexture.color = new Color(c.r, c.g, c.b, Get(args, "alpha", c.a));
		});
	}

	static float Get(Hashtable args, string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }

	static void Later(GameObject target, Hashtable args, Action act) { Host.Schedule(Get(args, "delay", 0) + Get(args, "time", 1), target, act); }
}
