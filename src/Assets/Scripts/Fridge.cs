/*
 * Runs a freezer station with up to three slots. Shortly after start it reads the slot count and
 * freeze time from a DBChocolate object and marks that many slots free. While a chocolate or candy
 * detection collider overlaps it, it records the lowest free slot in static fields and shows the
 * open-door sprite. StartFreezing then occupies that slot, blinks its light, shows its effects and
 * runs Freezing. After the preparation time, Freezing activates an unused freezedItem, tags it and
 * parks it at that slot's stored position under uiRoot.
 */
using UnityEngine;
using System.Collections;

public class Fridge : MonoBehaviour
{
    /// <summary>
    /// Only the first Fridge to wake sets this; later instances leave it pointing at the first.
    /// </summary>
    public static Fridge instance = null;
    /// <summary>
    /// Fixed at three entries, and Awake writes one per freezedItem, so freezedItem must not hold
    /// more than three objects.
    /// </summary>
    public static Vector3[] availablePosition = new Vector3[3];
    public static int position = 0;
    public static GameObject productDetected;
    SpriteRenderer sprite;
    public DBChocolate dbchf;
    /// <summary>
    /// True means the slot is free. This stays null until LoadingFromDB runs 0.3 s after Awake, but
    /// portionAtOnce is 0 until then, so the trigger loops do nothing before loading.
    /// </summary>
    public static bool[] boolPosition;
    Vector3 pos;
    string load;
    public AudioClip popCornFrySound, bell;
    AudioSource audioRef;
    public GameObject uiRoot;
    float localAudioVolume;
    ParticleSystem particle;
    int portionAtOnce, machine, timee;
    /// <summary>
    /// Holds one blinking-light coroutine handle per slot, filled by StartFreezing and stopped by
    /// StopLightCoroutine.
    /// </summary>
    Coroutine[] coroutine = new Coroutine[3];

