/*
 * Static-instance holder for help prompt objects and kitchen colliders. Awake publishes the
 * instance, creates three empty customer slots and clears the sushi fish-on-seaweed flag, and
 * StopPatience pauses one customer's patience bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewHelp : MonoBehaviour {

    public static NewHelp instance;
    public GameObject pizzaHelp1, pizzaHelp2, chocoButterTapHelp, chocoBatterPickHelp, chocoFreezerWaitHelp, chocoFreezerReadyHelp;
    public CustomerController[] customers;
    public BoxCollider butterTrayObj, dustbinObj, PlatesObj, riceMachineObj, fishTrayObj, soupMachineObj, noodlesMachineObj;
    public GameObject SushiPlateTapHelp, SushiRiceTapHelp, SushiRicePickHelp, SushiFishPickHelp, SushiSeaweedTapHelp, SushiPickHelp, RamenSoupTapHelp, RamenNoodlesTapHelp, RamenNoodlesPickHelp, RamenNoodlesServeHelp, MangoTapHelp;
    public DBSushi dbsuf;

    void Awake(){
        instance = this;
        customers = new CustomerController[3];
        MovementSushi.sushiFishPlacedOnSeaweed = false;
    }

    /// <summary>
    /// The index must be 0–2 and that slot must already hold a customer, or this throws.
    /// </summary>
    public void StopPatience(int index){
        customers[index].patienceBarStoping();
    }
}
