/*
 * Handles one handheld-item icon. When its Toggle changes, the entry numbered handheldNo is found
 * in ManagerHandheld.handheldList. The player object named by that entry's resource is shown if
 * the toggle is on, and every other handheld object is hidden. The bare hand object is then hidden
 * whenever any handheld object is active and shown otherwise. Finally the highlight child on the
 * matching icon is updated. Start caches the Toggle and must run before ChangeHandheld.
 */
using UnityEngine;

public class HandheldIcon : MonoBehaviour
{
    /// <summary>
    /// Copied from the entry's no field by ManagerHandheld.InstantiateIcon.
    /// </summary>
    public int handheldNo;
    public ManagerPlayer managerPlayer;
    private UnityEngine.UI.Toggle toggle;

    void Start()
    {
        toggle = transform.GetComponent<UnityEngine.UI.Toggle>();
        toggle.onValueChanged.AddListener(OnToggleValueChanged);
    }

    void OnToggleValueChanged(bool arg0)
    {
        ChangeHandheld(handheldNo);
        UpdateIconState(handheldNo);
    }

    /// <summary>
    /// Uses this icon's toggle state regardless of which matchNo is passed in.
    /// </summary>
    public void ChangeHandheld(int matchNo)
    {
        for (int a = 0; a < ManagerHandheld.handheldList.Count; a++)
        {
            if (ManagerHandheld.handheldList[a].no == matchNo)
            {
                // A handheld object stays active only if its name equals the entry's resource and
                // the toggle is on; all others are switched off.
                for (int i = 0; i < managerPlayer.handheldList.Count; i++)
                {

                    if (ManagerHandheld.handheldList[a].resource == managerPlayer.handheldList[i].name)
                    {
                        if (toggle.isOn)
                        {
                            managerPlayer.handheldList[i].SetActive(true);
                        }
                        else
                        {
                            managerPlayer.handheldList[i].SetActive(false);
                        }
                    }
                    else
                    {
                        managerPlayer.handheldList[i].SetActive(false);
                    }
                }
            }
        }
        // matched becomes true if any handheld object is active. For example, toggling an item off
        // leaves none active, so matched stays false and the hand is shown again.
        bool matched = false;
        for (int a = 0; a < managerPlayer.handheldList.Count; a++)
        {
            if (managerPlayer.handheldList[a].activeSelf)
            {
                matched = true;
            }
        }
        if (matched)
        {
            managerPlayer.hand.SetActive(false);
        }
        else
        {
            managerPlayer.hand.SetActive(true);
        }
    }

    /// <summary>
    /// Highlights only the icon whose sprite name equals the entry's icon string, and only while
    /// the toggle is on; every other icon's Image child is hidden.
    /// </summary>
    void UpdateIconState(int matchNo)
    {
        for (int a = 0; a < ManagerHandheld.handheldList.Count; a++)
        {
            if (ManagerHandheld.handheldList[a].no == matchNo)
            {
                for (int i = 0; i < ManagerHandheld.handheldIconList.Count; i++)
                {
                    // A null sprite, where the icon load failed, throws here.
                    if (ManagerHandheld.handheldList[a].icon == ManagerHandheld.handheldIconList[i].GetComponent<UnityEngine.UI.Image>().sprite.name)
                    {
                        if (toggle.isOn)
                        {
                            ManagerHandheld.handheldIconList[i].transform.FindChild("Image").gameObject.SetActive(true);
                        }
                        else
                        {
                            ManagerHandheld.handheldIconList[i].transform.FindChild("Image").gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        ManagerHandheld.handheldIconList[i].transform.FindChild("Image").gameObject.SetActive(false);
                    }
                }
            }
        }
    }


}
