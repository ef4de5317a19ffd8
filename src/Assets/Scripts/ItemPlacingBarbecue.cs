/*
 * Places plates and fresh fish, veggies and chicken into fixed counter slots when a source object
 * is clicked, then cooks the food over time. Each source object carries this component, and its
 * tag (Plates, FreshFish, FreshVeggies or FreshChicken) decides which slot array, object pool and
 * sprite a click uses. OnEnable builds the shared static slot tables and clears every free flag.
 * LoadingFromDB runs 0.3 s later and marks as many slots free as the DBBarbecue upgrade counts
 * allow. A click fills the first free slot with a pooled object that scales in; food also starts a
 * coroutine that switches it to its roasted sprite and tag once the preparation time has passed.
 */
using UnityEngine;
using System.Collections;
public class ItemPlacingBarbecue : MonoBehaviour {
	/// <summary>
	/// These slot positions are static, so every instance shares them. Index i of each position
	/// array pairs with index i of the matching free-flag array.
	/// </summary>
	public static Vector3[] fishPlatePosition ;
	public static Vector3[] veggiesPlatePosition ;
	public static Vector3[] chickenPlatePosition ;
	public static Vector3[] platePosition ;
	public static Vector3[] plateScale ;
	/// <summary>
	/// These are free flags per slot: true means the slot can take a new item.
	/// managingPlatePositions sets a flag to false when it fills that slot.
	/// </summary>
	public static bool[] tmpFishPlatePosition;
	public static bool[] tmpVeggiesPlatePosition;
	public static bool[] tmpChickenPlatePosition;
	public static bool[] tmpPlatePosition;
	/// <summary>
	/// This object holds the DBBarbecue component, which supplies sound volume, upgrade counts,
	/// item codes and cooking times.
	/// </summary>
	public GameObject DBMS;
	public GameObject uiRoot;
	public AudioClip 	plateSound;
	public AudioClip 	bellSound;
	public AudioClip 	beforBurn;
	/// <summary>
	/// The roasting coroutine of each kind sets its flag to true, and its wait loop keeps running
	/// only while that flag stays true.
	/// </summary>
	public bool fishFlag =false;
	public bool veggiesFlag =false;
	public bool chickenFlag =false;
	/// <summary>
	/// These are the pooled objects that get activated into slots. Plates serve six slots; each
	/// food kind serves three.
	/// </summary>
	public GameObject[] plate;
	public GameObject[] freshFish;
	public GameObject[] freshVeggies;
	public GameObject[] freshChicken;
	private DBBarbecue dbbf;
	private Vector3[] fishScale;

	private Vector3[] veggiesScale;

	private Vector3[] chickenScale;
	/// <summary>
	/// This is the slot position of the item being placed. It is passed to the roasting coroutine,
	/// which puts the cooked item back at this spot.
	/// </summary>
	private Vector3 curPlatePosition;
	private string fish;
	private string veggies;
	private string chicken;
	private int layerID;

