/*
 * Marks the chosen language in a list. Each frame it compares the stored GameLanguage with the
 * cached value. Only when that value has changed does it show the tick for the entry whose object
 * name matches and set the matching flag sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectedLanguage : MonoBehaviour {
    /// <summary>
    /// The three arrays are parallel and must each be at least as long as _Language.
    /// </summary>
    public GameObject[] rightMark = new GameObject[16];
    public GameObject[] _Language = new GameObject[16];
    public Image languageSelectedImg;
    public Sprite[] flags = new Sprite[16];
    private string la;

    void OnDestroy()
    {
        rightMark = null;
        _Language = null;
        la = null;
    }

    void Update()
    {
        if (PlayerPrefs.GetString("GameLanguage") != la)
        {
            la = PlayerPrefs.GetString("GameLanguage");

            for (int i = 0; i < _Language.Length; i++)
            {
                if (PlayerPrefs.GetString("GameLanguage") == _Language[i].name)
                {
                    rightMark[i].SetActive(true);
                    languageSelectedImg.sprite = flags[i];
                }
                else
                {
                    rightMark[i].SetActive(false);
                }
            }
        }
    }
}
