/*
 * Places pooled paper cups, glass cups and ice cream cones into fixed slots when the object this
 * script is on is clicked. The slot tables and free flags are static and shared. OnEnable builds
 * the cup positions and scales and starts LoadingFromDB, which after 0.3 seconds opens as many
 * slots as DBIceCream reports for this object's tag, and on every instance also opens the ice
 * cream machine slots. managingPlatePositions fills the first free slot with a pooled object grown
 * in by a scale tween. For cones it also uses up one of ConeMaker's cones and plays a filling
 * animation, and DisableAnimationObj ends that animation after three seconds, then gives the cone
 * its final sprite, its slot tag and an enabled collider.
 */
using UnityEngine;
using System.Collections;

public class ItemPlacingIceCream : MonoBehaviour {

	public GameObject uiRoot;
	public GameObject DBMS;
	public AudioClip plateSound;
	public AudioClip bellSound;
	public AudioClip iceCreamSound;
	public GameObject[] paperCup;
	public GameObject[] glassCup;
	public GameObject[] cone;
    /// <summary>
    /// Free flags for the cone slots, passed to managingPlatePositions as its availability table
    /// when the cone machine is clicked.
    /// </summary>
    public static bool[] iceCreamMachineBoolPosition = new bool[3] { false, false, false };
	private DBIceCream dbif;

    public static Vector3[] paperCupPosition;
    public static Vector3[] glassCupPosition;
    public static Vector3 plateZoomScale = new Vector3(50f, 50f, 0f);
    public static Vector3[] paperCupScale;
    public static Vector3[] glassCupScale;

    private Vector3 curPlatePosition;

    public static bool[] tmpPaperCupPosition;
    public static bool[] tmpGlassCupPosition;
	private int paperCupTableTop;
	private int glassCupTableTop;
	private int layerID;

    private AudioSource audioRef;

    public static bool[] paperCupSelected;
    public static bool[] glassCupSelected;

	/// <summary>
	/// In Unity, Start runs after the first OnEnable but well before LoadingFromDB's 0.3 second
	/// wait ends, so the flags created here are the ones that coroutine opens.
	/// </summary>
	void Start(){
		if (!gameObject.CompareTag ("ConeMachine")) {
			tmpPaperCupPosition = new bool[] {false, false};
			tmpGlassCupPosition = new bool[] {false, false};
		} 
	}

	void OnEnable()
	{
		dbif = DBMS.GetComponent<DBIceCream> ();

		audioRef = GlobalAudioSource.instance.gameObject.GetComponent<AudioSource>();
		audioRef.volume = dbif.getSound();

		paperCupScale = new Vector3[] { new Vector3(550f, 550f, 0), new Vector3(500f, 500f, 0) };
		paperCupPosition = new Vector3[]{new Vector3(-1280, -741, 0), new Vector3(-1248, -235, 0)};
             
        glassCupScale = new Vector3[] { new Vector3(550f, 550f, 0), new Vector3(500f, 500f, 0)};
        glassCupPosition = new Vector3[]{new Vector3(-187, -723, 0), new Vector3(-365, -199, 0)};
    
        Init();
	}

	void Init(){
		StartCoroutine (LoadingFromDB ());
	}

	IEnumerator LoadingFromDB(){
		yield return new WaitForSeconds (.3f);
        paperCupTableTop = dbif.getPaperCupTablePortionAtOnce();
		glassCupTableTop = dbif.getGlassCupTablePortionAtOnce();
        if (gameObject.CompareTag("PaperCups"))
        {
            for (int i = 0; i < dbif.getPaperCupTablePortionAtOnce(); i++)
            {
                tmpPaperCupPosition[i] = true;
            }
        } 
        else if (gameObject.CompareTag("GlassCups")) {
            for (int i = 0; i < dbif.getGlassCupTablePortionAtOnce(); i++)
            {
                tmpGlassCupPosition[i] = true;
            }
        } 
        else if (gameObject.CompareTag("ConeMachine")) {
			for (int i = 0; i < dbif.getConePortionAtOnce(); i++)
			{
				ConeMaker.boolPosition[i] = true;
			}
		}
		// Runs whatever the tag, so every instance reopens the machine slots after its own wait.
		for (int i = 0; i < dbif.getIceCreamPortion(); i++)
		{
			iceCreamMachineBoolPosition[i] = true;
		}
    }

    void OnMouseDown()
	{
    	audioRef.volume = dbif.getSound();
        if (gameObject.CompareTag("PaperCups")){
    		managingPlatePositions(paperCupPosition, tmpPaperCupPosition, "PaperCup", paperCup);
		}
        else if(gameObject.CompareTag("GlassCups")) {
            managingPlatePositions(glassCupPosition, tmpGlassCupPosition, "GlassCup", glassCup);
		}
        else if(gameObject.CompareTag("ConeMachine")) {

            	// A click on the cone machine only places something while ConeMaker still holds at
            	// least one cone.
            	if(ConeMaker.coneCount >= 1) {
					// The slots here are ConeMaker's positions, and the item string is the cone id
					// from DBIceCream, which also becomes the cone's sprite name.
					managingPlatePositions(ConeMaker.availablePosition, iceCreamMachineBoolPosition, dbif.getCone(), cone);
            	}
		}
    } 

