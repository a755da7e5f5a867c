// Plain stand-in for the iTween plug-in: each tween's end state is applied at once.
using System.Collections;
using UnityEngine;

public class iTween
{
	public enum EaseType
	{
		easeInOutSine
	}

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(System.StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	// Calls the "onupdate" method on the "onupdatetarget" object with the "to" value.
	public static void ValueTo(GameObject target, Hashtable args)
	{
		GameObject go_UpdateTarget = (args["onupdatetarget"] as GameObject) ?? target;
		if (args["onupdate"] is string)
		{
			go_UpdateTarget.SendMessage((string)args["onupdate"], args["to"]);
		}
		Complete(target, args);
	}

	// Puts the object at "position" and calls "oncomplete" on "oncompletetarget".
	public static void MoveTo(GameObject target, Hashtable args)
	{
		target.transform.position = (Vector3)args["position"];
		Complete(target, args);
	}

	static void Complete(GameObject target, Hashtable args)
	{
		if (args["oncomplete"] is string)
		{
			((args["oncompletetarget"] as GameObject) ?? target).SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
		}
	}

	// Punches and shakes end where they started, so they leave no lasting change.
	public static void PunchScale(GameObject target, Vector3 amount, float time)
	{
	}

	public static void ShakePosition(GameObject target, Vector3 amount, float time)
	{
	}

	public static void ShakeScale(GameObject target, Vector3 amount, float time)
	{
	}
}
