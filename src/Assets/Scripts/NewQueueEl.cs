/*
 * Parents a customer raised through EventManager.addCustomerElevationPosition into the first child
 * slot of pos that has no children and moves it there, then hides pos so it takes no more
 * customers until shown again.
 */
using UnityEngine;

public class NewQueueEl : MonoBehaviour {
    public GameObject pos;
    private void Awake() {
        EventManager.addCustomerElevationPosition += addcustomer;
    }
    private void OnDisable() {
        EventManager.addCustomerElevationPosition -= addcustomer;
    }
    private void addcustomer(GameObject child) {
        if (pos.activeSelf ) {
            for (int i = 0; i < pos.transform.childCount; i++) {
                if (pos.transform.GetChild(i).childCount == 0) {
                    child.transform.parent = pos.transform.GetChild(i);
                    child.transform.position = pos.transform.GetChild(i).position;
                    break;
                }
            }
            pos.SetActive(false);
        }
    }
}
