// Stand-in for iTween: MoveTo moves an object to a position over time and Count tells the moves still running.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	Vector3 start, target;
	float time;
	bool isLocal, running = true;
	double began;

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>
	/// Reads "position", "time" (seconds, any number type) and "islocal".
	/// </summary>
	public static void MoveTo (GameObject target, Hashtable args) {
		iTween move = target.AddComponent<iTween> ();
		move.target = (Vector3)args["position"];
		move.time = Convert.ToSingle (args["time"]);
		move.isLocal = args["islocal"] is bool local && local;
		move.start = move.isLocal ? target.transform.localPosition : target.transform.position;
		move.began = Time.time;
	}

	public static int Count (GameObject target) {
		int count = 0;
		foreach (Component component in target.components)
			if (component is iTween move && move.running)
				count++;
		return count;
	}

	void Update () {
		float done = time > 0 ? (float)Math.Min (1, (Time.time - began) / time) : 1f;
		Vector3 at = start + (target - start) * done;
		if (isLocal)
			transform.localPosition = at;
		else
			transform.position = at;
		if (done >= 1f) {
			running = false;
			Destroy (this);
		}
	}
}
