/*
 * Shows the save's stamina in physical_Label, or ∞ when infinitePhysical is nonzero. GetInstance
 * searches the active objects on each call and returns null when none has this component.
 */
using UnityEngine;

public class PhysicalValueManager : MonoBehaviour
{
    public UILabel physical_Label;

    public static PhysicalValueManager GetInstance()
    {
        return FindObjectOfType<PhysicalValueManager>();
    }

    void Start()
    {
        BtnUpdate();
    }

    public void BtnUpdate()
    {
        GameInfo info = GameInfoManager.GetInstance().info;
        physical_Label.text = info.infinitePhysical != 0 ? "∞" : info.physical.ToString();
    }
}
