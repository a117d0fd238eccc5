/*
 * Holds the static hairstyle data list and builds one icon per entry in the hair panel.
 * InstantiateIcon locates the Icon template and IconContainer under the given object's ScrollRect.
 * It clones the template for each Hair entry, then sets the clone's sprite, label and HairIcon
 * number. Each clone is added to hairIconList in the same order as hairList. HairIcon later reads
 * both static lists to switch hair layers and highlights.
 */
using Assets.Scripts.PanelMatch.TenKinds;
using UnityEngine;
using System.Collections.Generic;
using System;
public class ManagerHair : MonoBehaviour
{

    /// <summary>
    /// Must be filled before InstantiateIcon runs; with an empty list, no icons are created.
    /// </summary>
    public static List<Hair> hairList = new List<Hair>();
    /// <summary>
    /// Appended to on every call and never cleared here.
    /// </summary>
    public static List<GameObject> hairIconList = new List<GameObject>();

    public static GameObject icon;
    public static GameObject iconContainer;

    void Start()
    {
    }

    void Update()
    {

    }
    public static void InstantiateIcon(GameObject hairGameObject)//创建图标，把图标放到list中
    {
        icon = hairGameObject.transform.FindChild("ScrollRect/IconContainer/Icon").gameObject;
        iconContainer = hairGameObject.transform.FindChild("ScrollRect/IconContainer").gameObject;
        Debug.Log("hairList" + hairList.Count);
        for (int i = 0; i < hairList.Count; i++)
        {
            GameObject go = Instantiate(icon);//图标
            // Forces the clone active, so it shows even when the template itself is inactive.
            go.SetActive(true);
            go.transform.SetParent(iconContainer.transform);
            // Because SetParent keeps the world transform, rotation and scale are reset to
            // identity relative to the container.
            go.GetComponent<RectTransform>().localEulerAngles = new Vector3(0f, 0f, 0f);
            go.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
            UnityEngine.UI.Image image = go.GetComponent<UnityEngine.UI.Image>();
            string path = "Icon/" + hairList[i].icon;
            // Resources.Load returns null when no sprite exists at Icon/ plus the icon string.
            image.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;
            UnityEngine.UI.Text text = go.transform.FindChild("Text").GetComponent<UnityEngine.UI.Text>();
            text.text = hairList[i].name;
            HairIcon hairIcon = go.GetComponent<HairIcon>();
            // Links the icon to its Hair entry by number for HairIcon's lookups.
            hairIcon.hairNo = hairList[i].no;
            hairIconList.Add(go);
        }
    }

    
}
