/*
 * A press on a WXY or WZY object sets a static flag. On release, while SushiDemoCompleted is not
 * 1, the sushi tutorial moves from the seaweed tap hint to the pick hint.
 */
using UnityEngine;

public class MouseDrag : MonoBehaviour {

	public static bool sushiPreparing;

	void Awake()
	{
		sushiPreparing = false;
	}

	void OnMouseDown()
	{
		if (gameObject.CompareTag("WXY") || gameObject.CompareTag("WZY"))
		{
			sushiPreparing = true;
		}
	}

	void OnMouseUp()
	{
		if (sushiPreparing)
		{
			sushiPreparing = false;
			if (PlayerPrefs.GetInt("SushiDemoCompleted") != 1 && NewHelp.instance.SushiSeaweedTapHelp.activeInHierarchy)
			{
				NewHelp.instance.SushiSeaweedTapHelp.SetActive(false);
				NewHelp.instance.SushiPickHelp.SetActive(true);
			}
		}
	}
}
