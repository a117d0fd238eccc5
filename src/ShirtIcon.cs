/*
 * Handles the toggle of one shirt icon. When its Toggle changes, it shows or hides the matching
 * shirt model on ManagerPlayer, updates the icon markers, and then switches between the underwear
 * pieces and the pajamas based on what is worn. Models are matched by resource against the model's
 * name, and icons by icon against the sprite's name.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShirtIcon : MonoBehaviour {
	public int shirtNo = 0;
	public ManagerPlayer managerPlayer;
	private Toggle toggle;

	// Use this for initialization
	private void Start () {
		toggle = GetComponent<Toggle>();
		toggle.onValueChanged.AddListener(OnToggleValueChanged);
	}

	private void OnToggleValueChanged(bool arg0) {
		// The event argument is not used; both calls read toggle.isOn, with the model change
		// first.
		ChangeShirt(shirtNo);
		UpdateIconState(shirtNo);
	}

	//更改服装
	public void ChangeShirt(int matchNo) {
		for (int i = 0; i < ManagerShirt.shirtList.Count; i++) {
			if (ManagerShirt.shirtList[i].no == matchNo) {
				for (int j = 0; j < managerPlayer.shirtList.Count; j++) {
					if (ManagerShirt.shirtList[i].resource == managerPlayer.shirtList[j].name) {
						if (toggle.isOn) {
							managerPlayer.shirtList[j].SetActive(true);
						}
						else {
							managerPlayer.shirtList[j].SetActive(false);
						}
					}
					else {
						managerPlayer.shirtList[j].SetActive(false);
					}
				}
			}
		}

		// basic stays true only when no coat, shirt or bottoms model is active, and it is computed
		// after the shirt change so that the new state counts.
		bool basic = true;
		for (int i = 0; i < managerPlayer.coatList.Count; i++) {
			if (managerPlayer.coatList[i].activeSelf) {
				basic = false;
			}
		}
		
		for (int i = 0; i < managerPlayer.shirtList.Count; i++) {
			if (managerPlayer.shirtList[i].activeSelf) {
				basic = false;
			}
		}

		for (int i = 0; i < managerPlayer.bottomsList.Count; i++) {
			if (managerPlayer.bottomsList[i].activeSelf) {
				basic = false;
			}
		}
		// Example: turning off the only worn shirt while no coat or bottoms are active hides the
		// bra and briefs and shows the pajamas; any active piece reverses this.
		if (basic) {
			managerPlayer.bra.SetActive(false);
			managerPlayer.briefs.SetActive(false);
			managerPlayer.pajamas.SetActive(true);
		}
		else {
			managerPlayer.bra.SetActive(true);
			managerPlayer.briefs.SetActive(true);
			managerPlayer.pajamas.SetActive(false);
		}
	}

	private void UpdateIconState(int matchNo) {
		for (int i = 0; i < ManagerShirt.shirtList.Count; i++) {
			if (ManagerShirt.shirtList[i].no == matchNo) {
				for (int j = 0; j < ManagerShirt.shirtIconList.Count; j++) {
					if (ManagerShirt.shirtList[i].icon == ManagerShirt.shirtIconList[j].GetComponent<Image>().sprite.name) {
						if (toggle.isOn) {
							ManagerShirt.shirtIconList[j].transform.FindChild("Image").gameObject.SetActive(true);
						}
						else {
							ManagerShirt.shirtIconList[j].transform.FindChild("Image").gameObject.SetActive(false);
						}
					}
					else {
						// Markers on every other icon are cleared, so only icons whose sprite name
						// equals the item's icon can keep one.
						ManagerShirt.shirtIconList[j].transform.FindChild("Image").gameObject.SetActive(false);
					}
				}
			}
		}
	}
}
