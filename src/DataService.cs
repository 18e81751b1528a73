using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SQLite4Unity3d;
using UnityEngine;



public class DataService {

	private SQLiteConnection _connection;

		public DataService(string DatabaseName){
			
            #if UNITY_EDITOR
                   string dbPath = string.Format(@"{0}/StreamingAssets/{1}", Application.dataPath, DatabaseName);
																			
            #else
        // check if file exists in Application.persistentDataPath
        string filepath = string.Format("{0}/{1}", Application.persistentDataPath, DatabaseName);
        if (!File.Exists(filepath))
        {
            Debug.Log("Database not in Persistent path");
            // if it doesn't ->
            // open StreamingAssets directory and load the db ->
            var loadDb = new WWW("jar:file://" + Application.dataPath + "!/assets/" + DatabaseName);
            while (!loadDb.isDone) { }
            // then save to Application.persistentDataPath
            File.WriteAllBytes(filepath, loadDb.bytes);
            Debug.Log("Database written");
        }

        string dbPath = filepath;

            #endif	

			// open the db connection..
			_connection =  new SQLiteConnection(dbPath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create, false);
			Debug.Log("Final PATH: " + dbPath);
		}

	public IEnumerable<question> GetQuestions(int num){
		// list of questions... returns a list of questions
		return _connection.Table<question> ().Where (x => x.id == num);
	}

	public void Close(){
		_connection.Close ();
	}

}
