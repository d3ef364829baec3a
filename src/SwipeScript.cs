using UnityEngine;

public class SwipeScript : MonoBehaviour
{
	// j is the shown world and i the shown character.
	public static int i;
	public static int j;
	public static bool refresh;
	public static bool refreshCh;
	Transform swiped;
	float downX;

	void Start()
	{
		j = PlayerPrefs.GetInt("BgInt");
		i = PlayerPrefs.GetInt("ChInt");
	}

	void Update()
	{
		// The selectors go back to the saved world or character when asked.
		if (refresh == true)
		{
			refresh = false;
			j = PlayerPrefs.GetInt("BgInt");
		}
		if (refreshCh == true)
		{
			refreshCh = false;
			i = PlayerPrefs.GetInt("ChInt");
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
				j = Mathf.Clamp(j + step, 0, MainScript.bgs.Length - 1);
			}
			if (swiped.name == "ScrollCharacter") {
				i = Mathf.Clamp(i + step, 0, MainScript.chs.Length - 1);
			}
			swiped = null;
		}
	}
}
