/*
 * Plain data record for one bottoms item: its number, label, icon sprite name and the player
 * object name it selects.
 */
namespace Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Bottoms
{
    public  class Bottoms
    {
        public int no;
        public string name = string.Empty;
        public string sort = string.Empty;
        public string icon = string.Empty;
        public string resource = string.Empty;
        public int isAnim;
    }
}
