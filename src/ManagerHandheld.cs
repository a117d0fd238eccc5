/*
 * Holds the static handheld-item data and builds the matching icon list. InstantiateIcon finds the
 * template Icon and its IconContainer under the passed panel, then makes one clone per
 * handheldList entry. Each clone is activated, parented, reset, and given the entry's sprite,
 * label and number. Clones are kept in handheldIconList in data order, and HandheldIcon reads that
 * list when it highlights an icon.
 */
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Handheld;
using UnityEngine;
using System.Collections.Generic;
using System;
public class ManagerHandheld : MonoBehaviour
{

    /// <summary>
    /// Static, so every HandheldIcon sees the same entries; it needs filling before icons are
    /// built.
    /// </summary>
    public static List<Handheld> handheldList = new List<Handheld>();
    /// <summary>
    /// Never cleared here, so a second InstantiateIcon call doubles the icons.
    /// </summary>
    public static List<GameObject> handheldIconList = new List<GameObject>();

    public static GameObject icon;
    public static GameObject iconContainer;


    public static void InstantiateIcon(GameObject handheldGameObject)//创建图标，把图标放到list中
    {
        icon = handheldGameObject.transform.FindChild("ScrollRect/IconContainer/Icon").gameObject;
        iconContainer = handheldGameObject.transform.FindChild("ScrollRect/IconContainer").gameObject;
        Debug.Log("handheldList" + handheldList.Count);
        for (int i = 0; i < handheldList.Count; i++)
        {
            GameObject go = Instantiate(icon);//图标
            go.SetActive(true);
            // SetParent keeps the world transform by default, hence the local rotation and scale
            // resets below.
            go.transform.SetParent(iconContainer.transform);
            go.GetComponent<RectTransform>().localEulerAngles = new Vector3(0f, 0f, 0f);
            go.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
            UnityEngine.UI.Image image = go.GetComponent<UnityEngine.UI.Image>();
            string path = "Icon/" + handheldList[i].icon;
            // The sprite comes from a Resources folder named Icon; the result is null if no sprite
            // matches.
            image.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;
            UnityEngine.UI.Text text = go.transform.FindChild("Text").GetComponent<UnityEngine.UI.Text>();
            text.text = handheldList[i].name;
            HandheldIcon handheldIcon = go.GetComponent<HandheldIcon>();
            // HandheldIcon later uses this number to look up the entry's resource and icon.
            handheldIcon.handheldNo = handheldList[i].no;
            handheldIconList.Add(go);
        }
    }

}
