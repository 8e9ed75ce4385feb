// Stand-in for the EasyTween screen fade and panel animation of every scene: a small working replacement.
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Calls alternate: the first clears the fade and at its end deactivates the object; the next
/// covers the screen and at its end invokes animationEnd, which the scene wires to the script that
/// loads the next scene.
/// </summary>
public class EasyTween : MonoBehaviour {

	const float FadeTime = 0.5f;

	public readonly UnityEvent animationEnd = new UnityEvent ();

	bool covering = true;
	bool running;
	double endsAt;

	public void OpenCloseObjectAnimation () {
		covering = !covering;
		running = true;
		endsAt = Time.time + FadeTime;
	}

	void Update () {
		if (!running || Time.time < endsAt - Engine.Epsilon)
			return;
		running = false;
		if (covering)
			animationEnd.Invoke ();
		else
			gameObject.SetActive (false);
	}
}
