/*
 * Builds the socks icon list. For each entry in the static socksList, InstantiateIcon clones a
 * template icon into the container, sets its sprite and caption, and stores the entry's number on
 * the clone's SocksIcon. The clones are kept in socksIconList, which SocksIcon walks when it
 * updates the markers.
 */
using System.Collections.Generic;
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Socks;
using UnityEngine;
using UnityEngine.UI;

public class ManagerSocks : MonoBehaviour {
	public static GameObject icon;//图标
	public static GameObject iconContainer;//图标容器
	//存储物品列表
	public static List<Socks> socksList = new List<Socks>();//物品信息列表
	//存储物品图标
	public static List<GameObject> socksIconList = new List<GameObject>();

	//动态实例化物品图标
	public static void InstantiateIcon(GameObject socksGameObject) {
		icon = socksGameObject.transform.FindChild("ScrollRect/IconContainer/Icon").gameObject;
		iconContainer = socksGameObject.transform.FindChild("ScrollRect/IconContainer").gameObject;
		
		Debug.Log("socksList" + socksList.Count);
		
		// An empty socksList creates no clones, although the template and container lookups above
		// still run.
		for (int i = 0; i < socksList.Count; i++) {
			GameObject temIcon = Instantiate(icon);
			temIcon.SetActive(true);
			temIcon.transform.SetParent(iconContainer.transform);
			temIcon.GetComponent<RectTransform>().localEulerAngles = new Vector3(0f, 0f, 0f);
			temIcon.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
			
			Image icontemp = temIcon.GetComponent<Image>();
			string assetStr = "Icon/" + socksList[i].icon;
			icontemp.sprite = Resources.Load(assetStr, typeof (Sprite)) as Sprite;

			Text tempText = temIcon.transform.FindChild("Text").GetComponent<Text>();
			tempText.text = socksList[i].name;

			SocksIcon tempSocksIcon = temIcon.GetComponent<SocksIcon>();
			tempSocksIcon.socksNo = socksList[i].no;
			// The list is only appended to, so each further call adds another copy of every icon.
			socksIconList.Add(temIcon);
		}
	}
}
