/*
 * Places pooled plate, butter-pan and gelatin-pan objects into fixed slots when the object this
 * script is on is clicked, and times the cooking of the pan items. OnEnable rebuilds the static
 * slot tables of positions, scales and free flags, then starts LoadingFromDB, which after 1.3
 * seconds opens as many slots as DBChocolate reports for this object's tag. OnMouseDown picks the
 * tables that match the tag and hands them to managingPlatePositions. That method fills the first
 * free slot with a pooled object, grows it in with a scale tween and closes the slot. For butter
 * and gelatin it then starts a coroutine that waits out the preparation time before turning the
 * item into its cooked, pickable form.
 */
using UnityEngine;
using System.Collections;

public class ItemPlacingChocolate : MonoBehaviour {

	public GameObject DBMS;
    public GameObject uiRoot;
    public AudioClip plateSound;
    public AudioClip bellSound;
    public AudioClip beforBurn;
    /// <summary>
    /// Loop condition of RoastedButterGenerating; every butter coroutine checks this one shared
    /// field each frame, so setting it false from outside ends all pending butter cooks.
    /// </summary>
    public bool butterFlag = false;
    public bool gelatinFlag = false;
    public GameObject[] plate;
	public GameObject[] freshChocolate;
    public GameObject[] freshCandy;

    private DBChocolate dbcf;

    /// <summary>
    /// Static, so plates, butter pans and gelatin pans share these tables; index i of a position
    /// array, its scale array and its flag array all describe the same slot.
    /// </summary>
    public static Vector3[] butterPlatePosition;
    public static Vector3[] gelatinPlatePosition;
    public static Vector3[] platePosition;
    public static Vector3 plateZoomScale = new Vector3(50f, 50f, 0f);
    public static Vector3[] butterScale;
    public static Vector3[] gelatinScale;
    public static Vector3[] plateScale;

    private Vector3 curPlatePosition;

    /// <summary>
    /// True means the slot is free: LoadingFromDB sets the first N entries true, and
    /// managingPlatePositions sets an entry false once it fills it.
    /// </summary>
    public static bool[] tmpButterPlatePosition;
    public static bool[] tmpGelatinPlatePosition;
    public static bool[] tmpPlatePosition;

    private string butter;
	private string gelatin;

    public GameObject sugarSpoon;

    private int tableTop;
	private int layerID;

	private AudioSource audioRef;

    public static bool[] plateSelected;

	void OnEnable()
	{
        dbcf = DBMS.GetComponent<DBChocolate>();
		// All slots start closed until LoadingFromDB opens them; because the arrays are static,
		// enabling any instance resets them for every instance.
		tmpPlatePosition = new bool[] {false, false, false, false, false, false};
        tmpButterPlatePosition = new bool[] { false, false, false };
        tmpGelatinPlatePosition = new bool[] { false, false, false };

        audioRef = GlobalAudioSource.instance.gameObject.GetComponent<AudioSource>();
		audioRef.volume = dbcf.getSound();

        // Even-index plate slots sit lower on screen (y near -1085) and use scale 600, odd ones
        // sit higher (y near -405) and use 500.
        plateScale = new Vector3[] { new Vector3(600, 600, 0), new Vector3(500f, 500f, 0), new Vector3(600, 600, 0), new Vector3(500f, 500f, 0), new Vector3(600, 600, 0), new Vector3(500f, 500f, 0) };
        butterScale = new Vector3[] { new Vector3(800f, 800f, 0), new Vector3(750f, 750f, 0), new Vector3(700f, 700f, 0) };
        gelatinScale = new Vector3[] { new Vector3(1050f, 1050f, 0), new Vector3(950f, 950f, 0), new Vector3(900f, 900f, 0) };

        platePosition = new Vector3[] { new Vector3(-394, -1081, 0), new Vector3(-254, -404, 0), new Vector3(471, -1087, 0), new Vector3(460, -414, 0), new Vector3(1334, -1095, 0), new Vector3(1168, -401, 0) };
        butterPlatePosition = new Vector3[] { new Vector3(-2227, -1145, 0), new Vector3(-1932, -655, 0), new Vector3(-1671, -207, 0) };
        gelatinPlatePosition = new Vector3[] { new Vector3(-2950, -1064, 0), new Vector3(-2612, -591, 0), new Vector3(-2285, -193, 0) };

        Init();
	}

