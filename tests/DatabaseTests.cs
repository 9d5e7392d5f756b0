using System;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using UnityEngine;
using Xunit;

// The rules of data.cs: the quest database copied into the data folder, kept across
// launches of one version, upgraded (progress carried) on a new version, read by rank.
public class DatabaseTests : GameTest
{
    // The player's copy of the quest database (data folder/db.db), as the game keeps it.
    internal static void Install(string dataDir) =>
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "assets", "db.db"), Path.Combine(dataDir, "db.db"));

    internal static void Sql(string dataDir, string sql) => Scalar(dataDir, sql);

    internal static long Scalar(string dataDir, string sql, params object[] values)
    {
        using (var conn = new SqliteConnection("URI=file:" + Path.Combine(dataDir, "db.db")))
        {
            conn.Open();
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                foreach (object value in values) cmd.Parameters.Add(new SqliteParameter { Value = value });
                return Convert.ToInt64(cmd.ExecuteScalar() ?? 0L);
            }
        }
    }

    static int Mission2Score => MissionChallenge._instance.Mission2Score;     // row 3's goal

    [Fact]
    public void NewVersionCarriesQuestProgressIntoTheFreshDatabase()
    {
        Launch("11");
        Do("wait 0.1", "quit");
        // Progress made under version 11, in a database whose goals differ from the new build's.
        Sql(DataDir, "UPDATE MissionDetails SET checkComplete = 1, claimBtn = 2, data1 = 999 WHERE id = 3");
        Sql(DataDir, "UPDATE MissionDetails SET checkComplete = 1, claimBtn = 3 WHERE id = 24");

        Launch("12");
        Do("wait 0.1");
        Assert.Contains("...Need Update Data....", Output);
        Assert.Equal(25L, Scalar(DataDir, "SELECT data1 FROM MissionDetails WHERE id = 3"));
        Assert.Equal(25, Mission2Score);
        Assert.Equal(3L, Scalar(DataDir, "SELECT checkComplete + claimBtn FROM MissionDetails WHERE id = 3"));
        Assert.Equal(4L, Scalar(DataDir, "SELECT checkComplete + claimBtn FROM MissionDetails WHERE id = 24"));
        Assert.Equal(2L, Scalar(DataDir, "SELECT count(*) FROM MissionDetails WHERE checkComplete = 1"));
        Assert.Equal(12, PlayerPrefs.GetInt("CurrentVersion"));
        Assert.Equal("1", TextOf("QuestBadgeCount"));

        // Version 12 stored: its next launch is no upgrade.
        Do("quit");
        Launch("12");
        Do("wait 0.1");
        Assert.Single(Regex.Matches(Output, Regex.Escape("...Need Update Data....")));
    }

    [Fact]
    public void FirstLaunchCopiesTheDatabaseAndALaterLaunchOfTheSameVersionKeepsIt()
    {
        Launch();
        Do("wait 0.1");
        Assert.Contains("Database written", Output);
        Assert.Equal(24L, Scalar(DataDir, "SELECT count(*) FROM MissionDetails"));
        Assert.Equal(25, Mission2Score);
        Assert.Null(GameObject.Find("QuestBadge"));

        Do("quit");
        Sql(DataDir, "UPDATE MissionDetails SET claimBtn = 2, data1 = 30 WHERE id = 3");
        Launch();
        Do("wait 0.1");
        Assert.Single(Regex.Matches(Output, "Database written"));
        Assert.DoesNotContain("Need Update Data", Output);
        Assert.Equal(30, Mission2Score);
        Assert.Equal("1", TextOf("QuestBadgeCount"));
    }
}
