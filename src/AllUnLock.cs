/*
 * Public handlers that unlock stages, heroes, houses, pets, modes and combos through
 * ParameterManager or GameInfoManager. Each then reloads the active scene so the screens are
 * rebuilt from the new data. OnKeyLock instead erases the save, rebuilds every store from
 * defaults, reloads all parameters and quits the application.
 */
using UnityEngine;
/// <summary>
/// 资料全解锁
/// </summary>
public class AllUnLock : MonoBehaviour
{
    public void OnXiaoguanUnLock()
    {
        GameInfoManager.GetInstance().SetStageInfo(ParameterManager.levelUnlocked, ParameterManager.stageUnlocked, 0, 0, 3,true);
        Application.LoadLevel(Application.loadedLevel);
    }

    public void OnHeroUnLock()
    {
        // Unlocks role IDs 1 to 8, house IDs 1 and 2 and pet IDs 0 and 1; role 0 and house 0 are
        // not touched.
        for (int i = 1; i < 9; i++)
        {
            ParameterManager.SetRoleInfo(i);
        }
        for (int i = 1; i < 3; i++)
        {
            ParameterManager.SetHouseInfo(i);
        }
        for (int i = 0; i < 2; i++)
        {
            ParameterManager.SetPetInfo(i);
        }
        Application.LoadLevel(Application.loadedLevel);
    }

    public void OnModeUnLock()
    {
        // Sets modes 1 and 2 for each of the nine IDs 0 to 8.
        for (int i = 0; i < 9; i++)
        {
            ParameterManager.SetModeInfo(1, 1, i);
            ParameterManager.SetModeInfo(2, 1, i);
        }
        for (int i = 0; i < 3; i++)
        {
            ParameterManager.SetSuperComboInfo(i);
        }

        Application.LoadLevel(Application.loadedLevel);
    }

    public void OnKeyLock()
    {
        // The order is: delete, re-read, reset each store to defaults, then the Get* calls. This
        // way the reloaded parameters are read after the resets.
        JsonManager.DeleteAll();
        JsonManager.JsonReader();
        GameInfoManager.GetInstance().SetDefault();
        GoldStageController.SetDefault();
        PhysicalValue.SetDefault();
        AchievementSystem.setDefault();
        ParameterManager.GetStageInfo();
        ParameterManager.GetUnlockInfo();
        ParameterManager.GetModeInfo();
        ParameterManager.GetHeroSelectInfo();
        ParameterManager.GetHouseSelectInfo();
        ParameterManager.GetItemNumInfo();
        ParameterManager.GetItemSelectInfo();
        ParameterManager.GetGoldInfo();
        ParameterManager.GetGuardStoneInfo();
        ParameterManager.GetAllLevelInfo();
        ParameterManager.GetHeroModeInfo();
        SoundManager.instance.GetSoundMute();

        Application.Quit();
    }
}
