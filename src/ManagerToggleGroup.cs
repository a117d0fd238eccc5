/*
 * Builds the wardrobe catalogue at startup: Start parses the MatchTable resource with LitJson,
 * turns each record into a typed item chosen by its Sort field, and appends it to the static list
 * of the matching category manager. The ten category child objects are found by name. Once all
 * records are read, each manager's InstantiateIcon is given its category object. The lists are
 * cleared before parsing, so they hold only the records from this load, in file order.
 */
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Bottoms;
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Coat;
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Handheld;
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Hat;
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Makeup;
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Necklace;
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Shirt;
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Shoes;
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Socks;
using Assets.Scripts.PanelMatch.TenKinds;
using LitJson;
using UnityEngine;

/// <summary>
/// Must sit on the object that directly holds the Hair, Makeup, Coat, Shirt, Bottoms, Socks, Shoes,
/// Hat, Necklace and Handheld children.
/// </summary>
public class ManagerToggleGroup : MonoBehaviour {

    /// <summary>
    /// Public, yet Start overwrites each one with a child found by name, so values set in the
    /// Inspector are replaced.
    /// </summary>
    public GameObject hairGameObject;
    public GameObject makeupGameObject;
    public GameObject coatGameObject;
    public GameObject shirtGameObject;
    public GameObject bottomsGameObject;
    public GameObject socksGameObject;
    public GameObject shoesGameObject;
    public GameObject hatGameObject;
    public GameObject necklaceGameObject;
    public GameObject handheldGameObject;

