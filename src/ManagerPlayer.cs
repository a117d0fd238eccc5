/*
 * Holds the dress-up pieces of the character and grades the current outfit for the selected
 * chapter. StartGrade counts active pieces whose names appear in that chapter's name list, maps
 * the count to 0–3 stars through per-chapter thresholds, and passes the result to
 * ControllerGrade.PlayStarAnim. ResetMatch, called from ControllerGrade's Ok button, switches
 * every piece off and then turns on a fixed default hair set and the pajamas. Both methods read
 * selectedChapter from the ManagerMonologue on the sibling Ui002. The references they need are
 * found by path in Start, so Start must have run before either one is called.
 */
using UnityEngine;
using System.Collections.Generic;

public class ManagerPlayer : MonoBehaviour
{
    /// <summary>
    /// These four are found by path in Start rather than set in the Inspector. ResetMatch toggles
    /// bra, briefs and pajamas; hand is only looked up.
    /// </summary>
    [HideInInspector]
    public GameObject pajamas;
    [HideInInspector]
    public GameObject bra;
    [HideInInspector]
    public GameObject briefs;
    [HideInInspector]
    public GameObject hand;

    /// <summary>
    /// The lists are filled in the Inspector with one GameObject per wearable piece. StartGrade
    /// scores ten of them: bang, makeup, coat, shirt, bottoms, socks, shoes, hat, necklace and
    /// handheld. The two hair lists are not scored, but ResetMatch clears and restores them.
    /// </summary>
    public List<GameObject> bangList = new List<GameObject>();
    public List<GameObject> hairBeforeList = new List<GameObject>();
    public List<GameObject> hairBehindList = new List<GameObject>();
    public List<GameObject> makeupList = new List<GameObject>();
    public List<GameObject> coatList = new List<GameObject>();
    public List<GameObject> shirtList = new List<GameObject>();
    public List<GameObject> bottomsList = new List<GameObject>();
    public List<GameObject> socksList = new List<GameObject>();
    public List<GameObject> shoesList = new List<GameObject>();
    public List<GameObject> hatList = new List<GameObject>();
    public List<GameObject> necklaceList = new List<GameObject>();
    public List<GameObject> handheldList = new List<GameObject>();

    /// <summary>
    /// One name list per chapter, compared exactly and case-sensitively with GameObject.name. The
    /// lists hold 8 names, except chapter 4 with 7 and chapter 9 with 9. So chapter 8's top tier of
    /// 8 matches and chapter 9's of 9 need every listed name to be worn.
    /// </summary>
    private string[] starArray1 = { "w10001_Bang", "w10001_Bottoms", "w10001_Coat", "w10001_FaceWings", "w10001_Handheld", "w10001_Shirt", "w10001_Shoes", "w10001_Socks" };
    private string[] starArray2 = { "w10002_Bang", "w10002_Bottoms", "w10002_Coat", "w10002_Hat", "w10002_Handheld", "w10002_Shirt", "w10002_Shoes", "w10002_Socks" };
    private string[] starArray3 = { "w10003_Shirt", "w10003_Bottoms", "w10003_Coat", "w10003_Shoes", "w10003_Socks", "w10003_Bang", "w10003_Handheld", "w10001_FaceWings" };
    private string[] starArray4 = { "w10004_Bang", "w10004_Bottoms", "w10004_Handheld", "w10004_Hat", "w10004_Shirt", "w10004_Shoes", "w10004_Socks" };
    private string[] starArray5 = { "w10005_Bang", "w10005_Bottoms", "w10005_Handheld", "w10005_Coat", "w10005_Shirt", "w10005_Shoes", "w10005_Socks", "w10005_Hat" };
    private string[] starArray6 = { "w10006_Bang", "w10006_Bottoms", "w10006_Coat", "w10006_Hat", "w10006_Shirt", "w10006_Shoes", "w10006_Socks", "w10006_Handheld" };
    private string[] starArray7 = { "w10007_Bang", "w10007_Bottoms", "w10007_Coat", "w10007_Handheld", "w10007_Hat", "w10007_Shirt", "w10007_Shoes", "w10007_Socks" };
    private string[] starArray8 = { "w10008_Bang", "w10008_Bottoms", "w10008_Coat", "w10008_Hat", "w10008_Shirt", "w10008_Shoes", "w10008_Socks", "w10008_Handheld" };
    private string[] starArray9 = { "w10009_Bang", "w10009_Bottoms", "w10009_Coat", "w10009_Hat", "w10009_Shirt", "w10009_Shoes", "w10009_Socks", "w10009_Handheld", "w10009_FaceWings" };

