using UnityEngine;

public class PlayerCH : MonoBehaviour
{
	public static bool fullAd;
	public static bool stoping;
	public static bool started;

	void OnTriggerEnter2D(Collider2D other)
	{
		// Nothing counts until the first game has started.
		if (started == true)
		{
			// A coin adds one to the run's coins and is picked up.
			if (other.name.StartsWith("Coin"))
			{
				MainScript.coins++;
				Destroy(other.gameObject);
			}
			// A rock stops the player, asks for a fullscreen ad and lets the hero fall.
			else if (other.name.StartsWith("Rock") && stoping == false)
			{
				stoping = true;
				fullAd = true;
				rigidbody2D.gravityScale = 1f;
			}
		}
	}
}
