/*
 * Opens the SQLite database for the selected shop and runs string-built SQL through one shared
 * command. OnEnable maps the PlayerPrefs value "StateSelected" to a file name and finds a writable
 * copy for each platform. On Android the file is pulled out of the packaged assets into persistent
 * storage, on iOS it is copied from the Raw folder, and elsewhere it is opened in place. The
 * fetch, insert, update and delete methods each overwrite the CommandText on the same static
 * command, so they assume one statement at a time.
 */
using UnityEngine;
using System.Data;
using Mono.Data.Sqlite;

using System.IO;

public class ConnectDB : MonoBehaviour {

	private int index;
	/// <summary>
	/// Indexed by StateSelected minus 1, so stored values from 1 to 14 select an entry here.
	/// </summary>
	string[] shopNames ={"CookingRestaurant","SeaFoodDB","ChineseDB","BarbecueDB","PizzaDB",
		"IndianDB","USADB","SushiDB","ChocolateDB","TribalDB","SaladDB","SnowDB","BeachDB",
		"IceCreamDB"};
	
	/// <summary>
	/// Static fields, so every instance shares the connection that was opened most recently.
	/// </summary>
	private static IDbConnection dbconn;
	private static IDbCommand dbcmd1;
	private static string conn;
	void Awake()
	{
		// Turns off Unity logging as a whole, so the Debug.Log calls below print nothing even in
		// debug builds.
		Debug.logger.logEnabled = false;
	}

	void OnEnable()
	{
		// Puts the Offers canvas into world space and renders it with the main camera.
		if (Offers.instance != null) {
			Canvas tmp =Offers.instance.GetComponent <Canvas>();
			tmp.renderMode=RenderMode.WorldSpace;
			tmp.worldCamera=Camera.main;
		}
		index = PlayerPrefs.GetInt("StateSelected")-1;
		// A missing key reads as 0, which gives -1 here, so it is clamped to the first database.
		if(index < 0)
		{
			index=0;
		}
		if (Application.platform == RuntimePlatform.Android) {
			
			string DatabaseName =Application.persistentDataPath +"/"+ shopNames[index];
			if(!File.Exists(DatabaseName))
			{
				// Android packs assets inside the APK, so the file is read through a jar URL and
				// written out before SQLite can open it; the loop blocks until the read completes.
				WWW load1 = new WWW("jar:file://" + Application.dataPath + "!/assets/" + shopNames[index]);
				while(!load1.isDone)
				{
				}
				
				
				File.WriteAllBytes(DatabaseName, load1.bytes);
			}
			string path=     "URI=file:" +DatabaseName;
			dbconn = new SqliteConnection(path);//Establishing a DB Connection;
			
		}else if(Application.platform == RuntimePlatform.IPhonePlayer){
			
			
			conn = Application.persistentDataPath + "/" +shopNames[index];
			if (Debug.isDebugBuild)
				Debug.Log("main File:"+conn);
			
			if(!File.Exists(conn))
			{
				string dest =  Application.dataPath+"/Raw/"+shopNames[index];
				if (Debug.isDebugBuild)
					Debug.Log("Location of the copied file:"+dest);
				File.Copy(dest,conn,true);
				if (Debug.isDebugBuild)
					Debug.Log("Running the destination:"+conn);
			}
			
			
			dbconn = new SqliteConnection("Data Source="+conn);
		}else{
			conn = "URI=file:"+Application.dataPath + "/"+shopNames[index];
			dbconn = new SqliteConnection(conn);
		}
		
		dbconn.Open(); //Open connection to the database.
		dbcmd1 = dbconn.CreateCommand();
		
		
	}

