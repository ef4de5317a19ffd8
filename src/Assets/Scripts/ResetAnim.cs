using UnityEngine;

public class ResetAnim : MonoBehaviour {

    Animator anim;
    public SpriteRenderer ColorSprite;
	// Use this for initialization
	void Awake ()
    {
        anim = GetComponent<Animator>();
	}

    public void StopAnim()
    {
        ColorSprite.enabled = true;
        ColorSprite.gameObject.transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0, 0, 0)), Time.deltaTime * 150);
        gameObject.SetActive(false);
    }

    // This function is called when the fruit/veggie(which ever is touched and animated) returns to it's place in the scroll view.
    public void DisableFruitAloneObj()
    {
        gameObject.SetActive(false);
    }
}
