/*
 * Holds the static coat data list and builds the coat icon grid from it. InstantiateIcon takes the
 * panel object, finds its Icon template and IconContainer, and clones the template once per
 * coatList entry. Each clone gets the entry's sprite and name, and its CoatIcon receives the entry
 * number. The clones are added to coatIconList in data order, and CoatIcon reads that list to
 * update highlights.
 */
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Coat;
using UnityEngine;
using System.Collections.Generic;
using System;
public class ManagerCoat : MonoBehaviour
{

    /// <summary>
    /// Shared by every CoatIcon through static access; it must be filled before icons are built.
    /// </summary>
    public static List<Coat> coatList = new List<Coat>();
    /// <summary>
    /// Only ever appended to here, so repeated calls to InstantiateIcon duplicate the icons.
    /// </summary>
    public static List<GameObject> coatIconList = new List<GameObject>();

    public static GameObject icon;
    public static GameObject iconContainer;


    public static void InstantiateIcon(GameObject coatGameObject)//创建图标，把图标放到list中
    {
        icon = coatGameObject.transform.FindChild("ScrollRect/IconContainer/Icon").gameObject;
        iconContainer = coatGameObject.transform.FindChild("ScrollRect/IconContainer").gameObject;
        Debug.Log("coatList" + coatList.Count);
        for (int i = 0; i < coatList.Count; i++)
        {
            GameObject go = Instantiate(icon);//图标
            go.SetActive(true);
            // SetParent keeps world position, so local rotation and scale are reset afterwards.
            go.transform.SetParent(iconContainer.transform);
            go.GetComponent<RectTransform>().localEulerAngles = new Vector3(0f, 0f, 0f);
            go.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
            UnityEngine.UI.Image image = go.GetComponent<UnityEngine.UI.Image>();
            string path = "Icon/" + coatList[i].icon;
            // Sprite path is Icon/ plus the entry's icon string inside a Resources folder; a
            // failed load gives null.
            image.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;
            UnityEngine.UI.Text text = go.transform.FindChild("Text").GetComponent<UnityEngine.UI.Text>();
            text.text = coatList[i].name;
            CoatIcon coatIcon = go.GetComponent<CoatIcon>();
            // CoatIcon uses this number to find the entry again when its toggle changes.
            coatIcon.coatNo = coatList[i].no;
            coatIconList.Add(go);
        }
    }

}
