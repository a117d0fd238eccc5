/*
 * Holds the static hat data and builds one selectable icon per hat. InstantiateIcon takes the hat
 * panel object and finds the template Icon and IconContainer under it. It clones the template for
 * each hatList entry and fills in the sprite, label and HatIcon number. Each clone goes into
 * hatIconList, in the same order as hatList, for HatIcon to use when updating highlights.
 */
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Hat;
using UnityEngine;
using System.Collections.Generic;
using System;
public class ManagerHat : MonoBehaviour
{

    /// <summary>
    /// Shared statically with every HatIcon; it must be filled before InstantiateIcon runs.
    /// </summary>
    public static List<Hat> hatList = new List<Hat>();
    /// <summary>
    /// Only appended to, so repeated builds add duplicate icons.
    /// </summary>
    public static List<GameObject> hatIconList = new List<GameObject>();

    public static GameObject icon;
    public static GameObject iconContainer;


    public static void InstantiateIcon(GameObject hatGameObject)//创建图标，把图标放到list中
    {
        icon = hatGameObject.transform.FindChild("ScrollRect/IconContainer/Icon").gameObject;
        iconContainer = hatGameObject.transform.FindChild("ScrollRect/IconContainer").gameObject;
        Debug.Log("hatList" + hatList.Count);
        for (int i = 0; i < hatList.Count; i++)
        {
            GameObject go = Instantiate(icon);//图标
            go.SetActive(true);
            // Parenting keeps the world transform, so local rotation and scale are reset to
            // identity next.
            go.transform.SetParent(iconContainer.transform);
            go.GetComponent<RectTransform>().localEulerAngles = new Vector3(0f, 0f, 0f);
            go.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
            UnityEngine.UI.Image image = go.GetComponent<UnityEngine.UI.Image>();
            string path = "Icon/" + hatList[i].icon;
            // Loads Icon/ plus the entry's icon string from Resources, which gives null when the
            // sprite is missing.
            image.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;
            UnityEngine.UI.Text text = go.transform.FindChild("Text").GetComponent<UnityEngine.UI.Text>();
            text.text = hatList[i].name;
            HatIcon hatIcon = go.GetComponent<HatIcon>();
            // Links this clone back to its Hat entry for HatIcon's lookups.
            hatIcon.hatNo = hatList[i].no;
            hatIconList.Add(go);
        }
    }

}
