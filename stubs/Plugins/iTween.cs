// Small working replacement for iTween (outside code): ValueTo tweens a number linearly from "from" to
// "to" over "time" seconds, sending it by name ("onupdate") to the target object each frame, then
// "oncomplete" at the end.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	float from, to, time, elapsed;
	string onupdate, oncomplete;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = Convert.ToSingle(args["from"]);
		tween.to = Convert.ToSingle(args["to"]);
		tween.time = Convert.ToSingle(args["time"]);
		tween.onupdate = (string)args["onupdate"];
		tween.oncomplete = (string)args["oncomplete"];
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float share = elapsed / time;
		gameObject.SendMessage(onupdate, Mathf.Lerp(from, to, share));
		if (share < 1)
			return;
		if (oncomplete != null)
			gameObject.SendMessage(oncomplete);
		Destroy(this);
	}
}
