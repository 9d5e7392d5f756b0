using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opens the SQLite mission database in Awake, loads the goal column for the player's rank into the
/// arrays and then copies those values onto MC. After an app update it carries checkComplete and
/// claimBtn from the old file into a fresh copy.
/// </summary>
public class data : MonoBehaviour
{

    [HideInInspector]
    // Stores all data from Query string
    public int[] DatabaseData;
    /// <summary>
    /// Row n of MissionDetails (id n) is kept at index n-1. The array must hold every row the reads
    /// return, and at least 24 for the update loops.
    /// </summary>
    public int[] checkComplete;
    public int[] claimeBtnDetails;
    public static data _databaseInstance;

    private System.Data.IDbConnection dbconn;
    private System.Data.IDbCommand dbcmd;
    public MissionChallenge MC;
    private int AppVersion;
    public GameObject DataLoaderScreen;

    private string DatabaseName = "db.db";
    private string dbPath;

    private bool isNeedUpdateData;
    private int dataColumn;
   
    public static bool isSet = false;

    public GameObject QuestBtnNotification;
    

    private void Awake()
    {
        _databaseInstance = this;
        isNeedUpdateData = false;
        openDB();
        dataRead();

        // Needs the connection that openDB left open, so it has to run after openDB.
        CheckMilestoneClaimClearNo();

    }

    public void openDB()
    {
        string filepath = string.Format("{0}/{1}", Application.persistentDataPath, DatabaseName);
        // Check if Database File exit or Not    
        if (!System.IO.File.Exists(filepath))
        {
            // Only happen when Application firstTime Install

            Debug.Log("Database not in Persistent path");

            // Read the Database from Streaming file form Android
            var loadDb = new WWW("jar:file://" + Application.dataPath + "!/assets/" + DatabaseName);
            // wait to complete Read
            while (!loadDb.isDone)
            { }
            // Write File into PersistentPath 
            System.IO.File.WriteAllBytes(filepath, loadDb.bytes);
            Debug.Log("Database written");
        }
        else
        {
            // Only a whole-number version string parses. Anything else leaves AppVersion at 0.
            int.TryParse(Application.version, out AppVersion);
            // If User come here mean, App has already install in the device.
            // Now Check Previous version and Current version
            Debug.Log(PlayerPrefs.GetInt("CurrentVersion", 0) + "...Set Version...." + Application.version);
            // When no version has been stored yet, 11 is the comparison value, so a build whose
            // version parses to 11 counts as unchanged.
            if (AppVersion != PlayerPrefs.GetInt("CurrentVersion", 11)) // Previous installed and Currrent version are not same.
            {
                Debug.Log("...Setting Version...." + filepath);
                //If both version not match means , User install App with new version and Going to update the Column on database
                isNeedUpdateData = true;
                dbPath = "URI=file:" + filepath;
                dbconn = new Mono.Data.Sqlite.SqliteConnection(dbPath);
                dbconn.Open();
                // copying all old data to readen that later on that add colum
                checkCompleteData();
                checkClaimedBtnData();
                // The old file's connection is closed before the file is deleted and replaced.
                dbconn.Close();

                // The new version is saved only after the old progress has been read.
                PlayerPrefs.SetInt("CurrentVersion", AppVersion);

                //deleting older Database
                System.IO.File.Delete(Application.persistentDataPath + "/" + DatabaseName);
                string newfilepath = Application.persistentDataPath + "/" + DatabaseName;
                // taking newr database from streaming to persistent
                var loadDb = new WWW("jar:file://" + Application.dataPath + "!/assets/" + DatabaseName);
                // wait to complete Read
                while (!loadDb.isDone)
                { }
                // Write File into PersistentPath 
                System.IO.File.WriteAllBytes(newfilepath, loadDb.bytes);
                filepath = newfilepath;
            }
        }
        dbPath = "URI=file:" + filepath;
        dbconn = new Mono.Data.Sqlite.SqliteConnection(dbPath);
        dbconn.Open();
        // The saved progress can only be written once the connection points at the fresh copy.
        // Doing it earlier would write into the deleted file.
        if (isNeedUpdateData)
        {
            // Now Adding the readen data into new db
            Debug.Log("...Need Update Data....");
            isNeedUpdateData = false;
            UpdateCheckCompleteBtnData();
            UpdateClaimedBtnData();
        }
    }

    public void closeDB()
    {
        // closing the database connection
        dbconn.Close();
        // Every query method uses dbconn, so after this call openDB must run again before any of
        // them.
        dbconn = null;
    }

    /// <summary>
    /// this Method will Read the entire Data from Database and store in DatabaseData and checkComplete.
    /// </summary>
    public void dataRead()
    {
        StartCoroutine(ReadingDataFromDB());
    }

