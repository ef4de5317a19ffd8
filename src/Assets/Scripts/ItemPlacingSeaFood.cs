/*
 * Places plates and raw seafood onto fixed screen slots when the attached object is clicked, then
 * cooks each seafood piece on a timer. OnEnable rebuilds the static slot tables, and a delayed
 * coroutine then reads the DBSeaFood component to open as many slots as the database allows for
 * this object's tag. Each click fills the first open slot with a pooled GameObject and sets its
 * tag, sorting order, sprite, tweens and MovementSeaFood start position. For fish, prawn and crab
 * it then starts a coroutine that swaps in the roasted sprite and tag once the preparation time
 * has passed. The slot tables are static, so every instance of this class shares them.
 */
using UnityEngine;
using System.Collections;
public class ItemPlacingSeaFood : MonoBehaviour {
	/// <summary>
	/// Index i of each position table lines up with index i of the matching availability array and
	/// scale array.
	/// </summary>
	public static Vector3[] fishPlatePosition ;
	public static Vector3[] prawnPlatePosition ;
	public static Vector3[] crabPlatePosition ;
	public static Vector3[] platePosition ;
	public static Vector3[] plateScale ;
	/// <summary>
	/// Availability flags: true means slot i can take a new item. LoadingFromDB sets them to true,
	/// and managingPlatePositions sets a slot to false once it is filled.
	/// </summary>
	public static bool[] tmpFishPlatePosition; 	
	public static bool[] tmpPrawnPlatePosition; 
	public static bool[] tmpCrabPlatePosition; 
	public static bool[] tmpPlatePosition; 
	public GameObject DBMS;
	public GameObject uiRoot;
	public AudioClip 	plateSound;
	public AudioClip 	bellSound;
	public AudioClip 	beforBurn;
	public bool fishFlag =false;
	public bool prawnFlag =false;
	public bool crabFlag =false;
	public GameObject[] plate;
	public GameObject[] freshFish;
	public GameObject[] freshPrawn;
	public GameObject[] freshCrab;
	private DBSeaFood dbsf;
	private Vector3[] fishScale;
	
	private Vector3[] prawnScale;
	
	private Vector3[] crabScale;
	private Vector3 curPlatePosition;
	private string fish;
	private string prawn;
	private string crab;
	private int tableTop;
	/// <summary>
	/// Sorting order for the item being placed, worked out from its slot index in
	/// managingPlatePositions.
	/// </summary>
	private int layerID; 
	
	public static Vector3 plateZoomScale = new Vector3(50,50,0);
	private AudioSource audioRef; 
	/// <summary>
	/// The arrays are static, so enabling any instance replaces them for all instances and closes
	/// every slot until the LoadingFromDB coroutines open them again.
	/// </summary>
	void OnEnable(){
		dbsf = DBMS.GetComponent<DBSeaFood>();
		
		// Six plate slots and three slots for each seafood type, all closed at first.
		tmpPlatePosition = new bool[]{false,false,false,false,false,false}; 
		tmpFishPlatePosition = new bool[]{false,false,false}; 
		tmpPrawnPlatePosition = new bool[]{false,false,false}; 
		tmpCrabPlatePosition = new bool[]{false,false,false}; 
		
		audioRef = GlobalAudioSource.instance.gameObject.GetComponent<AudioSource>();
		audioRef.volume=dbsf.getSound();		
		// Scales follow the plate slots: 0–2 and 3–5 form two columns that shrink from 700 to 500
		// as y rises toward the back.
		plateScale = new Vector3[]{
			new Vector3(700,700,0),
			new Vector3(600,600,0),
			new Vector3(500,500,0),
			new Vector3(700,700,0),
			new Vector3(600,600,0),
			new Vector3(500,500,0)
		};
		fishScale = new Vector3[]{
			new Vector3(950,950,0),
			new Vector3(850,850,0),
			new Vector3(750,750,0)
		};
		prawnScale = new Vector3[]{
			new Vector3(950,950,0),
			new Vector3(850,850,0),
			new Vector3(750,750,0)
		};
		crabScale = new Vector3[]{
			new Vector3(950,950,0),
			new Vector3(850,850,0),
			new Vector3(750,750,0)
		};
		// Slots 0–2 form one column and slots 3–5 the other, with y rising from front to back.
		platePosition = new Vector3[]{
		new Vector3(-32,-1240,0),
		new Vector3(-3,-690,0),
		new Vector3(20,-242,0),
		
		new Vector3(1019,-1206,0),
		new Vector3(921,-692,0),
		new Vector3(812,-247,0),
		};
		fishPlatePosition = new Vector3[]{
		new Vector3(-961,-1217,0),
		new Vector3(-827,-730,0),
		new Vector3(-709,-285,0),
		};
		prawnPlatePosition = new Vector3[]{
		new Vector3(-1718,-1160,0),
		new Vector3(-1523,-698,0),
		new Vector3(-1351,-272,0),
		};
		crabPlatePosition = new Vector3[]{
		new Vector3(-2431,-1133,0),
		new Vector3(-2162,-675,0),
		new Vector3(-1927,-261,0),
		};
		Init();	
	}
	public static  bool[] plateSelected;
	// Use this for initialization
	void Init(){
		StartCoroutine(LoadingFromDB());
	}

