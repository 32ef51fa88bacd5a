/*
 * A confirmation dialog for switching user. Yes erases the save, builds and writes defaults when
 * nothing can be read, reloads parameters, removes the current user and goes to the main scene. No
 * only hides the warning.
 */
using UnityEngine;

public class ChangeUser : MonoBehaviour
{

    public GameObject warning;
    public UIButton yes;
    public UIButton no;
	// Use this for initialization
	void Start () {
        EventDelegate.Add(yes.onClick, Change);
        EventDelegate.Add(no.onClick, Quit);
	}

    void Change()
    {
        Debug.LogError("存档已删除");
        JsonManager.DeleteAll();
        // After DeleteAll, a false result means there is no save data. Defaults are then created
        // for every store and written before LoadData reads them.
        if (JsonManager.JsonReader() == false)
        {
            GameInfoManager.GetInstance().SetDefault();
            GoldStageController.SetDefault();
            PhysicalValue.SetDefault();
            HelperManager.GetInistance().SetDefault();
            AchievementSystem.setDefault();
            JsonManager.JsonWriter();
        }
        ParameterManager.LoadData();
        RegistLogin.GetInstance().DelectUser();
        SceneManager.GetInistance().ToMain();
    }

    void Quit()
    {
        warning.SetActive(false);
    }
}
