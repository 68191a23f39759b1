// Stand-in for iTween, the tweening library: a small working replacement of the calls the game makes.
// Each tween is a component on its object that, after its delay, moves (world position) or scales
// the named axes from where they stand then to the given values over its time, on the engine's
// frames. Easing is linear; the ease and loop types are taken and not used.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutBack, easeInBack, easeOutBounce, linear }
	public enum LoopType { none }

	Hashtable args;
	bool scale, begun;
	float elapsed;
	Vector3 from;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, true); }

	static void Launch(GameObject target, Hashtable args, bool scale)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.scale = scale;
	}

	float Get(string key) { return args.Contains(key) ? Convert.ToSingle(args[key]) : 0; }

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < Get("delay")) return;
		Vector3 now = scale ? transform.localScale : transform.position;
		if (!begun) from = now;
		begun = true;
		float time = Get("time"), t = time <= 0 ? 1 : Math.Min(1, (elapsed - Get("delay")) / time);
		if (args.Contains("x")) now.x = from.x + (Get("x") - from.x) * t;
		if (args.Contains("y")) now.y = from.y + (Get("y") - from.y) * t;
		if (scale) transform.localScale = now;
		else transform.position = now;
		if (t >= 1) Destroy(this);
	}
}
