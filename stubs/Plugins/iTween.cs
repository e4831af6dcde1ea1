// Stand-in for the iTween plugin: MoveTo (position) and ScaleTo (localScale) towards the "x", "y"
// and "z" given, over "time" after "delay", with "easetype" and "looptype"; one component a tween.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutBack
	}

	public enum LoopType
	{
		none,
		pingPong
	}

	bool scale, begun, stopped;
	Hashtable args;
	Vector3 from, to;
	float elapsed, delay, time;
	EaseType ease;
	LoopType loop;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, false);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, true);
	}

	static void Launch(GameObject target, Hashtable args, bool scale)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.scale = scale;
		tween.args = args;
		tween.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0;
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
		tween.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutBack;
		tween.loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
	}

	public static void Stop()
	{
		foreach (iTween tween in FindObjectsOfType<iTween>())
			tween.Kill();
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponentsInChildren<iTween>())
			if (tween.gameObject == target)
				tween.Kill();
	}

	void Kill()
	{
		stopped = true;
		Destroy(this);
	}

	float Axis(string key, float current)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (stopped || elapsed < delay)
			return;
		if (!begun)
		{
			begun = true;
			from = scale ? transform.localScale : transform.position;
			to = new Vector3(Axis("x", from.x), Axis("y", from.y), Axis("z", from.z));
		}
		float t = time > 0 ? (elapsed - delay) / time : 1;
		if (loop == LoopType.pingPong)
		{
			t %= 2;
			t = t > 1 ? 2 - t : t;
		}
		else if (t >= 1)
		{
			t = 1;
			Kill();
		}
		if (ease == EaseType.easeOutBack)
		{
			const float s = 1.70158f;
			t -= 1;
			t = t * t * ((s + 1) * t + s) + 1;
		}
		Vector3 v = new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
		if (scale)
			transform.localScale = v;
		else
			transform.position = v;
	}
}
