/*
 * Turns achievement UI clicks into saved state: claim adds the coin count shown in a Text label to
 * the stored CFTotalCoins total and pushes that total to DatabaseUI, while the other handlers
 * record an achievement name and show or hide panels. Start must run first, since every handler
 * relies on the objects it looks up.
 */
using UnityEngine;
using UnityEngine.UI;

public class Achievement_Claim : MonoBehaviour {

//	Coins for Achievement
	private DatabaseUI db;
	private New_Achievement_Script achievement;


	void Start () {
		
		//Coins for Achievement
		if (GameObject.Find ("DBMS") != null) {
			// db is only assigned when an object named DBMS exists.
			db = GameObject.Find ("DBMS").gameObject.GetComponent<DatabaseUI> ();
		}
		achievement = GameObject.Find ("AchievementButton").gameObject.GetComponent<New_Achievement_Script>();
	}

	//Coins for Achievement
	public void claim(GameObject coins_For_Achievement)
	{
		// int.Parse throws if the label holds anything but an integer, so nothing is saved for
		// such text.
		int coins = int.Parse (coins_For_Achievement.GetComponent<Text> ().text);
		PlayerPrefs.SetInt("CFTotalCoins",PlayerPrefs.GetInt("CFTotalCoins")+coins);
		db.setCFTotalCoins (PlayerPrefs.GetInt("CFTotalCoins"));
		achievement.updateNotification ();
	}

	public void getAchievementName(GameObject Achievement_Name)
	{
		string name=Achievement_Name.GetComponent<Text>().text;
		db.setAchievementStatus (name);
	}

	public void hidePanel(GameObject hide)
	{
		hide.SetActive (false);
	}

	public void showPanel(GameObject show)
	{
		show.SetActive (true);
	}
}
