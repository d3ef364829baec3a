using UnityEngine;

public class Move : MonoBehaviour
{
	// a is where the finger went down and b where it is now.
	public static Vector2 a;
	public static Vector2 b;
	public static float speed;

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			a = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		}
		if (Input.GetMouseButton(0))
		{
			b = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if (MainScript.gogo == true)
			{
				transform.position += new Vector3((b.x - a.x) * speed, 0f, 0f);
			}
		}
		// Lifting the finger leaves no drift.
		if (Input.GetMouseButtonUp(0))
		{
			a = b;
		}
	}
}
