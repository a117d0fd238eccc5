/*
 * Drives a chapter-select panel for nine monologue chapters, each with a star rating of up to
 * three. Start loads the saved star counts first, then fills one text list per chapter from the
 * JSON resources Monologue01 to Monologue09, finds the sibling UI components through the parent
 * transform, wires the buttons, and ends with SetStarState. SetStarState merges each saved count
 * with its public "New" counterpart, saves the result, lights the star images and unlocks the next
 * chapter. A chapter click sets the title and map on sibling controllers, shrinks this panel away,
 * and then starts the typewriter on that chapter's first monologue line. Update refreshes the
 * total star text every frame from the nine counts.
 */
using DG.Tweening;
using LitJson;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The monologue manager.
/// </summary>
public class ManagerMonologue : MonoBehaviour {

    /// <summary>
    /// The button1.
    /// </summary>
    Button button1, button2, button3, button4, button5, button6, button7, button8, button9;

    /// <summary>
    /// The current chapter.
    /// </summary>
    [HideInInspector] public int selectedChapter;

    /// <summary>
    /// The total star count text.
    /// </summary>
    Text Starnum;

    /// <summary>
    /// The text list.
    /// </summary>
    [HideInInspector] public List<string> list01 = new List<string>();
    /// <summary>
    /// Lists 02 to 09 follow the same pattern as list01. List0N is filled only from the resource
    /// Monologue0N, and chapter button N reads list0N[0], so the numeric suffix is the chapter
    /// number. Within this class only index 0 of each list is read.
    /// </summary>
    [HideInInspector] public List<string> list02 = new List<string>();
    [HideInInspector] public List<string> list03 = new List<string>();
    [HideInInspector] public List<string> list04 = new List<string>();
    [HideInInspector] public List<string> list05 = new List<string>();
    [HideInInspector] public List<string> list06 = new List<string>();
    [HideInInspector] public List<string> list07 = new List<string>();
    [HideInInspector] public List<string> list08 = new List<string>();
    [HideInInspector] public List<string> list09 = new List<string>();

    /// <summary>
    /// The button tip.
    /// </summary>
    Button buttonTip;

    /// <summary>
    /// The exit.
    /// </summary>
    Button buttonExit;

    /// <summary>
    /// The button album.
    /// </summary>
    Button buttonAlbum;

    /// <summary>
    /// The monologue text.
    /// </summary>
    Text monologueText;

    /// <summary>
    /// The album photo.
    /// </summary>
    Transform Photo;

    /// <summary>
    /// The typewriter effect.
    /// </summary>
    TypewriterEffect typewriterEffect;

    /// <summary>
    /// The chapter star.
    /// </summary>
    GameObject GoChapter1Star1, GoChapter1Star2, GoChapter1Star3;
    /// <summary>
    /// Each chapter has three star images found under Panel/ButtonN/star. SetStarState switches
    /// them on from left to right, so StarK is visible exactly when that chapter's count is between
    /// K and 3.
    /// </summary>
    GameObject GoChapter2Star1, GoChapter2Star2, GoChapter2Star3;
    GameObject GoChapter3Star1, GoChapter3Star2, GoChapter3Star3;
    GameObject GoChapter4Star1, GoChapter4Star2, GoChapter4Star3;
    GameObject GoChapter5Star1, GoChapter5Star2, GoChapter5Star3;
    GameObject GoChapter6Star1, GoChapter6Star2, GoChapter6Star3;
    GameObject GoChapter7Star1, GoChapter7Star2, GoChapter7Star3;
    GameObject GoChapter8Star1, GoChapter8Star2, GoChapter8Star3;
    GameObject GoChapter9Star1, GoChapter9Star2, GoChapter9Star3;

    /// <summary>
    /// The chapter star count.
    /// </summary>
    int chapter1StarCount;
    /// <summary>
    /// The plain count field holds the best rating kept in PlayerPrefs, and the public New field is
    /// a candidate rating that SetStarState merges in with Mathf.Max. For a stored 2, a New of 1
    /// leaves the count at 2, while a New of 3 raises it to 3 and saves it. The count can therefore
    /// only grow. This class reads the New fields but never writes them.
    /// </summary>
    [HideInInspector] public int chapter1StarCountNew;

    /// <summary>
    /// Chapters 2 to 9 use the same pair of stored count and candidate New value as chapter 1,
    /// keyed in PlayerPrefs as chapterNStarCount.
    /// </summary>
    int chapter2StarCount;
    [HideInInspector] public int chapter2StarCountNew;

    int chapter3StarCount;
    [HideInInspector] public int chapter3StarCountNew;

    int chapter4StarCount;
    [HideInInspector] public int chapter4StarCountNew;

    int chapter5StarCount;
    [HideInInspector] public int chapter5StarCountNew;

    int chapter6StarCount;
    [HideInInspector] public int chapter6StarCountNew;

    int chapter7StarCount;
    [HideInInspector] public int chapter7StarCountNew;

    int chapter8StarCount;
    [HideInInspector] public int chapter8StarCountNew;

    int chapter9StarCount;
    [HideInInspector] public int chapter9StarCountNew;

    /// <summary>
    /// The count.
    /// </summary>
    int num;

    /// <summary>
    /// The manager match.
    /// </summary>
    ManagerMatch managerMatch;

    /// <summary>
    /// The controller grade.
    /// </summary>
    ControllerGrade controllerGrade;

    /// <summary>
    /// The controller quit.
    /// </summary>
    ControllerQuit controllerQuit;

