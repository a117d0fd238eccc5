/*
 * Holds the static bottoms data list and builds one clickable icon per entry. InstantiateIcon
 * clones the Icon template found under the given panel's ScrollRect/IconContainer. Each clone gets
 * the entry's sprite and label, and its BottomsIcon receives the entry number, so clicks can find
 * the data again. The clones are collected in bottomsIconList, in the same order as bottomsList,
 * and BottomsIcon reads both lists.
 */
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Bottoms;
using UnityEngine;
using System.Collections.Generic;
using System;
public class ManagerBottoms : MonoBehaviour
{

    /// <summary>
    /// Static and shared by every BottomsIcon; it must be filled before InstantiateIcon runs, or no
    /// icons are made.
    /// </summary>
    public static List<Bottoms> bottomsList = new List<Bottoms>();
    /// <summary>
    /// Icons are appended and never cleared here, so calling InstantiateIcon twice adds a second
    /// full set.
    /// </summary>
    public static List<GameObject> bottomsIconList = new List<GameObject>();

    public static GameObject icon;
    public static GameObject iconContainer;


    public static void InstantiateIcon(GameObject bottomsGameObject)//创建图标，把图标放到list中
    {
        icon = bottomsGameObject.transform.FindChild("ScrollRect/IconContainer/Icon").gameObject;
        iconContainer = bottomsGameObject.transform.FindChild("ScrollRect/IconContainer").gameObject;
        Debug.Log("bottomsList" + bottomsList.Count);
        for (int i = 0; i < bottomsList.Count; i++)
        {
            GameObject go = Instantiate(icon);//图标
            // Activated explicitly so the clone shows even if the template is inactive.
            go.SetActive(true);
            go.transform.SetParent(iconContainer.transform);
            // SetParent keeps the world transform, so rotation and scale are reset to identity
            // inside the container.
            go.GetComponent<RectTransform>().localEulerAngles = new Vector3(0f, 0f, 0f);
            go.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
            UnityEngine.UI.Image image = go.GetComponent<UnityEngine.UI.Image>();
            string path = "Icon/" + bottomsList[i].icon;
            // Loads from a Resources folder named Icon; if nothing is found, the sprite is null.
            image.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;
            UnityEngine.UI.Text text = go.transform.FindChild("Text").GetComponent<UnityEngine.UI.Text>();
            text.text = bottomsList[i].name;
            BottomsIcon bottomsIcon = go.GetComponent<BottomsIcon>();
            // Setting the number here, right after cloning, lets the click handler match the entry
            // later.
            bottomsIcon.bottomsNo = bottomsList[i].no;
            bottomsIconList.Add(go);
        }
    }

    
}
