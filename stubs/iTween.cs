// Stand-in for the iTween tweening library: MoveTo eases an object to a world position over a time,
// through an iTween behaviour that the call adds and that removes itself when done.
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutBack, easeInBack }

	public static class Defaults
	{
		public static EaseType easeType;
	}

	Vector3 from, to;
	float duration, elapsed;
	EaseType ease;

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = position;
		tween.duration = time;
		tween.ease = Defaults.easeType;
	}

	/// <summary>Back easing overshoots by the usual 1.70158.</summary>
	static float Ease(EaseType type, float k)
	{
		const float s = 1.70158f;
		if (type == EaseType.easeInBack) return k * k * ((s + 1) * k - s);
		k -= 1;
		return k * k * ((s + 1) * k + s) + 1;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float k = Mathf.Clamp(elapsed / duration, 0, 1);
		transform.position = from + (to - from) * Ease(ease, k);
		if (k >= 1) Destroy(this);
	}
}