    // Use this for initialization.
    void Start () {

        // ReadData has to run before SetStarState at the end of Start, because SetStarState
        // compares against the loaded counts and writes them back. Run in the other order, it
        // would save the candidates over the real saved progress.
        ReadData();

        // These components are looked up on siblings under the same parent. If a child path is
        // missing, FindChild returns null and the GetComponent call throws a
        // NullReferenceException, stopping the rest of Start, including the button wiring.
        managerMatch = transform.parent.FindChild("Ui003").GetComponent<ManagerMatch>();
        controllerGrade = transform.parent.FindChild("Ui004").GetComponent<ControllerGrade>();
        typewriterEffect = transform.parent.FindChild("LayerMonolog/Image/Text").GetComponent<TypewriterEffect>();
        Photo = transform.parent.FindChild("Photo").GetComponent<Transform>();

        // Resources.Load returns a TextAsset here, whose ToString yields the file text, and
        // JsonMapper parses it. If a resource name does not exist, Load returns null and the
        // ToString call throws before any list is filled.
        string jsonString01 = Resources.Load("Monologue01").ToString();
        JsonData jsonData01 = JsonMapper.ToObject(jsonString01);
        string jsonString02 = Resources.Load("Monologue02").ToString();
        JsonData jsonData02 = JsonMapper.ToObject(jsonString02);
        string jsonString03 = Resources.Load("Monologue03").ToString();
        JsonData jsonData03 = JsonMapper.ToObject(jsonString03);
        string jsonString04 = Resources.Load("Monologue04").ToString();
        JsonData jsonData04 = JsonMapper.ToObject(jsonString04);
        string jsonString05 = Resources.Load("Monologue05").ToString();
        JsonData jsonData05 = JsonMapper.ToObject(jsonString05);
        string jsonString06 = Resources.Load("Monologue06").ToString();
        JsonData jsonData06 = JsonMapper.ToObject(jsonString06);
        string jsonString07 = Resources.Load("Monologue07").ToString();
        JsonData jsonData07 = JsonMapper.ToObject(jsonString07);
        string jsonString08 = Resources.Load("Monologue08").ToString();
        JsonData jsonData08 = JsonMapper.ToObject(jsonString08);
        string jsonString09 = Resources.Load("Monologue09").ToString();
        JsonData jsonData09 = JsonMapper.ToObject(jsonString09);

        // Each monologue file is expected to be a JSON array of objects with a "Content" key. The
        // loop keeps file order, so list01[0] is the first entry of Monologue01. An element
        // without "Content" makes the indexer throw, and an empty array leaves the list empty.
        foreach (JsonData item01 in jsonData01)
        {
            string content = item01["Content"].ToString();
            list01.Add(content);
        }
        foreach (JsonData item02 in jsonData02)
        {
            string content = item02["Content"].ToString();
            list02.Add(content);
        }
        foreach (JsonData item03 in jsonData03)
        {
            string content = item03["Content"].ToString();
            list03.Add(content);
        }
        foreach (JsonData item04 in jsonData04)
        {
            string content = item04["Content"].ToString();
            list04.Add(content);
        }
        foreach (JsonData item05 in jsonData05)
        {
            string content = item05["Content"].ToString();
            list05.Add(content);
        }
        foreach (JsonData item06 in jsonData06)
        {
            string content = item06["Content"].ToString();
            list06.Add(content);
        }
        foreach (JsonData item07 in jsonData07)
        {
            string content = item07["Content"].ToString();
            list07.Add(content);
        }
        foreach (JsonData item08 in jsonData08)
        {
            string content = item08["Content"].ToString();
            list08.Add(content);
        }
        foreach (JsonData item09 in jsonData09)
        {
            string content = item09["Content"].ToString();
            list09.Add(content);
        }

        // This is the same object whose TypewriterEffect was fetched above. The chapter handlers
        // put the line into this Text and also hand the Text itself to the typewriter.
        monologueText = transform.parent.Find("LayerMonolog/Image/Text").GetComponent<Text>();

        // Each chapter button gets its own handler. Start runs once per component, so each
        // listener is added once. Chapter 1 has no lock check, while chapters 2 to 9 consult a
        // "reverse" child under their button.
        button1 = transform.FindChild("Panel/Button1").GetComponent<Button>();
        button1.onClick.AddListener(OnClickButton1);
        button2 = transform.FindChild("Panel/Button2").GetComponent<Button>();
        button2.onClick.AddListener(OnClickButton2);
        button3 = transform.FindChild("Panel/Button3").GetComponent<Button>();
        button3.onClick.AddListener(OnClickButton3);
        button4 = transform.FindChild("Panel/Button4").GetComponent<Button>();
        button4.onClick.AddListener(OnClickButton4);
        button5 = transform.FindChild("Panel/Button5").GetComponent<Button>();
        button5.onClick.AddListener(OnClickButton5);
        button6 = transform.FindChild("Panel/Button6").GetComponent<Button>();
        button6.onClick.AddListener(OnClickButton6);
        button7 = transform.FindChild("Panel/Button7").GetComponent<Button>();
        button7.onClick.AddListener(OnClickButton7);
        button8 = transform.FindChild("Panel/Button8").GetComponent<Button>();
        button8.onClick.AddListener(OnClickButton8);
        button9 = transform.FindChild("Panel/Button9").GetComponent<Button>();
        button9.onClick.AddListener(OnClickButton9);

        // This "Photo" is a child of this panel and acts as the album button. It is a different
        // object from the parent's "Photo" sibling stored in the Photo field, which the click
        // reveals.
        buttonAlbum = transform.FindChild("Photo").GetComponent<Button>();
        buttonAlbum.onClick.AddListener(OnClickButtonAlbum);

        buttonTip = transform.FindChild("Button").GetComponent<Button>();
        Starnum = transform.FindChild("Image1/Image1/starnum").GetComponent<Text>();
        // Clicking the tip shrinks it to 0.1 scale over 0.2 seconds with a back-in ease.
        // OnClickButton9 pops the tip open when chapter 9 is still locked.
        buttonTip.onClick.AddListener(() => {
            Tweener tweener1 = buttonTip.gameObject.transform.DOScale(new Vector3(0.1f, 0.1f, 1f), 0.2f);
            tweener1.SetEase(Ease.InBack);
            tweener1.OnComplete(() =>
            {
                // The tip is hidden first and only then restored to scale 1, so it does not flash
                // back at full size before it disappears.
                buttonTip.gameObject.SetActive(false);
                buttonTip.gameObject.transform.localScale = new Vector3(1, 1, 1);
            });
        });

        // Exit only asks the ControllerQuit on the parent to show its quit dialog. This panel does
        // not hide itself here.
        controllerQuit = transform.parent.GetComponent<ControllerQuit>();
        buttonExit = transform.FindChild("Exit").GetComponent<Button>();
        buttonExit.onClick.AddListener(() => {
            controllerQuit.PopupDialogQuit();
        });

        // The star objects must be resolved before SetStarState runs at the end of Start, because
        // SetStarState dereferences all twenty-seven of them without null checks.
        GoChapter1Star1 = transform.FindChild("Panel/Button1/star/star1").gameObject;
        GoChapter1Star2 = transform.FindChild("Panel/Button1/star/star2").gameObject;
        GoChapter1Star3 = transform.FindChild("Panel/Button1/star/star3").gameObject;

        GoChapter2Star1 = transform.FindChild("Panel/Button2/star/star1").gameObject;
        GoChapter2Star2 = transform.FindChild("Panel/Button2/star/star2").gameObject;
        GoChapter2Star3 = transform.FindChild("Panel/Button2/star/star3").gameObject;

        GoChapter3Star1 = transform.FindChild("Panel/Button3/star/star1").gameObject;
        GoChapter3Star2 = transform.FindChild("Panel/Button3/star/star2").gameObject;
        GoChapter3Star3 = transform.FindChild("Panel/Button3/star/star3").gameObject;

        GoChapter4Star1 = transform.FindChild("Panel/Button4/star/star1").gameObject;
        GoChapter4Star2 = transform.FindChild("Panel/Button4/star/star2").gameObject;
        GoChapter4Star3 = transform.FindChild("Panel/Button4/star/star3").gameObject;

        GoChapter5Star1 = transform.FindChild("Panel/Button5/star/star1").gameObject;
        GoChapter5Star2 = transform.FindChild("Panel/Button5/star/star2").gameObject;
        GoChapter5Star3 = transform.FindChild("Panel/Button5/star/star3").gameObject;

        GoChapter6Star1 = transform.FindChild("Panel/Button6/star/star1").gameObject;
        GoChapter6Star2 = transform.FindChild("Panel/Button6/star/star2").gameObject;
        GoChapter6Star3 = transform.FindChild("Panel/Button6/star/star3").gameObject;

        GoChapter7Star1 = transform.FindChild("Panel/Button7/star/star1").gameObject;
        GoChapter7Star2 = transform.FindChild("Panel/Button7/star/star2").gameObject;
        GoChapter7Star3 = transform.FindChild("Panel/Button7/star/star3").gameObject;

        GoChapter8Star1 = transform.FindChild("Panel/Button8/star/star1").gameObject;
        GoChapter8Star2 = transform.FindChild("Panel/Button8/star/star2").gameObject;
        GoChapter8Star3 = transform.FindChild("Panel/Button8/star/star3").gameObject;

        GoChapter9Star1 = transform.FindChild("Panel/Button9/star/star1").gameObject;
        GoChapter9Star2 = transform.FindChild("Panel/Button9/star/star2").gameObject;
        GoChapter9Star3 = transform.FindChild("Panel/Button9/star/star3").gameObject;

        // Applies the loaded counts to the star images and lock overlays, and saves them. It is
        // public, so it can be called again after the New fields change.
        SetStarState();
    }