    public GameObject[] freezedItem;






    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }


        for (int i = 0; i < freezedItem.Length; i++)
        {

            availablePosition[i] = freezedItem[i].transform.localPosition;
        }
        // Child 3 holds the door sprite. Children 0 to portionAtOnce-1 are the slot objects, each
        // with a light at child 0 and effects at children 1 and 2.
        sprite = gameObject.transform.GetChild(3).GetComponent<SpriteRenderer>();

        audioRef = gameObject.GetComponent<AudioSource>();
        // Update polls the same key every frame, so a later volume change is picked up without
        // restarting.
        localAudioVolume = PlayerPrefs.GetFloat("CFSound");
        audioRef.volume = localAudioVolume;


        StartCoroutine(LoadingFromDB());
    }

    /// <summary>
    /// Ignores detectors whose parent tag contains "Last". For example, with boolPosition {false,
    /// true, false}, position becomes 1. With no free slot, nothing changes and productDetected
    /// keeps its old value.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "ChocolateDetection" || other.gameObject.name == "CandyDetection")
        {
            {
                if (!other.transform.parent.gameObject.tag.Contains("Last"))
                {
                    for (int i = 0; i < portionAtOnce; i++)
                    {
                        if (boolPosition[i])//set the transform icon and get tag 
                        {
                            position = i;
                            // Holds this fridge's own GameObject, not the product, as a marker
                            // that the fridge is the current drop target.
                            productDetected = gameObject;
                            sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite>(dbchf.getFridge() + "open");
                            Dustbin.activate = false;
                            Dustbin.instance.glowObj.SetActive(false);
                            Dustbin.instance.objSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite>("dustBinClose");
                            break;
                        }
                    }



                }

            }
        }
    }

    /// <summary>
    /// Repeats the enter logic on each physics step, so a slot that frees up while the item is
    /// still hovering gets picked up.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.name == "ChocolateDetection" || other.gameObject.name == "CandyDetection")
        {
            {
                if (!other.transform.parent.gameObject.tag.Contains("Last"))
                {

                    for (int i = 0; i < portionAtOnce; i++)
                    {
                        if (boolPosition[i])//set the transform icon and get tag 
                        {
                            position = i;
                            productDetected = gameObject;
                            sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite>(dbchf.getFridge() + "open");
                            Dustbin.activate = false;
                            Dustbin.instance.glowObj.SetActive(false);
                            Dustbin.instance.objSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite>("dustBinClose");
                            break;
                        }
                    }
                }

            }
        }
    }

    /// <summary>
    /// Clears the target and closes the door whether or not a slot was chosen on enter.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "ChocolateDetection" || other.gameObject.name == "CandyDetection")
        {
            {
                if (!other.transform.parent.gameObject.tag.Contains("Last"))
                {
                    productDetected = null;
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite>(dbchf.getFridge() + "close");
                }

            }
        }
    }

    IEnumerator LoadingFromDB()
    {
        yield return new WaitForSeconds(0.3f);
        // Always three entries, so portionAtOnce above three would index past the array below.
        boolPosition = new bool[] { false, false, false };

        portionAtOnce = dbchf.getFreezerMachinePortionAtOnce();
        machine = dbchf.getFreezerMachine();
        timee = dbchf.fridgePreparationTime;
        for (int i = 0; i < portionAtOnce; i++)
        {
            boolPosition[i] = true;
            gameObject.transform.GetChild(i).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Expects coroutine[position] to have been set by StartFreezing. Resets the light to opaque
    /// white after stopping the blink.
    /// </summary>
    public void StopLightCoroutine(int position)
    {
        StopCoroutine(coroutine[position]);
        gameObject.transform.GetChild(position).GetChild(2).gameObject.SetActive(false);
        gameObject.transform.GetChild(position).GetChild(0).gameObject.GetComponent<SpriteRenderer>().color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
    }

    /// <summary>
    /// Only child 1 is hidden here, and Freezing never calls this, so those effects stay on until
    /// another script calls it.
    /// </summary>
    public void StopFridgeSmoke(int position)
    {
        gameObject.transform.GetChild(position).GetChild(1).gameObject.SetActive(false);
    }

    /// <summary>
    /// Alternates tinted and white every 0.2 s, a 0.4 s cycle. ReferenceEquals ignores Unity's
    /// destroyed state, so in practice the loop ends through StopCoroutine.
    /// </summary>
    public IEnumerator lightColorChanging(GameObject light)
    {
        SpriteRenderer lightSprite = light.GetComponent<SpriteRenderer>();
        while (!ReferenceEquals(light, null))
        {
            lightSprite.color = new Color(236.0f / 255.0f, 200.0f / 255.0f, 200.0f / 255.0f, 255.0f / 255.0f);
            yield return new WaitForSeconds(0.2f);
            if (!ReferenceEquals(light, null))
            {
                lightSprite.color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
            }
            yield return new WaitForSeconds(0.2f);
        }
        yield return 0;
    }

    void Update()
    {
        if (localAudioVolume != PlayerPrefs.GetFloat("CFSound"))
        {
            localAudioVolume = PlayerPrefs.GetFloat("CFSound");
            audioRef.volume = localAudioVolume;
        }
    }

    /// <summary>
    /// Marks the slot occupied here, and nothing in this class sets it free again.
    /// </summary>
    public void StartFreezing(string item, int position)
    {


        audioRef.PlayOneShot(popCornFrySound);
        // The waiting hint appears only while the chocolate demo has not been completed.
        if (PlayerPrefs.GetInt("ChocolateDemoCompleted") != 1)
        {

            NewHelp.instance.chocoFreezerWaitHelp.SetActive(true);

        }
        boolPosition[position] = false;
        coroutine[position] = StartCoroutine(lightColorChanging(gameObject.transform.GetChild(position).GetChild(0).gameObject));
        gameObject.transform.GetChild(position).GetChild(1).gameObject.SetActive(true);
        gameObject.transform.GetChild(position).GetChild(2).gameObject.SetActive(true);
        sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite>(dbchf.getFridge() + "close");
        StartCoroutine(Freezing(item, position));
    }
    /// <summary>
    /// Adds frame time each frame until it reaches the integer timee. For example, with timee = 5,
    /// the item appears on the first frame where the running total reaches 5 s.
    /// </summary>
    IEnumerator Freezing(string item, int position)
    {
        float time = 0;
        bool frozen = false;
        int i = 0;
        while (!frozen)
        {
            time += Time.deltaTime;

            if (time >= timee)
            {
                audioRef.Stop();
                audioRef.PlayOneShot(bell);
                GameObject noFreezeItem = null;
                // Uses the first freezedItem that is inactive in the hierarchy, whichever slot it
                // came from.
                for (i = 0; i < freezedItem.Length; i++)
                {
                    if (!freezedItem[i].activeInHierarchy)
                    {
                        noFreezeItem = freezedItem[i];
                        break;
                    }
                }
                string path = null;
                // "LH" maps to tag FH with the powder path, and "LC" maps to FC with the color
                // path. Any other value leaves the tag unchanged and path null, so the sprite name
                // becomes just "freezed".
                if (item == "LH")
                {
                    noFreezeItem.tag = "FH";
                    path = dbchf.getChocoPowder();
                }
                else if (item == "LC")
                {
                    noFreezeItem.tag = "FC";
                    path = dbchf.getColor();
                }
                StopLightCoroutine(position);
                noFreezeItem.SetActive(true);

                if (NewHelp.instance.chocoFreezerWaitHelp.activeInHierarchy && PlayerPrefs.GetInt("ChocolateDemoCompleted") != 1)
                {

                    NewHelp.instance.chocoFreezerWaitHelp.SetActive(false);

                    NewHelp.instance.chocoFreezerReadyHelp.SetActive(true);




                }



                noFreezeItem.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite>(path + "freezed");
                // Parenting comes first so the localPosition set next is measured relative to
                // uiRoot.
                noFreezeItem.transform.parent = uiRoot.transform;
                noFreezeItem.GetComponent<AudioSource>().volume = localAudioVolume;
                // The item goes to the slot's recorded position. For example, slot 1 uses
                // freezedItem[1]'s original local position even when another item is the one
                // shown.
                noFreezeItem.transform.localPosition = availablePosition[position];
                // Stores the start position and slot index on the item for MovementChocolate.
                noFreezeItem.GetComponent<MovementChocolate>().initialPos = availablePosition[position];
                noFreezeItem.GetComponent<MovementChocolate>().fridgePosition = position;

                // Equal from and to values keep any playback of the tween fixed at the slot.
                noFreezeItem.GetComponent<TweenPosition>().from = availablePosition[position];
                noFreezeItem.GetComponent<TweenPosition>().to = availablePosition[position];
                // The break ends the loop at once, before the yield, so the coroutine finishes in
                // this frame.
                frozen = true;
                break;
            }
            yield return 0;
        }
    }
}
