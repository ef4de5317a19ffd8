/*
 * Places plates, fresh dosa batter and fresh poori into fixed table or pan slots when the object
 * carrying this script is clicked, then runs their cooking timers. OnEnable resets the static slot
 * flags and fills the static position and scale tables, and LoadingFromDB later frees as many
 * slots as DBIndian allows for this object's tag. A click makes managingPlatePositions take the
 * lowest free slot and activate a pooled object there. For dosa and poori it then chains a pan
 * animation coroutine into RoastedDosaGenerating or RoastedPooriGenerating, which count play time
 * until the item is cooked. The static arrays are shared by every instance, so the last instance
 * enabled replaces them.
 */
using UnityEngine;
using System.Collections;

public class ItemPlacingIndian : MonoBehaviour
{
	//Plate Position
	public static Vector3[] batterPlatePosition;
	public static Vector3[] pooriPlatePosition;
	/// <summary>
	/// Slots 0–2 and 3–5 are two rows of three; within a row a higher index has a higher y, a
	/// smaller scale in plateScale and a lower sorting order.
	/// </summary>
	public static Vector3[] platePosition;
	
	//Binary Flag corresponding to platePosition
	public static bool[] tmpBatterPlatePosition;
	public static bool[] tmpPooriPlatePosition;
	/// <summary>
	/// True means the slot at the same index in the matching position array is free; OnEnable sets
	/// all to false and LoadingFromDB frees the first N.
	/// </summary>
	public static bool[] tmpPlatePosition;

	//Store information of selected plates to be placed on table top
	public static bool[] plateSelected;

	public GameObject DBMS;
	public GameObject uiRoot;
	public AudioClip plateSound;
	public AudioClip bellSound;
	public AudioClip beforBurn;

	public bool batterFlag;
	public bool pooriFlag;

	public GameObject[] plate;
	public GameObject[] freshDosa;
	public GameObject[] freshPoori;
	DBIndian dbif;

	//plate Scale Properties
	public static Vector3[] batterScale;
	public static Vector3[] pooriScale;
	public static Vector3 plateZoomScale = new Vector3(50, 50, 0);
	public static Vector3[] plateScale;

	private Vector3 curPlatePosition;
	private string batter;
	private string poori;
	private int tableTop;
	private int layerID;

	private AudioSource audioRef;

	/// <summary>
	/// Runs on every enable, so re-enabling marks every slot occupied again until LoadingFromDB
	/// frees them after its delay.
	/// </summary>
	private void OnEnable()
	{
		dbif = DBMS.GetComponent<DBIndian>();
		tmpPlatePosition = new bool[]{ false, false, false, false, false, false };
		tmpBatterPlatePosition = new bool[]{ false, false, false };
		tmpPooriPlatePosition = new bool[]{ false, false, false };
		audioRef = GlobalAudioSource.instance.gameObject.GetComponent<AudioSource>();
		audioRef.volume = dbif.getSound ();
		//placing spilite into portion in table top scaled
		plateScale = new Vector3[]{ new Vector3(600, 600, 0), new Vector3(550, 550, 0), new Vector3(500, 500, 0),
			new Vector3(600, 600, 0), new Vector3(550, 550, 0), new Vector3(500, 500, 0) };

		batterScale = new Vector3[]{ new Vector3(490, 490, 0), new Vector3(450, 450, 0), new Vector3(415, 415, 0)};

		pooriScale = new Vector3[]{ new Vector3(400, 400, 0), new Vector3(350, 350, 0), new Vector3(300, 300, 0)};
		//placing spilite into portion in table top
		platePosition = new Vector3[]{ new Vector3(-95, -1251 , 0), new Vector3(-44, -769 , 0), new Vector3(4, -333, 0),
			new Vector3(799, -1247, 0), new Vector3(753, -767 , 0), new Vector3(719, -333, 0) };
		
		batterPlatePosition = new Vector3[]{ new Vector3(-2028, -1292, 0), new Vector3(-1771, -821, 0), new Vector3(-1561, -390, 0)};

		pooriPlatePosition = new Vector3[]{ new Vector3(-2826, -1134, 0), new Vector3(-2492, -683, 0), new Vector3(-2217, -286, 0)};
		Init();
	}
	void Init()
	{
		StartCoroutine(LoadingFromDB());
	}
	/// <summary>
	/// The 0.3 second wait comes before any slot is freed, so a click in that window places
	/// nothing. Only the array for this object's tag is freed, e.g. getDosaPan returning 2 frees
	/// tmpBatterPlatePosition[0] and [1]. Counts must not exceed the array length: 3 for pans, 6
	/// for the table.
	/// </summary>
	IEnumerator LoadingFromDB()
	{
		yield return new WaitForSeconds(0.3f);
		batter = dbif.getDosaBatter();
		poori = dbif.getPoori();
		tableTop = dbif.getTablePortionAtOnce();
		
		if(gameObject.CompareTag("FreshDosa"))
		{
			for (int i = 0; i < dbif.getDosaPan (); i++) 
			{
				tmpBatterPlatePosition[i] = true;
			}
		}
		else if(gameObject.CompareTag("FreshPoori"))
		{
			for (int i = 0; i < dbif.getPooriPan (); i++) 
			{
				tmpPooriPlatePosition[i] = true;
			}
		}
		else if(gameObject.CompareTag("Plates"))
		{
			for (int i = 0; i < dbif.getTablePortionAtOnce(); i++)
			{
				tmpPlatePosition[i] = true;
			}
		}
		
	}