	/// <summary>
	/// Slots stay closed for the 0.3 second wait, so clicks during it place nothing. After it, the
	/// first N slots for this tag open. For example, getFishPot() returning 2 gives
	/// {true,true,false}. N must not exceed the array length (3, or 6 for plates).
	/// </summary>
	IEnumerator LoadingFromDB(){
		yield return new WaitForSeconds(0.3f);
		fish = dbsf.getFish();
		prawn = dbsf.getPrawn();
		crab = dbsf.getCrab();
		tableTop = dbsf.getTablePortionAtOnce();

		if(gameObject.CompareTag("FreshFish")){
			for(int i=0;i<dbsf.getFishPot();i++){
				tmpFishPlatePosition[i]=true;			
			}
		}
		else
			if(gameObject.CompareTag("FreshPrawn")){
				for(int i=0;i<dbsf.getPrawnPot();i++){
					tmpPrawnPlatePosition[i]=true;			
				}
			}
		else
			if(gameObject.CompareTag("FreshCrab")){
				for(int i=0;i<dbsf.getCrabPot();i++){
					tmpCrabPlatePosition[i]=true;	
				}
		}

		else
			if(gameObject.CompareTag("Plates")){
				for(int i=0;i<dbsf.getTablePortionAtOnce();i++){
					tmpPlatePosition[i]=true;			
				}
			}			
	}

	/// <summary>
	/// Volume is read again on every click, then work is sent by this object's tag. The tags
	/// differ, so at most one branch runs.
	/// </summary>
	void OnMouseDown(){
		
		audioRef.volume=dbsf.getSound();		

		if(gameObject.CompareTag("Plates")){
			managingPlatePositions(platePosition,tmpPlatePosition,"Plate",plate);		
		}

		if(gameObject.CompareTag("FreshFish")){
			string item =null;
			// Turns the database code into a sprite name, for example "F2" becomes "FreshFish2".
			// Any other code leaves item null.
			if(dbsf.getFish()=="F0") {
				item = "FreshFish";
			}else if(dbsf.getFish()=="F1") {
				item = "FreshFish1";
			}else if(dbsf.getFish()=="F2") {
				item = "FreshFish2";
			}else if(dbsf.getFish()=="F3") {
				item = "FreshFish3";
			}
			managingPlatePositions(fishPlatePosition,tmpFishPlatePosition,item,freshFish);		
		}
	
		if(gameObject.CompareTag("FreshPrawn")){
			string item =null;
			if(dbsf.getPrawn()=="P0") {
				item = "FreshPrawn";
			} else if(dbsf.getPrawn()=="P1") {
				item = "FreshPrawn1";
			} else if(dbsf.getPrawn()=="P2") {
				item = "FreshPrawn2";
			} else if(dbsf.getPrawn()=="P3") {
				item = "FreshPrawn3";
			}
			managingPlatePositions(prawnPlatePosition,tmpPrawnPlatePosition,item,freshPrawn);		
		}
	
		if(gameObject.CompareTag("FreshCrab")){
			string item =null;
			if(dbsf.getCrab()=="C0") {
				item = "FreshCrab";
			} else if(dbsf.getCrab()=="C1") {
				item = "FreshCrab1";
			} else if(dbsf.getCrab()=="C2") {
				item = "FreshCrab2";
			} else if(dbsf.getCrab()=="C3") {
				item = "FreshCrab3";
			}
			managingPlatePositions(crabPlatePosition,tmpCrabPlatePosition,item,freshCrab);		
		}	
	}


