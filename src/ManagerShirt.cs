/*
 * Builds the shirt icon list. For each entry in the static shirtList, InstantiateIcon clones a
 * template icon into the container, sets its sprite and caption, and stores the entry's number on
 * the clone's ShirtIcon. The clones are kept in shirtIconList, where ShirtIcon later matches them
 * by sprite name.
 */
using System.Collections.Generic;
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Shirt;
using UnityEngine;
using UnityEngine.UI;

public class ManagerShirt : MonoBehaviour {
	public static GameObject icon;//图标
	public static GameObject iconContainer;//图标容器
	//存储物品列表
	public static List<Shirt> shirtList = new List<Shirt>();//物品信息列表
	//存储物品图标
	public static List<GameObject> shirtIconList = new List<GameObject>();

	//动态实例化物品图标
	public static void InstantiateIcon(GameObject shirtGameObject) {
		icon = shirtGameObject.transform.FindChild("ScrollRect/IconContainer/Icon").gameObject;
		iconContainer = shirtGameObject.transform.FindChild("ScrollRect/IconContainer").gameObject;
		
		Debug.Log("shirtList" + shirtList.Count);
		
		for (int i = 0; i < shirtList.Count; i++) {
			GameObject temIcon = Instantiate(icon);
			temIcon.SetActive(true);
			temIcon.transform.SetParent(iconContainer.transform);
			temIcon.GetComponent<RectTransform>().localEulerAngles = new Vector3(0f, 0f, 0f);
			temIcon.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
			
			Image icontemp = temIcon.GetComponent<Image>();
			string assetStr = "Icon/" + shirtList[i].icon;
			// The sprite path is Icon/ followed by the entry's icon field; when no sprite exists
			// at that path, Resources.Load returns null and the clone gets no sprite.
			icontemp.sprite = Resources.Load(assetStr, typeof (Sprite)) as Sprite;

			Text tempText = temIcon.transform.FindChild("Text").GetComponent<Text>();
			tempText.text = shirtList[i].name;

			ShirtIcon tempShirtIcon = temIcon.GetComponent<ShirtIcon>();
			tempShirtIcon.shirtNo = shirtList[i].no;
			// The list is only appended to, so each further call adds another copy of every icon.
			shirtIconList.Add(temIcon);
		}
	}
}
