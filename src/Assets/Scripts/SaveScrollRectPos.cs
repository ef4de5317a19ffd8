/*
 * Restores a RectTransform's vertical anchored position from PlayerPrefs on Start. It exposes the
 * instance statically, and clears it on destroy, so other code can store a new position.
 */
using UnityEngine;

public class SaveScrollRectPos : MonoBehaviour {

    public static SaveScrollRectPos instance;

    void OnDestroy()
    {
        instance = null;
    }

    void Start ()
    {
        instance = this;
        GetComponent<RectTransform>().anchoredPosition = new Vector2(GetComponent<RectTransform>().anchoredPosition.x, PlayerPrefs.GetFloat("AnchoredPositionY"));
    }
	
	public void SaveAnchoredPosition(float y)
    {
        PlayerPrefs.SetFloat("AnchoredPositionY", y);
    }
}