	/// <summary>
	/// Scans the slots in order and fills only the first open one, then breaks. Each click places
	/// at most one item, and nothing happens when every slot is closed.
	/// </summary>
	void managingPlatePositions(Vector3[] productPositons,bool[] availablePosition,string item,GameObject[] obj){
		
		for(int i = 0;i<availablePosition.Length;i++){
			if(availablePosition[i]){
				curPlatePosition = productPositons[i];
				
				string platetag =null;
				// Turns the sprite name back into its tag family, for example "FreshPrawn3"
				// becomes the tag "FreshPrawn".
				if(item == "Plate"){
					platetag="Plates";
					audioRef.PlayOneShot(plateSound);
				}
				else if(item == "FreshFish" || item == "FreshFish1" || item == "FreshFish2"|| item == "FreshFish3") {
					platetag="FreshFish";
				} else if(item == "FreshPrawn" || item == "FreshPrawn1" || item == "FreshPrawn2"|| item == "FreshPrawn3") {
					platetag="FreshPrawn";
				} else if(item == "FreshCrab"  || item == "FreshCrab1" || item == "FreshCrab2" || item == "FreshCrab3") {
					platetag="FreshCrab";
				}

				// Slots 0 and 3 get order -1, slots 1 and 4 get -2, and the rest get -3. Front
				// slots, which sit lower on screen, therefore draw over the ones behind them.
				if(i == 0||i ==3){
					layerID = (int) -1;
				}else if(i == 1||i ==4){
					layerID = (int) -2;
				}else {
					layerID = (int) -3;
				}

				GameObject tempPortion = null;
				// The loop only checks that some pooled object is inactive. The object actually
				// used is the one at the slot index i.
				for(int j=0;j<obj.Length;j++){
					if(!obj[j].activeInHierarchy){
						tempPortion = obj[i];
						break;
					}
				}

				tempPortion.tag=platetag;
			
				tempPortion.SetActive(true);
				SpriteRenderer sprite = tempPortion.GetComponent<SpriteRenderer>();
				MovementSeaFood mov = tempPortion.GetComponent<MovementSeaFood>();
				sprite.sortingOrder = layerID;
				mov.initialSortingOrder= layerID;
				
				if(item != "Plate"){
					tempPortion.transform.GetChild(0).gameObject.SetActive(true);
				}

				tempPortion.transform.parent = uiRoot.transform;
				
				AudioSource aud = tempPortion.GetComponent<AudioSource>();
				aud.volume=dbsf.getSound();
				TweenPosition tp = tempPortion.GetComponent<TweenPosition>();
				TweenScale ts = tempPortion.GetComponent<TweenScale>();
				
				// Raw seafood shows children 0 and 3 and hides 1 and 2. The cooking coroutine
				// later hides child 0 and shows child 1.
				if(gameObject.CompareTag("FreshFish") || gameObject.CompareTag("FreshPrawn") || gameObject.CompareTag("FreshCrab")){
					
					tempPortion.transform.GetChild(0).gameObject.SetActive(true);
					tempPortion.transform.GetChild(1).gameObject.SetActive(false);
					tempPortion.transform.GetChild(2).gameObject.SetActive(false);
					tempPortion.transform.GetChild(3).gameObject.SetActive(true);
					
				}
				// The sprite comes from asset bundle 1 under the item name chosen above.
				sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(item);
				// Position from and to are the same, so the tween does not move the item. Only the
				// scale animates, from zero up to the slot's scale.
				if(gameObject.CompareTag("Plates")){
					tp.from = platePosition[i];
					tp.to =platePosition[i];
					ts.from = Vector3.zero;
					ts.to = plateScale[i];
					tempPortion.GetComponent<MovementSeaFood> ().initialPos = platePosition[i];
				}
				else if(gameObject.CompareTag("FreshFish")){
					tp.from = fishPlatePosition[i];
					tp.to =fishPlatePosition[i];
					ts.from = Vector3.zero;
					ts.to = fishScale[i];
					// The before-burn clip plays on the portion's own AudioSource, which the
					// cooking coroutine stops when the food is done.
					aud.PlayOneShot(beforBurn);
					tempPortion.GetComponent<MovementSeaFood> ().initialPos = fishPlatePosition[i];

					manageFish(curPlatePosition,tempPortion);
				}
				else if(gameObject.CompareTag("FreshPrawn")){
					tp.from = prawnPlatePosition[i];
					tp.to =prawnPlatePosition[i];
					ts.from = Vector3.zero;
					ts.to = prawnScale[i];
					aud.PlayOneShot(beforBurn);
					tempPortion.GetComponent<MovementSeaFood> ().initialPos = prawnPlatePosition [i];

					managePrawn(curPlatePosition,tempPortion);
				}

				else if(gameObject.CompareTag("FreshCrab")){
					tp.from = crabPlatePosition[i];
					tp.to =crabPlatePosition[i];
					ts.from = Vector3.zero;
					ts.to = crabScale[i];
					aud.PlayOneShot(beforBurn);
					tempPortion.GetComponent<MovementSeaFood> ().initialPos = crabPlatePosition[i];
					
					manageCrab (curPlatePosition, tempPortion);
				}
				// Marks the slot as used. Only LoadingFromDB opens slots in this class.
				availablePosition[i]=false;
				break;
			}				
		}			
	}
	
