/*
 * Holds one shirt item's fields, read by ManagerShirt to build icons and by ShirtIcon to match
 * models.
 */
using UnityEngine;

namespace Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Shirt {
	public class Shirt {
		public int no = 0;
		public int isAnim = 0;
		public string name = string.Empty;
		public string sort = string.Empty;
		public string icon = string.Empty;
		public string resource = string.Empty;
	}
}
