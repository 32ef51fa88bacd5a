/*
 * Loads enemy stat records from a JSON text resource chosen by ParameterManager.language into a
 * dictionary keyed by ID. The text must hold a "monsterjson" array whose objects carry ID, Name,
 * Name_CN, Power, Health, Scorest, Gold, Speed, Profile and Type. The class is both the record
 * type and the loader: the static instance keeps the last loaded table in enemydatas.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;

public class EnemyJson
{

    //索引ID
    public int enemyID;
    public string enemyName;
    public string enemyNameCN;
    public int power;
    public int health;
    public int score;
    public int gold;
    public float speed;
    public string profile;
    public int enemyType;

    /// <summary>
    /// Filled only on the shared instance by Load; the per-record instances leave it null.
    /// </summary>
    public Dictionary<int, EnemyJson> enemydatas;
    
    public static readonly EnemyJson instance = new EnemyJson();
    public static EnemyJson GetInstance()
    {
        return instance;
    }
    
    public Dictionary<int, EnemyJson> Load()
    {
        if (ParameterManager.language == GameInfo.Language.English)
        {
            // English selects the _ENG resource; every other language uses the default file.
            enemydatas = getEnemyJson(Resources.Load<TextAsset>("Json/EnemyJson_ENG").ToString());
        }
        else
        {
            enemydatas = getEnemyJson(Resources.Load<TextAsset>("Json/EnemyJson").ToString());
        }
        return enemydatas;
    }

    public Dictionary<int, EnemyJson> getEnemyJson(string json)
    {
        Dictionary<int, EnemyJson> returnDict = new Dictionary<int, EnemyJson>();
        JsonData jd = JsonMapper.ToObject(json);
        JsonData jd1 = jd["monsterjson"];
        for (int i = 0; i < jd1.Count; i++)
        {
            EnemyJson ejson = new EnemyJson();
            // Each value is turned into a string and parsed. A value that is not numeric throws
            // FormatException and aborts the whole load.
            ejson.enemyID = int.Parse(jd1[i]["ID"].ToString());
            ejson.enemyName = jd1[i]["Name"].ToString();
            ejson.enemyNameCN = jd1[i]["Name_CN"].ToString();
            ejson.power = int.Parse(jd1[i]["Power"].ToString());
            ejson.health = int.Parse(jd1[i]["Health"].ToString());
            ejson.score = int.Parse(jd1[i]["Scorest"].ToString());
            ejson.gold = int.Parse(jd1[i]["Gold"].ToString());
            ejson.speed = float.Parse(jd1[i]["Speed"].ToString());
            ejson.profile = jd1[i]["Profile"].ToString();
            ejson.enemyType = int.Parse(jd1[i]["Type"].ToString());

            // Dictionary.Add throws ArgumentException on a repeated ID, so IDs in the file must be
            // unique.
            returnDict.Add(ejson.enemyID, ejson);
        }
        return returnDict;
    }

}