	/// <summary>
	/// Set by PlayDosaAnim when a pan animation ends; nothing in this class sets it back to false.
	/// </summary>
	public static bool dosaAnimCompleted = false;

	/// <summary>
	/// The batter code picks the sprite name, e.g. D2 gives FreshDosa2 and P0 gives FreshPoori. Any
	/// other code leaves the name null.
	/// </summary>
	void OnMouseDown()
	{
		audioRef.volume = dbif.getSound();
		if((gameObject.CompareTag("Plates")))
		{
			managingPlatePositions(platePosition, tmpPlatePosition, "Plate", plate);
		}
		else if((gameObject.CompareTag("FreshDosa")))
		{
			string tempdosa = null;
			if(dbif.getDosaBatter() == "D0")
			{
				tempdosa = "FreshDosa";
			}
			else if(dbif.getDosaBatter() == "D1")
			{
				tempdosa = "FreshDosa1";
			}
			else if(dbif.getDosaBatter() == "D2")
			{
				tempdosa = "FreshDosa2";
			}
			else if(dbif.getDosaBatter() == "D3")
			{
				tempdosa = "FreshDosa3";
			}
			managingPlatePositions(batterPlatePosition, tmpBatterPlatePosition, tempdosa, freshDosa);
		}
		else if((gameObject.CompareTag("FreshPoori")))
		{
			string tempPoori = null;
			if(dbif.getPoori() == "P0")
			{
				tempPoori = "FreshPoori";
			}
			else if(dbif.getPoori() == "P1")
			{
				tempPoori = "FreshPoori1";
			}
			else if(dbif.getPoori() == "P2")
			{
				tempPoori = "FreshPoori2";
			}
			else if(dbif.getPoori() == "P3")
			{
				tempPoori = "FreshPoori3";
			}
			managingPlatePositions(pooriPlatePosition, tmpPooriPlatePosition, tempPoori, freshPoori);
		}
	}
	