    // Update is called once per frame
    void Update () {

        // The total is recomputed every frame, so the counter follows any later SetStarState call
        // without a separate refresh step.
        ShowStar();

    }

    /// <summary>
    /// Reads the saved star counts.
    /// </summary>
    void ReadData()
    {
        // Each chapter is handled the same way. An existing key is loaded into the count field,
        // and a missing key is created with value 0.
        if (PlayerPrefs.HasKey("chapter1StarCount"))
        {
            chapter1StarCount = PlayerPrefs.GetInt("chapter1StarCount");
            Debug.Log("读取第1章PlayerPrefs");
        }
        else
        {
            // On first run the field keeps its default of 0, which matches the value written. This
            // branch does not call PlayerPrefs.Save itself, but SetStarState later in Start writes
            // and saves every key.
            PlayerPrefs.SetInt("chapter1StarCount", 0);
            Debug.Log("设置第1章PlayerPrefs");
        }

        if (PlayerPrefs.HasKey("chapter2StarCount"))
        {
            chapter2StarCount = PlayerPrefs.GetInt("chapter2StarCount");
            Debug.Log("读取第2章PlayerPrefs");
        }
        else
        {
            PlayerPrefs.SetInt("chapter2StarCount", 0);
            Debug.Log("设置第2章PlayerPrefs");
        }

        if (PlayerPrefs.HasKey("chapter3StarCount"))
        {
            chapter3StarCount = PlayerPrefs.GetInt("chapter3StarCount");
            Debug.Log("读取第3章PlayerPrefs");
        }
        else
        {
            PlayerPrefs.SetInt("chapter3StarCount", 0);
            Debug.Log("设置第3章PlayerPrefs");
        }

        if (PlayerPrefs.HasKey("chapter4StarCount"))
        {
            chapter4StarCount = PlayerPrefs.GetInt("chapter4StarCount");
            Debug.Log("读取第4章PlayerPrefs");
        }
        else
        {
            PlayerPrefs.SetInt("chapter4StarCount", 0);
            Debug.Log("设置第4章PlayerPrefs");
        }

        if (PlayerPrefs.HasKey("chapter5StarCount"))
        {
            chapter5StarCount = PlayerPrefs.GetInt("chapter5StarCount");
            Debug.Log("读取第5章PlayerPrefs");
        }
        else
        {
            PlayerPrefs.SetInt("chapter5StarCount", 0);
            Debug.Log("设置第5章PlayerPrefs");
        }

        if (PlayerPrefs.HasKey("chapter6StarCount"))
        {
            chapter6StarCount = PlayerPrefs.GetInt("chapter6StarCount");
            Debug.Log("读取第6章PlayerPrefs");
        }
        else
        {
            PlayerPrefs.SetInt("chapter6StarCount", 0);
            Debug.Log("设置第6章PlayerPrefs");
        }

        if (PlayerPrefs.HasKey("chapter7StarCount"))
        {
            chapter7StarCount = PlayerPrefs.GetInt("chapter7StarCount");
            Debug.Log("读取第7章PlayerPrefs");
        }
        else
        {
            PlayerPrefs.SetInt("chapter7StarCount", 0);
            Debug.Log("设置第7章PlayerPrefs");
        }

        if (PlayerPrefs.HasKey("chapter8StarCount"))
        {
            chapter8StarCount = PlayerPrefs.GetInt("chapter8StarCount");
            Debug.Log("读取第8章PlayerPrefs");
        }
        else
        {
            PlayerPrefs.SetInt("chapter8StarCount", 0);
            Debug.Log("设置第8章PlayerPrefs");
        }

        if (PlayerPrefs.HasKey("chapter9StarCount"))
        {
            chapter9StarCount = PlayerPrefs.GetInt("chapter9StarCount");
            Debug.Log("读取第9章PlayerPrefs");
        }
        else
        {
            PlayerPrefs.SetInt("chapter9StarCount", 0);
            Debug.Log("设置第9章PlayerPrefs");
        }
    }

