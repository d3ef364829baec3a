using UnityEngine;

public class Scor : MonoBehaviour
{
	public static int score;
	float t;

	void Update()
	{
		// One point for each second of the live run.
		if (MainScript.gogo == true && PlayerCH.stoping == false)
		{
			t += Time.deltaTime;
			if (t >= 1f)
			{
				t -= 1f;
				score++;
			}
		} else {
			t = 0f;
		}
		GetComponent<TextMesh>().text = score.ToString();
	}
}
