/*
 * num is zero-based and shown plus one, and starNum picks the sprite: (4, 2) shows 5 with Star2.
 */
using UnityEngine;

public class SelectSceneButton : MonoBehaviour
{
    public UILabel num_Label;
    public UISprite star;

    public void SetValue(int num, int starNum)
    {
        num_Label.text = (num + 1).ToString();
        star.spriteName = "Star" + starNum;
    }
}
