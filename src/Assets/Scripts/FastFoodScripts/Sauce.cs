/*
 * Drives the sauce bottle in the fast food game. A click lifts the bottle to the first visible
 * noodles plate that has no sauce yet. On arrival it sauces the plate it is touching and then
 * glides back to its starting spot. init saves the bottle's collider shape, position, rotation and
 * sorting order before changing them, and moveToInitialPosition puts them back once the bottle is
 * home. ThrowToDustbin follows the same lift-and-return path toward the dustbin.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Sauce : MonoBehaviour {
	public static Sauce instance=null;

	private Vector3 initial;
	private Vector3 initialPosition;

	private DatabaseManagement db;
	public GameObject dbms;

	public GameObject gameController;

	private float zoomIn;
	private float zoomOut;

	private bool goToInitial;

	private bool nDemoCompleted;
	private int saucePrice;
	private int sortingOrder;


	/// <summary>
	/// Static, so this flag and productDetected are shared by every Sauce instance rather than kept
	/// per bottle.
	/// </summary>
	public static bool active;
	public static bool trigger;
	private static GameObject productDetected;

	private float colliderRadius;
	private float colliderHeight;

	private Dustbin dustbin;

	private Vector3 center;
	private Vector3 initialScale;
	private Quaternion rotation;

	public AudioClip sauceLift;
	public AudioClip sauceDrop;
	private AudioSource audio1;
	private float localAudioVolume;

	private CapsuleCollider capsulecollider;

	private SpriteRenderer SR;
	private SpriteRenderer ProductSR;

	private Image GameHealthBarImg;
	private MainGameController maingameCtlr;

	private int index;

	void Start () {
		instance=this;
		db = dbms.GetComponent<DatabaseManagement> ();

		dustbin =  FindObjectOfType(typeof(Dustbin)) as Dustbin;

		audio1 = gameObject.GetComponent<AudioSource>();
		audio1.volume = db.getSound ();
		localAudioVolume = db.getSound ();
		saucePrice = db.getSaucePrice ();
		goToInitial = false;
		capsulecollider = gameObject.GetComponent<CapsuleCollider>();
		SR = gameObject.GetComponent<SpriteRenderer>();
		maingameCtlr = gameController.GetComponent<MainGameController> ();
		GameHealthBarImg = maingameCtlr.gameTimeHealthBar.GetComponent<Image>();

	}

	void Update()
	{
		// Polls the stored sound setting every frame, so a volume change applies to this bottle's
		// audio source.
		if(db.getSound()!=localAudioVolume) {
			localAudioVolume = db.getSound ();
			audio1.volume = db.getSound ();
		}
	}

	void OnTriggerStay(Collider other)
	{
		active = true;
		productDetected = other.gameObject;
		ProductSR = productDetected.GetComponent<SpriteRenderer>();
	}

	void OnTriggerExit(Collider other)
	{
		active = false;
		productDetected = null;
	}

	void OnMouseDown()
	{
		bool flag=false;
		for (int i=0; i<DatabaseManagement.instance.noodlesPlates.Length; i++) {
			// A tag containing S marks a plate that already has sauce; ReleaseAndReposition retags
			// sauced plates NS. flag limits the lift to the first match, while every other plate
			// checked, before or after that match, triggers a punch.
			if(DatabaseManagement.instance.noodlesPlates[i].activeInHierarchy && !DatabaseManagement.instance.noodlesPlates[i].tag.Contains("S") && !flag) {
				flag=true;
				init();
				index=i;
				// Targets a point one unit up and right of the plate. ReleaseAndReposition runs
				// when the tween finishes.
				iTween.MoveTo(gameObject,iTween.Hash("position",DatabaseManagement.instance.noodlesPlates[i].transform.position+new Vector3(1f,1f,0f),"time",0.25f,"easetype", "easeOutCubic", "oncomplete","ReleaseAndReposition"));
			}
			else{
				PunchItem ();
			}
		}
	}

	void PunchItem(){
		iTween.PunchScale (gameObject, iTween.Hash ("x", 0.1f, "y", 0.1f,"time",0.8f));
	}

	void init()
	{
		// Shows the level 8 sauce help at most once: the key is set right away, and nDemoCompleted
		// blocks repeats within this session.
		if(PlayerPrefs.GetInt("FastFoodLevel8",0)!=1 && NewHelpFastFood.instance.LevelUnlocked (8) && !nDemoCompleted){
			NewHelpFastFood.instance.ShowHelp(NewHelpFastFood.instance.sauceNMsg,null,15,15,8,-2);
			PlayerPrefs.SetInt("FastFoodLevel8",1);
		}

		gameController = GameObject.Find ("GameController");

		// The saved order, collider shape, position and rotation are what moveToInitialPosition
		// restores on the way back.
		sortingOrder = SR.sortingOrder;

		center = capsulecollider.center;
		colliderRadius = capsulecollider.radius;
		colliderHeight = capsulecollider.height;

		initial = gameObject.transform.position;
		rotation = gameObject.transform.rotation;

		audio1.PlayOneShot (sauceLift);

		initialPosition = Camera.main.WorldToScreenPoint(gameObject.transform.position);

		// Shrinks the collider to a small sphere at a fixed offset while the bottle is away.
		capsulecollider.radius = 0.06f;
		capsulecollider.height = 0;
		capsulecollider.center = new Vector3(0.04f,0.81f,0.0f);

		// The raised order (+5) only applies while the health bar is not full and the game is not
		// paused; otherwise the order drops to 0.
		if(GameHealthBarImg.fillAmount != 1f && Time.timeScale!=0f) {
			SR.sortingOrder = sortingOrder+5;
		} else {
			SR.sortingOrder = 0;
		}

		// Only a bottle tagged Sauce is tilted, to 130 degrees about the z axis.
		if(gameObject.CompareTag("Sauce")){
			gameObject.transform.rotation=Quaternion.AngleAxis(130f, Vector3.forward);
		}
	}

	public void ThrowToDustbin() {
		init ();
		StartCoroutine(ItemThrowingToDustbin());
	}

	IEnumerator ItemThrowingToDustbin() {
		// A zero wait still defers the tween by one frame.
		yield return new WaitForSeconds(0.0f);
		iTween.MoveTo (this.gameObject, iTween.Hash ("position", Dustbin.instance.gameObject.transform.position+ new Vector3 (0.8f, 1.8f, 0.0f),"time",0.2f,"easetype", "easeOutCubic", "oncomplete", "ReleaseAndReposition"));
	}

	void ReleaseAndReposition(){
		trigger=true;
		StartCoroutine(moveToInitialPosition());

		// Dustbin.activate set means the dustbin counts this drop, so the sauce price is taken off
		// the score.
		if (Dustbin.activate)
			maingameCtlr.decreaseScoreBoard (saucePrice);

		// Only a plate tagged N changes. Its sprite becomes the current noodles name plus S0 from
		// bundle 0, and the NS tag stops later clicks from targeting it.
		if(!ReferenceEquals(productDetected,null) && productDetected.CompareTag("N")){
			ProductSR.sprite=AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(db.getNoodles()+"S0");
			productDetected.transform.tag="NS";

			audio1.PlayOneShot (sauceDrop);
			PlayerPrefs.SetInt("FastFoodLevel8",1);
			nDemoCompleted=true;
		}
	}

	IEnumerator moveToInitialPosition()
	{
		float time = 0.0f;
		goToInitial = true;
		while (goToInitial) {
			time+=Time.deltaTime;
			// Lerp clamps t to 1, so once elapsed time reaches about 0.83 seconds (0.83 × 1.2 ≈
			// 1), position and rotation land exactly on their saved values.
			transform.position = Vector3.Lerp (transform.position, initial, time*1.2f);
			transform.rotation = Quaternion.Lerp (transform.rotation, rotation, time*1.2f);
			if(GameHealthBarImg.fillAmount == 1f || Time.timeScale==0f)
				SR.sortingOrder = 0;
			// Unity's Vector3 equality allows a tiny tolerance, so this fires when the bottle is
			// within that distance of the start, before snapping exactly onto it.
			if (new Vector3(transform.position.x,transform.position.y,transform.position.z) == new Vector3(initial.x,initial.y,initial.z)){
				transform.position=initial;
				SR.sortingOrder=sortingOrder;
				capsulecollider.enabled = true;

				capsulecollider.radius = colliderRadius;
				capsulecollider.height = colliderHeight;
				capsulecollider.center = center;
				goToInitial = false;
				// Shows the sauce help again on return only if the first help was shown but the
				// player has not yet sauced a plate.
				if(PlayerPrefs.GetInt("FastFoodLevel8",0)!=1 && NewHelpFastFood.instance.LevelUnlocked (8)
					&& PlayerPrefs.GetInt("SauceNMsgShown",0)==1)
				{
					NewHelpFastFood.instance.ShowHelp(null,NewHelpFastFood.instance.sauceNMsg,15,15,8,-2);
				}
			}
			// Yields for one frame before the next interpolation step.
			yield return 0;
		}
	}

}
