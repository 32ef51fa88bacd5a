// Stand-in for NGUI, the UI toolkit: only the members the game's scripts call. A click is the host's
// EventDelegate.Execute(button.onClick); there is no atlas, so sizes stay as they are.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();
    Callback callback;

    public static void Add(List<EventDelegate> list, Callback callback) => list.Add(new EventDelegate { callback = callback });

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate d in list.ToArray())
        {
            d.callback();
        }
    }
}

public class UIWidget : MonoBehaviour
{
    public int width = 100;
    public int height = 100;

    public void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public string spriteName = "";
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
}

public class UIToggle : MonoBehaviour
{
    bool on;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    public bool value
    {
        get { return on; }
        set
        {
            if (on != value)
            {
                on = value;
                EventDelegate.Execute(onChange);
            }
        }
    }
}

public class UIScrollView : MonoBehaviour
{
    /// <summary>
    /// NGUI aligns the content with the panel's edges; this stub only moves the view to zero.
    /// </summary>
    public void ResetPosition() => transform.localPosition = Vector3.zero;
}

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}
