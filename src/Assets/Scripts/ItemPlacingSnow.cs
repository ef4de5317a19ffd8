/*
 * Places plates and raw meat for a grill scene and cooks the meat only while the grill door is
 * shut. It uses the same slot scheme as the seafood version: static position, scale and
 * availability tables are set in OnEnable and opened from DBSnow after a short delay. Three static
 * values tie the tagged objects together. meatCount rises as meat is placed, a click on the
 * MeatGrill object closes the door and sets meatBurning and grillChamberClosed, and each meat
 * coroutine counts time only while meatBurning is true. When a coroutine finishes, it opens the
 * door and turns meat placement back on.
 */
using UnityEngine;
using System.Collections;
public class ItemPlacingSnow : MonoBehaviour {
	public static Vector3[] meatPosition ;
	public static Vector3[] platePosition ;
	public static bool[] tmpMeatPosition; 
	public static bool[] tmpPlatePosition; 
	public GameObject DBMS;
	public GameObject uiRoot;
	public AudioClip 	plateSound;
	public AudioClip 	bellSound;
	public AudioClip	beforBurn;
	public bool meatFlag =false;
	public GameObject[] plate;
	public GameObject[] freshMeat;
	private DBSnow dbsf;
	public static Vector3[] meatScale;
	
	public static Vector3[] plateScale;
	private Vector3 curPlatePosition;
	private string meat;
	public static bool meatBurning;
	public static bool grillChamberClosed;
	public static int meatCount=0;
	private int tableTop;
	
	
	
	public static Vector3 plateZoomScale = new Vector3(50,50,0);
	private int layerID;  
	private AudioSource audioRef; 

	/// <summary>
	/// Awake clears the shared grill state before any clicks, because these statics keep their
	/// values across instances.
	/// </summary>
	void Awake(){
		meatCount =0;
		meatBurning =false;
		grillChamberClosed = false;
	}

	void OnEnable(){
		dbsf = DBMS.GetComponent<DBSnow>();

		// Four plate slots and three grill slots, all closed at first.
		tmpPlatePosition = new bool[]{false,false,false,false};
		tmpMeatPosition = new bool[]{false,false,false}; 
		
		audioRef = GlobalAudioSource.instance.gameObject.GetComponent<AudioSource>();
		audioRef.volume=dbsf.getSound();	
		plateScale = new Vector3[]{
			new Vector3(650,650,0),
			new Vector3(575,575,0),
			new Vector3(650,650,0),
			new Vector3(575,575,0)
		};
		meatScale = new Vector3[]{
			new Vector3(900,900,0),
			new Vector3(870,870,0),
			new Vector3(850,850,0)
		};
		platePosition = new Vector3[]{
			new Vector3(-625,-832,0),
			new Vector3(-569,-272,0),
			new Vector3(294,-830,0),
			new Vector3(229,-272,0),
		};
		// The meat slots share one x and are stacked up the grill.
		meatPosition = new Vector3[]{
			new Vector3(-2795,-881 ,0),
			new Vector3(-2795 ,-482 ,0),
			new Vector3(-2795 ,-88 ,0),
		};
		Init();	
	}
	public static bool[] plateSelected;
	
	void Init(){
		StartCoroutine(LoadingFromDB());
	}
	
	/// <summary>
	/// After a 0.3 second wait, opens the first getMeatGrill() meat slots or the first
	/// getTablePortionAtOnce() plate slots, depending on this object's tag. The counts must not
	/// exceed 3 and 4.
	/// </summary>
	IEnumerator LoadingFromDB(){
		yield return new WaitForSeconds(0.3f);
		meat = dbsf.getMeat();
		tableTop = dbsf.getTablePortionAtOnce();

		if(gameObject.CompareTag("FreshMeat")){
					for(int i=0;i<dbsf.getMeatGrill();i++){
						tmpMeatPosition[i]=true;			
					}
		}else
		if(gameObject.CompareTag("Plates")){
				for(int i=0;i<dbsf.getTablePortionAtOnce();i++){
					tmpPlatePosition[i]=true;			
				}
		}
	}

	void OnMouseDown(){
		
		audioRef.volume=dbsf.getSound();		
		
		if(gameObject.CompareTag("Plates") ){
			managingPlatePositions(platePosition,tmpPlatePosition,"Plate",plate);		
		}
		// Meat can only be added while the grill door is open.
		if(gameObject.CompareTag("FreshMeat")  && !grillChamberClosed ){


			string item =null;
			if(dbsf.getMeat()=="M0") {
				item = "FreshMeat";
			}else if(dbsf.getMeat()=="M1") {
				item = "FreshMeat1";
			}else if(dbsf.getMeat()=="M2") {
				item = "FreshMeat2";
			} else if(dbsf.getMeat()=="M3") {
				item = "FreshMeat3";
			}
			managingPlatePositions(meatPosition,tmpMeatPosition,item,freshMeat);		
		}
		
		// Closing takes effect only when some meat is on the grill and cooking has not started.
		// Setting meatBurning starts the clocks of every meat coroutine.
		if(gameObject.CompareTag("MeatGrill")  && !meatBurning && meatCount!=0){
			meatBurning = true;
			DBSnow.instance.meatGrillDoor.Play ("Close");		
				grillChamberClosed = true;
		}
	}
	