	/// <summary>
	/// Fills only the lowest free slot i and marks it occupied at the end; when no slot is free
	/// nothing is placed. The sprite-name variants fold into one tag, e.g. FreshDosa3 becomes
	/// FreshDosa. Slots 0 and 3 get sorting order -1, slots 1 and 4 get -2, and slots 2 and 5 get
	/// -3.
	/// </summary>
	void managingPlatePositions(Vector3[] productPositons, bool[] availablePosition, string item, GameObject[] obj)
	{
		for (int i = 0; i < availablePosition.Length; i++) 
		{
			if(availablePosition[i])
			{
				curPlatePosition = productPositons[i];
				string tag = null;
				if(item == "Plate")
				{
					tag = "Plates";
					audioRef.PlayOneShot(plateSound);
				}
				else if(item == "FreshDosa" || item == "FreshDosa1" || item == "FreshDosa2" || item == "FreshDosa3")
				{
					tag = "FreshDosa";
				}
				else if(item == "FreshPoori" || item == "FreshPoori1" || item == "FreshPoori2" || item == "FreshPoori3")
				{
					tag = "FreshPoori";
				}
				if(i == 0 || i == 3)
					layerID = -1;
				else if(i == 1 || i == 4)
					layerID = -2;
				else
					layerID = -3;
				
				GameObject temp = null;
				
				// Once any pooled object is found inactive, the entry at slot index i is the one
				// taken, so pool entry i serves slot i.
				for (int j = 0; j < obj.Length; j++) 
				{
					if(!obj[j].activeInHierarchy)
					{
						temp = obj[i];
						break;
					}
				}
				temp.SetActive(true);
				temp.tag = tag;
				temp.GetComponent<MovementIndian>().initialSortingOrder = layerID;
				temp.GetComponent<SpriteRenderer>().sortingOrder = layerID;
				if(item!="Plate")
					temp.transform.GetChild(2).gameObject.SetActive(false);
				temp.transform.parent = uiRoot.transform;
				var itemAudio = temp.GetComponent<AudioSource>();
				itemAudio.volume = dbif.getSound();
				var tweenPos = temp.GetComponent<TweenPosition>();
				var tweenScale = temp.GetComponent<TweenScale>();

				// Pan items start with the main sprite hidden, child 0 (the flame, per the
				// roasting code) shown and child 1 hidden; for dosa, PlayDosaAnim shows the sprite
				// again.
				if(gameObject.CompareTag("FreshDosa")||gameObject.CompareTag("FreshPoori"))
				{
					temp.GetComponent<SpriteRenderer>().enabled = false;
					temp.transform.GetChild(0).gameObject.SetActive(true);
					temp.transform.GetChild(1).gameObject.SetActive(false);
					temp.transform.GetChild(3).gameObject.SetActive(true);
				}

				temp.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[5].LoadAsset<Sprite>(item);
				// The tween's start and end positions are equal, so the item appears in place and
				// only grows from zero to the slot's scale.
				if(gameObject.CompareTag("Plates"))
				{
					tweenPos.from = platePosition[i];
					tweenPos.to = platePosition[i];
					tweenScale.from = Vector3.zero;
					tweenScale.to = plateScale[i];
					temp.GetComponent<MovementIndian>().initialPos = platePosition[i];
				}
				else if(gameObject.CompareTag("FreshDosa"))
				{
					tweenPos.from = batterPlatePosition[i];
					tweenPos.to = batterPlatePosition[i];
					tweenScale.from = Vector3.zero;
					tweenScale.to = batterScale[i];
					
					// Starts the chain PlayDosaAnim → manageBatter → RoastedDosaGenerating,
					// passing the slot position the item is finally snapped to.
					StartCoroutine(PlayDosaAnim(i, item, temp, curPlatePosition));
					itemAudio.PlayOneShot (beforBurn);
					temp.GetComponent<MovementIndian>().initialPos = batterPlatePosition[i];
				}
				else if(gameObject.CompareTag("FreshPoori"))
				{
					tweenPos.from = pooriPlatePosition[i];
					tweenPos.to = pooriPlatePosition[i];
					tweenScale.from = Vector3.zero;
					tweenScale.to = pooriScale[i];
					StartCoroutine(PlayPooriAnim(i,item,temp, curPlatePosition));
					itemAudio.PlayOneShot (beforBurn);
					temp.GetComponent<MovementIndian>().initialPos = pooriPlatePosition[i];
				}
				// Claiming the slot and then breaking places exactly one item per click.
				availablePosition[i] = false;
				break;
			}
		}
	}
	
