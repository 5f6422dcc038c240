// Stand-in for the iTween animation library: a small working tween (MoveAdd, once or pingPong;
// PunchPosition, which comes back within its time; Stop). Other keys are ignored.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, pingPong }
	public enum EaseType { linear }

	static readonly List<iTween> running = new List<iTween>();
	Vector3 amount;
	float time, elapsed;
	bool punch, pingPong;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveAdd(GameObject target, Hashtable args) { Launch(target, args, false); }
	public static void PunchPosition(GameObject target, Hashtable args) { Launch(target, args, true); }

	public static void Stop()
	{
		foreach (var tween in running) tween.enabled = false;
		running.Clear();
	}

	static void Launch(GameObject target, Hashtable args, bool punch)
	{
		var tween = target.AddComponent<iTween>();
		tween.amount = new Vector3(Get(args, "x"), Get(args, "y"), Get(args, "z"));
		tween.time = Get(args, "time");
		tween.punch = punch;
		tween.pingPong = args["looptype"] is LoopType loop && loop == LoopType.pingPong;
		running.Add(tween);
	}

	static float Get(Hashtable args, string key) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0; }

	// The share of amount by which the target is displaced at a moment of the tween.
	float Offset(float at)
	{
		float f = at / time;
		if (punch) return f >= 1 ? 0 : (float)Math.Sin(f * Math.PI * 4) * (1 - f);
		if (!pingPong) return Math.Min(f, 1);
		f %= 2;
		return f > 1 ? 2 - f : f;
	}

	void Update()
	{
		float before = Offset(elapsed);
		elapsed += Time.deltaTime;
		transform.position += amount * (Offset(elapsed) - before);
		if (elapsed < time || pingPong) return;
		enabled = false;
		running.Remove(this);
	}
}