	void managingPlatePositions(Vector3[] productPositons,bool[] availablePosition,string item,GameObject[] obj){
		
		for(int i = 0;i<availablePosition.Length;i++){
			if(availablePosition[i]){
				curPlatePosition = productPositons[i];
			
				string platetag =null;
				if(item == "Plate"){
					platetag="Plates";
					// Plate slots 0 and 2 draw at order -1 and slots 1 and 3 at -2.
					if(i == 0 || i ==2){
						layerID = (int) -1;
					}else if(i == 1|| i ==3){
						layerID = (int) -2;
					}
					audioRef.PlayOneShot(plateSound);
				}else
				if(item == "FreshMeat" || item == "FreshMeat1" || item == "FreshMeat2" || item == "FreshMeat3") {
					platetag="FreshMeat";
					// Meat sorts at slot index + 1, which is 1 to 3, so it draws above plates that
					// share its sorting layer.
					layerID = (int) (i+1);
					// Placing meat turns on the grill's collider so the grill can then receive the
					// click that closes it.
					meatCount++;
					DBSnow.instance.meatGrillDoor.transform.parent.gameObject.GetComponent<BoxCollider>().enabled=true;
				} 
				
				GameObject tempPortion = null;
				for(int j=0;j<obj.Length;j++){
					if(!obj[j].activeInHierarchy){
						tempPortion = obj[i];
						break;
					}
				}
				tempPortion.tag=platetag;
				
				
				tempPortion.SetActive(true);	
				SpriteRenderer sprite = tempPortion.GetComponent<SpriteRenderer>();
				MovementSnow mov = tempPortion.GetComponent<MovementSnow>();
				sprite.sortingOrder = layerID;
				mov.initialSortingOrder= layerID;
				
				
				if(item != "Plate"){
					tempPortion.transform.GetChild(2).gameObject.SetActive(false);
				}
				
				tempPortion.transform.parent = uiRoot.transform;
				
				AudioSource aud = tempPortion.GetComponent<AudioSource>();
				aud.volume=dbsf.getSound();
				TweenPosition tp = tempPortion.GetComponent<TweenPosition>();
				TweenScale ts = tempPortion.GetComponent<TweenScale>();
		
				if(gameObject.CompareTag("FreshMeat")){
					tempPortion.transform.GetChild(0).gameObject.SetActive(true);
					tempPortion.transform.GetChild(1).gameObject.SetActive(false);
					tempPortion.transform.GetChild(3).gameObject.SetActive(true);
				}
				sprite.enabled = true;
				sprite.sprite =AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(item);
				if(gameObject.CompareTag("Plates")){
					tp.from = platePosition[i];
					tp.to =platePosition[i];
					ts.from = Vector3.zero;
					ts.to = plateScale[i];
					tempPortion.GetComponent<MovementSnow> ().initialPos = platePosition[i];

				}
				else if(gameObject.CompareTag("FreshMeat")){
					// Passes true to StartMeatAnim only when this piece fills the last grill slot
					// reported by the database.
					if(dbsf.getMeatGrill() == meatCount){
						mov.StartMeatAnim(i,true,tempPortion);
					}else{
						mov.StartMeatAnim(i,false,tempPortion);
					}
					ts.from = Vector3.zero;
					ts.to = meatScale[i];
					manageMeat(curPlatePosition,tempPortion,mov);
				}

				availablePosition[i]=false;
				break;
			}				
		}			
	}
	
	public void manageMeat(Vector3 position,GameObject meat, MovementSnow mov)
	{
		StartCoroutine(RoastedMeatGenerating(position, meat, mov));
	}
	
	/// <summary>
	/// The clock runs only while Time.timeScale is 1 and the door is closed. Particles start one
	/// second before the end. instantCook shortens the time to 0.5 seconds. For example, a time of
	/// 8 starts particles at 7 and finishes at 8. Every piece starts counting in the same frame the
	/// door closes.
	/// </summary>
	IEnumerator RoastedMeatGenerating(Vector3 position,GameObject meatObj, MovementSnow mov){
		float tempTime = 0;	
		tempTime = dbsf.meatGrillPrearationTime;
		float tempBurnTime = 0f;
		meatFlag=true;
		
		while(meatFlag){
		
			if(Time.timeScale==1 && meatBurning){				
				tempBurnTime+=Time.deltaTime;
				if (tempBurnTime>= tempTime-1){
					DBSnow.instance.meatGrillDoor.transform.parent.GetChild(1).GetComponent<ParticleSystem>().Play();
				}

				if(MainGameController.instantCook) {
					tempTime = 0.5f;
				}

				if(tempBurnTime>=tempTime ){ 

					// Opening the door lets meat be placed again, and turning off the grill
					// collider stops further close clicks until new meat is added.
					DBSnow.instance.meatGrillDoor.Play ("Open");

					grillChamberClosed=false;
					DBSnow.instance.meatGrillDoor.transform.parent.gameObject.GetComponent<BoxCollider>().enabled=false;

					meatObj.GetComponent<AudioSource>().Stop();
					meatObj.transform.GetChild(0).gameObject.SetActive(false);			
					meatObj.transform.GetChild(1).gameObject.SetActive(true);
					meatObj.transform.tag = "Meat";

					meatObj.GetComponent<BoxCollider>().enabled= true;

					mov.generateBurstMeatMthd();
					mov.StartMeatColorChanging();
					// The roasted sprite name is the current database meat code plus "roasted",
					// loaded from bundle 11.
					meatObj.GetComponent<SpriteRenderer>().sprite =AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getMeat()+"roasted");
					meatObj.GetComponent<AudioSource>().volume=dbsf.getSound();
						audioRef.PlayOneShot(bellSound);
					meatFlag=true;
					yield break;
				}
			}
				yield return 0;
		}		
	}
	/// <summary>
	/// Plays the door's "Open" animation only when instant cooking is on.
	/// </summary>
	public void OpenGrillDoor(){

		if( MainGameController.instantCook) {
			DBSnow.instance.meatGrillDoor.Play ("Open");
		}
	}
}
