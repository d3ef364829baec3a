/*
 * Runs a start menu where the first click on either control sprite stores a play mode under the
 * "Mode" preference and starts an exit animation. The ok flag lets only that first hit count; from
 * then on Update fades the prompt text and shrinks both sprites each frame, while ActivateScene
 * sends the logo upward and Pa destroys this object once that tween ends.
 */
using UnityEngine;

public class Load : MonoBehaviour
{
	public float Fade;
	public float i;
	public GameObject TouchNowFadeIn;
	public GameObject logo;
	public bool ok = false;
	public GameObject tiltControlSprite;
	public GameObject slideControlSprite;
	public float speed;
	public GameObject bsound;

	void Awake ()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		GooglePlayGames.PlayGamesPlatform.Activate();
	}

	void Start ()
	{
		LeanTween.moveY(logo, 2.35f, 0.8f).setEase(LeanTweenType.easeInOutSine).setLoopPingPong();

		tiltControlSprite.renderer.material.color = Color.white;
		slideControlSprite.renderer.material.color = Color.white;
		TouchNowFadeIn.GetComponent<TextMesh>().renderer.material.color = Color.white;
	}

	void Update ()
	{
		if (Input.GetMouseButtonDown (0))
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

			if (Physics.Raycast(ray, out hit))
			{
				if (hit.transform.name == "tiltControl")
				{
					if (ok == false)
					{
						ok = true;

						bsound.audio.Play ();

						PlayerPrefs.SetInt("Mode", 1);

						ActivateScene();
					}
				}

				if (hit.transform.name == "slideControl")
				{
					if (ok == false)
					{
						ok = true;

						bsound.audio.Play ();

						PlayerPrefs.SetInt("Mode", 2);

						ActivateScene();
					}
				}
			}
		}

		if (ok == true)
		{
			// Lerp clamps i to 0..1, so with speed 2 the text and sprites reach zero after 0.5 s
			// and stay there until Pa runs.
			i += Time.deltaTime * speed;
			Fade = Mathf.Lerp (1.0f, 0.0f, i);

			TouchNowFadeIn.GetComponent<TextMesh>().renderer.material.color = new Color (1.0f, 1.0f, 1.0f, Fade);

			tiltControlSprite.transform.localScale = new Vector3 (Mathf.Lerp (0.65f, 0.0f, i), Mathf.Lerp (0.65f, 0.0f, i), 1);
			slideControlSprite.transform.localScale = new Vector3 (Mathf.Lerp (0.65f, 0.0f, i), Mathf.Lerp (0.65f, 0.0f, i), 1);
		}
	}

	void ActivateScene()
	{
		// Stops the looping ping-pong tween so it no longer drives the logo during the upward
		// move.
		LeanTween.cancel(logo);
		LeanTween.moveY(logo, 7.0f, 0.7f).setEase(LeanTweenType.easeInSine).setOnComplete(Pa);

		MainScript.firstGame = true;

		Move.a = Vector2.zero;
		Move.b = Vector2.zero;
	}

	void Pa()
	{
		Destroy (gameObject);
	}
}