    // Use this for initialization
    void Start () {

        // Resources.Load returns the TextAsset, whose ToString is its text; if MatchTable is
        // absent the load yields null and Start throws here. The root is then iterated as a
        // collection of records, each an object with at least a Sort key.
        JsonData json = JsonMapper.ToObject(Resources.Load("MatchTable").ToString());

        // A missing child name makes FindChild return null, and the .gameObject access then
        // throws.
        hairGameObject = transform.FindChild("Hair").gameObject;
        makeupGameObject = transform.FindChild("Makeup").gameObject;
        coatGameObject = transform.FindChild("Coat").gameObject;
        shirtGameObject = transform.FindChild("Shirt").gameObject;
        bottomsGameObject = transform.FindChild("Bottoms").gameObject;
        socksGameObject = transform.FindChild("Socks").gameObject;
        shoesGameObject = transform.FindChild("Shoes").gameObject;
        hatGameObject = transform.FindChild("Hat").gameObject;
        necklaceGameObject = transform.FindChild("Necklace").gameObject;
        handheldGameObject = transform.FindChild("Handheld").gameObject;

        // The lists are static, so a second load in the same session starts them empty again.
        ManagerHair.hairList.Clear();
        // The icon lists are emptied along with the item lists, so nothing from an earlier load
        // remains before InstantiateIcon runs.
        ManagerHair.hairIconList.Clear();
        ManagerMakeup.makeupList.Clear();
        ManagerMakeup.makeupIconList.Clear();
        ManagerCoat.coatList.Clear();
        ManagerCoat.coatIconList.Clear();
        ManagerShirt.shirtList.Clear();
        ManagerShirt.shirtIconList.Clear();
        ManagerBottoms.bottomsList.Clear();
        ManagerBottoms.bottomsIconList.Clear();
        ManagerSocks.socksList.Clear();
        ManagerSocks.socksIconList.Clear();
        ManagerShoes.shoesList.Clear();
        ManagerShoes.shoesIconList.Clear();
        ManagerHat.hatList.Clear();
        ManagerHat.hatIconList.Clear();
        ManagerNecklace.necklaceList.Clear();
        ManagerNecklace.necklaceIconList.Clear();
        ManagerHandheld.handheldList.Clear();
        ManagerHandheld.handheldIconList.Clear();

        // Records are handled one at a time. Each branch reads only the keys its category uses, so
        // extra keys on a record are ignored.
        foreach (JsonData item in json)
        {
            // Sort picks the category; a value that matches no branch below drops the record
            // without error.
            JsonData sort = item["Sort"];
            // The comparisons below are exact and case-sensitive, so "hair" would not match
            // "Hair".
            string sortString = sort.ToString();

            // Hair records carry Bang, HairBefore and HairBehind instead of the single Resource
            // key the other categories read.
            if (sortString == "Hair")
            {
                Hair tempHair = new Hair();

                JsonData no = item["No"];
                JsonData name = item["Name"];
                JsonData icon = item["Icon"];
                JsonData isAnim = item["isAnim"];
                JsonData bang = item["Bang"];
                JsonData hairBefore = item["HairBefore"];
                JsonData hairBehind = item["HairBehind"];

                // int.Parse accepts both a JSON number and a numeric string here, since
                // JsonData.ToString yields the digits either way. Any other text throws a
                // FormatException and stops Start before any icons are built.
                int noInt = int.Parse(no.ToString());
                string nameString = name.ToString();
                string iconString = icon.ToString();
                // isAnim goes through the same int.Parse, so it must be an integer in the table; a
                // JSON true or false becomes "True" or "False" and fails to parse.
                int isAnimInt = int.Parse(isAnim.ToString());
                string bangString = bang.ToString();
                string hairBeforeString = hairBefore.ToString();
                string  hairBehindString = hairBehind.ToString();

                tempHair.no = noInt;
                tempHair.name = nameString;
                tempHair.sort = sortString;
                tempHair.icon = iconString;
                tempHair.isAnim = isAnimInt;
                tempHair.bang = bangString;
                tempHair.hairBefore = hairBeforeString;
                tempHair.hairBehind = hairBehindString;

                // Appended in file order; nothing here compares No values, so two records with the
                // same number are both added.
                ManagerHair.hairList.Add(tempHair);
            }
            else if(sortString== "FaceWings")
            {
                // Records sorted as FaceWings become Makeup items, and their sort field keeps the
                // text FaceWings, not Makeup.
                Makeup tempMakeup = new Makeup();

                JsonData no = item["No"];
                JsonData name = item["Name"];
                JsonData icon = item["Icon"];
                JsonData isAnim = item["isAnim"];
                // From here on, every category reads No, Name, Icon, isAnim and Resource, in
                // addition to Sort.
                JsonData resource = item["Resource"];

                int noInt = int.Parse(no.ToString());
                string nameString = name.ToString();
                string iconString = icon.ToString();
                int isAnimInt = int.Parse(isAnim.ToString());
                string resourceString = resource.ToString();

                tempMakeup.no = noInt;
                tempMakeup.name = nameString;
                tempMakeup.sort = sortString;
                tempMakeup.icon = iconString;
                tempMakeup.isAnim = isAnimInt;
                tempMakeup.resource = resourceString;

                ManagerMakeup.makeupList.Add(tempMakeup);
            }
            else if (sortString == "Coat")
            {
                Coat tempCoat = new Coat();

                JsonData no = item["No"];
                JsonData name = item["Name"];
                JsonData icon = item["Icon"];
                JsonData isAnim = item["isAnim"];
                JsonData resource = item["Resource"];

                // Example: a record with Sort "Coat" and No 3 yields a Coat with no = 3 and sort =
                // "Coat", added at the end of ManagerCoat.coatList.
                int noInt = int.Parse(no.ToString());
                string nameString = name.ToString();
                string iconString = icon.ToString();
                int isAnimInt = int.Parse(isAnim.ToString());
                string resourceString = resource.ToString();

                tempCoat.no = noInt;
                tempCoat.name = nameString;
                tempCoat.sort = sortString;
                tempCoat.icon = iconString;
                tempCoat.isAnim = isAnimInt;
                tempCoat.resource = resourceString;

                ManagerCoat.coatList.Add(tempCoat);
            }
            else if (sortString == "Shirt")
            {
                // The Shirt, Bottoms, Socks, Shoes, Hat, Necklace and Handheld branches repeat the
                // Coat steps, each with its own item type and static list.
                Shirt tempShirt = new Shirt();

                JsonData no = item["No"];
                JsonData name = item["Name"];
                JsonData icon = item["Icon"];
                JsonData isAnim = item["isAnim"];
                JsonData resource = item["Resource"];

                int noInt = int.Parse(no.ToString());
                string nameString = name.ToString();
                string iconString = icon.ToString();
                int isAnimInt = int.Parse(isAnim.ToString());
                string resourceString = resource.ToString();

                tempShirt.no = noInt;
                tempShirt.name = nameString;
                tempShirt.sort = sortString;
                tempShirt.icon = iconString;
                tempShirt.isAnim = isAnimInt;
                tempShirt.resource = resourceString;

                // A new object is made for every record, so no two list entries share an instance.
                ManagerShirt.shirtList.Add(tempShirt);
            }
            else if (sortString == "Bottoms")
            {
                Bottoms tempBottoms = new Bottoms();

                JsonData no = item["No"];
                JsonData name = item["Name"];
                JsonData icon = item["Icon"];
                JsonData isAnim = item["isAnim"];
                JsonData resource = item["Resource"];

                int noInt = int.Parse(no.ToString());
                string nameString = name.ToString();
                string iconString = icon.ToString();
                int isAnimInt = int.Parse(isAnim.ToString());
                string resourceString = resource.ToString();

                tempBottoms.no = noInt;
                tempBottoms.name = nameString;
                tempBottoms.sort = sortString;
                tempBottoms.icon = iconString;
                tempBottoms.isAnim = isAnimInt;
                tempBottoms.resource = resourceString;

                ManagerBottoms.bottomsList.Add(tempBottoms);
            }
            else if (sortString == "Socks")
            {
                Socks tempSocks = new Socks();

                JsonData no = item["No"];
                JsonData name = item["Name"];
                JsonData icon = item["Icon"];
                JsonData isAnim = item["isAnim"];
                JsonData resource = item["Resource"];

                int noInt = int.Parse(no.ToString());
                string nameString = name.ToString();
                string iconString = icon.ToString();
                int isAnimInt = int.Parse(isAnim.ToString());
                string resourceString = resource.ToString();

                tempSocks.no = noInt;
                tempSocks.name = nameString;
                tempSocks.sort = sortString;
                tempSocks.icon = iconString;
                tempSocks.isAnim = isAnimInt;
                tempSocks.resource = resourceString;

                // A record is added only after all of its fields have parsed, so a bad value never
                // leaves a half-filled item in the list.
                ManagerSocks.socksList.Add(tempSocks);
            }
            else if (sortString == "Shoes")
            {
                Shoes tempShoes = new Shoes();

                JsonData no = item["No"];
                JsonData name = item["Name"];
                JsonData icon = item["Icon"];
                JsonData isAnim = item["isAnim"];
                JsonData resource = item["Resource"];

                int noInt = int.Parse(no.ToString());
                string nameString = name.ToString();
                string iconString = icon.ToString();
                int isAnimInt = int.Parse(isAnim.ToString());
                string resourceString = resource.ToString();

                tempShoes.no = noInt;
                tempShoes.name = nameString;
                tempShoes.sort = sortString;
                tempShoes.icon = iconString;
                tempShoes.isAnim = isAnimInt;
                tempShoes.resource = resourceString;

                ManagerShoes.shoesList.Add(tempShoes);
            }
            else if (sortString == "Hat")
            {
                Hat tempHat = new Hat();

                JsonData no = item["No"];
                JsonData name = item["Name"];
                JsonData icon = item["Icon"];
                JsonData isAnim = item["isAnim"];
                JsonData resource = item["Resource"];

                int noInt = int.Parse(no.ToString());
                string nameString = name.ToString();
                string iconString = icon.ToString();
                int isAnimInt = int.Parse(isAnim.ToString());
                string resourceString = resource.ToString();

                tempHat.no = noInt;
                tempHat.name = nameString;
                tempHat.sort = sortString;
                tempHat.icon = iconString;
                tempHat.isAnim = isAnimInt;
                tempHat.resource = resourceString;

                ManagerHat.hatList.Add(tempHat);
            }
            else if (sortString == "Necklace")
            {
                Necklace tempNecklace = new Necklace();

                JsonData no = item["No"];
                JsonData name = item["Name"];
                JsonData icon = item["Icon"];
                JsonData isAnim = item["isAnim"];
                JsonData resource = item["Resource"];

                int noInt = int.Parse(no.ToString());
                string nameString = name.ToString();
                string iconString = icon.ToString();
                int isAnimInt = int.Parse(isAnim.ToString());
                string resourceString = resource.ToString();

                tempNecklace.no = noInt;
                tempNecklace.name = nameString;
                tempNecklace.sort = sortString;
                tempNecklace.icon = iconString;
                tempNecklace.isAnim = isAnimInt;
                tempNecklace.resource = resourceString;

                ManagerNecklace.necklaceList.Add(tempNecklace);
            }
            else if (sortString == "Handheld")
            {
                // Handheld is the last recognized Sort; any record that reaches past this test is
                // skipped.
                Handheld tempHandheld = new Handheld();

                JsonData no = item["No"];
                JsonData name = item["Name"];
                JsonData icon = item["Icon"];
                JsonData isAnim = item["isAnim"];
                JsonData resource = item["Resource"];

                int noInt = int.Parse(no.ToString());
                string nameString = name.ToString();
                string iconString = icon.ToString();
                int isAnimInt = int.Parse(isAnim.ToString());
                string resourceString = resource.ToString();

                tempHandheld.no = noInt;
                tempHandheld.name = nameString;
                tempHandheld.sort = sortString;
                tempHandheld.icon = iconString;
                tempHandheld.isAnim = isAnimInt;
                tempHandheld.resource = resourceString;

                ManagerHandheld.handheldList.Add(tempHandheld);
            }
        }
        // Icons are built only after the whole table has been read, so every category list is
        // complete by the time its InstantiateIcon runs. The calls follow the same category order
        // used when finding the children.
        ManagerHair.InstantiateIcon(hairGameObject);
        ManagerMakeup.InstantiateIcon(makeupGameObject);
        ManagerCoat.InstantiateIcon(coatGameObject);
        ManagerShirt.InstantiateIcon(shirtGameObject);
        ManagerBottoms.InstantiateIcon(bottomsGameObject);
        ManagerSocks.InstantiateIcon(socksGameObject);
        ManagerShoes.InstantiateIcon(shoesGameObject);
        ManagerHat.InstantiateIcon(hatGameObject);
        ManagerNecklace.InstantiateIcon(necklaceGameObject);
        ManagerHandheld.InstantiateIcon(handheldGameObject);
    }
}
