/*
 * Acts as a trash bin in the game scene. While a dragged object is held over its trigger, the bin
 * opens: the glow child is shown, the open sprite is loaded, and the static activate flag is set.
 * When the object leaves, the bin closes again. Which objects can open it depends on bundleIndex,
 * which is the scene build index minus 2 and also selects the asset bundle the sprites come from.
 * Other scripts read Dustbin.activate and call CloseDustbin, DustbinCloseImage or playMusic once
 * an item is dropped.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Dustbin : MonoBehaviour {
	
	public static Dustbin instance;
	public static bool activate=false;	
	public GameObject gamecontroller,DBMS;
	int cus;
	public AudioClip dustbin;
	float fillAmount;
	bool gameFinished, objCollider;
	[HideInInspector] public SpriteRenderer objSprite;
	[HideInInspector] public GameObject glowObj;
	int bundleIndex;

	void Start ()
	{
		instance = this;
		// These are int, float and bool values, so they are copied once here; later changes in
		// MainGameController do not reach these fields.
		cus = gamecontroller.GetComponent<MainGameController> ().customerRemaining;	
		fillAmount = gamecontroller.GetComponent<MainGameController> ().gameTimeHealthBar.GetComponent<Image>().fillAmount;
		gameFinished = gamecontroller.GetComponent<MainGameController>().gameFinished;
		objCollider = GetComponent<BoxCollider>().enabled;
		objSprite = GetComponent<SpriteRenderer>();
		// The glow object must be the second child (index 1) of the bin, so the bin needs at least
		// two children.
		glowObj = gameObject.transform.GetChild(1).gameObject;
		// Scene build index 2 maps to bundle 0; for example, build index 5 uses bundle 3.
		bundleIndex = SceneManager.GetActiveScene().buildIndex - 2;
	}
	
	void Update ()
	{
		// Keeps the bin shut every frame once the time bar is full or the game is finished, even
		// while an object is over it.
		if (fillAmount == 1.0f || gameFinished)
		{
			activate = false;
			objCollider = false;
			objSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[bundleIndex].LoadAsset<Sprite>("dustBinClose");
		}
	}
	
	void OnTriggerEnter ()
	{
		
	}
	
	/// <summary>
	/// Runs every physics step while a collider stays inside, so the open state is reapplied
	/// continuously; each bundle has its own filter on which objects may open the bin.
	/// </summary>
	void OnTriggerStay (Collider other)
	{
		if (bundleIndex == 1)
		{
			if (!other.gameObject.CompareTag("Plates"))
			{
				// In bundle 1 only these exact object names, or the Detection tag, open the bin,
				// and never an object tagged Plates.
				if (other.gameObject.name == "Plate" || other.gameObject.name == "FreshFish" || other.gameObject.name == "FreshPrawn"|| 
					other.gameObject.name == "FreshCrab" || other.gameObject.name == "fullGlass(Clone)" || other.gameObject.name == "Soup(Clone)" || 
					other.gameObject.CompareTag("Detection"))
				{
					activate = true;
					glowObj.SetActive(true);
					objSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[bundleIndex].LoadAsset<Sprite>("dustBinOpen");
				}
			}
		}

		if (bundleIndex == 2)
		{
			if (!other.gameObject.CompareTag("T"))
			{
				activate = true;
				glowObj.SetActive(true);
				objSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[bundleIndex].LoadAsset<Sprite>("dustBinOpen");
			}
		}

		if (bundleIndex == 3 || bundleIndex == 5 || bundleIndex == 6 || bundleIndex == 9 || bundleIndex == 10 || bundleIndex == 11 || bundleIndex == 12)
		{
			if (!other.gameObject.CompareTag("Plates"))
			{
				activate = true;
				glowObj.SetActive(true);
				objSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[bundleIndex].LoadAsset<Sprite>("dustBinOpen");
			}
		}
		// Bundles 0 and 4 have no filter: any collider opens the bin.
		if (bundleIndex == 0 || bundleIndex == 4)
		{
			activate = true;
			glowObj.SetActive(true);
			objSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[bundleIndex].LoadAsset<Sprite>("dustBinOpen");
		}
		if (bundleIndex == 7)
		{
			if(!other.gameObject.CompareTag("Plates"))
			{
				activate = true;
				glowObj.SetActive(true);
				objSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[bundleIndex].LoadAsset<Sprite>("dustBinOpen");
			}
		}
		if (bundleIndex == 8)
		{
			// Bundle 8 also stays closed while Fridge.productDetected is set.
			if(!other.gameObject.CompareTag("Plates") && Fridge.productDetected == null && !other.gameObject.CompareTag("LH") && 
			!other.gameObject.CompareTag("LC") && !other.gameObject.CompareTag("FH") && !other.gameObject.CompareTag("FC"))
			{
				activate = true;
				glowObj.SetActive(true);
				objSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[bundleIndex].LoadAsset<Sprite>("dustBinOpen");
			}
		}
		if (bundleIndex == 13)
		{
			if(!other.gameObject.CompareTag("PaperCups") && !other.gameObject.CompareTag("GlassCups"))
			{
				activate = true;
				glowObj.SetActive(true);
				objSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[bundleIndex].LoadAsset<Sprite>("dustBinOpen");
			}
		}
		}
		
	
	void OnTriggerExit (Collider other)
	{
		// Any exit closes the bin, even if another object is still inside; that object's next
		// OnTriggerStay opens it again.
		activate = false;
		glowObj.SetActive(false);
		objSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[bundleIndex].LoadAsset<Sprite>("dustBinClose");
	}
	
	public void DustbinCloseImage ()
	{
		objSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[bundleIndex].LoadAsset<Sprite>("dustBinClose");
		// Swaps to the closed sprite and bounces the bin vertically by 0.2 over one second; unlike
		// CloseDustbin, it leaves activate and the glow unchanged.
		iTween.PunchScale (gameObject, iTween.Hash ("y", 0.2f, "time", 1.0f));
	}
	
	public void CloseDustbin()
	{
		activate = false;
		glowObj.SetActive(false);
		objSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[bundleIndex].LoadAsset<Sprite>("dustBinClose");
	}

	public void playMusic()
	{
		GlobalAudioSource.instance.PlaySound (dustbin);
	}
}