	public static Vector3 plateZoomScale = new Vector3(50,50,0);
	private AudioSource audioRef;
	void OnEnable(){
		// dbbf has to be resolved first, because the volume read below and the delayed load both
		// read it.
		dbbf = DBMS.GetComponent<DBBarbecue>();

		// Every instance resets all four shared arrays to all-false, so no slot takes an item
		// until LoadingFromDB has run. There are six plate slots and three slots per food kind.
		tmpPlatePosition = new bool[]{false,false,false,false,false,false};
		tmpFishPlatePosition = new bool[]{false,false,false};
		tmpVeggiesPlatePosition = new bool[]{false,false,false};
		tmpChickenPlatePosition = new bool[]{false,false,false};

		// All instances play plate and bell sounds through the one global AudioSource, which gets
		// the stored sound setting as its volume.
		audioRef = GlobalAudioSource.instance.gameObject.GetComponent<AudioSource>();
		audioRef.volume=dbbf.getSound();
		// Plate target scales are set per slot. The row at y -1250 gets 700, the row at -770 gets
		// 600 and the row at -330 gets 500, and both columns use the same values.
		plateScale = new Vector3[]{
			new Vector3(700,700,0),
			new Vector3(600,600,0),
			new Vector3(500,500,0),
			new Vector3(700,700,0),
			new Vector3(600,600,0),
			new Vector3(500,500,0)
		};
		// Food target sizes also shrink by 100 per row, from 950 down to 750, and all three food
		// kinds use the same values.
		fishScale = new Vector3[]{
			new Vector3(950,950,0),
			new Vector3(850,850,0),
			new Vector3(750,750,0)
		};
		veggiesScale = new Vector3[]{
			new Vector3(950,950,0),
			new Vector3(850,850,0),
			new Vector3(750,750,0)
		};
		chickenScale = new Vector3[]{
			new Vector3(950,950,0),
			new Vector3(850,850,0),
			new Vector3(750,750,0)
		};
		// the scene's own positions are not in the repo: plain distinct positions, plates on the right of the
		// counter, the fish, veggies and chicken grills on the left
		platePosition = new Vector3[]{
		new Vector3(0,-1250,0),
		new Vector3(0,-770,0),
		new Vector3(0,-330,0),

		new Vector3(800,-1250,0),
		new Vector3(800,-770,0),
		new Vector3(800,-330,0),
		};
		fishPlatePosition = new Vector3[]{
		new Vector3(-1000,-1250,0),
		new Vector3(-1000,-770,0),
		new Vector3(-1000,-330,0),
		};
		veggiesPlatePosition = new Vector3[]{
		new Vector3(-1800,-1250,0),
		new Vector3(-1800,-770,0),
		new Vector3(-1800,-330,0),
		};
		chickenPlatePosition = new Vector3[]{
		new Vector3(-2600,-1250,0),
		new Vector3(-2600,-770,0),
		new Vector3(-2600,-330,0),
		};
		Init();
	}
	public static  bool[] plateSelected;

	void Init(){
		StartCoroutine(LoadingFromDB());
	}

	IEnumerator LoadingFromDB(){
		// The read from DBBarbecue waits 0.3 s, so a click made before then finds every slot flag
		// false and places nothing.
		yield return new WaitForSeconds(0.3f);
		// These codes are kept so that a roasted sprite can later be loaded as code + "roasted".
		fish = dbbf.getFish();
		veggies = dbbf.getVeggies();
		chicken = dbbf.getChicken();

		// Only the branch for this object's tag runs, so each instance frees slots only in its own
		// array. For example, getFishPan() returning 2 frees slots 0 and 1 and leaves slot 2
		// closed.
		if(gameObject.CompareTag("FreshFish")){
			for(int i=0;i<dbbf.getFishPan();i++){
				tmpFishPlatePosition[i]=true;
			}
		}
		else
			if(gameObject.CompareTag("FreshVeggies")){
				for(int i=0;i<dbbf.getVeggiesPan();i++){
					tmpVeggiesPlatePosition[i]=true;
				}
			}
		else
			if(gameObject.CompareTag("FreshChicken")){
				for(int i=0;i<dbbf.getChickenPan();i++){
					tmpChickenPlatePosition[i]=true;
				}
		}

		else
			if(gameObject.CompareTag("Plates")){
				// Plate slots are freed in index order, so the column at x 0 (slots 0 to 2) fills
				// before the column at x 800 (slots 3 to 5).
				for(int i=0;i<dbbf.getTablePortionAtOnce();i++){
					tmpPlatePosition[i]=true;
				}
			}
	}

