/*
 * Builds the twelve stage buttons of level levelNum under this object's child slots. A level below
 * the unlocked one gets twelve playable buttons. The unlocked level gets playable buttons up to
 * stageUnlocked and lock buttons after it. Later levels get none. The player marker is then placed
 * or hidden, and the parent scroll view is reset each time the object is enabled.
 */
using UnityEngine;

public class SelectSceneController : MonoBehaviour {

    GameObject _Btn;
	//关卡场景按钮
	public GameObject selectButton;
    public GameObject lockButton;
	SelectSceneButton selectSceneButton;
    
    Transform[] buttonPos;

    UIScrollView scrollView;

	public Transform playerImage;
	Transform _Trans;
	Vector3 playerImagePos;

    public int levelNum;

    /// <summary>
    /// Caches the parent's UIScrollView in Awake, because OnEnable runs before Start and needs it.
    /// </summary>
    void Awake()
    {
        if (scrollView == null)
        {
            scrollView = transform.parent.GetComponent<UIScrollView>();
        }
    }
	// Use this for initialization
	void Start () {
        //获取按钮位置
        buttonPos = transform.GetComponentsInChildren<Transform>();
        // Example: with levelUnlocked 1 and stageUnlocked 4, level 0 gets twelve buttons, level 1
        // gets buttons 0 to 4 and locks 5 to 11, and level 2 gets nothing.
        if (levelNum < ParameterManager.levelUnlocked)
        {
            for (int i = 0; i < 12; i++)
            {
                InitButton(i);
            }
        }
        else if (levelNum == ParameterManager.levelUnlocked)
        {
            for (int i = 0; i < 12; i++)
            {
                if (i <= ParameterManager.stageUnlocked)
                {
                    InitButton(i);
                }
                else
                {
                    InitLockButton(i);
                }
            }
        }
        //设置设置选择背景图片位置
        PlayerImagePosition();
	}

    void OnEnable()
    {
        scrollView.ResetPosition();       
    }

	void InitButton(int num)
	{
		// GetComponentsInChildren lists this transform first, so stage num uses buttonPos[num +
		// 1]. The first twelve descendants in hierarchy order must be the slots, in stage order.
		_Btn = Instantiate(selectButton, buttonPos[num + 1].position, Quaternion.identity) as GameObject;
        _Btn.transform.parent = buttonPos[num + 1];
		// After parenting, the local position and scale are reset so the button sits exactly on
		// its slot whatever the slot's scale.
		_Btn.transform.localPosition = Vector3.zero;
		_Btn.transform.localScale = Vector3.one;
		selectSceneButton = _Btn.GetComponent<SelectSceneButton>();
		selectSceneButton.SetValue(num,GameInfoManager.GetInstance().GetScoreStarInfo(levelNum,num));
	}
    void InitLockButton(int num)
    {
        _Btn = Instantiate(lockButton, buttonPos[num + 1].position, Quaternion.identity) as GameObject;
        _Btn.transform.parent = buttonPos[num + 1];
        _Btn.transform.localPosition = Vector3.zero;
        _Btn.transform.localScale = Vector3.one;
    }

    //背景移动
	void PlayerImagePosition()
	{
		// Checks ParameterManager.nowLevelId, not levelNum. The marker shows only when the
		// selected level is the unlocked one.
		if(ParameterManager.nowLevelId == ParameterManager.levelUnlocked)
		{
			_Trans = gameObject.transform;
			playerImage.parent = _Trans;
			playerImagePos = _Trans.GetChild(ParameterManager.stageUnlocked).position;
			// Places the marker 0.25 world units below the child at index stageUnlocked.
			playerImagePos.y -= 0.25f;
			playerImage.position = playerImagePos;
			playerImage.gameObject.SetActive(true);
		}
		else
		{
			playerImage.gameObject.SetActive(false);
		}
	}
}
