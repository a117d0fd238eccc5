/*
 * Handles one hat icon. When its Toggle changes, the entry numbered hatNo is found in
 * ManagerHat.hatList. The player hat whose name equals that entry's resource is shown if the
 * toggle is on, and all other hats are hidden. The icon highlight in ManagerHat.hatIconList is
 * then updated. No other body or outfit objects change, and Start must cache the Toggle before
 * ChangeHat runs.
 */
using UnityEngine;

public class HatIcon : MonoBehaviour
{
    /// <summary>
    /// Copied from the entry's no field by ManagerHat.InstantiateIcon.
    /// </summary>
    public int hatNo;
    public ManagerPlayer managerPlayer;
    private UnityEngine.UI.Toggle toggle;

    void Start()
    {
        toggle = transform.GetComponent<UnityEngine.UI.Toggle>();
        toggle.onValueChanged.AddListener(OnToggleValueChanged);
    }

    void OnToggleValueChanged(bool arg0)
    {
        ChangeHat(hatNo);
        UpdateIconState(hatNo);
    }
    /// <summary>
    /// Reads this icon's toggle whatever matchNo is; an unknown number leaves all hats as they
    /// were.
    /// </summary>
    public void ChangeHat(int matchNo)
    {
        for (int a = 0; a < ManagerHat.hatList.Count; a++)
        {
            if (ManagerHat.hatList[a].no == matchNo)
            {
                // Only the hat named by the entry's resource can stay active, and only while the
                // toggle is on.
                for (int i = 0; i < managerPlayer.hatList.Count; i++)
                {

                    if (ManagerHat.hatList[a].resource == managerPlayer.hatList[i].name)
                    {
                        if (toggle.isOn)
                        {
                            managerPlayer.hatList[i].SetActive(true);
                        }
                        else
                        {
                            managerPlayer.hatList[i].SetActive(false);
                        }
                    }
                    else
                    {
                        managerPlayer.hatList[i].SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows the Image child on the icon whose sprite name equals the entry's icon, if the toggle
    /// is on, and hides it on every other hat icon.
    /// </summary>
    void UpdateIconState(int matchNo)
    {
        for (int a = 0; a < ManagerHat.hatList.Count; a++)
        {
            if (ManagerHat.hatList[a].no == matchNo)
            {
                for (int i = 0; i < ManagerHat.hatIconList.Count; i++)
                {
                    if (ManagerHat.hatList[a].icon == ManagerHat.hatIconList[i].GetComponent<UnityEngine.UI.Image>().sprite.name)
                    {
                        if (toggle.isOn)
                        {
                            ManagerHat.hatIconList[i].transform.FindChild("Image").gameObject.SetActive(true);
                        }
                        else
                        {
                            ManagerHat.hatIconList[i].transform.FindChild("Image").gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        ManagerHat.hatIconList[i].transform.FindChild("Image").gameObject.SetActive(false);
                    }
                }
            }
        }
    }


}