	void OnMouseDown(){

		// The volume is read again on every click, so a changed sound setting applies to the next
		// sound played.
		audioRef.volume=dbbf.getSound();

		if(gameObject.CompareTag("Plates")){
			managingPlatePositions(platePosition,tmpPlatePosition,"Plate",plate);
		}

		if(gameObject.CompareTag("FreshFish")){
			string item =null;
			// The item code selects the fresh sprite name: F0 gives FreshFish and F1 to F3 give
			// FreshFish1 to FreshFish3. That name is also the asset loaded from bundle 3.
			if(dbbf.getFish()=="F0") {
				item = "FreshFish";
			}else if(dbbf.getFish()=="F1") {
				item = "FreshFish1";
			}else if(dbbf.getFish()=="F2") {
				item = "FreshFish2";
			}else if(dbbf.getFish()=="F3") {
				item = "FreshFish3";
			}
			managingPlatePositions(fishPlatePosition,tmpFishPlatePosition,item,freshFish);
		}

		if(gameObject.CompareTag("FreshVeggies")){
			string item =null;
			if(dbbf.getVeggies()=="V0") {
				item = "FreshVeggies";
			} else if(dbbf.getVeggies()=="V1") {
				item = "FreshVeggies1";
			} else if(dbbf.getVeggies()=="V2") {
				item = "FreshVeggies2";
			} else if(dbbf.getVeggies()=="V3") {
				item = "FreshVeggies3";
			}
			managingPlatePositions(veggiesPlatePosition,tmpVeggiesPlatePosition,item,freshVeggies);
		}

		if(gameObject.CompareTag("FreshChicken")){
			string item =null;
			if(dbbf.getChicken()=="C0") {
				item = "FreshChicken";
			} else if(dbbf.getChicken()=="C1") {
				item = "FreshChicken1";
			} else if(dbbf.getChicken()=="C2") {
				item = "FreshChicken2";
			} else if(dbbf.getChicken()=="C3") {
				item = "FreshChicken3";
			}
			managingPlatePositions(chickenPlatePosition,tmpChickenPlatePosition,item,freshChicken);
		}
	}


	/// <summary>
	/// This method fills the first free slot of availablePosition with a pooled object and then
	/// stops; if no slot is free, it does nothing. productPositons, availablePosition and the scale
	/// arrays for each kind all share slot indexes.
	/// </summary>
	void managingPlatePositions(Vector3[] productPositons,bool[] availablePosition,string item,GameObject[] obj){

		for(int i = 0;i<availablePosition.Length;i++){
			if(availablePosition[i]){
				curPlatePosition = productPositons[i];

				string platetag =null;
				// item decides the tag given to the pooled object. Any of the four fish names
				// gives FreshFish, and so on for the other kinds, and only plates play the plate
				// sound here.
				if(item == "Plate"){
					platetag="Plates";
					audioRef.PlayOneShot(plateSound);
				}
				else if(item == "FreshFish" || item == "FreshFish1" || item == "FreshFish2"|| item == "FreshFish3") {
					platetag="FreshFish";
				} else if(item == "FreshVeggies" || item == "FreshVeggies1" || item == "FreshVeggies2"|| item == "FreshVeggies3") {
					platetag="FreshVeggies";
				} else if(item == "FreshChicken"  || item == "FreshChicken1" || item == "FreshChicken2" || item == "FreshChicken3") {
					platetag="FreshChicken";
				}

				// Sorting order follows the row. Slots 0 and 3 (y -1250) draw at -1, slots 1 and 4
				// at -2, and slots 2 and 5 at -3, so lower rows draw over higher ones.
				if(i == 0||i ==3){
					layerID = -1;
				}else if(i == 1||i ==4){
					layerID = -2;
				}else {
					layerID = -3;
				}

				GameObject tempPortion = null;
				for(int j=0;j<obj.Length;j++){
					if(!obj[j].activeInHierarchy){
						tempPortion = obj[i];
						break;
					}
				}

				// For food, the roasting coroutine later replaces this tag with Fish, Veggies or
				// Chicken.
				tempPortion.tag=platetag;

				tempPortion.SetActive(true);
				SpriteRenderer sprite = tempPortion.GetComponent<SpriteRenderer>();
				MovementBarbecue mov = tempPortion.GetComponent<MovementBarbecue>();
				sprite.sortingOrder = layerID;
				// MovementBarbecue gets the same sorting order as its starting value.
				mov.initialSortingOrder= layerID;

				if(item != "Plate"){
					tempPortion.transform.GetChild(0).gameObject.SetActive(true);
				}

				// Reparenting under uiRoot makes the localPosition set after cooking relative to
				// uiRoot.
				tempPortion.transform.parent = uiRoot.transform;

				AudioSource aud = tempPortion.GetComponent<AudioSource>();
				aud.volume=dbbf.getSound();
				TweenPosition tp = tempPortion.GetComponent<TweenPosition>();
				TweenScale ts = tempPortion.GetComponent<TweenScale>();

				// For food, the children are put into a fixed state: 0 and 3 shown, 1 and 2
				// hidden. Roasting later hides child 0 and shows child 1.
				if(gameObject.CompareTag("FreshFish") || gameObject.CompareTag("FreshVeggies") || gameObject.CompareTag("FreshChicken")){

					tempPortion.transform.GetChild(0).gameObject.SetActive(true);
					tempPortion.transform.GetChild(1).gameObject.SetActive(false);
					tempPortion.transform.GetChild(2).gameObject.SetActive(false);
					tempPortion.transform.GetChild(3).gameObject.SetActive(true);

				}
				// The fresh sprite comes from asset bundle 3 under the item name, for example
				// FreshChicken2.
				sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(item);
				// The position tweens have equal from and to values, so the item stays in its slot
				// while the scale tween grows it from zero to the slot size. For example, plate
				// slot 4 grows to 600 x 600.
				if(gameObject.CompareTag("Plates")){
					tp.from = platePosition[i];
					tp.to =platePosition[i];
					ts.from = Vector3.zero;
					ts.to = plateScale[i];
					tempPortion.GetComponent<MovementBarbecue> ().initialPos = platePosition[i];
				}
				else if(gameObject.CompareTag("FreshFish")){
					tp.from = fishPlatePosition[i];
					tp.to =fishPlatePosition[i];
					ts.from = Vector3.zero;
					ts.to = fishScale[i];
					// This sound plays on the item's own AudioSource, and the roasting coroutine
					// stops that source when cooking ends.
					aud.PlayOneShot(beforBurn);
					tempPortion.GetComponent<MovementBarbecue> ().initialPos = fishPlatePosition[i];

					manageFish(curPlatePosition,tempPortion);
				}
				else if(gameObject.CompareTag("FreshVeggies")){
					tp.from = veggiesPlatePosition[i];
					tp.to =veggiesPlatePosition[i];
					ts.from = Vector3.zero;
					ts.to = veggiesScale[i];
					aud.PlayOneShot(beforBurn);
					tempPortion.GetComponent<MovementBarbecue> ().initialPos = veggiesPlatePosition [i];

					manageVeggies(curPlatePosition,tempPortion);
				}

				else if(gameObject.CompareTag("FreshChicken")){
					tp.from = chickenPlatePosition[i];
					tp.to =chickenPlatePosition[i];
					ts.from = Vector3.zero;
					ts.to = chickenScale[i];
					aud.PlayOneShot(beforBurn);
					tempPortion.GetComponent<MovementBarbecue> ().initialPos = chickenPlatePosition[i];

					manageChicken (curPlatePosition, tempPortion);
				}
				// Marking the slot as taken and then breaking means that one click fills exactly
				// one slot.
				availablePosition[i]=false;
				break;
			}
		}
	}

