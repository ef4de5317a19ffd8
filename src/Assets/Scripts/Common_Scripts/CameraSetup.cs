using UnityEngine;

public class CameraSetup : MonoBehaviour {

	void Start () {
		float width = 640;
		float height = 960;
		int PIXELS_TO_UNITS = 1;
		float desiredRatio = width / height;
		float currentRatio = (float)Screen.width/(float)Screen.height;
		//These numbers should be your width and height of your two levels of planes in units
		if(currentRatio >= desiredRatio)
		{
			//Our resolution has plenty of width, so we just need to use the height to determine the camera size
			Camera.main.orthographicSize = (height/2)/PIXELS_TO_UNITS;
		}
		else
		{
			//Our camera has to zoom out farther than it would to fit the height, so we calculate how much bigger it is than it needs to be and then apply that to the camera size
			float differenceInSize = desiredRatio / currentRatio;
			Camera.main.orthographicSize = (height/2)/PIXELS_TO_UNITS*differenceInSize;
		}
	}
}
