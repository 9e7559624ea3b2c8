// Stands in for NGUI's UITweener: a linear tween over `duration` seconds, run from Update while enabled.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	float factor;
	bool forward = true;

	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	public void Play(bool forward)
	{
		this.forward = forward;
		enabled = true;
		OnUpdate(factor, false);
	}

	/// <summary>Back to the start of the current direction (0 forward, 1 reverse) without playing.</summary>
	public void ResetToBeginning()
	{
		factor = forward ? 0f : 1f;
		OnUpdate(factor, false);
	}

	void Update()
	{
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		factor = Mathf.Clamp01(factor + (forward ? step : -step));
		bool done = forward ? factor >= 1f : factor <= 0f;
		OnUpdate(factor, done);
		if (done) enabled = false;
	}

	protected abstract void OnUpdate(float factor, bool isFinished);
}
