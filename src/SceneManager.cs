/*
 * Lazily created singleton; ToMain loads the Main scene through Application.LoadLevel.
 */
using UnityEngine;

public class SceneManager
{
    private static SceneManager instance;
    public static SceneManager GetInistance()
    {
        if (instance == null)
        {
            instance = new SceneManager();
        }
        return instance;
    }

    public void ToMain()
    {
        Application.LoadLevel("Main");
    }
}
