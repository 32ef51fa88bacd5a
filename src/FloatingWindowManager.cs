/*
 * Shows and hides one loading object, wwwLoad, through a static instance set by the latest Awake.
 * GetInistance returns null before any Awake has run.
 */
using UnityEngine;

/// <summary>
/// 联网时的加载窗口
/// </summary>
public class FloatingWindowManager : MonoBehaviour
{
    public GameObject wwwLoad;

    private static FloatingWindowManager instance;
    public static FloatingWindowManager GetInistance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
    }

    public void OpenWwwLoad()
    {
        wwwLoad.SetActive(true);
    }

    public void CloseWwwLoad()
    {
        wwwLoad.SetActive(false);
    }
}
