/*
 * Handles one bottoms icon in the selection panel. When its Toggle changes, the entry with the
 * matching number is looked up in the static ManagerBottoms lists, and the player object named by
 * that entry's resource is shown while the other bottoms are hidden. The outfit is then switched
 * between bra and briefs and pajamas, depending on whether any coat, shirt or bottoms is still
 * worn. Finally the icon's highlight child is updated. Start must run before ChangeBottoms is
 * called, because ChangeBottoms reads the Toggle that Start caches.
 */
using UnityEngine;

public class BottomsIcon : MonoBehaviour
{
    /// <summary>
    /// Set by ManagerBottoms.InstantiateIcon from the entry's no field when the icon is cloned;
    /// ChangeBottoms and UpdateIconState use it to find that entry again.
    /// </summary>
    public int bottomsNo;
    public ManagerPlayer managerPlayer;
    /// <summary>
    /// Cached in Start; both update methods read its isOn rather than the event argument.
    /// </summary>
    private UnityEngine.UI.Toggle toggle;

    void Start()
    {
        toggle = transform.GetComponent<UnityEngine.UI.Toggle>();
        toggle.onValueChanged.AddListener(OnToggleValueChanged);
    }

    void OnToggleValueChanged(bool arg0)
    {
        ChangeBottoms(bottomsNo);
        UpdateIconState(bottomsNo);
    }
    /// <summary>
    /// Uses this icon's toggle state even when matchNo names some other entry.
    /// </summary>
    public void ChangeBottoms(int matchNo)
    {
        // Every entry carrying matchNo is applied in turn. For each one, a player object stays
        // active only if its name equals the entry's resource and the toggle is on; every other
        // bottoms object is switched off. So turning the toggle off leaves no bottoms shown, and
        // an unknown number changes nothing here.
        for (int a = 0; a < ManagerBottoms.bottomsList.Count; a++)
        {
            if (ManagerBottoms.bottomsList[a].no == matchNo)
            {
                for (int b = 0; b < managerPlayer.bottomsList.Count; b++)
                {

                if (ManagerBottoms.bottomsList[a].resource == managerPlayer.bottomsList[b].name)
                {
                    if (toggle.isOn)
                    {
                        managerPlayer.bottomsList[b].SetActive(true);
                    }
                    else
                    {
                        managerPlayer.bottomsList[b].SetActive(false);
                    }
                }
                else
                {
                    managerPlayer.bottomsList[b].SetActive(false);
                }
                }
            }
        }
       
        // basic stays true only if no coat, shirt or bottoms object is active. For example,
        // switching off the only worn bottoms while no coat or shirt is on leaves basic true,
        // which hides bra and briefs and shows pajamas.
        bool basic = true;
        for (int a = 0; a < managerPlayer.coatList.Count; a++)
        {
            if (managerPlayer.coatList[a].activeSelf)
            {
                basic = false;
            }
        }
        for (int a = 0; a < managerPlayer.shirtList.Count; a++)
        {
            if (managerPlayer.shirtList[a].activeSelf)
            {
                basic = false;
            }
        }
        for (int a = 0; a < managerPlayer.bottomsList.Count; a++)
        {
            if (managerPlayer.bottomsList[a].activeSelf)
            {
                basic = false;
            }
        }
        if (basic)
        {
            managerPlayer.bra.SetActive(false);
            managerPlayer.briefs.SetActive(false);
            managerPlayer.pajamas.SetActive(true);
        }
        else
        {
            managerPlayer.bra.SetActive(true);
            managerPlayer.briefs.SetActive(true);
            managerPlayer.pajamas.SetActive(false);
        }
        
        
    }

    /// <summary>
    /// Shows the child named Image on the icon of the matching entry when the toggle is on, and
    /// hides it on every other icon.
    /// </summary>
    void UpdateIconState(int matchNo)
    {
        for (int a = 0; a < ManagerBottoms.bottomsList.Count; a++)
        {
            if (ManagerBottoms.bottomsList[a].no == matchNo)
            {
                for (int i = 0; i < ManagerBottoms.bottomsIconList.Count; i++)
                {
                    // Icons are told apart by sprite name, so this relies on the sprite loaded
                    // from Icon/ plus the entry's icon string having that same name; a null sprite
                    // throws here.
                    if (ManagerBottoms.bottomsList[a].icon == ManagerBottoms.bottomsIconList[i].GetComponent<UnityEngine.UI.Image>().sprite.name)
                    {
                        if (toggle.isOn)
                        {
                            ManagerBottoms.bottomsIconList[i].transform.FindChild("Image").gameObject.SetActive(true);
                        }
                        else
                        {
                            ManagerBottoms.bottomsIconList[i].transform.FindChild("Image").gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        ManagerBottoms.bottomsIconList[i].transform.FindChild("Image").gameObject.SetActive(false);
                    }
                }
            }
        }
    }


}