	public void manageFish(Vector3 position,GameObject fish)
	{	
		StartCoroutine(RoastedFishGenerating(position,fish));
	}
	
	/// <summary>
	/// Adds Time.deltaTime only while Time.timeScale is exactly 1, so pausing stops the cooking
	/// clock. Cooking ends once the total reaches fishPotPrearationTim seconds, or on the next
	/// counted frame if MainGameController.instantCook is set. For example, a time of 5 finishes
	/// after about 5 seconds of unpaused play.
	/// </summary>
	IEnumerator RoastedFishGenerating(Vector3 position,GameObject fishObj){
		int tempTime = 0;

		dbsf = DBMS.GetComponent<DBSeaFood>();
		
		MovementSeaFood mov = fishObj.GetComponent<MovementSeaFood>();
		tempTime = dbsf.fishPotPrearationTim;
		float tempBurnTime = 0f;
		fishFlag=true;
		
		while(fishFlag){
			
			if(Time.timeScale==1){
				
				tempBurnTime+=Time.deltaTime;

				// The int preparation time is compared with the float total, so a value of 0
				// finishes on the first counted frame.
				if(tempBurnTime>=tempTime || MainGameController.instantCook ) {
					
					fishObj.GetComponent<AudioSource>().Stop();
					fishObj.transform.GetChild(0).gameObject.SetActive(false);			
					fishObj.transform.GetChild(1).gameObject.SetActive(true);
					// The tag becomes "Fish" and the BoxCollider is turned on only after cooking,
					// so mouse events reach the piece only once it is roasted.
					fishObj.transform.tag = "Fish";
					fishObj.GetComponent<BoxCollider>().enabled= true;
					
					mov.generateBurstFishMthd();
					mov.StartFishColorChanging();
					// The roasted sprite name is the fish code read in LoadingFromDB plus
					// "roasted", for example "F1roasted".
					fishObj.GetComponent<SpriteRenderer>().sprite =AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(fish+"roasted");
					fishObj.GetComponent<AudioSource>().volume=dbsf.getSound();
					audioRef.PlayOneShot(bellSound);
					// Puts the piece at the slot position recorded when it was placed.
					fishObj.transform.localPosition = position;
					fishFlag=true;				
					yield break;
				}
			}			
			// Waits one frame before checking again.
			yield return 0;
		}
	}
	