	void Init(){
		StartCoroutine(LoadingFromDB ());
	}

	IEnumerator LoadingFromDB(){
		// No slot can be filled during this wait, since every flag was just set false in OnEnable.
		yield return new WaitForSeconds (1.3f);
		butter = dbcf.getButter ();
		gelatin = dbcf.getGelatin ();
		tableTop = dbcf.getTablePortionAtOnce();
        // The count read from DBChocolate opens slots from index 0 upward; for example a chocolate
        // pan count of 2 marks butter slots 0 and 1 free and leaves slot 2 closed.
        if (gameObject.CompareTag("FreshChocolate"))
        {
            for(int i = 0; i<dbcf.getChocolatePan(); i++)
            {
                tmpButterPlatePosition[i] = true;
            }
		} 
        else if (gameObject.CompareTag("FreshCandy")) {
            for (int i = 0; i < dbcf.getCandyPan(); i++)
            {
                tmpGelatinPlatePosition[i] = true;
            }
        } 
        else if (gameObject.CompareTag ("Plates")) {

            for (int i = 0; i < dbcf.getTablePortionAtOnce(); i++)
            {
                tmpPlatePosition[i] = true;
            }
        }
	}

	void OnMouseDown(){
    // Volume is reread on every click so a changed sound setting reaches the shared audio source.
    audioRef.volume = dbcf.getSound();
    if (gameObject.CompareTag("Plates")){
    managingPlatePositions(platePosition, tmpPlatePosition, "Plate", plate);
    } 
    else if (gameObject.CompareTag("FreshChocolate"))
    {
        // While the butter-tap help is showing and PlayerPrefs does not mark the chocolate demo as
        // completed, the tap hides that help and disables butterTrayObj.
        if(NewHelp.instance.chocoButterTapHelp.activeInHierarchy && PlayerPrefs.GetInt("ChocolateDemoCompleted") != 1)
        {
            NewHelp.instance.butterTrayObj.enabled = false;
            NewHelp.instance.chocoButterTapHelp.SetActive(false);
        }
        managingPlatePositions(butterPlatePosition, tmpButterPlatePosition, "butter", freshChocolate);
    }
   else if(gameObject.CompareTag("FreshCandy"))
    managingPlatePositions(gelatinPlatePosition, tmpGelatinPlatePosition, ( dbcf.getGelatin() +"gelatin"), freshCandy);
  }

