// Replaces the iTween library: only what AIChase calls. MoveTo walks an object along a path at a
// speed, facing along it, looping; Pause and Resume act on one object's tweens; iTweenPath holds
// named paths.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	public enum LoopType { none, loop }

	public bool isPaused;
	Vector3[] points;
	float speed, travelled;
	bool orientToPath, loop;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>From where the object stands through the path's nodes.</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		List<Vector3> points = new List<Vector3> { target.transform.position };
		points.AddRange((Vector3[])args["path"]);
		tween.points = points.ToArray();
		tween.speed = Convert.ToSingle(args["speed"]);
		tween.orientToPath = true.Equals(args["orientToPath"]);
		tween.loop = LoopType.loop.Equals(args["looptype"]);
	}

	public static void Pause(GameObject target) { foreach (iTween tween in target.GetComponents(typeof(iTween))) tween.isPaused = true; }
	public static void Resume(GameObject target) { foreach (iTween tween in target.GetComponents(typeof(iTween))) tween.isPaused = false; }

	void Update()
	{
		if (isPaused) return;
		travelled += speed * Time.deltaTime;
		float left = travelled;
		// Walks straight legs from node to node; iTween itself moves along a curved Catmull-Rom
		// path through the nodes.
		for (int i = 1; i < points.Length; i++)
		{
			Vector3 leg = points[i] - points[i - 1];
			if (left <= leg.magnitude)
			{
				transform.position = points[i - 1] + leg.normalized * left;
				if (orientToPath && leg.sqrMagnitude > 0) transform.rotation = Quaternion.LookRotation(leg);
				return;
			}
			left -= leg.magnitude;
		}
		transform.position = points[points.Length - 1];
		if (loop) travelled = 0;
		else Destroy(this);
	}
}

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	public static Vector3[] GetPath(string requestedName)
	{
		foreach (iTweenPath path in FindObjectsOfType(typeof(iTweenPath)))
			if (path.pathName == requestedName) return path.nodes.ToArray();
		Debug.Log("No path with that name exists! Are you sure you wrote it correctly?");
		return null;
	}
}