	public void managePrawn(Vector3 position,GameObject prawn)
	{
		StartCoroutine(RoastedPrawnGenerating(position,prawn));
	}
	
	/// <summary>
	/// Works like the fish coroutine but uses prawnPotPrearationTim, the "Prawn" tag and the prawn
	/// burst and colour methods.
	/// </summary>
	IEnumerator RoastedPrawnGenerating(Vector3 position,GameObject prawnObj){
		int tempTime = 0;		
		dbsf = DBMS.GetComponent<DBSeaFood>();
		
		MovementSeaFood mov = prawnObj.GetComponent<MovementSeaFood>();
		tempTime = dbsf.prawnPotPrearationTim;
		float tempBurnTime = 0f;
		prawnFlag =true;
		
		while(prawnFlag){
			
			if(Time.timeScale==1){		
				tempBurnTime+=Time.deltaTime;
				
				if(tempBurnTime>=tempTime || MainGameController.instantCook ){
					prawnObj.GetComponent<AudioSource>().Stop();
					prawnObj.transform.GetChild(0).gameObject.SetActive(false);			
					prawnObj.transform.GetChild(1).gameObject.SetActive(true);
					prawnObj.transform.tag = "Prawn";
					prawnObj.GetComponent<BoxCollider>().enabled= true;
					
					mov.generateBurstPrawnMthd();
					mov.StartPrawnColorChanging();
					prawnObj.GetComponent<SpriteRenderer>().sprite=AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(prawn+"roasted");
					prawnObj.GetComponent<AudioSource>().volume=dbsf.getSound();
					audioRef.PlayOneShot(bellSound);
					
					prawnObj.transform.localPosition = position;
					prawnFlag =true;
					
					yield break;
				}
			}
			yield return 0;
		}		
	}
	
	
	public void manageCrab(Vector3 position,GameObject crab)
	{
		StartCoroutine(RoastedCrabGenerating(position,crab));
	}
	
	/// <summary>
	/// Works like the fish coroutine but uses crabPotPrearationTime, the "Crab" tag and the crab
	/// burst and colour methods.
	/// </summary>
	IEnumerator RoastedCrabGenerating(Vector3 position,GameObject crabObj){
		int tempTime = 0;
	
		dbsf = DBMS.GetComponent<DBSeaFood>();
		
		MovementSeaFood mov = crabObj.GetComponent<MovementSeaFood>();
		tempTime = dbsf.crabPotPrearationTime;
		float tempBurnTime = 0f;
		crabFlag =true;
		
		while(crabFlag){
			
			if(Time.timeScale==1){
				
				tempBurnTime+=Time.deltaTime;
				
				if(tempBurnTime>=tempTime || MainGameController.instantCook ){
					
					crabObj.GetComponent<AudioSource>().Stop();
					crabObj.transform.GetChild(0).gameObject.SetActive(false);			
					crabObj.transform.GetChild(1).gameObject.SetActive(true);
					crabObj.transform.tag = "Crab";
					crabObj.GetComponent<BoxCollider>().enabled= true;
					
					mov.generateBurstCrabMthd();
					mov.StartCrabColorChanging();
					crabObj.GetComponent<SpriteRenderer>().sprite =AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(crab+"roasted");
					crabObj.GetComponent<AudioSource>().volume=dbsf.getSound();
					audioRef.PlayOneShot(bellSound);
					crabObj.transform.localPosition = position;
					crabFlag =true;
					
					yield break;
				}
			}
			yield return 0;
		}		
	}	
}
