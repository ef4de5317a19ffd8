/*
 * Runs a fast-food tutorial in which PlayerPrefs flags decide which prompt shows and which
 * collider the player may tap. Awake publishes the instance, reads level data from a
 * DatabaseManagement on the same object and, for help shop 1, starts Init, which disables every
 * collider when level 1, 2, 4 or 18 is being played fresh. Each ShowHelp call swaps prompts once
 * per help key, pauses a customer on certain steps, then sets the colliders.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NewHelpFastFood : MonoBehaviour {

    public static NewHelpFastFood instance;
    public MainGameController mgc;
    public CustomerController[] customers;
    private DatabaseManagement dbms;
    public static bool colliderEnabled;
    public GameObject burgerPlateMsg, bmpMsg1, bmpMsg2, bmpMsg4, colaMsg1, colaMsg2, hdPlateMsg, hdmpMsg1, hdmpMsg2, npMsg1, npMsg2, sauceNMsg, leafMsg, tomatoMsg, popcornMsg1, popcornMsg2;
    public BoxCollider[] colliders;

    void Awake(){
        instance = this;
        customers = new CustomerController[3];
        dbms = GetComponent<DatabaseManagement>();
        Movement.FastburstTrigger = false;
        if(MainUIScript.HelpShopNumber == 1){
            StartCoroutine(Init());
        }
    }

    IEnumerator Init(){
        yield return new WaitForSeconds(0.15f);
        if(LevelUnlocked(1) || LevelUnlocked(2) || LevelUnlocked(4) || LevelUnlocked(18)){
            for(int a=0;a<colliders.Length;a++){
                colliders[a].enabled = false;
            }
        }
    }

    public bool LevelUnlocked(int n){
        // True only when the current level and the highest unlocked level both equal n, that
        // level's flag isn't 1, and the active scene is build index 2.
        if(dbms.getLevelNo() == n && dbms.getLevelUnlocked() == n && PlayerPrefs.GetInt("FastFoodLevel"+n) != 1){
            if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 2){
                return true;
            }
        }
        return false;
    }

    public void ShowHelp(GameObject hideObj, GameObject showObj, int setPref, int resetPref, int levelNo, int enableCollider){
        if(MainUIScript.HelpShopNumber == 1){
            if(PlayerPrefs.GetInt("FastFoodLevel"+levelNo) == 0 && setPref >= 0 && resetPref >= 0){
                // A nonzero resetPref clears both keys so the setPref prompt can show again;
                // resetPref 0 leaves stored keys alone.
                if(resetPref != 0){
                    PlayerPrefs.SetInt("FastFoodHelp"+setPref, 0);
                    PlayerPrefs.SetInt("FastFoodHelp"+resetPref, 0);
                }                
                if(PlayerPrefs.GetInt("FastFoodHelp"+setPref) == 0){
                    if(hideObj != null)                
                        hideObj.SetActive(false);
                    if(showObj != null)                
                        showObj.SetActive(true);  
                    PlayerPrefs.SetInt("FastFoodHelp"+setPref, 1);    
                }
                // This runs on every qualifying call, even when the prompt was already shown; e.g.
                // setPref 6 pauses customers[1], which must be set.
                switch(setPref){    //back help
                    case 0: customers[0].patienceBarStoping(); break;     
                    case 6: customers[1].patienceBarStoping(); break;               
                    case 8: customers[0].patienceBarStoping(); break;            
                    case 12: customers[0].patienceBarStoping(); break;     
                    case 18: customers[0].patienceBarStoping(); break;     
                    default: break;
                }       
            }
            if(PlayerPrefs.GetInt("FastFoodLevel"+levelNo) != 1){
                // With the level flag 0 and enableCollider 3, only colliders[3] ends up enabled;
                // -1 disables all, -2 enables all whatever the flag, and a flag other than 0 turns
                // a matching index off.
                for(int a=0;a<colliders.Length;a++){
                    if(a==enableCollider && PlayerPrefs.GetInt("FastFoodLevel"+levelNo) == 0){
                        colliders[a].enabled = true;
                    }else if(enableCollider == -1 && PlayerPrefs.GetInt("FastFoodLevel"+levelNo) == 0){
                        colliders[a].enabled = false;
                    }else if(enableCollider == -2){
                        colliders[a].enabled = true;
                    }else{
                        colliders[a].enabled = false;
                    }
                }
            }
        }
    }

}
