/*
 * Places a pizza base into one of six table slots when the Plates-tagged object is clicked.
 * OnEnable resets the static flags and tables, and LoadingFromDB frees the first
 * getTablePortionAtOnce slots after 0.3 s. It also frees the first getPizzaGrillPan entries of
 * MovementPizza.tmpBurnerPosition. A click takes the lowest free slot and the first inactive
 * pooled base, gives the base its sprite, sort order, tween and slot index, and inserts it into
 * DBPizza.instance.baseList at that index.
 */
using UnityEngine;
using System.Collections;

public class ItemPlacingPizza : MonoBehaviour
{
	//Plate Position
	public static Vector3[] basePosition;

	//Binary Flag corresponding to platePosition
	public static bool[] tmpBasePosition;

	//Store information of selected plates to be placed on table top
	public static bool[] plateSelected;

	public GameObject DBMS;
	public GameObject uiRoot;
	public AudioClip baseSound;

	public GameObject[] pizzaBase;
	DBPizza dbpf;

	//plate Scale Properties
	public static Vector3 zoomScale = new Vector3(50, 50, 0);
	public static Vector3[] baseScale;

	public static bool[] isBaseFree;
	
	private Vector3 curPlatePosition;
	private int tableTop;
	private int layerID;

	/// <summary>
	/// Set when a base is placed while the tutorial is running with a customer present; this class
	/// never clears it.
	/// </summary>
	public static bool basePlaced = false;

	private AudioSource audioRef;
	private void OnEnable()
	{
		dbpf = DBMS.GetComponent<DBPizza>();
		
		tmpBasePosition = new bool[]{ false, false, false, false, false, false };
		audioRef = GlobalAudioSource.instance.gameObject.GetComponent<AudioSource>();
		audioRef.volume = dbpf.getSound ();

		//placing plates on to the table patch
		
		baseScale = new Vector3[]{ new Vector3(900, 900, 0), new Vector3(750, 750, 0), new Vector3(600, 600, 0),
			new Vector3(900, 900, 0), new Vector3(750, 750, 0), new Vector3(600, 600, 0) };

		//basen position in 2D coordinate
		basePosition = new Vector3[]{ new Vector3(-360, -1205 , 0), new Vector3(-276, -667 , 0), new Vector3(-218, -246, 0),
			new Vector3(832, -1202, 0), new Vector3(750, -670 , 0), new Vector3(685, -236, 0) };
		
		Init();
	}
	void Init()
	{
		StartCoroutine(LoadingFromDB());
	}
	/// <summary>
	/// The slot count must not exceed 6, and the grill count must fit
	/// MovementPizza.tmpBurnerPosition.
	/// </summary>
	IEnumerator LoadingFromDB()
	{
		yield return new WaitForSeconds(0.3f);
		tableTop = dbpf.getTablePortionAtOnce();
	
		if(gameObject.CompareTag("Plates"))
		{
			for (int i = 0; i < dbpf.getTablePortionAtOnce(); i++)
			{
				tmpBasePosition[i] = true;
			}
		}
		// Runs whatever this object's tag is, unlike the slot loop above.
		for (int i = 0; i < dbpf.getPizzaGrillPan (); i++) 
		{
			MovementPizza.tmpBurnerPosition [i] = true;
		}
	}

	/// <summary>
	/// If PizzaDemoCompleted is not 1, a customer must have arrived first. If it is 1, bases are
	/// placed freely, so the only blocked case is the tutorial with no customer.
	/// </summary>
	public void OnMouseDown()
	{
		audioRef.volume = dbpf.getSound();
		if((gameObject.CompareTag("Plates")))
		{
			//tutorial code
			if(PlayerPrefs.GetInt("PizzaDemoCompleted") != 1 && CustomerController.customerArrived)
			{
				managingPlatePositions(basePosition, tmpBasePosition, "Base", pizzaBase);
			}
			else if(PlayerPrefs.GetInt("PizzaDemoCompleted")==1)
			{
				managingPlatePositions(basePosition, tmpBasePosition, "Base", pizzaBase);
			}
		}
	}
	
	void managingPlatePositions(Vector3[] productPositons, bool[] availablePosition, string item, GameObject[] obj)
	{
		Debug.Log("Before ^^^^ "+ availablePosition[0]);
		for (int i = 0; i < availablePosition.Length; i++) 
		{
			if(availablePosition[i])
			{
				// The slot is marked occupied before the base is set up; the break further down
				// keeps it to one base per click.
				availablePosition[i] = false;
				Debug.Log(i +" ^^^^ "+ availablePosition[i]);
				curPlatePosition = productPositons[i];
				string tag = null;
	
				if(item == "Base")
				{
					audioRef.PlayOneShot(baseSound);
					tag = "B";
					//tutorial code
					if(PlayerPrefs.GetInt("PizzaDemoCompleted") != 1&& CustomerController.customerArrived)
					{
						NewHelp.instance.pizzaHelp1.SetActive(false);
						NewHelp.instance.pizzaHelp2.SetActive(true);
						basePlaced = true;
					}
				}
				GameObject temp = null;
				
				// Takes the first inactive base in the pool, whatever the slot index.
				for (int j = 0; j < obj.Length; j++) 
				{
					if(!obj[j].activeInHierarchy)
					{
						temp = obj[j];
						break;
					}
				}
				// Slots 0 and 3 get sorting order -1, slots 1 and 4 get -2, and slots 2 and 5 get
				// -3.
				if(i == 0 || i == 3)
					layerID = -1;
				else if(i == 1 || i == 4)
					layerID = -2;
				else
					layerID = -3;
				
				temp.SetActive(true);
				temp.tag = tag;
				temp.GetComponent<MovementPizza>().initialSortingOrder = layerID;
				temp.GetComponent<MovementPizza>().placedOnTableTop = true;
				temp.GetComponent<SpriteRenderer>().sortingOrder = layerID;
				temp.transform.parent = uiRoot.transform;
				var baseAudio = temp.GetComponent<AudioSource>();
				baseAudio.volume = dbpf.getSound();
				var tweenPos = temp.GetComponent<TweenPosition>();
				var tweenScale = temp.GetComponent<TweenScale>();

				// The sprite comes from bundle 4 by the name getPizzaBase returns.
				temp.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getPizzaBase());
				if(gameObject.CompareTag("Plates"))
				{
					tweenPos.from = basePosition[i];
					tweenPos.to = basePosition[i];
					tweenScale.from = Vector3.zero;
					tweenScale.to = baseScale[i];
					temp.GetComponent<MovementPizza>().initialPos = basePosition[i];
					// plateIndex lets the base know which slot it holds.
					temp.GetComponent<MovementPizza>().plateIndex = i;
					DBPizza.instance.baseList.Insert (i,temp);
				}
				break;
			}
		}
	}
}
