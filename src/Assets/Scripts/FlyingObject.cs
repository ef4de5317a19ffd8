/*
 * Moves an object to moveTarget with iTween, taking a random duration between minSpeed and
 * maxSpeed. Non-cloud objects loop. After each move they stop, wait 5 to 8 seconds, jump back to
 * the local position recorded in OnEnable and fly again. Clouds make a single move.
 */
using UnityEngine;
using System.Collections;

public class FlyingObject : MonoBehaviour {
	public Vector3 moveTarget;
	public Vector3 startingPosition;
	public string rotateAxis;
	public float rotateAngle;
	public float minSpeed=1;
	public float maxSpeed=1;
	public float rotateSpeed=1;
	/// <summary>
	/// Used as the iTween duration in seconds, so a larger value gives a slower move.
	/// </summary>
	float speed;
	public bool isLocal;

	public bool isCloud;


	void OnEnable () {
		if (!isCloud) {
			startingPosition = gameObject.transform.localPosition;
			StartCoroutine (resetMoving ());
		} else {
			speed = Random.Range (minSpeed, maxSpeed);
			moveToCloud ();
		}
	}

	public void moveToTarget() {
		iTween.MoveTo(gameObject,iTween.Hash("x",moveTarget.x,"y",moveTarget.y,"z",moveTarget.z,"time",speed, "easetype","Linear", "islocal",isLocal, "oncomplete", "OnMoveComplete" ));
	}

	public void rotate() {
		// The rotation repeats with a loop type of "loop", and rotateAxis is used directly as the
		// iTween hash key for the angle.
		iTween.RotateTo(gameObject,iTween.Hash(rotateAxis,rotateAngle,"time",rotateSpeed, "easetype","Linear", "islocal",true, "looptype", "loop" ));
	}

	public void OnMoveComplete()
	{
		StartCoroutine (resetMoving ());
	}

	/// <summary>
	/// Stops any running tween first, so it cannot fight the jump back to startingPosition. The
	/// oncomplete callback set in moveToTarget calls OnMoveComplete, which starts this cycle again.
	/// </summary>
	IEnumerator resetMoving()
	{
		iTween.Stop (this.gameObject);
		yield return new WaitForSeconds (Random.Range(5f,8f));
		gameObject.transform.localPosition = startingPosition;
		speed = Random.Range (minSpeed, maxSpeed);
		moveToTarget ();
	}
	public void moveToCloud()
	{
		iTween.MoveTo(gameObject,iTween.Hash("x",moveTarget.x,"y",moveTarget.y,"z",moveTarget.z,"time",speed, "easetype","Linear", "islocal",isLocal));
	}
}
