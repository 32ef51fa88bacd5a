// Stand-in for the game's sign-in and purchase server: it forgets the signed-in user, and confirms
// the product in buyInfo, "" (nothing paid) unless a test sets it.
using System;
using System.Collections;

public class RegistLogin
{
    static RegistLogin instance;
    public static string buyInfo = "";

    public static RegistLogin GetInstance()
    {
        if (instance == null)
        {
            instance = new RegistLogin();
        }
        return instance;
    }

    public void DelectUser() => ParameterManager.userName = "";

    public IEnumerator WWWGetBuyInfo(float time, Action<string> callBack)
    {
        yield return null;
        callBack(buyInfo);
    }
}
