/*
 * Makes a UI sprite pulse by nudging its four relative anchors outward, then inward, each frame,
 * reversing after growFrames. The horizontal anchors move five times as far per frame as the
 * vertical ones, and intensity scales all four steps.
 */
using UnityEngine;

public class pulseEffect : MonoBehaviour {
	float pulseLeft;
	float pulseRight;
	float pulseTop;
	float pulseBottom;
	public int growFrames = 1;
	bool pulseDirection = true;
	float framesPassed;
	public int intensity = 1;
	// Use this for initialization
	void Start () {
		pulseLeft = gameObject.GetComponent<UISprite>().leftAnchor.relative;
		pulseRight = gameObject.GetComponent<UISprite>().rightAnchor.relative;
		pulseTop = gameObject.GetComponent<UISprite>().topAnchor.relative;
		pulseBottom = gameObject.GetComponent<UISprite>().bottomAnchor.relative;
		// Integer division starts the first phase half done. Example: growFrames 10 starts the
		// count at 5, so the first reversal comes after 6 frames and later ones every 11, because
		// the check runs after each step.
		framesPassed = growFrames / 2;
		
	}
	
	// Update is called once per frame
	void Update () {
		framesPassed++;
		if(pulseDirection)
		{
			pulseLeft -= 0.00005f * intensity;
			pulseRight += 0.00005f * intensity;
			pulseTop += 0.00001f * intensity;
			pulseBottom -= 0.00001f * intensity;
		}
		else
		{
			pulseLeft += 0.00005f * intensity;
			pulseRight -= 0.00005f * intensity;
			pulseTop -= 0.00001f * intensity;
			pulseBottom += 0.00001f * intensity;
		}
		if(growFrames < framesPassed)
		{
			framesPassed = 0;
			pulseDirection = !pulseDirection;
		}
		
		gameObject.GetComponent<UISprite>().leftAnchor.relative = pulseLeft;
		gameObject.GetComponent<UISprite>().rightAnchor.relative = pulseRight;
		gameObject.GetComponent<UISprite>().topAnchor.relative = pulseTop;
		gameObject.GetComponent<UISprite>().bottomAnchor.relative = pulseBottom;
	}
}
