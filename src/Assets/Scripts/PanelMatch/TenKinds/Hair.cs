/*
 * Plain data record for one hairstyle; it names three player objects, bang, hairBefore and
 * hairBehind, which HairIcon switches together as one choice.
 */
namespace Assets.Scripts.PanelMatch.TenKinds
{
    public  class Hair
    {
        public int no;
        public string name = string.Empty;
        public string sort = string.Empty;
        public string icon = string.Empty;
        public string bang = string.Empty;
        public string hairBefore = string.Empty;
        public string hairBehind = string.Empty;
        public int isAnim;
    }
}
