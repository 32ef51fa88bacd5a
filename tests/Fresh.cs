using System.IO;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, as Unity games do: tests run one at a time, each on a new game.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Fresh
{
    protected Fresh()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "towerdefence-tests");
        JsonManager.DeleteAll();
        GameInfoManager.GetInstance().SetDefault();
        ParameterManager.LoadData();
        Unipay.paid = false;
        RegistLogin.buyInfo = "";
        ItemButton.itemNum = 0;
    }

    protected static GameInfo Info
    {
        get { return GameInfoManager.GetInstance().info; }
    }
}
