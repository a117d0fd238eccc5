/*
 * Builds the necklace icon list. For each entry in the static necklaceList, InstantiateIcon clones
 * a template icon into the container, sets its sprite and caption, and stores the entry's number
 * on the clone's NecklaceIcon. The clones go into necklaceIconList, which NecklaceIcon later
 * searches by sprite name.
 */
using System.Collections.Generic;
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Necklace;
using UnityEngine;
using UnityEngine.UI;

public class ManagerNecklace : MonoBehaviour {
	public static GameObject icon;//图标
	public static GameObject iconContainer;//图标容器
	//存储物品列表
	public static List<Necklace> necklaceList = new List<Necklace>();//物品信息列表
	//存储物品图标
	public static List<GameObject> necklaceIconList = new List<GameObject>();

	//动态实例化物品图标
	public static void InstantiateIcon(GameObject necklaceGameObject) {
		icon = necklaceGameObject.transform.FindChild("ScrollRect/IconContainer/Icon").gameObject;
		iconContainer = necklaceGameObject.transform.FindChild("ScrollRect/IconContainer").gameObject;
		
		Debug.Log("necklaceList" + necklaceList.Count);
		
		for (int i = 0; i < necklaceList.Count; i++) {
			GameObject temIcon = Instantiate(icon);
			temIcon.SetActive(true);
			// SetParent keeps the world transform by default, so the local rotation and scale are
			// reset to identity afterwards to fit the container.
			temIcon.transform.SetParent(iconContainer.transform);
			temIcon.GetComponent<RectTransform>().localEulerAngles = new Vector3(0f, 0f, 0f);
			temIcon.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
			
			Image icontemp = temIcon.GetComponent<Image>();
			string assetStr = "Icon/" + necklaceList[i].icon;
			icontemp.sprite = Resources.Load(assetStr, typeof (Sprite)) as Sprite;

			Text tempText = temIcon.transform.FindChild("Text").GetComponent<Text>();
			tempText.text = necklaceList[i].name;

			NecklaceIcon tempNecklaceIcon = temIcon.GetComponent<NecklaceIcon>();
			tempNecklaceIcon.necklaceNo = necklaceList[i].no;
			// The list is only appended to, so calling InstantiateIcon again adds a second set of
			// icons.
			necklaceIconList.Add(temIcon);
		}
	}
}