    /// <summary>
    /// Shows the star.
    /// </summary>
    void ShowStar()
    {
        // Sums the nine best counts. For example, ratings 3, 2 and 1 in chapters 1 to 3 with the
        // rest at 0 give num = 6, shown as "6". Each count is 0 to 3 in normal play, so the total
        // peaks at 27.
        num = chapter1StarCount + chapter2StarCount + chapter3StarCount + chapter4StarCount
            + chapter5StarCount + chapter6StarCount + chapter7StarCount + chapter8StarCount + chapter9StarCount;
        Starnum.text = num.ToString();
    }

    /// <summary>
    /// Raises the button 1 event.
    /// </summary>
    void OnClickButton1()
    {
        // Chapter 1 is always selectable, so this handler skips the reverse check. selectedChapter
        // is set before SetTitle so that the public field already matches the title.
        selectedChapter = 1;
        managerMatch.SetTitle(selectedChapter);

        // The grade controller is updated immediately, before the panel animation starts. The
        // sibling UI is therefore already prepared by the time this panel disappears.
        controllerGrade.HideButton();
        controllerGrade.SetMap();

        // Shrinks this panel's own Image to 0.1 over 0.25 seconds. The Image must exist on this
        // GameObject, or the rectTransform access throws.
        Image image = this.transform.GetComponent<Image>();
        Tweener tweener1 = image.rectTransform.DOScale(new Vector3(0.1f, 0.1f, 1f), 0.25f);
        // With SetUpdate(true), DOTween drives the tween on unscaled time, so the panel still
        // closes when Time.timeScale is 0.
        tweener1.SetUpdate(true);
        tweener1.SetEase(Ease.InBack);
        // All of the monologue setup waits for the animation to finish. Deactivating the panel
        // before restoring scale 1 means the panel is full size the next time something
        // reactivates it.
        tweener1.OnComplete(() =>
        {
            transform.gameObject.SetActive(false);
            transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

            // Index 0 requires the chapter's JSON array to hold at least one entry, otherwise the
            // List indexer throws inside the completion callback. The Text is filled first, then
            // the same string and Text are handed to the typewriter with isActive true and
            // isFinish false.
            monologueText.text = list01[0];
            typewriterEffect.isActive = true;
            typewriterEffect.textValue = monologueText.text;
            typewriterEffect.text = monologueText;
            typewriterEffect.isFinish = false;
        });
    }

