// Working replacement (not the iTween library's code) of the one iTween call ChooseTheme makes:
// MoveBy(target, Hash("x", dx, ..., "delay", d)) moves the target by dx along x over 1 s on the
// easeOutBounce curve, after d seconds of scaled time. The other keys are left alone.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	const float duration = 1;
	float distance;
	float delay;
	float elapsed;
	float startX;
	bool moving;

	/// <summary>A table of the key, value pairs given in turn.</summary>
	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveBy(GameObject target, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.distance = Convert.ToSingle(args["x"]);
		tween.delay = Convert.ToSingle(args["delay"] ?? 0);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!moving)
		{
			moving = true;
			startX = transform.position.x;
		}
		float progress = Math.Min(1, (elapsed - delay) / duration);
		var position = transform.position;
		position.x = progress < 1 ? startX + distance * EaseOutBounce(progress) : startX + distance;
		transform.position = position;
		if (progress >= 1) Destroy(this);
	}

	static float EaseOutBounce(float t)
	{
		const float n = 7.5625f, d = 2.75f;
		if (t < 1 / d) return n * t * t;
		if (t < 2 / d) return n * (t -= 1.5f / d) * t + 0.75f;
		if (t < 2.5f / d) return n * (t -= 2.25f / d) * t + 0.9375f;
		return n * (t -= 2.625f / d) * t + 0.984375f;
	}
}
