// Stand-in for iTween: ScaleTo tweens localScale to "scale" over "time" seconds after "delay";
// "easeType" and "loopType" are taken as given.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private Vector3 from, scale;
	private float time, delay, elapsed;
	private bool running;

	public static void Init(GameObject target)
	{
	}

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for(int i = 0; i < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.scale = (Vector3)args["scale"];
		tween.time = System.Convert.ToSingle(args["time"]);
		tween.delay = System.Convert.ToSingle(args["delay"] ?? 0f);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if(elapsed < delay)
		{
			return;
		}
		if(!running)
		{
			// A tween that starts ends the scale tweens already running on its object.
			foreach(iTween other in gameObject.GetComponents<iTween>())
			{
				if(other.running)
				{
					Destroy(other);
				}
			}
			running = true;
			from = transform.localScale;
		}
		float t = time > 0 ? Mathf.Clamp((elapsed - delay) / time, 0f, 1f) : 1f;
		transform.localScale = t < 1f ? from + (scale - from) * t : scale;
		if(t >= 1f)
		{
			Destroy(this);
		}
	}
}
