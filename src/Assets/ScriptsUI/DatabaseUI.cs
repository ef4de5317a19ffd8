/*
 * Keeps the player's progress for the UI, reading it from PlayerPrefs and from database tables
 * reached through the ConnectDB component on the same GameObject. OnEnable finds that component
 * and the AudioSource, shows the stored coin and diamond totals through MainUIScript, and then
 * starts a coroutine that loads the unlocked level and the current item level. Coins and diamonds
 * are written straight to PlayerPrefs, while levels, stars and achievements go through ConnectDB
 * queries whose readers are closed and cleared after each use. The getters only return cached
 * fields, so they show what LoadingFromDB or setMainLevel last stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Data;


public class DatabaseUI : MonoBehaviour
{
	ConnectDB db;
	public  int mainLevel, diamonds;
	int levelUnlocked, tempCoins, level_no;
	int coin;
	public float music, sound;
	public AudioClip buttonPress;
	private AudioSource audio1;
	
	IDataReader reader, reader2, reader3, reader4, reader5, rdr, rdr1;
	int coinFF, coinSF, diamondFF, diamondSF;

	void Awake()
	{
		// PlayerPrefs.GetFloat returns 0 when the key has never been saved, so a fresh install
		// starts with both volumes at 0.
		music = PlayerPrefs.GetFloat("CFMusic");
		sound = PlayerPrefs.GetFloat("CFSound");

	}

	void OnEnable()
	{
		if(db == null)
			db = gameObject.GetComponent<ConnectDB>();
		if(audio1 == null)
			audio1 = GetComponent<AudioSource>();
		// Runs before the coroutine so the HUD shows the PlayerPrefs totals at once; LoadingFromDB
		// pushes them again once its first wait is over.
		ScoreUpdater ();
		StartCoroutine(LoadingFromDB());
	}
	IEnumerator LoadingFromDB(){
		// In build index 2 the coroutine waits 0.001 seconds; in every scene it then yields one
		// more frame, so the database reads never happen in the same frame as OnEnable.
		if (SceneManager.GetActiveScene().buildIndex == 2)
		{
			yield return new WaitForSeconds(0.001f);
		}
		yield return 0;
		diamonds = PlayerPrefs.GetInt("CFTotalDiamonds");
		tempCoins = PlayerPrefs.GetInt("CFTotalCoins");
		if(db!=null){	
			reader3 = db.fetchFromDatabase("'Main_Table'",new string[]{"Level_Unlocked","Diamonds","Coins"},null);
			// Only column 0 (Level_Unlocked) is used, and the last row read wins; with no rows,
			// mainLevel and levelUnlocked keep their earlier values.
			while(reader3.Read()){
				mainLevel = reader3.GetInt32(0);
				levelUnlocked = reader3.GetInt32(0);
			}
			reader3.Close();
			reader3 = null;
		}
		if(db!=null){			 
			// The CFFastFoodUnlocked flag makes this branch run once: the first time scene 2 loads
			// with mainLevel above 1, setPref runs and the flag is set to 1 so later loads skip
			// it.
			if (SceneManager.GetActiveScene().buildIndex == 2 && mainLevel > 1 && PlayerPrefs.GetInt("CFFastFoodUnlocked") == 0)
			{
				PlayerPrefs.SetInt("CFFastFoodUnlocked",1);
				setPref ();
			}
		}
		MainUIScript.instance.UpdateScore(PlayerPrefs.GetInt("CFTotalCoins"),PlayerPrefs.GetInt("CFTotalDiamonds"));
		
		string[] fil = new string[]{"Level"};					
		if(db!=null){			
			reader = db.fetchFromDatabase("'Current_Items_Table'",fil,null);
		}
		while (reader.Read()) {
			level_no = reader.GetInt16 (0);
		}
		reader.Close ();
		reader = null;		
	}

	/// <summary>
	/// Each check is separate and strictly greater-than; for example, mainLevel 9 sets
	/// FastFoodLevel1, 2, 4 and 8 but not 11, 12 or 18.
	/// </summary>
	void setPref(){
		if(mainLevel > 1)
		{
			PlayerPrefs.SetInt("FastFoodLevel1", 1);
		}
		if(mainLevel > 2)
		{
            PlayerPrefs.SetInt("FastFoodLevel2", 1);
		}
		if(mainLevel > 4)
		{
            PlayerPrefs.SetInt("FastFoodLevel4", 1);
		}
		if(mainLevel > 8)
		{
            PlayerPrefs.SetInt("FastFoodLevel8", 1);
		}
		if(mainLevel > 11)
		{
            PlayerPrefs.SetInt("FastFoodLevel11", 1);
		}
		if(mainLevel > 12)
		{
            PlayerPrefs.SetInt("FastFoodLevel12", 1);
		}
		if(mainLevel > 18)
		{
            PlayerPrefs.SetInt("FastFoodLevel18", 1);
		}
	}	
	public void ScoreUpdater(){	
		if(MainUIScript.instance!=null)
			MainUIScript.instance.UpdateScore(PlayerPrefs.GetInt("CFTotalCoins"),PlayerPrefs.GetInt("CFTotalDiamonds"));
	}

	public  int getDiamonds(){
		return diamonds;
	}
	public  int getLevelUnlocked(){
		return levelUnlocked;
	}
	public  int getCFTotalCoins(){
		return tempCoins;
	}
	public float getMusic(){
		return music;
	}	
	public float getSound(){
		return sound;
	}
	public void setMainLevel(int level){
		if(db!=null){
			// The update matches the row whose Level_Unlocked equals the cached mainLevel, so the
			// cache must agree with the table; the value is then read back into mainLevel.
			db.updateFieldstoDatabse("'Main_Table'",new string[]{"Level_Unlocked="+level},"Level_Unlocked="+getMainLevel());
			reader2 = db.fetchFromDatabase("'Main_Table'",new string[]{"Level_Unlocked"},null);
		}
		while(reader2.Read()){
			mainLevel = reader2.GetInt32(0);
		}
		
		reader2.Close();
		reader2 = null;
	}
	/// <summary>
	/// Returns 0 when no Score_table row matches the level; if several rows match, the last one
	/// read wins.
	/// </summary>
	public int getStar(int level){
		int stars = 0;
		if(db!=null){
			reader4 = db.fetchFromDatabase("'Score_table'",new string[]{"Stars"},"Level_No="+level);
		}
		while(reader4.Read()){
			stars = reader4.GetInt32(0);
		}
		reader4.Close();
		reader4 = null;
		return stars;
	}
	public 	int getMainLevel(){
		return mainLevel;
	}
	public	int getLevelNo(){
		return level_no;
	}
	/// <summary>
	/// Updates only the rows whose Level equals oldLevel, and it does not refresh level_no, so
	/// getLevelNo returns the old value until LoadingFromDB runs again.
	/// </summary>
	public void setLevel(int newLevel,int oldLevel){
		if(Debug.isDebugBuild)
			Debug.Log("Updating Current_Items_Table");
		if(db!=null){
			db.updateFieldstoDatabse("'Current_Items_Table'",new string[]{"Level="+newLevel},"Level="+oldLevel);
		}
	}

	public	void setCFTotalCoins(int coins){
		PlayerPrefs.SetInt("CFTotalCoins",coins);
	}
	public void setTotalDiamonds(int diamonds){
		PlayerPrefs.SetInt("CFTotalDiamonds",diamonds);
	}
	/// <summary>
	/// Slots follow the column order of the query, with Status turned from an int into a string; if
	/// no row matches, all eight entries stay null.
	/// </summary>
	public string[] getAchievement(int id){
		string[] items = new string[8];
		if(db!=null){
			reader5 = db.fetchFromDatabase("'Achievement_Table'",new string[]{"Status","Item_Count_To_Achieve","Item_Served","Coins_For_Achievement","Display_Text","Completion_Text","Achievement_Id","Item_Name"},"Achievement_Id='"+id+"'");
		}
		while(reader5.Read()){
			items[0] = reader5.GetInt32(0).ToString();
			items[1] = reader5.GetString(1);
			items[2] = reader5.GetString(2);
			items[3] = reader5.GetString(3);
			items[4] = reader5.GetString(4);
			items[5] = reader5.GetString(5);
			items[6] = reader5.GetString(6);
			items[7] = reader5.GetString(7);
		}
		reader5.Close();
		reader5 = null;
		return items;
	}
	public void buttonSound(){
	}
	public void setAchievementStatus(string id){
		if(db!=null){
			// Single quotes in the id are doubled so it stays inside the quoted SQL literal, and a
			// null id is treated as empty.
			db.updateFieldstoDatabse("'Achievement_Table'",new string[]{"Status="+1},"Achievement_Id='"+(id ?? "").Replace("'","''")+"'");
		}
	}
}
