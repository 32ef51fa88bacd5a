/*
 * Keeps the save as one JSON file under persistentDataPath, using LitJson. JsonReader returns
 * false when no file exists and otherwise replaces GameInfoManager's info. JsonWriter overwrites
 * the file with the current info, and DeleteAll removes it.
 */
using System.IO;
using UnityEngine;
using LitJson;

/// <summary>
/// 存档文件 persistentDataPath/GameInfo.json
/// </summary>
public class JsonManager
{
    static string FilePath()
    {
        return Path.Combine(Application.persistentDataPath, "GameInfo.json");
    }

    public static bool JsonReader()
    {
        if (!File.Exists(FilePath()))
        {
            return false;
        }
        GameInfoManager.GetInstance().info = JsonMapper.ToObject<GameInfo>(File.ReadAllText(FilePath()));
        return true;
    }

    public static void JsonWriter()
    {
        File.WriteAllText(FilePath(), JsonMapper.ToJson(GameInfoManager.GetInstance().info));
    }

    public static void DeleteAll()
    {
        File.Delete(FilePath());
    }
}
