/*
 * Returns customers parented under customerBalloonPosition to tween points when this object is
 * disabled. Half a second after each enable it caches the first child position of the first ten
 * customerTweenPosition entries. On disable, a coroutine waits one frame, then for each such
 * customer calls NewQueueMove.tweenMove, resets its sorting orders and tweens it to the cached
 * point at the customer's own index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewQueue1 : MonoBehaviour {
    private Vector3[] orderPos;
    public GameObject tweenQueue,customerBalloonPosition;
    public GameObject[] allcustomers,customerTweenPosition,customerOutTweenPoints;
    private void OnEnable() {
        Invoke("gettweenPosition", 0.5f);
    }
    private void gettweenPosition() {
        orderPos = new Vector3[10];
        for (int i = 0; i < orderPos.Length; i++) {
            orderPos[i] = customerTweenPosition[i].transform.GetChild(0).transform.position;
        }
    }
    private void OnDisable() {
        StartCoroutine(freeTothequeue());
    }
    IEnumerator freeTothequeue() {
        yield return 0;
        for (int a = 0; a < allcustomers.Length; a++) {
            if (allcustomers[a].transform.parent != tweenQueue.transform && allcustomers[a].transform.parent == customerBalloonPosition.transform) {
                NewQueueMove.tweenMove(allcustomers[a], false);
                allcustomers[a].GetComponent<SpriteRenderer>().sortingOrder = 0;
                allcustomers[a].transform.GetChild(4).GetComponent<SpriteRenderer>().sortingOrder = 0;
                // The last child is drawn two above the body, whose order was just set to 0.
                allcustomers[a].transform.GetChild( allcustomers[a].transform.childCount-1).GetComponent<SpriteRenderer>().sortingOrder = allcustomers[a].GetComponent<SpriteRenderer>().sortingOrder+2;
                StartCoroutine(allcustomers[a].GetComponent<MoveTween>().TweenTo(orderPos[a], 20, 2f, true, false));
            }
        }
    }
}
