/*
 * Holds one necklace item's fields, read by ManagerNecklace to build icons and by NecklaceIcon to
 * match models.
 */
using UnityEngine;

namespace Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Necklace {
	public class Necklace {
		public int no = 0;
		public int isAnim = 0;
		public string name = string.Empty;
		public string sort = string.Empty;
		public string icon = string.Empty;
		public string resource = string.Empty;
	}
}
