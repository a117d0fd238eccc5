/*
 * Builds the makeup icon list. For each entry in the static makeupList, InstantiateIcon clones a
 * template icon into the container, sets its sprite and caption, tags it with the entry's number
 * and records it in makeupIconList. makeupList must be filled before the call, because an empty
 * list produces no icons.
 */
using System.Collections.Generic;
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Makeup;
using UnityEngine;
using UnityEngine.UI;

public class ManagerMakeup : MonoBehaviour {
	public static GameObject icon;//图标
	public static GameObject iconContainer;//图标容器
	//存储物品列表
	public static List<Makeup> makeupList = new List<Makeup>();//物品信息列表
	//存储物品图标
	public static List<GameObject> makeupIconList = new List<GameObject>();

	//动态实例化物品图标
	public static void InstantiateIcon(GameObject makeupGameObject) {
		icon = makeupGameObject.transform.FindChild("ScrollRect/IconContainer/Icon").gameObject;
		iconContainer = makeupGameObject.transform.FindChild("ScrollRect/IconContainer").gameObject;
		
		Debug.Log("makeupList" + makeupList.Count);
		
		for (int i = 0; i < makeupList.Count; i++) {
			// Each clone is appended to makeupIconList and never removed here, so a second call
			// adds a further full set of icons.
			GameObject temIcon = Instantiate(icon);
			temIcon.SetActive(true);
			temIcon.transform.SetParent(iconContainer.transform);
			temIcon.GetComponent<RectTransform>().localEulerAngles = new Vector3(0f, 0f, 0f);
			temIcon.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
			
			Image icontemp = temIcon.GetComponent<Image>();
			string assetStr = "Icon/" + makeupList[i].icon;
			icontemp.sprite = Resources.Load(assetStr, typeof (Sprite)) as Sprite;

			Text tempText = temIcon.transform.FindChild("Text").GetComponent<Text>();
			tempText.text = makeupList[i].name;

			MakeupIcon tempMakeupIcon = temIcon.GetComponent<MakeupIcon>();
			tempMakeupIcon.makeupNo = makeupList[i].no;
			makeupIconList.Add(temIcon);
		}
	}
}
