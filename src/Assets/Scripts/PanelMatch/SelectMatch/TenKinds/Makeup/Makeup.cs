/*
 * Plain data record for one makeup item, made of public fields for a number, a label, an icon name
 * and a resource name.
 */
namespace Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Makeup
{
    public  class Makeup
    {
        public int no;
        public string name = string.Empty;
        public string sort = string.Empty;
        public string icon = string.Empty;
        public string resource = string.Empty;
        public int isAnim;
    }
}
