/*
 * Handles one makeup icon. When its Toggle changes, entries numbered makeupNo are looked up in
 * ManagerMakeup.makeupList. The player makeup object whose name equals an entry's resource is
 * shown if the toggle is on, and all other makeup objects are hidden. The highlight child of the
 * matching icon in ManagerMakeup.makeupIconList is then set the same way. Start caches the Toggle,
 * so ChangeMakeup needs Start to have run first.
 */
using UnityEngine;

public class MakeupIcon : MonoBehaviour
{
    /// <summary>
    /// Matched against each entry's no field to find the entry this icon stands for.
    /// </summary>
    public int makeupNo;
    public ManagerPlayer managerPlayer;
    private UnityEngine.UI.Toggle toggle;

    void Start()
    {
        toggle = transform.GetComponent<UnityEngine.UI.Toggle>();
        toggle.onValueChanged.AddListener(OnToggleValueChanged);
    }

    void OnToggleValueChanged(bool arg0)
    {
        ChangeMakeup(makeupNo);
        UpdateIconState(makeupNo);
    }
    /// <summary>
    /// Reads this icon's toggle whatever matchNo is; with no matching entry, nothing changes.
    /// </summary>
    public void ChangeMakeup(int matchNo)
    {
        for (int a = 0; a < ManagerMakeup.makeupList.Count; a++)
        {
            if (ManagerMakeup.makeupList[a].no == matchNo)
            {
                // Keeps only the object named by the entry's resource active, and only while the
                // toggle is on; turning the toggle off hides all makeup.
                for (int i = 0; i < managerPlayer.makeupList.Count; i++)
                {

                    if (ManagerMakeup.makeupList[a].resource == managerPlayer.makeupList[i].name)
                    {
                        if (toggle.isOn)
                        {
                            managerPlayer.makeupList[i].SetActive(true);
                        }
                        else
                        {
                            managerPlayer.makeupList[i].SetActive(false);
                        }
                    }
                    else
                    {
                        managerPlayer.makeupList[i].SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Highlights the icon whose sprite name equals the entry's icon string while the toggle is on,
    /// and clears the highlight on every other makeup icon.
    /// </summary>
    void UpdateIconState(int matchNo)
    {
        for (int a = 0; a < ManagerMakeup.makeupList.Count; a++)
        {
            if (ManagerMakeup.makeupList[a].no == matchNo)
            {
                for (int i = 0; i < ManagerMakeup.makeupIconList.Count; i++)
                {
                    if (ManagerMakeup.makeupList[a].icon == ManagerMakeup.makeupIconList[i].GetComponent<UnityEngine.UI.Image>().sprite.name)
                    {
                        if (toggle.isOn)
                        {
                            ManagerMakeup.makeupIconList[i].transform.FindChild("Image").gameObject.SetActive(true);
                        }
                        else
                        {
                            ManagerMakeup.makeupIconList[i].transform.FindChild("Image").gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        ManagerMakeup.makeupIconList[i].transform.FindChild("Image").gameObject.SetActive(false);
                    }
                }
            }
        }
    }


}