	/// <summary>
	/// Fills only the first free slot in index order and then stops, so one click places at most
	/// one item and nothing happens when no flag is true. The item string maps "Plate" to tag
	/// "Plates", "butter" to "W" and "G0gelatin" to "G3gelatin" to "Y", and it names the sprite
	/// loaded from bundle 8.
	/// </summary>
	void managingPlatePositions(Vector3[] productPositons, bool[] availablePosition, string item,  GameObject[] obj){
		for (int i = 0; i < availablePosition.Length; i++) {
			if(availablePosition[i]){
				curPlatePosition = productPositons[i];
			    string tagValue = null;
				if(item == "Plate")
                {
              		tagValue = "Plates";
					audioRef.PlayOneShot (plateSound);
				} 
                else if(item == "butter"){
					tagValue = "W";
                }
                else if (item == "G0gelatin" || item == "G1gelatin" || item == "G2gelatin" || item == "G3gelatin")
                {
                    tagValue = "Y";
                }
				 
				// Even slots get sorting order -1 and odd slots -2, so an even slot draws over an
				// odd one; for example slot 3 gets -2.
				if (i == 0 || i == 2 || i == 4) {
					layerID = -1;
				} else if (i == 1 || i == 3 || i == 5) {
					layerID = -2;
				}

				GameObject poolObj = null;
				for (int j = 0; j < obj.Length; j++) {
					if (!obj[j].activeInHierarchy) {
						poolObj = obj[i];
						break;
					}
				}
				// The sorting order is also stored in MovementChocolate as initialSortingOrder.
				poolObj.SetActive (true);
				poolObj.tag = tagValue;
				poolObj.GetComponent<MovementChocolate> ().initialSortingOrder = layerID;
				poolObj.GetComponent<SpriteRenderer> ().sortingOrder = layerID;
				// Pan items hide child 2; plates keep it as it is.
				if (item != "Plate") {
					poolObj.transform.GetChild (2).gameObject.SetActive (false);
				}

				// Parenting under uiRoot lets the slot coordinates below, used by the tween and by
				// MovementChocolate, place the object.
				poolObj.transform.parent = uiRoot.transform;
				AudioSource tempAudio = poolObj.GetComponent<AudioSource>();
				tempAudio.volume = dbcf.getSound();
				TweenPosition tweenPos = poolObj.GetComponent<TweenPosition>();
				TweenScale tweenScale = poolObj.GetComponent<TweenScale>();
                poolObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite>(item);

                if (gameObject.CompareTag("Plates")) {
					// From and to are the same point, so the object does not move; it only grows
					// from zero to the slot's scale.
					tweenPos.from = platePosition [i];
					tweenPos.to = platePosition [i];
					tweenScale.from = Vector3.zero;
					tweenScale.to = plateScale[i];
					poolObj.GetComponent<MovementChocolate> ().initialPos = platePosition [i];
				} 
                else if (gameObject.CompareTag("FreshChocolate")) {
					tweenPos.from = butterPlatePosition [i];
					tweenPos.to = butterPlatePosition [i];
					tweenScale.from = Vector3.zero;
					tweenScale.to = butterScale [i];
					tempAudio.PlayOneShot (beforBurn);
					poolObj.GetComponent<MovementChocolate> ().initialPos = butterPlatePosition [i];
					// Child 5 plays the "sugar" animation at speed 2.5 under instant cook and 0.5
					// otherwise, and RoastedButterGenerating hides it again shortly before the
					// butter is done.
					poolObj.transform.GetChild (5).gameObject.SetActive (true);
					poolObj.transform.GetChild (5).GetComponent<Animator> ().Play ("sugar");
                  if(MainGameController.instantCook)
					poolObj.transform.GetChild (5).GetComponent<Animator> ().speed = 2.5f;
                  else
					poolObj.transform.GetChild (5).GetComponent<Animator> ().speed = .5f;
					// curPlatePosition holds this slot's position, which the coroutine writes back
					// to the object when cooking ends.
					manageButter (curPlatePosition, poolObj);
				} 
                else if(gameObject.CompareTag("FreshCandy")){
					tweenPos.from = gelatinPlatePosition [i];
					tweenPos.to = gelatinPlatePosition [i];
					tweenScale.from = Vector3.zero;
					tweenScale.to = gelatinScale [i];
					tempAudio.PlayOneShot (beforBurn);
					poolObj.GetComponent<MovementChocolate> ().initialPos = gelatinPlatePosition [i];
					poolObj.transform.GetChild (5).gameObject.SetActive (true);
					poolObj.transform.GetChild (5).GetComponent<Animator> ().Play ("sugar");
                  if(MainGameController.instantCook)
					poolObj.transform.GetChild (5).GetComponent<Animator> ().speed = 2f;
                  else
                    poolObj.transform.GetChild(5).GetComponent<Animator>().speed = .5f;
					manageGelatin (curPlatePosition, poolObj);
				}
				// Closing the slot and breaking right away keeps a later free slot from being
				// filled by the same click.
				availablePosition [i] = false;
				break;
			}
		}
	}

	public void manageButter(Vector3 position, GameObject butter){
         StartCoroutine (RoastedButterGenerating (position, butter));
    }