    /// <summary>
    /// Reads one column per rank, capped at 20. For example, rank 0 reads data1, rank 5 reads
    /// data6, and rank 19 or higher reads data20.
    /// </summary>
    IEnumerator ReadingDataFromDB()
    {
        // check Current Rank of player and set new value
        if (PlayerPrefs.GetInt("rank", 0) + 1 > 20)
        {
            dataColumn = 20;
        }
        else
        {
            dataColumn = PlayerPrefs.GetInt("rank", 0) + 1;
        }
        // creating string Query
        string sqlQuery = "SELECT data" + dataColumn + ",checkComplete,claimBtn FROM MissionDetails";
        dbcmd = dbconn.CreateCommand();
        dbcmd.CommandText = sqlQuery;
        //reading the starting with first row
        System.Data.IDataReader reader = dbcmd.ExecuteReader();
        int j = 0;
        // Rows are stored in the order the table returns them. More rows than the arrays hold
        // throws IndexOutOfRangeException.
        while (reader.Read())
        {
            // Reading the Data
            DatabaseData[j] = reader.GetInt32(0);
            checkComplete[j] = reader.GetInt32(1);
            claimeBtnDetails[j] = reader.GetInt32(2);
            j++;
        }
        // closing the Reader
        reader.Close();
        reader = null;
        // closing Sql Query
        dbcmd.Dispose();
        dbcmd = null;


        yield return new WaitUntil(() => true);
        // Pushes the values onto MC only after all three arrays are filled.
        setValueOnVariable();
    }

    public void checkCompleteData()
    {
        StartCoroutine(CheckCompleteDataFromDB());
    }

    IEnumerator CheckCompleteDataFromDB()
    {
        string sqlQuery = "SELECT checkComplete FROM MissionDetails";
        dbcmd = dbconn.CreateCommand();
        dbcmd.CommandText = sqlQuery;
        System.Data.IDataReader reader = dbcmd.ExecuteReader();
        int j = 0;
        while (reader.Read())
        {
            checkComplete[j] = (int)reader.GetInt64(0);
            j++;
        }
        // closing the Reader
        reader.Close();
        reader = null;
        // closing Sql Query
        dbcmd.Dispose();
        dbcmd = null;
        yield return new WaitUntil(() => true);
        checkClaimedBtnData();
    }

    public void checkClaimedBtnData()
    {
        StartCoroutine(checkClaimedBtnDataFromDB());
    }

    IEnumerator checkClaimedBtnDataFromDB()
    {
        string sqlQuery = "SELECT claimBtn FROM MissionDetails";
        dbcmd = dbconn.CreateCommand();
        dbcmd.CommandText = sqlQuery;
        System.Data.IDataReader reader = dbcmd.ExecuteReader();
        int j = 0;
        while (reader.Read())
        {
            claimeBtnDetails[j] = (int)reader.GetInt64(0);
            j++;
        }
        // closing the Reader
        reader.Close();
        reader = null;
        // closing Sql Query
        dbcmd.Dispose();
        dbcmd = null;
        yield return new WaitUntil(() => true);
        setValueOnVariable();

    }

    /// <summary>
    /// Only the database row changes. checkComplete keeps its old value until the next read.
    /// </summary>
    public void changeValueMissionComplete(int id)
    {
        string sqlQuery = "UPDATE MissionDetails set checkComplete = 1 where id = " + id.ToString();
        dbcmd = dbconn.CreateCommand();
        dbcmd.CommandText = sqlQuery;
        dbcmd.ExecuteNonQuery();
        // closing Sql Query
        dbcmd.Dispose();
        dbcmd = null;
    }

    public void changeClaimBtnValue(int id, int value)
    {
        string sqlQuery = "UPDATE MissionDetails set claimBtn = " + value.ToString() + " where id = " + id.ToString();
        dbcmd = dbconn.CreateCommand();
        dbcmd.CommandText = sqlQuery;
        dbcmd.ExecuteNonQuery();
        // Index id-1 mirrors the row just written. An id of 0 or beyond the array throws, but only
        // after the database has already been updated.
        claimeBtnDetails[id - 1] = value;
        // closing Sql Query
        dbcmd.Dispose();
        dbcmd = null;
    }
    // clear all values to default value
    public void clearAllcheckCompleteValue()
    {
        // Resets claimBtn as well, so both progress columns go back to 0.
        string sqlQuery = "UPDATE MissionDetails set checkComplete = 0";
        dbcmd = dbconn.CreateCommand();
        dbcmd.CommandText = sqlQuery;
        dbcmd.ExecuteNonQuery();
        dbcmd.Dispose();
        sqlQuery = "UPDATE MissionDetails set claimBtn = 0";
        dbcmd = dbconn.CreateCommand();
        dbcmd.CommandText = sqlQuery;
        dbcmd.ExecuteNonQuery();
        // closing Sql Query
        dbcmd.Dispose();
        dbcmd = null;
    }
    // clear all values to default value
    public void clearAllclaimedBtnValue()
    {
        string sqlQuery = "UPDATE MissionDetails set claimBtn = 0";
        dbcmd = dbconn.CreateCommand();
        dbcmd.CommandText = sqlQuery;
        dbcmd.ExecuteNonQuery();
        // closing Sql Query
        dbcmd.Dispose();
        dbcmd = null;
    }