	//Managing Dosa batter on panfor pre sequences i.e. before roasting
	public void manageBatter(Vector3 position, GameObject batter)
	{
		StartCoroutine(RoastedDosaGenerating(position, batter));
	}
	/// <summary>
	/// Adds Time.deltaTime only while timeScale is exactly 1 and MovementIndian does not pause this
	/// dosa. During the level 5 dosa tutorial with the demo not done, the time never grows and only
	/// instantCook ends the wait. With dosaPanPrearationTime 8, the dosa cooks after about 8
	/// unpaused seconds. The loop yields once per frame.
	/// </summary>
	IEnumerator RoastedDosaGenerating(Vector3 position, GameObject batterObj)
	{
		int tempTime = 0;
		dbif = DBMS.GetComponent<DBIndian>();

		MovementIndian mov = batterObj.GetComponent<MovementIndian>();
		
		 tempTime = dbif.dosaPanPrearationTime;
		
		float tempBurnTime = 0;
		batterFlag = true;
		while(batterFlag)
		{
			if(Time.timeScale == 1 && mov.PauseDosaRoasting(batterObj) == false )
			{
				if (dbif.getLevelNo() == 5 && dbif.getLevelUnlocked() == 5 && PlayerPrefs.GetInt("DosaDemoCompleted") == 0)
				{
				}
				else
				{
					tempBurnTime += Time.deltaTime;
				}


				if(tempBurnTime >= tempTime || MainGameController.instantCook)
				{
					string tagName = null;
					string imgName = null;

					// The letters are tested in order E, O, M, so a tag holding both E and M maps
					// to BE.
					if (batterObj.tag.Contains ("E"))
					{
						tagName = "BE";
						imgName =  dbif.getBEImage();
					}
					else if (batterObj.tag.Contains ("O")) {
						tagName = "BO";
						imgName = dbif.getBOImage ();
					}
					else if (batterObj.tag.Contains ("M")) {
						tagName = "BM";
						imgName = dbif.getBMImage ();
					}
					else 
					{
						tagName = "B";
						imgName = dbif.getBImage ();
					}
					batterObj.GetComponent<AudioSource>().Stop();
					//hide_Flame
					batterObj.transform.GetChild(0).gameObject.SetActive(false);
					//Show_Burst_dosa
					batterObj.transform.GetChild(1).gameObject.SetActive(true);
					// The root collider takes over from the child 4 collider that PlayDosaAnim
					// switched on.
					batterObj.GetComponent<BoxCollider>().enabled = true;
					batterObj.transform.GetChild(4).GetComponent<BoxCollider>().enabled = false;
					batterObj.transform.tag = tagName;
					mov.generateBurstDosaMthd();
					mov.StartDosaColorChanging();
					
					batterObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[5].LoadAsset<Sprite>(imgName);
					batterObj.GetComponent<AudioSource>().volume = dbif.getSound();
					//bell sound
					audioRef.PlayOneShot(bellSound);
					batterObj.transform.localPosition = position;
					batterFlag = true;
					yield break;
				}
			}
			yield return 0;
		}
		
		
	}
	public void managePoori(Vector3 position, GameObject poori, int panIndex)
	{
		StartCoroutine(RoastedPooriGenerating(position, poori, panIndex));
	}
	/// <summary>
	/// Shows both pan sprites, then counts time only while timeScale is 1. From 3.5 seconds before
	/// pooriPanPrearationTime, ShowRoastedPoori is started on each frame until the poori is done.
	/// With a 10 second time, the pan animation starts at 6.5 s and the poori is done at 10 s.
	/// instantCook reaches both branches in the same frame.
	/// </summary>
	IEnumerator RoastedPooriGenerating(Vector3 position, GameObject pooriObj, int panIndex)
	{
		int tempTime = 0;
		dbif = DBMS.GetComponent<DBIndian>();
		
		MovementIndian mov = pooriObj.GetComponent<MovementIndian>();
		
		dbif.pooriPanPosition[panIndex].transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
		dbif.pooriPanPosition[panIndex].transform.GetChild(0).GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;
		
		tempTime = dbif.pooriPanPrearationTime;
		
		float tempBurnTime = 0;
		pooriFlag = true;
		while(pooriFlag)
		{
			if(Time.timeScale == 1)
			{
				tempBurnTime += Time.deltaTime;
				
				if(tempBurnTime >= (tempTime-3.5f) || MainGameController.instantCook)
				{
					StartCoroutine(ShowRoastedPoori(panIndex));
				}

				if(tempBurnTime >= tempTime || MainGameController.instantCook)
				{
					pooriObj.GetComponent<AudioSource>().Stop();
					//hide_Flame
					pooriObj.transform.GetChild(0).gameObject.SetActive(false);
					//Show_Burst_poori
					pooriObj.transform.GetChild(1).gameObject.SetActive(true);
					pooriObj.transform.tag = "Poori";
					pooriObj.GetComponent<BoxCollider>().enabled = true;
					mov.generateBurstPooriMthd();
					mov.StartPooriColorChanging();

					// The sprite name is the poori code plus "alone", e.g. P1alone.
					pooriObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[5].LoadAsset<Sprite>(dbif.getPoori()+"alone");					
					pooriObj.GetComponent<AudioSource>().volume = dbif.getSound();
					//bell sound
					audioRef.PlayOneShot(bellSound);
					
					pooriObj.transform.localPosition = position;
					pooriFlag = true;
					yield break;
				}
			}
			yield return 0;
		}
	}
	/// <summary>
	/// Rebind restarts the pan's child animation, and the wait lasts one length of the current
	/// state. After it the item becomes the raw dosa: tag F, sprite F and its child 4 collider on.
	/// In the level 5 tutorial, if masala has not been picked, child 1 of the masala object is
	/// shown.
	/// </summary>
	IEnumerator PlayDosaAnim(int dosaPanPlace, string item, GameObject temp, Vector3 pos)
	{
		GameObject animObj = dbif.dosaPanPosition[dosaPanPlace].transform.GetChild(0).gameObject;
		animObj.SetActive(true);
		Animator anim = animObj.GetComponent<Animator>();
		anim.Rebind();
		float waitingSec = anim.GetCurrentAnimatorStateInfo(0).length;
		yield return new WaitForSeconds(waitingSec);
		animObj.SetActive(false);
		dosaAnimCompleted = true;
		//if dosa tutorial and masala not added
		if(dbif.getLevelNo() == 5 && dbif.getLevelUnlocked() == 5 && PlayerPrefs.GetInt("DosaDemoCompleted")==0 && !MovementIndian.masalaPicked)
		{
			dbif.masalaObj.transform.GetChild(1).gameObject.SetActive(true);
		}
		temp.tag = "F";
		temp.GetComponent<SpriteRenderer>().enabled = true;
		temp.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[5].LoadAsset<Sprite>("F");
		temp.transform.GetChild(4).GetComponent<BoxCollider>().enabled = true;
		
		manageBatter(pos, temp);
	}
	
