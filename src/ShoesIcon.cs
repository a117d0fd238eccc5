/*
 * Handles the toggle of one shoes icon. When its Toggle changes, it shows or hides the matching
 * shoes model on ManagerPlayer and the marker on the matching icon. Items are found by number in
 * ManagerShoes.shoesList, models by GameObject name against resource, and icons by sprite name
 * against icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShoesIcon : MonoBehaviour {
	public int shoesNo = 0;
	public ManagerPlayer managerPlayer;
	private Toggle toggle;

	// Use this for initialization
	private void Start () {
		toggle = GetComponent<Toggle>();
		toggle.onValueChanged.AddListener(OnToggleValueChanged);
	}

	private void OnToggleValueChanged(bool arg0) {
		ChangeShoes(shoesNo);
		UpdateIconState(shoesNo);
	}

	//更改服装
	public void ChangeShoes(int matchNo) {
		for (int i = 0; i < ManagerShoes.shoesList.Count; i++) {
			if (ManagerShoes.shoesList[i].no == matchNo) {
				for (int j = 0; j < managerPlayer.shoesList.Count; j++) {
					// When several entries share a number, each one is processed in turn, and the
					// last pass decides which models end up active.
					if (ManagerShoes.shoesList[i].resource == managerPlayer.shoesList[j].name) {
						if (toggle.isOn) {
							managerPlayer.shoesList[j].SetActive(true);
						}
						else {
							managerPlayer.shoesList[j].SetActive(false);
						}
					}
					else {
						// Models whose name differs from the resource are always hidden, so only
						// models with that name can stay active.
						managerPlayer.shoesList[j].SetActive(false);
					}
				}
			}
		}
	}

	private void UpdateIconState(int matchNo) {
		for (int i = 0; i < ManagerShoes.shoesList.Count; i++) {
			if (ManagerShoes.shoesList[i].no == matchNo) {
				for (int j = 0; j < ManagerShoes.shoesIconList.Count; j++) {
					if (ManagerShoes.shoesList[i].icon ==
					    ManagerShoes.shoesIconList[j].GetComponent<Image>().sprite.name) {
						if (toggle.isOn) {
							ManagerShoes.shoesIconList[j].transform.FindChild("Image").gameObject.SetActive(true);
						}
						else {
							ManagerShoes.shoesIconList[j].transform.FindChild("Image").gameObject.SetActive(false);
						}
					}
					else {
						ManagerShoes.shoesIconList[j].transform.FindChild("Image").gameObject.SetActive(false);
					}
				}
			}
		}
	}
}
