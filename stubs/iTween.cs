// Stand-in for iTween, a tween library for Unity that no registry serves: only the calls the
// scripts make. A tween sets its end scale once its time has passed; the ease is taken, not drawn.
using System.Collections;
using UnityEngine;

public class iTween
{
	public enum EaseType { easeOutBack, easeInBack }

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		ScaleAfter(target, (Vector3)args["scale"], (float)args["time"]);
	}

	// Sets the given scale now and returns to the current one once the time has passed.
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Vector3 end = target.transform.localScale;
		target.transform.localScale = (Vector3)args["scale"];
		ScaleAfter(target, end, (float)args["time"]);
	}

	static void ScaleAfter(GameObject target, Vector3 scale, float time)
	{
		Time.Schedule(time, () => target.transform.localScale = scale);
	}
}
