/*
 * Provides one shared DataConnector that opens a DataService on a fixed database file and turns a
 * game level's enemy-creation rows into rounds of Waypoint objects. InitDatabase must run before
 * GetRoundsOfGameLevel, because dbService stays null until then. GetSkillOfUnit reads the same
 * semicolon-and-comma format to pull out skill IDs.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class DataConnector
{
    protected DataConnector() { }
    private static DataConnector _instance = null;

    public static DataConnector Instance
    {
        get
        {
            // The object is created on the first read of Instance, and later reads return it.
            if (_instance == null)
            {
                    _instance = new DataConnector();
            }
            return _instance;
        }
    }
    public DataService dbService { get; private set; }

    public void InitDatabase()
    {
            dbService = new DataService( "gamedb_00.db" );
    }

    private void ToConsole(IEnumerable<heroDetail> gameLevel)
    {
        foreach (var c in gameLevel)
        {
            ToConsole(c.cost);
        }
    }

    private void ToConsole(enemyCreater gameLevel)
    {
    }

    private void ToConsole(string msg)
    {
    }

    public List<List<Waypoint>> GetRoundsOfGameLevel( string gameLevelId)
    {
        List<List<Waypoint>> roundOfLevel = new List<List<Waypoint>>();
        var gameLevelConfig = dbService.GetEnemyCreaterByIdGameLevel(gameLevelId);
        foreach (var c in gameLevelConfig)
        {
            List<Waypoint> wayListOneRound = new List<Waypoint>();

            // A column equal to "0" adds nothing. Equals is called on the column value, so each
            // column must be non-null. The special-unit column gets way index -1, and way1 to way5
            // get 0 to 4.
            if (!c.specilUnitList.Equals("0"))
            {
                foreach (Waypoint wayTmp in CheckAndGetListWay(-1, c.specilUnitList))
                {
                    wayListOneRound.Add(wayTmp);
                }
            }

            if (!c.way1.Equals("0"))
            {
                foreach (Waypoint wayTmp in CheckAndGetListWay(0, c.way1))
                {
                    wayListOneRound.Add(wayTmp);
                }
            }

            if (!c.way2.Equals("0"))
            {
                foreach (Waypoint wayTmp in CheckAndGetListWay(1, c.way2))
                {
                    wayListOneRound.Add(wayTmp);
                }
            }
            if (!c.way3.Equals("0"))
            {
                foreach (Waypoint wayTmp in CheckAndGetListWay(2, c.way3))
                {
                    wayListOneRound.Add(wayTmp);
                }
            }
            if (!c.way4.Equals("0"))
            {
                foreach (Waypoint wayTmp in CheckAndGetListWay(3, c.way4))
                {
                    wayListOneRound.Add(wayTmp);
                }
            }
            if (!c.way5.Equals("0"))
            {
                foreach (Waypoint wayTmp in CheckAndGetListWay(4, c.way5))
                {
                    wayListOneRound.Add(wayTmp);
                }
            }

            // Each row becomes one list, in the order the service returns the rows. A row whose
            // columns are all "0" still adds an empty list.
            roundOfLevel.Add(wayListOneRound);
        }
        return roundOfLevel;
    }
    
    private List<Waypoint> CheckAndGetListWay(int wayIndex, string strWay)
    {
        List<Waypoint> wayList = new List<Waypoint>();
        // For "2,a;5,b;" the split gives "2,a", "5,b" and "". The empty piece is skipped, so two
        // Waypoints result: (wayIndex, 2, "a") and (wayIndex, 5, "b").
        string[] wayArray =  strWay.Split(';');
        for (int i = 0; i < wayArray.Length; i++)
        {
            if (!string.IsNullOrEmpty(wayArray[i]))
            {
                // int.Parse throws on a non-numeric first part, and an entry with no comma throws
                // when index 1 is read.
                int indexEnemy = int.Parse(wayArray[i].Split(',')[0]);
                string ID = wayArray[i].Split(',')[1];

                wayList.Add(new Waypoint(wayIndex, indexEnemy, ID));
            }
        }

        return wayList;
    }

    private Waypoint GetWay(int wayIndex, string strWay)
    {
        Waypoint newWay = null;
        // Only the last parsed waypoint is kept, and the result is null when there are no entries.
        foreach(Waypoint tmp in CheckAndGetListWay(wayIndex, strWay))
        {
            newWay = tmp;
        }
        return newWay;
    }

    public List<string> GetSkillOfUnit( string strInput )
    {
        List<string> skillList = new List<string>();
       
            string[] skillArray = strInput.Split(';');
            for (int i = 0; i < skillArray.Length; i++)
            {
                if (!string.IsNullOrEmpty(skillArray[i]))
                {
                    // Only the text before the first comma is kept, so "s1,3;s2,1" gives "s1" and
                    // "s2".
                    string ID = skillArray[i].Split(',')[0];
                    skillList.Add(ID);
                }
            }
            return skillList;
        
    }

}
