/*
 * Places salad bowls into four fixed table slots, two columns of two, when the Plates-tagged
 * object is clicked. OnEnable resets the static flags and tables and sets this object's
 * AudioSource volume, and LoadingFromDB frees the first getTablePortionAtOnce slots after 0.3 s. A
 * click fills the lowest free slot with a pooled bowl, then sets its sort order, tween and home
 * position. It loads the sprite named bowl from bundle 10 and marks the slot taken.
 */
using UnityEngine;
using System.Collections;

public class ItemPlacingSalad : MonoBehaviour
{
	//Plate Position
	public static Vector3[] platePosition;
	public static Vector3[] capsicumPosition;

	//Binary Flag corresponding to platePosition
	public static bool[] tmpPlatePosition;
	
	//Store information of selected plates to be placed on table top
	public static bool[] plateSelected;

	public GameObject DBMS;
	public GameObject uiRoot;
	public AudioClip plateSound;

	public GameObject[] plate;
	DBSalad dbsaf;

	//plate Scale Properties
	public static Vector3 plateZoomScale = new Vector3(50, 50, 0);
	public static Vector3[] plateScale;
	
	private Vector3 curPlatePosition;
	private int tableTop;
	private int layerID;
	private AudioSource audio1;
	private void OnEnable()
	{
		dbsaf = DBMS.GetComponent<DBSalad>();

		// One flag per slot, matching the four entries of platePosition and plateScale; true means
		// free.
		tmpPlatePosition = new bool[]{ false, false, false, false };
		audio1 = gameObject.GetComponent<AudioSource>();
		audio1.volume = dbsaf.getSound ();
		//placing plates on to the table patch
		plateScale = new Vector3[]{ new Vector3(800, 800, 0), new Vector3(700, 700, 0), new Vector3(800, 800, 0),
			new Vector3(700, 700, 0) };

		platePosition = new Vector3[]{ new Vector3(-429, -1912, 0), new Vector3(-374, -1100 , 0), new Vector3(652, -1912, 0),
		            new Vector3(578, -1100, 0) };
		
		Init();
	}
	void Init()
	{
		StartCoroutine(LoadingFromDB());
	}
	IEnumerator LoadingFromDB()
	{
		yield return new WaitForSeconds(0.3f);
		tableTop = dbsaf.getTablePortionAtOnce();
		if(gameObject.CompareTag("Plates"))
		{
			// The count must not exceed 4, the length of tmpPlatePosition.
			for (int i = 0; i < dbsaf.getTablePortionAtOnce(); i++)
			{
				tmpPlatePosition[i] = true;
			}
		}
	}

	void OnMouseDown()
	{
		audio1.volume = dbsaf.getSound();
		if((gameObject.CompareTag("Plates")))
		{
			managingPlatePositions(platePosition, tmpPlatePosition, "bowl", plate);
		}
	}
	
	void managingPlatePositions(Vector3[] productPositons, bool[] availablePosition, string item, GameObject[] obj)
	{
		for (int i = 0; i < availablePosition.Length; i++) 
		{
			if(availablePosition[i])
			{
				curPlatePosition = productPositons[i];
				string tag = null;
				
				
				if(item == "bowl")
				{
					tag = "Plates";
					audio1.PlayOneShot(plateSound);
				}
				// Slot 0 gets -1, slot 1 gets -2, and slots 2 and 3 both get -3, even though slot
				// 2 shares slot 0's y of -1912.
				if(i == 0)
					layerID = -1;
				else if (i == 1)
					layerID = -2;
				else
					layerID = -3;
				
				GameObject temp = null;
				
				// Once any bowl is found inactive, the entry at slot index i is used, so pool
				// entry i serves slot i.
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
				temp.GetComponent<SpriteRenderer>().sortingOrder = layerID;
				temp.GetComponent<MovementSalad>().initialSortingOrder = layerID;
				temp.transform.parent = uiRoot.transform;
				var audioRef = temp.GetComponent<AudioSource>();
				audioRef.volume = dbsaf.getSound();
				var tweenPos = temp.GetComponent<TweenPosition>();
				var tweenScale = temp.GetComponent<TweenScale>();

				// Equal start and end positions mean the bowl appears in place and only grows from
				// zero to its slot scale.
				if(gameObject.CompareTag("Plates"))
				{
					tweenPos.from = platePosition[i];
					tweenPos.to = platePosition[i];
					tweenScale.from = Vector3.zero;
					tweenScale.to = plateScale[i];
					temp.GetComponent<MovementSalad>().initialPos = platePosition[i];
				}
				
				temp.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>(item);
				// Claiming the slot and then breaking places only one bowl per click; with no free
				// slot nothing happens.
				availablePosition[i] = false;
				
				break;
			}
		}
	}
}
