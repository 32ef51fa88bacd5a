/*
 * Reads the spawn schedule of one scene from the resource "Json/EnemySpawn" plus a suffix. Each
 * row gives ID, Name, start and end time, interval and count. Both getSpawnJson overloads put a
 * new dictionary into ThemeList, fill it through Json and return it. A later call therefore hands
 * out a new dictionary and leaves earlier results unchanged.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;

public class EnemySpawnJson
{

    //索引ID
    public int enemyID;
    public string enemyName;
    public float enemyStartTime;
    public float enemyEndTime;
    public float enemyInterval;
    public int enemyNum;

    Dictionary<int, EnemySpawnJson> ThemeList;

    //单例模式
    private static readonly EnemySpawnJson instance =new EnemySpawnJson();
	public EnemySpawnJson(){}
    public static EnemySpawnJson GetInstance(){
        return instance;
    }
    public Dictionary<int, EnemySpawnJson> getSpawnJson(int jsonName,int sceneNumber)
    {
        ThemeList = new Dictionary<int, EnemySpawnJson>();
        // The int overload converts both arguments to strings. For example, 2 and 3 read resource
        // "Json/EnemySpawn2" and key "3".
        Json(jsonName.ToString(), sceneNumber.ToString());
		return ThemeList;
    }

    public Dictionary<int, EnemySpawnJson> getSpawnJson(string jsonName, string sceneNumber)
    {
        ThemeList = new Dictionary<int, EnemySpawnJson>();
        Json(jsonName, sceneNumber);
		return ThemeList;
    }
    void Json(string jsonName, string sceneNumber)
    {
        JsonData jd = JsonMapper.ToObject(Resources.Load<TextAsset>("Json/EnemySpawn" + jsonName).ToString());
        JsonData scene = jd[sceneNumber];
        for (int i = 0; i < scene.Count; i++)
        {
            EnemySpawnJson EJson = new EnemySpawnJson();
            EJson.enemyID = int.Parse(scene[i]["ID"].ToString());
            EJson.enemyName = scene[i]["Name"].ToString();
            EJson.enemyStartTime = float.Parse(scene[i]["StartTime"].ToString());
            EJson.enemyEndTime = float.Parse(scene[i]["EndTime"].ToString());
            EJson.enemyInterval = float.Parse(scene[i]["Interval"].ToString());
            EJson.enemyNum = int.Parse(scene[i]["Number"].ToString());
            // Keyed by array position i, not by enemyID, so one enemy can appear on several rows.
            ThemeList.Add(i, EJson);
        }
    }
}
