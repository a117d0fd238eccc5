/*
 * Holds one shoes item's fields, read by ManagerShoes to build icons and by ShoesIcon to match
 * models.
 */
using UnityEngine;

namespace Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Shoes {
	public class Shoes {
		public int no = 0;
		public int isAnim = 0;
		public string name = string.Empty;
		public string sort = string.Empty;
		public string icon = string.Empty;
		public string resource = string.Empty;
	}
}