    /// <summary>
    /// Raises the button2 event.
    /// </summary>
    void OnClickButton2()
    {
        // An active "reverse" object marks chapter 2 as locked, and the click is ignored without
        // feedback. Only SetStarState deactivates these overlays, once chapter 1 has at least one
        // star.
        if (transform.FindChild("Panel/Button2/reverse").gameObject.activeSelf == true) {
            return;
        }

        selectedChapter = 2;
        managerMatch.SetTitle(selectedChapter);

        controllerGrade.HideButton();
        controllerGrade.SetMap();

        Image image = this.transform.GetComponent<Image>();
        Tweener tweener1 = image.rectTransform.DOScale(new Vector3(0.1f, 0.1f, 1f), 0.25f);
        tweener1.SetUpdate(true);
        tweener1.SetEase(Ease.InBack);
        tweener1.OnComplete(() =>
        {
            transform.gameObject.SetActive(false);
            transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

            // Same completion sequence as chapter 1, but fed from list02, so Monologue02 must
            // contain at least one entry.
            monologueText.text = list02[0];
            typewriterEffect.isActive = true;
            typewriterEffect.textValue = monologueText.text;
            typewriterEffect.text = monologueText;
            typewriterEffect.isFinish = false;
        });
    }

    /// <summary>
    /// Raises the button3 event.
    /// </summary>
    void OnClickButton3()
    {
        // Chapter 3 unlocks once chapter 2 has one or more stars. Until then the click returns
        // before any shared state changes.
        if (transform.FindChild("Panel/Button3/reverse").gameObject.activeSelf == true) {
            return;
        }

        selectedChapter = 3;
        managerMatch.SetTitle(selectedChapter);

        controllerGrade.HideButton();
        controllerGrade.SetMap();

        Image image = this.transform.GetComponent<Image>();
        Tweener tweener1 = image.rectTransform.DOScale(new Vector3(0.1f, 0.1f, 1f), 0.25f);
        tweener1.SetUpdate(true);
        tweener1.SetEase(Ease.InBack);
        tweener1.OnComplete(() =>
        {
            transform.gameObject.SetActive(false);
            transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

            monologueText.text = list03[0];
            typewriterEffect.isActive = true;
            typewriterEffect.textValue = monologueText.text;
            typewriterEffect.text = monologueText;
            typewriterEffect.isFinish = false;
        });
    }

    /// <summary>
    /// Raises the button4 event.
    /// </summary>
    void OnClickButton4()
    {
        // Locked until chapter 3 has at least one star.
        if (transform.FindChild("Panel/Button4/reverse").gameObject.activeSelf == true) {
            return;
        }

        selectedChapter = 4;
        managerMatch.SetTitle(selectedChapter);

        controllerGrade.HideButton();
        controllerGrade.SetMap();

        Image image = this.transform.GetComponent<Image>();
        Tweener tweener1 = image.rectTransform.DOScale(new Vector3(0.1f, 0.1f, 1f), 0.25f);
        tweener1.SetUpdate(true);
        tweener1.SetEase(Ease.InBack);
        tweener1.OnComplete(() =>
        {
            transform.gameObject.SetActive(false);
            transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

            monologueText.text = list04[0];
            typewriterEffect.isActive = true;
            typewriterEffect.textValue = monologueText.text;
            typewriterEffect.text = monologueText;
            typewriterEffect.isFinish = false;
        });
    }

    /// <summary>
    /// Raises the button5 event.
    /// </summary>
    void OnClickButton5()
    {
        // Locked until chapter 4 has at least one star.
        if(transform.FindChild("Panel/Button5/reverse").gameObject.activeSelf == true) {
            return;
        }

        selectedChapter = 5;
        managerMatch.SetTitle(selectedChapter);

        controllerGrade.HideButton();
        controllerGrade.SetMap();

        Image image = this.transform.GetComponent<Image>();
        Tweener tweener1 = image.rectTransform.DOScale(new Vector3(0.1f, 0.1f, 1f), 0.25f);
        tweener1.SetUpdate(true);
        tweener1.SetEase(Ease.InBack);
        tweener1.OnComplete(() =>
        {
            transform.gameObject.SetActive(false);
            transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

            monologueText.text = list05[0];
            typewriterEffect.isActive = true;
            typewriterEffect.textValue = monologueText.text;
            typewriterEffect.text = monologueText;
            typewriterEffect.isFinish = false;
        });
    }

    /// <summary>
    /// Raises the button6 event.
    /// </summary>
    void OnClickButton6()
    {
        // Locked until chapter 5 has at least one star.
        if (transform.FindChild("Panel/Button6/reverse").gameObject.activeSelf == true) {
            return;
        }

        selectedChapter = 6;
        managerMatch.SetTitle(selectedChapter);

        controllerGrade.HideButton();
        controllerGrade.SetMap();

        Image image = this.transform.GetComponent<Image>();
        Tweener tweener1 = image.rectTransform.DOScale(new Vector3(0.1f, 0.1f, 1f), 0.25f);
        tweener1.SetUpdate(true);
        tweener1.SetEase(Ease.InBack);
        tweener1.OnComplete(() =>
        {
            transform.gameObject.SetActive(false);
            transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

            monologueText.text = list06[0];
            typewriterEffect.isActive = true;
            typewriterEffect.textValue = monologueText.text;
            typewriterEffect.text = monologueText;
            typewriterEffect.isFinish = false;
        });

    }

    /// <summary>
    /// Raises the button7 event.
    /// </summary>
    void OnClickButton7()
    {
        // Locked until chapter 6 has at least one star.
        if (transform.FindChild("Panel/Button7/reverse").gameObject.activeSelf == true) {
            return;
        }

        selectedChapter = 7;
        managerMatch.SetTitle(selectedChapter);

        controllerGrade.HideButton();
        controllerGrade.SetMap();

        Image image = this.transform.GetComponent<Image>();
        Tweener tweener1 = image.rectTransform.DOScale(new Vector3(0.1f, 0.1f, 1f), 0.25f);
        tweener1.SetUpdate(true);
        tweener1.SetEase(Ease.InBack);
        tweener1.OnComplete(() =>
        {
            transform.gameObject.SetActive(false);
            transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

            monologueText.text = list07[0];
            typewriterEffect.isActive = true;
            typewriterEffect.textValue = monologueText.text;
            typewriterEffect.text = monologueText;
            typewriterEffect.isFinish = false;
        });

    }

