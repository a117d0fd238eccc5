/*
 * Handles the toggle of one socks icon. When its Toggle changes, it shows or hides the matching
 * socks model on ManagerPlayer and the marker on the matching icon. Items are found by number in
 * ManagerSocks.socksList, models by GameObject name against resource, and icons by sprite name
 * against icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class SocksIcon : MonoBehaviour {
	public int socksNo = 0;
	public ManagerPlayer managerPlayer;
	private Toggle toggle;

	// Use this for initialization
	private void Start () {
		toggle = GetComponent<Toggle>();
		toggle.onValueChanged.AddListener(OnToggleValueChanged);
	}

	private void OnToggleValueChanged(bool arg0) {
		// The event argument is not used; both calls read toggle.isOn, and turning the toggle off
		// hides every socks model and every marker.
		ChangeSocks(socksNo);
		UpdateIconState(socksNo);
	}

	//更改服装
	public void ChangeSocks(int matchNo) {
		for (int i = 0; i < ManagerSocks.socksList.Count; i++) {
			if (ManagerSocks.socksList[i].no == matchNo) {
				for (int j = 0; j < managerPlayer.socksList.Count; j++) {
					if (ManagerSocks.socksList[i].resource == managerPlayer.socksList[j].name) {
						if (toggle.isOn) {
							managerPlayer.socksList[j].SetActive(true);
						}
						else {
							managerPlayer.socksList[j].SetActive(false);
						}
					}
					else {
						managerPlayer.socksList[j].SetActive(false);
					}
				}
			}
		}
	}

	private void UpdateIconState(int matchNo) {
		for (int i = 0; i < ManagerSocks.socksList.Count; i++) {
			if (ManagerSocks.socksList[i].no == matchNo) {
				for (int j = 0; j < ManagerSocks.socksIconList.Count; j++) {
					if (ManagerSocks.socksList[i].icon ==
					    ManagerSocks.socksIconList[j].GetComponent<Image>().sprite.name) {
						if (toggle.isOn) {
							ManagerSocks.socksIconList[j].transform.FindChild("Image").gameObject.SetActive(true);
						}
						else {
							ManagerSocks.socksIconList[j].transform.FindChild("Image").gameObject.SetActive(false);
						}
					}
					else {
						// Markers on every other icon are cleared, so only icons whose sprite name
						// equals the item's icon can keep one.
						ManagerSocks.socksIconList[j].transform.FindChild("Image").gameObject.SetActive(false);
					}
				}
			}
		}
	}
}