	/// <summary>
	/// Fills only the first free slot in index order, then stops. "PaperCup" and "GlassCup" map to
	/// tags "PaperCups" and "GlassCups" and the cone id maps to "C".
	/// </summary>
	void managingPlatePositions(Vector3[] productPositons, bool[] availablePosition, string item,  GameObject[] obj){
		for (int i = 0; i < availablePosition.Length; i++) {
			if(availablePosition[i]){
				curPlatePosition = productPositons[i];
			    string tagValue = null;
				if(item == "PaperCup") {
              		tagValue = "PaperCups";
					audioRef.PlayOneShot (plateSound);
				}
				else if(item == "GlassCup") {
					tagValue = "GlassCups";
					audioRef.PlayOneShot (plateSound);
				} 
                else if(item == dbif.getCone()) {
					tagValue = "C";
					audioRef.PlayOneShot (iceCreamSound);
                }
				
				// Slots 0 and 2 get sorting order -1, slots 1 and 3 get -2 and any higher index
				// gets -3; cones are set to 0 below whatever their slot.
				if (i == 0 || i == 2) {
					layerID = -1;
				} else if (i == 1 || i == 3) {
					layerID = -2;
				} else {
					layerID = -3;
				}

				GameObject poolObj = null;
				for (int j = 0; j < obj.Length; j++) {
					if (!obj[j].activeInHierarchy) {
						poolObj = obj[i];
						break;
					}
				}
				poolObj.SetActive (true);
				poolObj.tag = tagValue;
				if (poolObj.gameObject.tag == "C") {
					poolObj.GetComponent<SpriteRenderer> ().sortingOrder = 0;
					poolObj.GetComponent<MovementIceCream> ().initialSortingOrder = 0;
				} else {
					poolObj.GetComponent<SpriteRenderer> ().sortingOrder = layerID;
					poolObj.GetComponent<MovementIceCream> ().initialSortingOrder = layerID;
				}
				poolObj.transform.parent = uiRoot.transform;
				AudioSource tempAudio = poolObj.GetComponent<AudioSource>();
				tempAudio.volume = dbif.getSound();
				TweenPosition tweenPos = poolObj.GetComponent<TweenPosition>();
				TweenScale tweenScale = poolObj.GetComponent<TweenScale>();

				if (gameObject.CompareTag ("PaperCups")) {
					tweenPos.from = paperCupPosition [i];
					tweenPos.to = paperCupPosition [i];
					tweenScale.from = Vector3.zero;
					tweenScale.to = paperCupScale [i];
					poolObj.GetComponent<MovementIceCream> ().initialPos = paperCupPosition [i];
				} 
				else if(gameObject.CompareTag ("GlassCups")) {
					tweenPos.from = glassCupPosition [i];
					tweenPos.to = glassCupPosition [i];
					tweenScale.from = Vector3.zero;
					tweenScale.to = glassCupScale [i];
					poolObj.GetComponent<MovementIceCream> ().initialPos = glassCupPosition [i];
				} 
                else if (gameObject.CompareTag ("ConeMachine")) {
					// One cone is used up and the stack sprite is renamed to match; with 2 cones
					// left, the name ends in 1, and with none left the sprite is cleared.
					ConeMaker.coneCount--;
					if (ConeMaker.coneCount > 0) {
						dbif.coneKeeper.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle [13].LoadAsset<Sprite> ("bunch"+dbif.getCone()+(ConeMaker.coneCount-1));
					} else {
						dbif.coneKeeper.GetComponent<SpriteRenderer>().sprite = null;
					}
                    // ConeMaker's own flag for the slot is closed too, alongside the machine flag
                    // closed at the end of this method.
                    ConeMaker.boolPosition[i] = false;
					tweenPos.from = ConeMaker.availablePosition[i];
					tweenPos.to = ConeMaker.availablePosition[i];
					tweenScale.from = Vector3.zero;
					tweenScale.to = ConeMaker.scale[i];
					poolObj.GetComponent<MovementIceCream> ().initialPos = ConeMaker.availablePosition[i];
					// Rebind resets the animator so "IC" plus the slot index plays from its start;
					// the collider stays off until DisableAnimationObj turns it back on.
					poolObj.transform.GetChild (0).GetComponent <Animator> ().Rebind ();
					poolObj.transform.GetChild (0).gameObject.SetActive (true);
					poolObj.transform.GetChild (0).GetComponent <Animator> ().Play ("IC"+i);
					poolObj.GetComponent<BoxCollider> ().enabled = false;
					StartCoroutine (DisableAnimationObj(poolObj, i));
				}
				// Every item first shows the sprite named by the item string; a cone's sprite is
				// replaced three seconds later.
				poolObj.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [13].LoadAsset<Sprite> (item);
                
				availablePosition [i] = false;
				break;
			}
		}
	}

	/// <summary>
	/// After three seconds the animation child is hidden and the sprite becomes the cone id
	/// followed by the slot index. The tag becomes "WC", "XC" or "YC" for slots 0, 1 and 2, and any
	/// other slot keeps "C".
	/// </summary>
	IEnumerator DisableAnimationObj (GameObject obj, int i){
		yield return new WaitForSeconds (3);
		obj.transform.GetChild (0).gameObject.SetActive (false);
		obj.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [13].LoadAsset<Sprite> (dbif.getCone() + i);
		if (i == 0) {
			obj.tag = "WC";
		} else if (i == 1) {
			obj.tag = "XC";
		} else if (i == 2) {
			obj.tag = "YC";
		}
		obj.GetComponent<BoxCollider>().enabled = true;
	} 
}