	/// <summary>
	/// Builds one of four SELECT forms, depending on whether fields and a condition are given. For
	/// example, fields {"a","b"} with the condition "id=1" give " SELECT  a,b  FROM t WHERE  id=1".
	/// arryofFields must not be null, and the caller must close the reader it receives.
	/// </summary>
	public IDataReader fetchFromDatabase(string tablename,string[]arryofFields,string field_condition=null)
	{
		string sqlQuery=null;
		
		if(arryofFields.Length==0 &&string.IsNullOrEmpty(field_condition))
		{
			sqlQuery = " SELECT * FROM " + tablename;
			
			if (Debug.isDebugBuild)
				Debug.Log("Entire Table: " + sqlQuery);
		}   
		else if(arryofFields.Length==0 || string.IsNullOrEmpty(field_condition))
		{
			if(arryofFields.Length==0)
			{
				sqlQuery = " SELECT * FROM " + tablename + " WHERE  "+field_condition;
				
				
				if (Debug.isDebugBuild)
					Debug.Log("Without Array Items: "+ sqlQuery);
			}
			else
			{
				
				string fields = string.Join(",", arryofFields);
				sqlQuery = " SELECT  " + fields + "  FROM " +tablename;
				
				if (Debug.isDebugBuild)
					Debug.Log("Without Condition " +sqlQuery);
			}
		}
		else
		{
			
			string fields = string.Join (",", arryofFields);
			sqlQuery = " SELECT  "+fields+"  FROM " + tablename + " WHERE  "+field_condition;
			
			
			if (Debug.isDebugBuild)
				Debug.Log("With all conditions " +sqlQuery );
		}
	
		dbcmd1.CommandText = sqlQuery;
		return dbcmd1.ExecuteReader();
	}

	
	 /// <summary>
	 /// Entries are joined directly into the VALUES list, so strings must already be quoted SQL
	 /// literals. Any exception is caught and returned as false.
	 /// </summary>
	 public bool insertFieldstoDatabse(string tablename,string[] arryofEntries)
	 {
		 bool	sucessful=true;
		 string sqlQuery=null;
		 string fields=null;
		 
		 
		 try
		 {
			 fields=string.Join(",",arryofEntries);
			 
			 sqlQuery = " INSERT INTO "+tablename+ " VALUES ("+fields+")";
			 
			 Debug.Log("Print the Entry: "+sqlQuery);
			 
			 dbcmd1.CommandText = sqlQuery;
			 
			 IDataParameter param = dbcmd1.CreateParameter();
			 param.DbType =  DbType.AnsiString;
			 dbcmd1.Parameters.Add(param);
			 
			 dbcmd1.ExecuteNonQuery();
			 
			 
			 
			 
			 if (Debug.isDebugBuild)
				 Debug.Log("Success...!");
			 
		 }    	
		 catch (System.Exception e)
		 {
			 sucessful =false;
			 if (Debug.isDebugBuild)
				 Debug.Log("Failure...!" + e);
		 }
		 
		 
		 return sucessful;
	 }
	 /// <summary>
	 /// Each field entry is expected to be a ready "column=value" pair; the pairs are joined by
	 /// commas into SET.
	 /// </summary>
	 public bool updateFieldstoDatabse(string tablename,string[] arryofFields,string field_condition)
	 {
		 bool sucessful=true;
		 string sqlQuery=null;
		 string fields=null;
		 
		 
		 
		 try
		 {
			 if (Debug.isDebugBuild)
				 Debug.Log("//////////////////////////////////////////////////////");
			 
			 
			 fields=string.Join(",",arryofFields);
			 sqlQuery = " UPDATE  "+tablename+" SET "+fields+" WHERE "+field_condition;
			 
			 if (Debug.isDebugBuild)
				 Debug.Log("PRint the Update Query:"+sqlQuery);
			 
			 dbcmd1.CommandText = sqlQuery;
			 dbcmd1.ExecuteNonQuery();
			 if (Debug.isDebugBuild)
				 Debug.Log("Updated Successfully");
		 }
		 catch (System.Exception e)
		 {
			 sucessful =false;
			 if (Debug.isDebugBuild)
				 Debug.Log("Failure...!" + e);
		 }
		 
		 return sucessful;
	 }
	 
	 /// <summary>
	 /// The condition is used as written, so an empty one gives invalid SQL, and the exception
	 /// returns false.
	 /// </summary>
	 public bool deleteRowfromDatabase(string tablename,string field_cond)
	 {
		 bool sucessful=true;
		 string sqlQuery=null;
		 
		 
		 try
		 {
			 sqlQuery="DELETE FROM "+tablename+" WHERE "+field_cond;
			 
			 if (Debug.isDebugBuild)
				 Debug.Log("Delete the entry"+sqlQuery);
			 
			 dbcmd1.CommandText = sqlQuery;
			 dbcmd1.ExecuteNonQuery();
			 
			 if (Debug.isDebugBuild)
				 Debug.Log("Successfully Deleted");
		 }
		 catch (System.Exception e)
		 {
			 sucessful =false;
			 if (Debug.isDebugBuild)
				 Debug.Log("Failure...!" + e);
		 }
  
		 return sucessful;
	 }
	 
	 /// <summary>
	 /// Reads every row of currentItems and takes column 1 as a float, then closes the reader.
	 /// </summary>
	 public void executeDatabase()
	 {
	 	 string sqlQuery = "SELECT * FROM currentItems"; 
	 	
	 	 dbcmd1.CommandText = sqlQuery;
	 	 IDataReader dr=dbcmd1.ExecuteReader();
	 	
	 	 
	 	while(dr.Read()){
			 float score = dr.GetFloat(1);

		 }

		dr.Close();
		dr = null;
		
	 }
}