	/// <summary>
	/// Every call starts its own coroutine, so several fish can cook at once, each with its own
	/// timer.
	/// </summary>
	public void manageFish(Vector3 position,GameObject fish)
	{
		StartCoroutine(RoastedFishGenerating(position,fish));
	}

	IEnumerator RoastedFishGenerating(Vector3 position,GameObject fishObj){
		// The timer adds frame time only while Time.timeScale is exactly 1, so a pause or any
		// other time scale holds it; MainGameController.instantCook finishes it at once. For
		// example, with fishPanPrearationTim at 5, about 5 s of unpaused play pass before the
		// swap.
		int tempTime = 0;

		dbbf = DBMS.GetComponent<DBBarbecue>();

		MovementBarbecue mov = fishObj.GetComponent<MovementBarbecue>();
		tempTime = dbbf.fishPanPrearationTim;
		float tempBurnTime = 0f;
		// There is one fishFlag for all fish coroutines on this component, so a false value ends
		// every fish wait loop without roasting.
		fishFlag=true;

		while(fishFlag){

			if(Time.timeScale==1){

				tempBurnTime+=Time.deltaTime;

				// When cooking is done, the item becomes a clickable cooked fish: its collider is
				// enabled and its tag changes from FreshFish to Fish.
				if(tempBurnTime>=tempTime || MainGameController.instantCook ) {

					fishObj.GetComponent<AudioSource>().Stop();
					fishObj.transform.GetChild(0).gameObject.SetActive(false);
					fishObj.transform.GetChild(1).gameObject.SetActive(true);
					fishObj.transform.tag = "Fish";
					fishObj.GetComponent<BoxCollider>().enabled= true;

					mov.generateBurstFishMthd();
					mov.StartFishColorChanging();
					// The roasted sprite name is the DB code with "roasted" added, for example
					// F2roasted.
					fishObj.GetComponent<SpriteRenderer>().sprite =AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(fish+"roasted");
					fishObj.GetComponent<AudioSource>().volume=dbbf.getSound();
					audioRef.PlayOneShot(bellSound);
					// This puts the item back at its slot position in uiRoot space.
					fishObj.transform.localPosition = position;
					fishFlag=true;
					yield break;
				}
			}
			// Yielding 0 resumes the loop on the next frame.
			yield return 0;
		}
	}

