/*
 * Handles one coat icon in the selection panel. When its Toggle changes, the coat entry numbered
 * coatNo is found in ManagerCoat.coatList, and the player coat whose name equals that entry's
 * resource is shown if the toggle is on, while every other coat is hidden. Next, the underwear and
 * pajama objects are reset according to whether any coat, shirt or bottoms is still active. Last,
 * the highlight child is set on the icons in ManagerCoat.coatIconList. The Toggle is cached in
 * Start, so ChangeCoat needs Start to have run first.
 */
using UnityEngine;

public class CoatIcon : MonoBehaviour
{
    /// <summary>
    /// Copied from the entry's no field by ManagerCoat.InstantiateIcon when the icon is cloned.
    /// </summary>
    public int coatNo;
    public ManagerPlayer managerPlayer;
    /// <summary>
    /// Cached in Start; its isOn decides whether the matching coat and highlight turn on or off.
    /// </summary>
    private UnityEngine.UI.Toggle toggle;

    void Start()
    {
        toggle = transform.GetComponent<UnityEngine.UI.Toggle>();
        toggle.onValueChanged.AddListener(OnToggleValueChanged);
    }

    void OnToggleValueChanged(bool arg0)
    {
        ChangeCoat(coatNo);
        UpdateIconState(coatNo);
    }
    /// <summary>
    /// Reads this icon's own toggle, whichever matchNo is passed in.
    /// </summary>
    public void ChangeCoat(int matchNo)
    {
        for (int a = 0; a < ManagerCoat.coatList.Count; a++)
        {
            if (ManagerCoat.coatList[a].no == matchNo)
            {
                // A coat stays active only if its name equals the entry's resource and the toggle
                // is on; every other coat is switched off, so at most one coat per entry is worn.
                for (int i = 0; i < managerPlayer.coatList.Count; i++)
                {

                    if (ManagerCoat.coatList[a].resource == managerPlayer.coatList[i].name)
                    {
                        if (toggle.isOn)
                        {
                            managerPlayer.coatList[i].SetActive(true);
                        }
                        else
                        {
                            managerPlayer.coatList[i].SetActive(false);
                        }
                    }
                    else
                    {
                        managerPlayer.coatList[i].SetActive(false);
                    }
                }
            }
        }
        // The same outfit rule as for bottoms: with no coat, shirt or bottoms active, pajamas
        // replace bra and briefs; with any one of them active, bra and briefs show instead.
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
    /// Lights the child named Image only on the icon whose sprite name equals the entry's icon
    /// string, and only while the toggle is on; every other icon's highlight is turned off.
    /// </summary>
    void UpdateIconState(int matchNo)
    {
        for (int a = 0; a < ManagerCoat.coatList.Count; a++)
        {
            if (ManagerCoat.coatList[a].no == matchNo)
            {
                for (int i = 0; i < ManagerCoat.coatIconList.Count; i++)
                {
                    // Relies on the loaded sprite's name matching the icon string from the data; a
                    // null sprite throws here.
                    if (ManagerCoat.coatList[a].icon == ManagerCoat.coatIconList[i].GetComponent<UnityEngine.UI.Image>().sprite.name)
                    {
                        if (toggle.isOn)
                        {
                            ManagerCoat.coatIconList[i].transform.FindChild("Image").gameObject.SetActive(true);
                        }
                        else
                        {
                            ManagerCoat.coatIconList[i].transform.FindChild("Image").gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        ManagerCoat.coatIconList[i].transform.FindChild("Image").gameObject.SetActive(false);
                    }
                }
            }
        }
    }


}