	/// <summary>
	/// Hides the pan sprite and its child, resets and disables the animator, and yields once. It
	/// then clears the child sprite, shows the poori code plus "initial" sprite and starts
	/// roasting.
	/// </summary>
	IEnumerator PlayPooriAnim(int pooriPanPlace, string item, GameObject temp, Vector3 pos)
	{
		SpriteRenderer sr = GetChildSR(pooriPanPlace);
		sr.enabled = false;
		sr.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
		Animator anim = GetAnimator(pooriPanPlace);
		anim.Rebind();
		anim.enabled = false;
		yield return new WaitForSeconds(0.0f);
		
		sr.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = null;
		sr.sprite = AssetBundleManager.bundleManagerInstance.bundle[5].LoadAsset<Sprite>(dbif.getPoori()+"initial");
		sr.enabled = true;
		
		managePoori(pos, temp, pooriPanPlace);
		
	}
	
	/// <summary>
	/// Turns the animator back on and plays the state named after the poori code, and hides the
	/// static pan sprite so only the animation is seen.
	/// </summary>
	private IEnumerator ShowRoastedPoori(int panIndex)
	{
		Animator anim = GetAnimator(panIndex);
		SpriteRenderer sr = GetChildSR(panIndex);
		anim.enabled = true;
		anim.Play(dbif.getPoori());
		sr.enabled = false;
		yield return new WaitForSeconds(0.0f);
	}
	
	/// <summary>
	/// Both helpers read child 0 of pooriPanPosition[index]: the renderer is on that child and the
	/// animator on its first child.
	/// </summary>
	Animator GetAnimator(int pooriPanPlace)
	{
		Animator anim = dbif.pooriPanPosition[pooriPanPlace].transform.GetChild(0).GetChild(0).GetComponent<Animator>();
		return anim;
	}
	SpriteRenderer GetChildSR(int pooriPanPlace)
	{
		SpriteRenderer sr = dbif.pooriPanPosition[pooriPanPlace].transform.GetChild(0).GetComponent<SpriteRenderer>();
		return sr;
	}
}
