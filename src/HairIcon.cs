/*
 * Handles one hairstyle icon. When its Toggle changes, the hair entry numbered hairNo is found in
 * ManagerHair.hairList, and three player layers are switched together: bangs, the front hair and
 * the back hair. In each layer, the object whose name equals the entry's matching field is shown
 * if the toggle is on, and every other object in that layer is hidden. Unlike coat and bottoms, no
 * outfit objects are touched here. Afterwards the highlight child on the icons in
 * ManagerHair.hairIconList is updated. The Toggle is cached in Start, so ChangeMatch depends on
 * Start having run first.
 */
using UnityEngine;

public class HairIcon : MonoBehaviour
{
    /// <summary>
    /// Copied from the entry's no field by ManagerHair.InstantiateIcon.
    /// </summary>
    public int hairNo;
    public ManagerPlayer managerPlayer;
    /// <summary>
    /// Cached in Start; read for isOn in place of the event argument.
    /// </summary>
    private UnityEngine.UI.Toggle toggle;

    void Start()
    {
        toggle = transform.GetComponent<UnityEngine.UI.Toggle>();
        toggle.onValueChanged.AddListener(OnToggleValueChanged);
    }

    void OnToggleValueChanged(bool arg0)
    {
        ChangeMatch(hairNo);
        UpdateIconState(hairNo);
    }
    /// <summary>
    /// Every entry carrying matchNo is applied, and each layer is handled independently with the
    /// same rule.
    /// </summary>
    public void ChangeMatch(int matchNo)
    {
        for (int a = 0; a < ManagerHair.hairList.Count; a++)
        {
            if (ManagerHair.hairList[a].no == matchNo)
            {
                // Bang layer: only the object named by the entry's bang field can stay on, and
                // only while the toggle is on; the rest switch off.
                for (int b = 0; b < managerPlayer.bangList.Count; b++)
                {

                    if (ManagerHair.hairList[a].bang == managerPlayer.bangList[b].name)
                    {
                        if (toggle.isOn)
                        {
                            managerPlayer.bangList[b].SetActive(true);
                        }
                        else
                        {
                            managerPlayer.bangList[b].SetActive(false);
                        }
                    }
                    else
                    {
                        managerPlayer.bangList[b].SetActive(false);
                    }
                }
                // Front layer, keyed by hairBefore. For example, if the toggle turns off, the
                // named object is switched off along with all the others, leaving no front hair
                // shown.
                for (int c = 0; c < managerPlayer.hairBeforeList.Count; c++)
                {
                    if (ManagerHair.hairList[a].hairBefore == managerPlayer.hairBeforeList[c].name)
                    {
                        if (toggle.isOn)
                        {
                            managerPlayer.hairBeforeList[c].SetActive(true);
                        }
                        else
                        {
                            managerPlayer.hairBeforeList[c].SetActive(false);
                        }
                    }
                    else
                    {
                        managerPlayer.hairBeforeList[c].SetActive(false);
                    }
                }
                // Back layer, keyed by hairBehind; if no object has that name, the whole layer
                // ends up hidden.
                for (int d = 0; d < managerPlayer.hairBehindList.Count; d++)
                {
                    if (ManagerHair.hairList[a].hairBehind == managerPlayer.hairBehindList[d].name)
                    {
                        if (toggle.isOn)
                        {
                            managerPlayer.hairBehindList[d].SetActive(true);
                        }
                        else
                        {
                            managerPlayer.hairBehindList[d].SetActive(false);
                        }
                    }
                    else
                    {
                        managerPlayer.hairBehindList[d].SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows the child named Image on the matching icon only while the toggle is on, and hides it
    /// on all other hair icons.
    /// </summary>
    void UpdateIconState(int matchNo)
    {
        for (int a = 0; a < ManagerHair.hairList.Count; a++)
        {
            if (ManagerHair.hairList[a].no == matchNo)
            {
                for (int i = 0; i < ManagerHair.hairIconList.Count; i++)
                {
                    // Matches on the sprite's name against the entry's icon string; a null sprite
                    // throws here.
                    if (ManagerHair.hairList[a].icon == ManagerHair.hairIconList[i].GetComponent<UnityEngine.UI.Image>().sprite.name)
                    {
                        if (toggle.isOn)
                        {
                            ManagerHair.hairIconList[i].transform.FindChild("Image").gameObject.SetActive(true);
                        }
                        else
                        {
                            ManagerHair.hairIconList[i].transform.FindChild("Image").gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        ManagerHair.hairIconList[i].transform.FindChild("Image").gameObject.SetActive(false);
                    }
                }
            }
        }
    }


}
