/*
 * Writes the static number text into this object's TextMesh every frame.
 */
using UnityEngine;

public class PriceText : MonoBehaviour
{
	public static int text;

	void Update()
	{
		GetComponent<TextMesh>().text = text.ToString();
	}
}