    /// <summary>
    /// Raises the button8 event.
    /// </summary>
    void OnClickButton8()
    {
        // Locked until chapter 7 has at least one star.
        if (transform.FindChild("Panel/Button8/reverse").gameObject.activeSelf == true) {
            return;
        }

        selectedChapter = 8;
        managerMatch.SetTitle(selectedChapter);

        controllerGrade.HideButton();
        controllerGrade.SetMap();

        Image image = this.transform.GetComponent<Image>();
        Tweener tweener1 = image.rectTransform.DOScale(new Vector3(0.1f, 0.1f, 1f), 0.25f);
        tweener1.SetUpdate(true);
        tweener1.SetEase(Ease.InBack);
        tweener1.OnComplete(() =>
        {
            transform.gameObject.SetActive(false);
            transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

            monologueText.text = list08[0];
            typewriterEffect.isActive = true;
            typewriterEffect.textValue = monologueText.text;
            typewriterEffect.text = monologueText;
            typewriterEffect.isFinish = false;
        });

    }

    /// <summary>
    /// Raises the button9 event.
    /// </summary>
    void OnClickButton9()
    {
        // Unlike the other chapters, a locked chapter 9 gives feedback by popping up the tip
        // button. Its overlay is cleared only when chapters 1 to 8 all hold three stars.
        if (transform.FindChild("Panel/Button9/reverse").gameObject.activeSelf == true) {

            // The scale is forced to 0.1 before activation so the pop always grows from small,
            // even if a previous dismiss was interrupted. It then grows to 1 over 0.15 seconds
            // with an overshooting back-out ease. This tween does not use unscaled time.
            buttonTip.gameObject.transform.localScale = new Vector3(0.1f, 0.1f, 1.0f);
            buttonTip.gameObject.SetActive(true);
            Tweener tweener1 = buttonTip.gameObject.transform.DOScale(new Vector3(1f, 1f, 1.0f), 0.15f);
            tweener1.SetEase(Ease.OutBack);

        }
        else { 

            // The unlocked path matches the other chapters and ends by loading list09[0] into the
            // typewriter.
            selectedChapter = 9;
            managerMatch.SetTitle(selectedChapter);

            controllerGrade.HideButton();
            controllerGrade.SetMap();

            Image image = this.transform.GetComponent<Image>();
            Tweener tweener1 = image.rectTransform.DOScale(new Vector3(0.1f, 0.1f, 1f), 0.25f);
            tweener1.SetUpdate(true);
            tweener1.SetEase(Ease.InBack);
            tweener1.OnComplete(() =>
            {
                transform.gameObject.SetActive(false);
                transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

                monologueText.text = list09[0];
                typewriterEffect.isActive = true;
                typewriterEffect.textValue = monologueText.text;
                typewriterEffect.text = monologueText;
                typewriterEffect.isFinish = false;
            });
        }

    }

