/*
 * Drives a plate object's scale: enabling starts its TweenScale, disabling removes it from the
 * shared active list and rewinds the tween, and paired zoom calls nudge its scale.
 */
using System.Collections.Generic;
using UnityEngine;

public class OrderChecking : MonoBehaviour {

	float zoomIn;
	float zoomOut;
	bool zoom = true;

	GameObject msgBox;

	void OnEnable() {
		zoom = true;
		msgBox = this.gameObject.transform.parent.parent.transform.parent.gameObject;
        this.gameObject.GetComponent<TweenScale>().enabled = true;

    }

	void OnDisable() {
		if(MainGameController.activeProd.Contains(this.gameObject))
		   MainGameController.activeProd.Remove(this.gameObject);

		this.gameObject.GetComponent<TweenScale>().ResetToBeginning();
		this.gameObject.GetComponent<TweenScale>().PlayForward();
		this.gameObject.SetActive(false);

	}

	public void zoomInPlate()
	{
		
		// The zoom flag applies the change once, so repeated zoom-in calls without a zoom-out
		// leave the scale as is; for example x 1.0, y 1.0 becomes 0.9, 1.1.
		if (zoom)
		{
			this.gameObject.transform.localScale = new Vector3(this.gameObject.transform.localScale.x - 0.1f, this.gameObject.transform.localScale.y + 0.1f, 0f);

		}
		zoom = false;
	}

	public void zoomOutPlate()
	{
		if (!zoom)
		{
            this.gameObject.transform.localScale = new Vector3(this.gameObject.transform.localScale.x + 0.1f, this.gameObject.transform.localScale.y - 0.1f, 0f);

        }
		zoom = true;
	}
}
