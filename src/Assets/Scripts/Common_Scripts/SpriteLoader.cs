/*
 * Assigns a named sprite from an asset bundle to this object's SpriteRenderer, or to its Image
 * when there is no SpriteRenderer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SpriteLoader : MonoBehaviour {

	public string spriteName;
	public int UiIndex;
	private int index;

	void Awake () {
		index = SceneManager.GetActiveScene ().buildIndex;
		// Scene bundles are loaded in Awake, picked by build index minus two, so a scene at build
		// index 3 uses bundle[1]. When UiIndex is 1, loading waits until Start and uses the shared
		// UI bundle instead.
		if (UiIndex != 1) {
			if (GetComponent<SpriteRenderer> () != null) {
				GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [index - 2].LoadAsset<Sprite> (spriteName);
			} else {
				GetComponent<Image> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [index - 2].LoadAsset<Sprite> (spriteName);
			}
		}
	}

	void Start ()
	{
		if (UiIndex == 1 && GetComponent<SpriteRenderer> () != null) {
			GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite> (spriteName);
		} else if (UiIndex == 1) {
			GetComponent<Image> ().sprite = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite> (spriteName);
		}
	}
}
