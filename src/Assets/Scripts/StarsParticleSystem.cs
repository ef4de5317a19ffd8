/*
 * Moves a star up 4.5 units, then to a fixed world point, crediting coins between the two moves
 * and hiding the star 0.3 seconds after it arrives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StarsParticleSystem : MonoBehaviour
{
    public GameObject gameController;

    public int coins;
    private bool flag = true;

    private void hideParticle()
    {
        StartCoroutine(hidingParticle());
    }

    private IEnumerator hidingParticle()
    {
        yield return new WaitForSeconds(0.3f);
        gameObject.SetActive(false);
    }

    public void starMoving()
    {
        // iTween calls the oncomplete method by name on this object, so starMoving1 and
        // hideParticle must keep these names.
        iTween.MoveTo(gameObject, iTween.Hash("position", gameObject.transform.position + new Vector3(0, 4.5f, 0), "time", 0.8f, "easetype", "Linear", "islocal", false, "oncomplete", "starMoving1"));
    }

    void starMoving1()
    {
        // Coins are credited as the first move ends.
        updateCoins(coins);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(1.8f,7.12f,0f), "time", 0.8f, "easetype", "Linear", "islocal", false, "oncomplete", "hideParticle"));
    }

    public void updateCoins(int coins)
    {
        gameController.GetComponent<MainGameController>().incresecoins(coins);
    }
}