    /// <summary>
    /// Kept as a field and built up across all ten scoring loops. Each threshold branch for
    /// chapters 1 to 9 sets it back to 0, so the next grade starts from zero.
    /// </summary>
    private int starMatchCount;

    private ControllerGrade controllerGrade;

    private ManagerMonologue managerMonologue;

    private void Start()
    {
        controllerGrade = transform.parent.FindChild("Ui004").GetComponent<ControllerGrade>();

        hand = transform.FindChild("ToyLayer_1/Ontology/Hand").gameObject;
        pajamas = transform.FindChild("ToyLayer_1/Ontology/Pajamas").gameObject;
        bra = transform.FindChild("ToyLayer_1/Ontology/Bra").gameObject;
        briefs = transform.FindChild("ToyLayer_1/Ontology/Underwear").gameObject;

        managerMonologue = transform.parent.FindChild("Ui002").GetComponent<ManagerMonologue>();
    }

    //価値判断開始
    public void StartGrade()
    {
        // Chapter 1's list is the default, used when selectedChapter is outside 1 to 9.
        string[] starArray = starArray1;
        if(managerMonologue.selectedChapter == 1)
        {
            starArray = starArray1;
        }else if (managerMonologue.selectedChapter == 2)
        {
            starArray = starArray2;
        }else if (managerMonologue.selectedChapter == 3)
        {
            starArray = starArray3;
        }else if (managerMonologue.selectedChapter  == 4)
        {
            starArray = starArray4;
        }else if (managerMonologue.selectedChapter == 5)
        {
            starArray = starArray5;
        }else if (managerMonologue.selectedChapter == 6)
        {
            starArray = starArray6;
        }else if (managerMonologue.selectedChapter == 7)
        {
            starArray = starArray7;
        }else if (managerMonologue.selectedChapter == 8)
        {
            starArray = starArray8;
        }else if (managerMonologue.selectedChapter == 9)
        {
            starArray = starArray9;
        }

        // For each active piece, every equal entry in starArray adds one. activeSelf checks the
        // piece's own flag, so a piece switched on under a hidden parent still counts. Example: in
        // chapter 2, with w10002_Bang, w10002_Shirt and w10002_Shoes active, the count reaches 3.
        for (int i = 0; i < bangList.Count; i++)
        {
            if (bangList[i].activeSelf == true)
            {
                for (int j = 0; j < starArray.Length; j++) {

                    if (starArray[j] == bangList[i].name)
                    {
                        starMatchCount = starMatchCount + 1;
                    }
                }
            }
        }
        // The same match-and-count step repeats for each remaining scored list; the order of the
        // lists does not change the total.
        for (int i = 0; i < makeupList.Count; i++)
        {
            if (makeupList[i].activeSelf == true)
            {
                for (int j = 0; j < starArray.Length; j++)
                {

                    if (starArray[j] == makeupList[i].name)
                    {
                        starMatchCount = starMatchCount + 1;
                    }
                }
            }
        }
        for (int i = 0; i < coatList.Count; i++)
        {
            if (coatList[i].activeSelf == true)
            {
                for (int j = 0; j < starArray.Length; j++)
                {

                    if (starArray[j] == coatList[i].name)
                    {
                        starMatchCount = starMatchCount + 1;
                    }
                }
            }
        }
        for (int i = 0; i < shirtList.Count; i++)
        {
            if (shirtList[i].activeSelf == true)
            {
                for (int j = 0; j < starArray.Length; j++)
                {

                    if (starArray[j] == shirtList[i].name)
                    {
                        starMatchCount = starMatchCount + 1;
                    }
                }
            }
        }
        for (int i = 0; i < bottomsList.Count; i++)
        {
            if (bottomsList[i].activeSelf == true)
            {
                for (int j = 0; j < starArray.Length; j++)
                {

                    if (starArray[j] == bottomsList[i].name)
                    {
                        starMatchCount = starMatchCount + 1;
                    }
                }
            }
        }
        for (int i = 0; i < socksList.Count; i++)
        {
            if (socksList[i].activeSelf == true)
            {
                for (int j = 0; j < starArray.Length; j++)
                {

                    if (starArray[j] == socksList[i].name)
                    {
                        starMatchCount = starMatchCount + 1;
                    }
                }
            }
        }
        for (int i = 0; i < shoesList.Count; i++)
        {
            if (shoesList[i].activeSelf == true)
            {
                for (int j = 0; j < starArray.Length; j++)
                {

                    if (starArray[j] == shoesList[i].name)
                    {
                        starMatchCount = starMatchCount + 1;
                    }
                }
            }
        }
        for (int i = 0; i < hatList.Count; i++)
        {
            if (hatList[i].activeSelf == true)
            {
                for (int j = 0; j < starArray.Length; j++)
                {

                    if (starArray[j] == hatList[i].name)
                    {
                        starMatchCount = starMatchCount + 1;
                    }
                }
            }
        }
        for (int i = 0; i < necklaceList.Count; i++)
        {
            if (necklaceList[i].activeSelf == true)
            {
                for (int j = 0; j < starArray.Length; j++)
                {

                    if (starArray[j] == necklaceList[i].name)
                    {
                        starMatchCount = starMatchCount + 1;
                    }
                }
            }
        }
        for (int i = 0; i < handheldList.Count; i++)
        {
            if (handheldList[i].activeSelf == true)
            {
                for (int j = 0; j < starArray.Length; j++)
                {

                    if (starArray[j] == handheldList[i].name)
                    {
                        starMatchCount = starMatchCount + 1;
                    }
                }
            }
        }

        // Maps matches to stars as none/1/2/3. Chapter 1 uses 0, 1, 2–3 and 4 or more. Chapters 2
        // to 4 use below 2, 2, 3–4 and 5 or more, so the example count of 3 gives 2 stars. Chapter
        // 5 uses below 3, 3, 4–5 and 6 or more.
        int starCount = 0;
        if (managerMonologue.selectedChapter == 1)
        {
            if (starMatchCount == 0)
            {
                starCount = 0;
                starMatchCount = 0;
            }else if (starMatchCount == 1)
            {
                starCount = 1;
                starMatchCount = 0;
            }else if (starMatchCount >= 2 && starMatchCount < 4)
            {
                starCount = 2;
                starMatchCount = 0;
            }else if (starMatchCount>= 4)
            {
                starCount = 3;
                starMatchCount = 0;
            }
        }
        // Chapters 2, 3 and 4 share the same thresholds; each block is written out separately.
        if (managerMonologue.selectedChapter == 2)
        {
            if (starMatchCount < 2)
            {
                starCount = 0;
                starMatchCount = 0;
            }else if (starMatchCount >= 2 && starMatchCount < 3)
            {
                starCount = 1;
                starMatchCount = 0;
            }else if (starMatchCount >= 3 && starMatchCount < 5)
            {
                starCount = 2;
                starMatchCount = 0;
            }else if (starMatchCount >= 5)
            {
                starCount = 3;
                starMatchCount = 0;
            }
        }
        if (managerMonologue.selectedChapter == 3)
        {
            if (starMatchCount < 2)
            {
                starCount = 0;
                starMatchCount = 0;
            }else if (starMatchCount >= 2 && starMatchCount < 3)
            {
                starCount = 1;
                starMatchCount = 0;
            }else if (starMatchCount >= 3 && starMatchCount < 5)
            {
                starCount = 2;
                starMatchCount = 0;
            }else if (starMatchCount >= 5)
            {
                starCount = 3;
                starMatchCount = 0;
            }
        }
        if (managerMonologue.selectedChapter == 4)
        {
            if (starMatchCount < 2)
            {
                starCount = 0;
                starMatchCount = 0;
            }else if (starMatchCount >= 2 && starMatchCount < 3)
            {
                starCount = 1;
                starMatchCount = 0;
            }else if (starMatchCount >= 3 && starMatchCount < 5)
            {
                starCount = 2;
                starMatchCount = 0;
            }else if (starMatchCount >= 5)
            {
                starCount = 3;
                starMatchCount = 0;
            }
        }
        if (managerMonologue.selectedChapter == 5)
        {
            if (starMatchCount < 3)
            {
                starCount = 0;
                starMatchCount = 0;
            }else if (starMatchCount == 3)
            {
                starCount = 1;
                starMatchCount = 0;
            }else if (starMatchCount >= 4 && starMatchCount < 6)
            {
                starCount = 2;
                starMatchCount = 0;
            }else if (starMatchCount >= 6)
            {
                starCount = 3;
                starMatchCount = 0;
            }
        }
        // Chapter 6 uses below 3, 3–4, 5–6 and 7 or more. Chapter 7 uses below 4, 4, 5–6 and 7 or
        // more.
        if (managerMonologue.selectedChapter == 6)
        {
            if (starMatchCount < 3)
            {
                starCount = 0;
                starMatchCount = 0;
            }else if (starMatchCount >= 3 && starMatchCount < 5)
            {
                starCount = 1;
                starMatchCount = 0;
            }else if (starMatchCount >= 5 && starMatchCount < 7)
            {
                starCount = 2;
                starMatchCount = 0;
            }else if (starMatchCount >= 7)
            {
                starCount = 3;
                starMatchCount = 0;
            }
        }
        if (managerMonologue.selectedChapter == 7)
        {
            if (starMatchCount < 4)
            {
                starCount = 0;
                starMatchCount = 0;
            }else if (starMatchCount >= 4 && starMatchCount < 5)
            {
                starCount = 1;
                starMatchCount = 0;
            }else if (starMatchCount >= 5 && starMatchCount < 7)
            {
                starCount = 2;
                starMatchCount = 0;
            }else if (starMatchCount >= 7)
            {
                starCount = 3;
                starMatchCount = 0;
            }
        }
        // Chapter 8 uses below 4, 4–5, 6–7 and 8 or more. Chapter 9 uses below 5, 5–6, 7–8 and 9
        // or more.
        if (managerMonologue.selectedChapter == 8)
        {
            if (starMatchCount < 4)
            {
                starCount = 0;
                starMatchCount = 0;
            }else if (starMatchCount >= 4 && starMatchCount < 6)
            {
                starCount = 1;
                starMatchCount = 0;
            }else if (starMatchCount >= 6 && starMatchCount < 8)
            {
                starCount = 2;
                starMatchCount = 0;
            }else if (starMatchCount >= 8)
            {
                starCount = 3;
                starMatchCount = 0;
            }
        }
        if (managerMonologue.selectedChapter == 9)
        {
            if (starMatchCount < 5)
            {
                starCount = 0;
                starMatchCount = 0;
            }else if (starMatchCount >= 5 && starMatchCount < 7)
            {
                starCount = 1;
                starMatchCount = 0;
            }else if (starMatchCount >= 7 && starMatchCount < 9)
            {
                starCount = 2;
                starMatchCount = 0;
            }else if (starMatchCount >= 9)
            {
                starCount = 3;
                starMatchCount = 0;
            }
        }

        // starCount stays 0 when no chapter block matched. ControllerGrade both animates this
        // value and stores it for the chapter.
        controllerGrade.PlayStarAnim(starCount);
    }

