/*
 * Handles the toggle of one necklace icon. When its Toggle changes, it shows or hides the matching
 * necklace model on ManagerPlayer and the marker on the matching icon. Items are found by number
 * in ManagerNecklace.necklaceList, models by GameObject name against resource, and icons by sprite
 * name against icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class NecklaceIcon : MonoBehaviour {
	public int necklaceNo = 0;
	public ManagerPlayer managerPlayer;
	private Toggle toggle;

	// Use this for initialization
	private void Start () {
		toggle = GetComponent<Toggle>();
		toggle.onValueChanged.AddListener(OnToggleValueChanged);
	}

	private void OnToggleValueChanged(bool arg0) {
		// The event argument is not used; both methods read toggle.isOn, and the model change runs
		// before the marker update.
		ChangeNecklace(necklaceNo);
		UpdateIconState(necklaceNo);
	}

	//更改服装
	public void ChangeNecklace(int matchNo) {
		for (int i = 0; i < ManagerNecklace.necklaceList.Count; i++) {
			if (ManagerNecklace.necklaceList[i].no == matchNo) {
				for (int j = 0; j < managerPlayer.necklaceList.Count; j++) {
					// Example: with resource N2 and models N1, N2 and N3, only N2 is active when
					// the toggle is on, and all three are hidden when it is off.
					if (ManagerNecklace.necklaceList[i].resource == managerPlayer.necklaceList[j].name) {
						if (toggle.isOn) {
							managerPlayer.necklaceList[j].SetActive(true);
						}
						else {
							managerPlayer.necklaceList[j].SetActive(false);
						}
					}
					else {
						managerPlayer.necklaceList[j].SetActive(false);
					}
				}
			}
		}
	}

	private void UpdateIconState(int matchNo) {
		for (int i = 0; i < ManagerNecklace.necklaceList.Count; i++) {
			if (ManagerNecklace.necklaceList[i].no == matchNo) {
				for (int j = 0; j < ManagerNecklace.necklaceIconList.Count; j++) {
					if (ManagerNecklace.necklaceList[i].icon ==
					    ManagerNecklace.necklaceIconList[j].GetComponent<Image>().sprite.name) {
						if (toggle.isOn) {
							ManagerNecklace.necklaceIconList[j].transform.FindChild("Image").gameObject.SetActive(true);
						}
						else {
							ManagerNecklace.necklaceIconList[j].transform.FindChild("Image").gameObject.SetActive(false);
						}
					}
					else {
						// Markers on every other icon are cleared, so only icons whose sprite name
						// equals the item's icon can keep one.
						ManagerNecklace.necklaceIconList[j].transform.FindChild("Image").gameObject.SetActive(false);
					}
				}
			}
		}
	}
}
