/*
 * Scales the drag threshold by dpi/160, never below its start value: 10 at 320 dpi becomes 20.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class DragThresholdUtil : MonoBehaviour {

		void Start () {
				int threshold = EventSystem.current.pixelDragThreshold;
				
				EventSystem.current.pixelDragThreshold = Mathf.Max (threshold, (int)((float)threshold * Screen.dpi / 160f));
		}
	}
