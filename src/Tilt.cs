/*
 * While MainScript.gogo holds, slides this object along x by acceleration.x times speed per
 * second.
 */
using UnityEngine;

public class Tilt : MonoBehaviour
{
	public static float speed;

	void Update()
	{
		if (MainScript.gogo == true)
		{
			transform.position += new Vector3(Input.acceleration.x * speed * Time.deltaTime, 0f, 0f);
		}
	}
}
