/*
 * Shakes this object on start with two small eased rotations about the up and right axes.
 */
using UnityEngine;

public class ExampleCameraShake : MonoBehaviour {
		

	void Start()
	{
		LeanTween.rotateAround(gameObject, Vector3.up, 1.5f, 0.2f).setEase(LeanTweenType.easeShake).setLoopClamp().setRepeat(1);
		// Delayed 0.05 seconds so the two axis shakes run out of step.
		LeanTween.rotateAround(gameObject, Vector3.right, 1.5f, 0.25f).setEase(LeanTweenType.easeShake).setLoopClamp().setRepeat(1).setDelay(0.05f);
	}
}