    //一致選択をリセット
    public void ResetMatch()
    {
        // Every piece in all twelve lists is switched off first. The default pieces are switched
        // back on only afterwards, because turning them on first would let these loops hide them
        // again.
        for (int i = 0; i < bangList.Count; i++)
        {
            bangList[i].SetActive(false);
        }
        for (int i = 0; i < hairBeforeList.Count; i++)
        {
            hairBeforeList[i].SetActive(false);
        }
        for (int i = 0; i < hairBehindList.Count; i++)
        {
            hairBehindList[i].SetActive(false);
        }
        for (int i = 0; i < makeupList.Count; i++)
        {
            makeupList[i].SetActive(false);
        }
        for (int i = 0; i < coatList.Count; i++)
        {
            coatList[i].SetActive(false);
        }
        for (int i = 0; i < shirtList.Count; i++)
        {
            shirtList[i].SetActive(false);
        }
        for (int i = 0; i < bottomsList.Count; i++)
        {
            bottomsList[i].SetActive(false);
        }
        for (int i = 0; i < socksList.Count; i++)
        {
            socksList[i].SetActive(false);
        }
        for (int i = 0; i < shoesList.Count; i++)
        {
            shoesList[i].SetActive(false);
        }
        for (int i = 0; i < hatList.Count; i++)
        {
            hatList[i].SetActive(false);
        }
        for (int i = 0; i < necklaceList.Count; i++)
        {
            necklaceList[i].SetActive(false);
        }
        for (int i = 0; i < handheldList.Count; i++)
        {
            handheldList[i].SetActive(false);
        }

        // Any piece whose name equals the default name is switched on, so duplicates all show. If
        // no piece carries that name, that hair slot stays empty.
        for (int i = 0; i < bangList.Count; i++)
        {
            if (bangList[i].name == "w10008_Bang")
            {
                bangList[i].SetActive(true);
            }
        }
        for (int i = 0; i < hairBeforeList.Count; i++)
        {
            if (hairBeforeList[i].name == "w10008_HairBefore")
            {
                hairBeforeList[i].SetActive(true);
            }
        }
        for (int i = 0; i < hairBehindList.Count; i++)
        {
            if (hairBehindList[i].name == "w10008_HairBehind")
            {
                hairBehindList[i].SetActive(true);
            }
        }

        // The underwear is hidden and the pajamas shown, so the character returns to the same base
        // look after every reset.
        bra.SetActive(false);
        briefs.SetActive(false);

        pajamas.SetActive(true);
    }
}