	public void manageVeggies(Vector3 position,GameObject veggies)
	{
		StartCoroutine(RoastedVeggiesGenerating(position,veggies));
	}

	/// <summary>
	/// This follows the same steps as the fish coroutine, but it uses veggiesPanPrearationTim, the
	/// Veggies tag and a sprite such as V1roasted.
	/// </summary>
	IEnumerator RoastedVeggiesGenerating(Vector3 position,GameObject veggiesObj){
		int tempTime = 0;
		dbbf = DBMS.GetComponent<DBBarbecue>();

		MovementBarbecue mov = veggiesObj.GetComponent<MovementBarbecue>();
		tempTime = dbbf.veggiesPanPrearationTim;
		float tempBurnTime = 0f;
		veggiesFlag =true;

		while(veggiesFlag){

			if(Time.timeScale==1){
				tempBurnTime+=Time.deltaTime;

				if(tempBurnTime>=tempTime || MainGameController.instantCook ){
					veggiesObj.GetComponent<AudioSource>().Stop();
					veggiesObj.transform.GetChild(0).gameObject.SetActive(false);
					veggiesObj.transform.GetChild(1).gameObject.SetActive(true);
					veggiesObj.transform.tag = "Veggies";
					veggiesObj.GetComponent<BoxCollider>().enabled= true;

					mov.generateBurstVeggiesMthd();
					mov.StartVeggiesColorChanging();
					veggiesObj.GetComponent<SpriteRenderer>().sprite=AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(veggies+"roasted");
					veggiesObj.GetComponent<AudioSource>().volume=dbbf.getSound();
					audioRef.PlayOneShot(bellSound);

					veggiesObj.transform.localPosition = position;
					veggiesFlag =true;

					yield break;
				}
			}
			yield return 0;
		}
	}


	public void manageChicken(Vector3 position,GameObject chicken)
	{
		StartCoroutine(RoastedChickenGenerating(position,chicken));
	}

	/// <summary>
	/// This follows the same steps as the fish coroutine, but it uses chickenPanPrearationTime, the
	/// Chicken tag and a sprite such as C3roasted.
	/// </summary>
	IEnumerator RoastedChickenGenerating(Vector3 position,GameObject chickenObj){
		int tempTime = 0;

		dbbf = DBMS.GetComponent<DBBarbecue>();

		MovementBarbecue mov = chickenObj.GetComponent<MovementBarbecue>();
		tempTime = dbbf.chickenPanPrearationTime;
		float tempBurnTime = 0f;
		chickenFlag =true;

		while(chickenFlag){

			if(Time.timeScale==1){

				tempBurnTime+=Time.deltaTime;

				if(tempBurnTime>=tempTime || MainGameController.instantCook ){

					chickenObj.GetComponent<AudioSource>().Stop();
					chickenObj.transform.GetChild(0).gameObject.SetActive(false);
					chickenObj.transform.GetChild(1).gameObject.SetActive(true);
					chickenObj.transform.tag = "Chicken";
					chickenObj.GetComponent<BoxCollider>().enabled= true;

					mov.generateBurstChickenMthd();
					mov.StartChickenColorChanging();
					chickenObj.GetComponent<SpriteRenderer>().sprite =AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(chicken+"roasted");
					chickenObj.GetComponent<AudioSource>().volume=dbbf.getSound();
					audioRef.PlayOneShot(bellSound);
					chickenObj.transform.localPosition = position;
					chickenFlag =true;

					yield break;
				}
			}
			yield return 0;
		}
	}
}