    public void setValueOnVariable()
    {
        StartCoroutine(setTextDetails());
    }

    /// <summary> 
    /// update the claimBtn column to Database
    /// </summary>
    public void UpdateClaimedBtnData()
    {
        StartCoroutine(UpdateClaimedBtnDataFromDB());
    }

    IEnumerator UpdateClaimedBtnDataFromDB()
    {
        int checkingrow = 1;
        // Writes ids 1 to 24. Rows with a higher id keep the values shipped in the fresh copy.
        while (checkingrow < 25)
        {
            string sqlQuery = "UPDATE MissionDetails SET claimBtn= " + claimeBtnDetails[checkingrow - 1].ToString() + " WHERE id = " + checkingrow.ToString();
            dbcmd = dbconn.CreateCommand();
            dbcmd.CommandText = sqlQuery;
            dbcmd.ExecuteNonQuery();
            dbcmd.Dispose();
            checkingrow++;
        }
        // closing Sql Query
        dbcmd.Dispose();
        dbcmd = null;
        yield return new WaitUntil(() => true);

    }
    /// <summary>
    /// update the checkComplete column to Database
    /// </summary>
    public void UpdateCheckCompleteBtnData()
    {
        StartCoroutine(UpdateCheckCompleteBtnDataFromDB());
    }

    IEnumerator UpdateCheckCompleteBtnDataFromDB()
    {
        int checkingrow = 1;
        // Same id range as the claimBtn loop: ids 1 to 24 from indexes 0 to 23.
        while (checkingrow < 25)
        {
            string sqlQuery = "UPDATE MissionDetails SET checkComplete= " + checkComplete[checkingrow - 1].ToString() + " WHERE id = " + checkingrow.ToString();
            dbcmd = dbconn.CreateCommand();
            dbcmd.CommandText = sqlQuery;
            dbcmd.ExecuteNonQuery();
            dbcmd.Dispose();
            checkingrow++;
        }
        // closing Sql Query
        dbcmd.Dispose();
        dbcmd = null;
        yield return new WaitUntil(() => true);

    }

    /// <summary>
    /// it will store the Database data to varible sommethimes we dont want to readdatabase every time
    /// </summary>
    IEnumerator setTextDetails()
    {
        
            // Mission value
            MC.Mission1milestoneScoreLife = DatabaseData[0];
            MC.Mission1milestoneBrickNo = DatabaseData[1];
            MC.Mission2Score = DatabaseData[2];
            MC.Mission3MinmilestoneScoreLife = DatabaseData[3];
            MC.Mission3MinmilestoneBrickNo = DatabaseData[4];
            MC.Mission3MaxmilestoneScoreLife = DatabaseData[5];
            MC.Mission3MaxmilestoneBrickNo = DatabaseData[6];
            MC.Mission4Score = DatabaseData[7];
            MC.Mission5SnackLength = DatabaseData[8];
            MC.Mission6DestroyBlockNo = DatabaseData[9];
            MC.Mission7DiamondNo = DatabaseData[10];
            MC.Mission8gameTimer = DatabaseData[11];
            MC.Mission9BombNo = DatabaseData[12];
            MC.Mission9MagnetNo = DatabaseData[13];
            MC.Mission10BombNo = DatabaseData[14];
            MC.Mission10SpeedNo = DatabaseData[15];
            MC.Mission11BombNo = DatabaseData[16];
            MC.Mission11ScoreNo = DatabaseData[17];
            MC.Mission12SpeedNo = DatabaseData[18];
            MC.Mission12ScoreNo = DatabaseData[19];
            MC.Mission13SpeedNo = DatabaseData[20];
            MC.Mission13MagneticNo = DatabaseData[21];
            MC.Mission14ScoreNo = DatabaseData[22];
            MC.Mission14MagneticNo = DatabaseData[23];
            

        yield return new WaitUntil(() => true);
        // Static and never reset here, so once it is true it stays true for any later instance.
        isSet = true;
    }

    public void CheckMilestoneClaimClearNo()
    {
        // Rows with claimBtn 2 are counted for the badge.
        string Check = "SELECT count(*) FROM MissionDetails WHERE claimBtn = 2";      // Check if Claim any reward
        dbcmd = dbconn.CreateCommand();
        dbcmd.CommandText = Check;
        object data = dbcmd.ExecuteScalar();
        if (System.Convert.ToInt32(data) > 0)
        {
            // Create Notification 
            QuestBtnNotification.SetActive(true);
            // set Notification value
            QuestBtnNotification.transform.GetChild(0).GetComponent<Text>().text = data.ToString();
        }
        else
        {
            // A count of 0 hides the badge.
            QuestBtnNotification.SetActive(false);
        }
        dbcmd.Dispose();
        dbcmd = null;
    }

}
