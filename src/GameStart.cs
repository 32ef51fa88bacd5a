/*
 * Loads the save, or starts a new one when no file exists, then copies it into ParameterManager.
 * It applies the mute flag and loads Main; SoundManager.instance must already be set by Awake.
 */
using UnityEngine;

/// <summary>
/// 游戏入口：读档，声音设置，进入主界面
/// </summary>
public class GameStart : MonoBehaviour
{
    void Start()
    {
        if (!JsonManager.JsonReader())
        {
            GameInfoManager.GetInstance().SetDefault();
        }
        ParameterManager.LoadData();
        SoundManager.instance.GetSoundMute();
        SceneManager.GetInistance().ToMain();
    }
}