    /// <summary>
    /// Time only accumulates on frames where Time.timeScale is exactly 1, so any other time scale
    /// freezes the cook. The duration is chocolatePanPrearationTime from DBChocolate, replaced by
    /// 2.2 seconds whenever instantCook is on.
    /// </summary>
    IEnumerator RoastedButterGenerating(Vector3 position, GameObject butterObj){
		float tempTime = 0;
        dbcf = DBMS.GetComponent<DBChocolate>();
        MovementChocolate mov = butterObj.GetComponent<MovementChocolate>();
		tempTime = dbcf.chocolatePanPrearationTime;
		float tempBurnTime = 0;
		butterFlag = true;
		while(butterFlag) {
            if (Time.timeScale == 1){
    			tempBurnTime += Time.deltaTime;
    			if(MainGameController.instantCook){
    				tempTime = 2.2f;
    			}
    			// Child 5 is hidden 0.2 seconds before completion; with instant cook at 2.2
    			// seconds, that happens at 2.0 seconds.
    			if (tempBurnTime >= (tempTime - .20f)) {
    				butterObj.transform.GetChild (5).gameObject.SetActive (false);
    			}
                // On completion child 0 is swapped for child 1, the object snaps back to its slot,
                // its collider is enabled and it is retagged "LH" before the bell plays.
                if (tempBurnTime >= tempTime){
                    butterObj.transform.GetChild(0).gameObject.SetActive(false);
                    butterObj.transform.GetChild(1).gameObject.SetActive(true);
                    mov.generateBurstChocolateMthd();
                    butterObj.GetComponent<AudioSource>().volume = dbcf.getSound();
                    butterObj.transform.localPosition = position;

                    // Until the chocolate demo is marked completed, the pick-up help is shown once
                    // the butter is ready.
                    if(PlayerPrefs.GetInt("ChocolateDemoCompleted") != 1)
                        {
                        NewHelp.instance.chocoBatterPickHelp.SetActive(true);
                    }

                    butterObj.GetComponent<AudioSource>().Stop();
                    butterObj.GetComponent<BoxCollider>().enabled = true;
                    mov.StartChocolateColorChanging();
                    butterObj.tag = "LH";
                    audioRef.PlayOneShot(bellSound);
                    butterFlag = true;

                    yield break;
				}
			}
			// Yielding 0 resumes the loop on the next frame.
			yield return 0;
		}
	}

	public void manageGelatin(Vector3 position, GameObject gelatin){
		StartCoroutine (RoastedGelatinGenerating (position, gelatin));
	}
	/// <summary>
	/// Same timing scheme as the butter coroutine, using candyPanPrearationTime or 1.8 seconds
	/// under instant cook. It does not hide child 5 early, and it retags the finished item "LC".
	/// </summary>
	IEnumerator RoastedGelatinGenerating(Vector3 position, GameObject gelatinObj){
		float tempTime = 0;
		dbcf = DBMS.GetComponent<DBChocolate>();
		MovementChocolate mov = gelatinObj.GetComponent<MovementChocolate>();
		tempTime = dbcf.candyPanPrearationTime;
		float tempBurnTime = 0;
		gelatinFlag = true;
		while(gelatinFlag){
            if (Time.timeScale == 1){
                tempBurnTime += Time.deltaTime;
                if (MainGameController.instantCook){
                    tempTime = 1.8f;
                }
                if (tempBurnTime >= tempTime) {
                    gelatinObj.transform.GetChild(0).gameObject.SetActive(false);
                    gelatinObj.transform.GetChild(1).gameObject.SetActive(true);
                    mov.generateBurstCandyMthd();
                    gelatinObj.GetComponent<AudioSource>().volume = dbcf.getSound();
                    gelatinObj.GetComponent<AudioSource>().Stop();
                    gelatinObj.GetComponent<BoxCollider>().enabled = true;
                    mov.StartCandyColorChanging();
                    gelatinObj.transform.tag = "LC";
                    audioRef.PlayOneShot(bellSound);
                    gelatinObj.transform.localPosition = position;
                    gelatinFlag = true;
                    yield break;
				}
			}
			yield return 0;
		}
	}
}