    /// <summary>
    /// Raises the button album event.
    /// </summary>
    public void OnClickButtonAlbum()
    {
        // Swaps panels directly. The parent's Photo sibling is shown and this panel is hidden,
        // with no animation and no change to the chapter state.
        Photo.gameObject.SetActive(true);
        transform.gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets the state of the star.
    /// </summary>
    public void SetStarState()
    {
        // 第1章星星数
        chapter1StarCount = Mathf.Max(chapter1StarCount, chapter1StarCountNew);
        // Each chapter's merged count is written and saved right away, before the star images are
        // updated. A save therefore happens even when the count did not change.
        PlayerPrefs.SetInt("chapter1StarCount", chapter1StarCount);
        PlayerPrefs.Save();
        // Cases 1 to 3 light that many stars and unlock chapter 2. Any other value, such as 0 or
        // 4, falls to default.
        switch (chapter1StarCount)
        {
            case 1:
                GoChapter1Star1.SetActive(true);
                GoChapter1Star2.SetActive(false);
                GoChapter1Star3.SetActive(false);

                // Only deactivation happens here. A chapter that was unlocked is never locked
                // again by this method, even if the count later reads 0.
                transform.FindChild("Panel/Button2/reverse").gameObject.SetActive(false);

                break;

            case 2:
                GoChapter1Star1.SetActive(true);
                GoChapter1Star2.SetActive(true);
                GoChapter1Star3.SetActive(false);

                transform.FindChild("Panel/Button2/reverse").gameObject.SetActive(false);

                break;

            case 3:
                GoChapter1Star1.SetActive(true);
                GoChapter1Star2.SetActive(true);
                GoChapter1Star3.SetActive(true);

                transform.FindChild("Panel/Button2/reverse").gameObject.SetActive(false);

                break;

            // Covers 0 and any out-of-range value. For example, a stored 4 hides all three stars
            // and leaves chapter 2's overlay untouched.
            default:
                GoChapter1Star1.SetActive(false);
                GoChapter1Star2.SetActive(false);
                GoChapter1Star3.SetActive(false);
                break;
        }

        // 第2章星星数
        chapter2StarCount = Mathf.Max(chapter2StarCount, chapter2StarCountNew);
        PlayerPrefs.SetInt("chapter2StarCount", chapter2StarCount);
        PlayerPrefs.Save();
        // Same rules for chapter 2. Any rating from 1 to 3 removes chapter 3's lock overlay.
        switch (chapter2StarCount)
        {
            case 1:
                GoChapter2Star1.SetActive(true);
                GoChapter2Star2.SetActive(false);
                GoChapter2Star3.SetActive(false);

                transform.FindChild("Panel/Button3/reverse").gameObject.SetActive(false);

                break;

            case 2:
                GoChapter2Star1.SetActive(true);
                GoChapter2Star2.SetActive(true);
                GoChapter2Star3.SetActive(false);

                transform.FindChild("Panel/Button3/reverse").gameObject.SetActive(false);

                break;

            case 3:
                GoChapter2Star1.SetActive(true);
                GoChapter2Star2.SetActive(true);
                GoChapter2Star3.SetActive(true);

                transform.FindChild("Panel/Button3/reverse").gameObject.SetActive(false);

                break;

            default:
                GoChapter2Star1.SetActive(false);
                GoChapter2Star2.SetActive(false);
                GoChapter2Star3.SetActive(false);
                break;
        }

        // 第3章星星数
        chapter3StarCount = Mathf.Max(chapter3StarCount, chapter3StarCountNew);
        PlayerPrefs.SetInt("chapter3StarCount", chapter3StarCount);
        PlayerPrefs.Save();
        // A chapter 3 rating of 1 to 3 unlocks chapter 4.
        switch (chapter3StarCount)
        {
            case 1:
                GoChapter3Star1.SetActive(true);
                GoChapter3Star2.SetActive(false);
                GoChapter3Star3.SetActive(false);

                transform.FindChild("Panel/Button4/reverse").gameObject.SetActive(false);

                break;

            case 2:
                GoChapter3Star1.SetActive(true);
                GoChapter3Star2.SetActive(true);
                GoChapter3Star3.SetActive(false);

                transform.FindChild("Panel/Button4/reverse").gameObject.SetActive(false);

                break;

            case 3:
                GoChapter3Star1.SetActive(true);
                GoChapter3Star2.SetActive(true);
                GoChapter3Star3.SetActive(true);

                transform.FindChild("Panel/Button4/reverse").gameObject.SetActive(false);

                break;

            default:
                GoChapter3Star1.SetActive(false);
                GoChapter3Star2.SetActive(false);
                GoChapter3Star3.SetActive(false);
                break;
        }

        // 第4章星星数
        chapter4StarCount = Mathf.Max(chapter4StarCount, chapter4StarCountNew);
        PlayerPrefs.SetInt("chapter4StarCount", chapter4StarCount);
        PlayerPrefs.Save();
        // A chapter 4 rating of 1 to 3 unlocks chapter 5.
        switch (chapter4StarCount)
        {
            case 1:
                GoChapter4Star1.SetActive(true);
                GoChapter4Star2.SetActive(false);
                GoChapter4Star3.SetActive(false);

                transform.FindChild("Panel/Button5/reverse").gameObject.SetActive(false);

                break;

            case 2:
                GoChapter4Star1.SetActive(true);
                GoChapter4Star2.SetActive(true);
                GoChapter4Star3.SetActive(false);

                transform.FindChild("Panel/Button5/reverse").gameObject.SetActive(false);

                break;

            case 3:
                GoChapter4Star1.SetActive(true);
                GoChapter4Star2.SetActive(true);
                GoChapter4Star3.SetActive(true);

                transform.FindChild("Panel/Button5/reverse").gameObject.SetActive(false);

                break;

            default:
                GoChapter4Star1.SetActive(false);
                GoChapter4Star2.SetActive(false);
                GoChapter4Star3.SetActive(false);
                break;
        }

        // 第5章星星数
        chapter5StarCount = Mathf.Max(chapter5StarCount, chapter5StarCountNew);
        PlayerPrefs.SetInt("chapter5StarCount", chapter5StarCount);
        PlayerPrefs.Save();
        // A chapter 5 rating of 1 to 3 unlocks chapter 6.
        switch (chapter5StarCount)
        {
            case 1:
                GoChapter5Star1.SetActive(true);
                GoChapter5Star2.SetActive(false);
                GoChapter5Star3.SetActive(false);

                transform.FindChild("Panel/Button6/reverse").gameObject.SetActive(false);

                break;

            case 2:
                GoChapter5Star1.SetActive(true);
                GoChapter5Star2.SetActive(true);
                GoChapter5Star3.SetActive(false);

                transform.FindChild("Panel/Button6/reverse").gameObject.SetActive(false);

                break;

            case 3:
                GoChapter5Star1.SetActive(true);
                GoChapter5Star2.SetActive(true);
                GoChapter5Star3.SetActive(true);

                transform.FindChild("Panel/Button6/reverse").gameObject.SetActive(false);

                break;

            default:
                GoChapter5Star1.SetActive(false);
                GoChapter5Star2.SetActive(false);
                GoChapter5Star3.SetActive(false);
                break;
        }

        // 第6章星星数
        chapter6StarCount = Mathf.Max(chapter6StarCount, chapter6StarCountNew);
        PlayerPrefs.SetInt("chapter6StarCount", chapter6StarCount);
        PlayerPrefs.Save();
        // A chapter 6 rating of 1 to 3 unlocks chapter 7.
        switch (chapter6StarCount)
        {
            case 1:
                GoChapter6Star1.SetActive(true);
                GoChapter6Star2.SetActive(false);
                GoChapter6Star3.SetActive(false);

                transform.FindChild("Panel/Button7/reverse").gameObject.SetActive(false);

                break;

            case 2:
                GoChapter6Star1.SetActive(true);
                GoChapter6Star2.SetActive(true);
                GoChapter6Star3.SetActive(false);

                transform.FindChild("Panel/Button7/reverse").gameObject.SetActive(false);

                break;

            case 3:
                GoChapter6Star1.SetActive(true);
                GoChapter6Star2.SetActive(true);
                GoChapter6Star3.SetActive(true);

                transform.FindChild("Panel/Button7/reverse").gameObject.SetActive(false);

                break;

            default:
                GoChapter6Star1.SetActive(false);
                GoChapter6Star2.SetActive(false);
                GoChapter6Star3.SetActive(false);
                break;
        }

        // 第7章星星数
        chapter7StarCount = Mathf.Max(chapter7StarCount, chapter7StarCountNew);
        PlayerPrefs.SetInt("chapter7StarCount", chapter7StarCount);
        PlayerPrefs.Save();
        // A chapter 7 rating of 1 to 3 unlocks chapter 8.
        switch (chapter7StarCount)
        {
            case 1:
                GoChapter7Star1.SetActive(true);
                GoChapter7Star2.SetActive(false);
                GoChapter7Star3.SetActive(false);

                transform.FindChild("Panel/Button8/reverse").gameObject.SetActive(false);

                break;

            case 2:
                GoChapter7Star1.SetActive(true);
                GoChapter7Star2.SetActive(true);
                GoChapter7Star3.SetActive(false);

                transform.FindChild("Panel/Button8/reverse").gameObject.SetActive(false);

                break;

            case 3:
                GoChapter7Star1.SetActive(true);
                GoChapter7Star2.SetActive(true);
                GoChapter7Star3.SetActive(true);

                transform.FindChild("Panel/Button8/reverse").gameObject.SetActive(false);

                break;

            default:
                GoChapter7Star1.SetActive(false);
                GoChapter7Star2.SetActive(false);
                GoChapter7Star3.SetActive(false);
                break;
        }

        // 第8章星星数
        chapter8StarCount = Mathf.Max(chapter8StarCount, chapter8StarCountNew);
        PlayerPrefs.SetInt("chapter8StarCount", chapter8StarCount);
        PlayerPrefs.Save();
        // Chapter 8 lights its stars like the others, but unlocking chapter 9 also depends on
        // every earlier chapter. This check sees the merged values because chapters 1 to 7 were
        // updated earlier in this same call.
        switch (chapter8StarCount)
        {
            case 1:
                GoChapter8Star1.SetActive(true);
                GoChapter8Star2.SetActive(false);
                GoChapter8Star3.SetActive(false);

                // Chapter 9 opens only with three stars in all of chapters 1 to 8. With seven
                // chapters at 3 and chapter 8 at 2, the overlay stays on. This repeated test makes
                // cases 1 and 2 unlock nothing, since chapter8StarCount must itself be 3.
                if (chapter1StarCount == 3 && chapter2StarCount == 3 && chapter3StarCount == 3 && chapter4StarCount == 3 &&
                chapter5StarCount == 3 && chapter6StarCount == 3 && chapter7StarCount == 3 && chapter8StarCount == 3)
                {
                    transform.FindChild("Panel/Button9/reverse").gameObject.SetActive(false);
                }

                break;

            case 2:
                GoChapter8Star1.SetActive(true);
                GoChapter8Star2.SetActive(true);
                GoChapter8Star3.SetActive(false);

                if (chapter1StarCount == 3 && chapter2StarCount == 3 && chapter3StarCount == 3 && chapter4StarCount == 3 &&
                chapter5StarCount == 3 && chapter6StarCount == 3 && chapter7StarCount == 3 && chapter8StarCount == 3)
                {
                    transform.FindChild("Panel/Button9/reverse").gameObject.SetActive(false);
                }

                break;

            case 3:
                GoChapter8Star1.SetActive(true);
                GoChapter8Star2.SetActive(true);
                GoChapter8Star3.SetActive(true);

                if (chapter1StarCount == 3 && chapter2StarCount == 3 && chapter3StarCount == 3 && chapter4StarCount == 3 &&
                chapter5StarCount == 3 && chapter6StarCount == 3 && chapter7StarCount == 3 && chapter8StarCount == 3)
                {
                    transform.FindChild("Panel/Button9/reverse").gameObject.SetActive(false);
                }

                break;

            // A chapter 8 count of 0 or out of range skips the chapter 9 check entirely.
            default:
                GoChapter8Star1.SetActive(false);
                GoChapter8Star2.SetActive(false);
                GoChapter8Star3.SetActive(false);
                break;
        }

        // 第9章星星数
        chapter9StarCount = Mathf.Max(chapter9StarCount, chapter9StarCountNew);
        PlayerPrefs.SetInt("chapter9StarCount", chapter9StarCount);
        PlayerPrefs.Save();

        // Chapter 9 is the last chapter, so its switch only shows stars and unlocks nothing.
        switch (chapter9StarCount)
        {
            case 1:
                GoChapter9Star1.SetActive(true);
                GoChapter9Star2.SetActive(false);
                GoChapter9Star3.SetActive(false);

                break;

            case 2:
                GoChapter9Star1.SetActive(true);
                GoChapter9Star2.SetActive(true);
                GoChapter9Star3.SetActive(false);

                break;

            case 3:
                GoChapter9Star1.SetActive(true);
                GoChapter9Star2.SetActive(true);
                GoChapter9Star3.SetActive(true);

                break;

            default:
                GoChapter9Star1.SetActive(false);
                GoChapter9Star2.SetActive(false);
                GoChapter9Star3.SetActive(false);
                break;
        }
        
    }
}
