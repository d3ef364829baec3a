using UnityEngine;

public class HighScore : MonoBehaviour
{
	public static int hs;
	// Set by MainScript while the chosen world differs from the saved one.
	public static bool diferit;

	void Update()
	{
		GetComponent<TextMesh>().text = hs.ToString();
	}
}
