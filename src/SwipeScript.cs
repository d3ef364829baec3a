using UnityEngine;

public class SwipeScript : MonoBehaviour
{
	public static int character;
	public static int world;
	public static bool refresh;
	public static bool refreshCh;
	Transform swiped;
	float downX;

	void Start()
	{
		world = PlayerPrefs.GetInt("BgInt");
		character = PlayerPrefs.GetInt("ChInt");
	}

	void Update()
	{
		// The selectors go back to the saved world or character when asked.
		if (refresh == true)
		{
			refresh = false;
			world = PlayerPrefs.GetInt("BgInt");
		}
		if (refreshCh == true)
		{
			refreshCh = false;
			character = PlayerPrefs.GetInt("ChInt");
		}
		RaycastHit hit;
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
		{
			swiped = hit.transform;
			downX = Input.mousePosition.x;
		}
		if (Input.GetMouseButtonUp(0) && swiped != null)
		{
			// A swipe to the left shows the next one, to the right the previous one.
			int step = 0;
			if (Input.mousePosition.x < downX - 50f) {
				step = 1;
			} else if (Input.mousePosition.x > downX + 50f) {
				step = -1;
			}
			if (swiped.name == "ScrollBackground") {
				world = Mathf.Clamp(world + step, 0, MainScript.bgs.Length - 1);
			}
			if (swiped.name == "ScrollCharacter") {
				character = Mathf.Clamp(character + step, 0, MainScript.chs.Length - 1);
			}
			swiped = null;
		}
	}
}
