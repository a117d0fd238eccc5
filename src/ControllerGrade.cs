/*
 * Shows the result of grading an outfit and handles the two buttons that follow it.
 * ManagerPlayer.StartGrade calls PlayStarAnim with a star count from 0 to 3. PlayStarAnim plays
 * the matching Spine animation and at once records the count for the selected chapter on
 * ManagerMonologue. When the animation fires its "stop" event, either the No or the Ok button pops
 * in. Ok re-shows the sibling layers and resets the outfit; No re-shows them and restarts the
 * chapter's first monologue line. Start must run first, because every reference is resolved there
 * by child path.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine;
using Spine.Unity;
using DG.Tweening;

public class ControllerGrade : MonoBehaviour
{
    private SkeletonGraphic skeletonGraphic;

    /// <summary>
    /// Kept as GameObjects so the result handlers can toggle and scale them; the Button components
    /// are looked up separately only to attach click listeners.
    /// </summary>
    private GameObject GobuttonNo;
    private GameObject GobuttonOk;

    private Button buttonNo;
    private Button buttonOk;

    private GameObject ui003;
    private GameObject bgMonolog;
    private GameObject layerMonolog;
    private GameObject layerDialog;
    private Text txtMonolog;

    private ManagerMonologue managerMonologue;
    private TypewriterEffect typewriterEffect;

    private GameObject ui002;

    private ManagerMatch managerMatch;
    private ManagerPlayer managerPlayer;

    private Image imageMap;

    /// <summary>
    /// Every lookup uses a fixed path under this object or its parent. If a child is renamed or
    /// moved, FindChild returns null and the member access on that line throws, so the hierarchy
    /// names must stay as written.
    /// </summary>
    private void Start()
    {
        skeletonGraphic = transform.FindChild("Button/Start").GetComponent<SkeletonGraphic>();

        GobuttonNo = transform.FindChild("Button/Button_no").gameObject;
        GobuttonOk = transform.FindChild("Button/Button_ok").gameObject;

        // The No button leads back to the monologue; the Ok button leads to the catalog reset.
        buttonNo = transform.FindChild("Button/Button_no").GetComponent<Button>();
        buttonNo.onClick.AddListener(ReturnMonolog);

        buttonOk = transform.FindChild("Button/Button_ok").GetComponent<Button>();
        buttonOk.onClick.AddListener(ReturnCatalog);

        ui003 = transform.parent.FindChild("Ui003").gameObject;
        bgMonolog = transform.parent.FindChild("BgMonolog").gameObject;
        layerMonolog = transform.parent.FindChild("LayerMonolog").gameObject;
        layerDialog = transform.parent.FindChild("LayerDialog").gameObject;
        txtMonolog = transform.parent.FindChild("LayerMonolog/Image/Text").GetComponent<Text>();

        // ManagerMonologue on Ui002 owns selectedChapter, which SetMap, ReturnMonolog and
        // UpdateStarState all branch on; ManagerPlayer reads the same object.
        managerMonologue = transform.parent.FindChild("Ui002").GetComponent<ManagerMonologue>();

        typewriterEffect = transform.parent.FindChild("LayerMonolog/Image/Text").GetComponent<TypewriterEffect>();

        ui002 = transform.parent.FindChild("Ui002").gameObject;

        managerMatch = transform.parent.FindChild("Ui003").GetComponent<ManagerMatch>();

        managerPlayer = transform.parent.FindChild("Woman").GetComponent<ManagerPlayer>();

        imageMap = transform.FindChild("ImageMap").GetComponent<Image>();
    }

    /// <summary>
    /// Hides both result buttons, so neither is visible until a later "stop" event shows one of
    /// them again.
    /// </summary>
    public void HideButton()
    {
        GobuttonNo.SetActive(false);
        GobuttonOk.SetActive(false);
    }

    //セット地図
    public void SetMap()
    {
        // Chapters 1 to 9 map to "Map/map_100N_1"; for example, chapter 3 loads "Map/map_1003_1".
        // Any other chapter leaves the current sprite in place. A path that Resources.Load cannot
        // find yields null, which the as-cast passes through and clears the image.
        if (managerMonologue.selectedChapter == 1)
        {
            string path = "Map/map_1001_1";
            imageMap.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;
        }else if (managerMonologue.selectedChapter == 2)
        {
            string path = "Map/map_1002_1";
            imageMap.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;
        }else if (managerMonologue.selectedChapter == 3)
        {
            string path = "Map/map_1003_1";
            imageMap.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;
        }else if (managerMonologue.selectedChapter == 4)
        {
            string path = "Map/map_1004_1";
            imageMap.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;
        }else if (managerMonologue.selectedChapter == 5)
        {
            string path = "Map/map_1005_1";
            imageMap.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;
        }else if (managerMonologue.selectedChapter == 6)
        {
            string path = "Map/map_1006_1";
            imageMap.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;
        }else if (managerMonologue.selectedChapter == 7)
        {
            string path = "Map/map_1007_1";
            imageMap.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;
        }else if (managerMonologue.selectedChapter == 8)
        {
            string path = "Map/map_1008_1";
            imageMap.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;
        }else if (managerMonologue.selectedChapter == 9)
        {
            string path = "Map/map_1009_1";
            imageMap.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;
        }
    }

    //←ボタンを押した時
    private void ReturnCatalog()
    {
        // Re-enables the same four layers as ReturnMonolog and also Ui002. It then asks
        // ManagerMatch to clear its selection and ManagerPlayer to strip the outfit back to its
        // default pieces, so the next attempt starts fresh.
        ui003.SetActive(true);
        bgMonolog.SetActive(true);
        layerMonolog.SetActive(true);
        layerDialog.SetActive(true);

        ui002.SetActive(true);

        managerMatch.ClearSelectedState();

        managerPlayer.ResetMatch();
    }

    //→モノローグ画面に戻るボタンを押した時
    private void ReturnMonolog()
    {
        ui003.SetActive(true);
        bgMonolog.SetActive(true);
        layerMonolog.SetActive(true);
        layerDialog.SetActive(true);

        // Shows entry [0] of the selected chapter's list, so that list must hold at least one
        // line. For a chapter outside 1 to 9 the text stays as it was, but the typewriter below
        // still restarts on it.
        if (managerMonologue.selectedChapter == 1)
        {
            txtMonolog.text = managerMonologue.list01[0];
        }
        else if (managerMonologue.selectedChapter == 2)
        {
            txtMonolog.text = managerMonologue.list02[0];
        }
        else if (managerMonologue.selectedChapter == 3)
        {
            txtMonolog.text = managerMonologue.list03[0];
        }
        else if (managerMonologue.selectedChapter == 4)
        {
            txtMonolog.text = managerMonologue.list04[0];
        }
        else if (managerMonologue.selectedChapter == 5)
        {
            txtMonolog.text = managerMonologue.list05[0];
        }
        else if (managerMonologue.selectedChapter == 6)
        {
            txtMonolog.text = managerMonologue.list06[0];
        }
        else if (managerMonologue.selectedChapter == 7)
        {
            txtMonolog.text = managerMonologue.list07[0];
        }
        else if (managerMonologue.selectedChapter == 8)
        {
            txtMonolog.text = managerMonologue.list08[0];
        }
        else if (managerMonologue.selectedChapter == 9)
        {
            txtMonolog.text = managerMonologue.list09[0];
        }

        // These assignments must come after txtMonolog.text is set, because textValue copies the
        // line just chosen; isFinish is cleared so the effect treats the line as not yet finished.
        typewriterEffect.isActive = true;
        typewriterEffect.textValue = txtMonolog.text;
        typewriterEffect.text = txtMonolog;
        typewriterEffect.isFinish = false;
    }

    //星の表示
    public void PlayStarAnim (int starCount)
    {
        // Each animation runs once on track 0. A count of 0 wires the No button; counts of 1 to 3
        // wire the Ok button. For example, 2 plays "start2" and shows Ok when it stops. Other
        // values play nothing, but the count is still recorded.
        if (starCount == 0)
        {
            TrackEntry trackEntry = skeletonGraphic.AnimationState.SetAnimation(0, "start0", false);
            // The handler is attached to the TrackEntry just returned, so it listens only to this
            // play of the animation.
            trackEntry.Event += ShowButtonNo;

        }else if (starCount == 1) {

            TrackEntry trackEntry = skeletonGraphic.AnimationState.SetAnimation(0, "start1", false);
            trackEntry.Event += ShowButtonOk;

        }else if (starCount == 2)
        {
            TrackEntry trackEntry = skeletonGraphic.AnimationState.SetAnimation(0, "start2", false);
            trackEntry.Event += ShowButtonOk;

        }else if (starCount == 3)
        {
            TrackEntry trackEntry = skeletonGraphic.AnimationState.SetAnimation(0, "start3", false);
            trackEntry.Event += ShowButtonOk;
        }

        // Recording happens right away and does not wait for the animation to reach "stop".
        UpdateStarState(starCount);
    }

    private void ShowButtonNo(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        // Events other than "stop" are ignored. The button starts at 0.1 scale and grows to full
        // size in 0.15 s with an OutBack overshoot. SetUpdate(true) makes the tween run regardless
        // of Time.timeScale.
        if (e.Data.Name == "stop")
        {
            GobuttonNo.SetActive(true);
            GobuttonNo.transform.localScale = new Vector3(0.1f, 0.1f, 1f);
            GobuttonNo.transform.DOScale(new Vector3(1f, 1f, 1f), 0.15f).SetUpdate(true).SetEase(Ease.OutBack);
            GobuttonOk.SetActive(false);
        }
    }

    private void ShowButtonOk(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        // Mirrors ShowButtonNo: it hides No and pops in Ok with the same scale tween.
        if (e.Data.Name == "stop")
        {
            GobuttonNo.SetActive(false);
            GobuttonOk.SetActive(true);
            GobuttonOk.transform.localScale = new Vector3(0.1f, 0.1f, 1f);
            GobuttonOk.transform.DOScale(new Vector3(1f, 1f, 1f), 0.15f).SetUpdate(true).SetEase(Ease.OutBack);
        }
    }

    private void UpdateStarState (int starCount)
    {
        // Writes the count into the chapterNStarCountNew field of the selected chapter, and then
        // calls SetStarState whatever the chapter.
        if (managerMonologue.selectedChapter == 1)
        {
            managerMonologue.chapter1StarCountNew = starCount;
        }else if (managerMonologue.selectedChapter == 2)
        {
            managerMonologue.chapter2StarCountNew = starCount;
        }else if (managerMonologue.selectedChapter == 3)
        {
            managerMonologue.chapter3StarCountNew = starCount;
        }else if (managerMonologue.selectedChapter == 4)
        {
            managerMonologue.chapter4StarCountNew = starCount;
        }else if (managerMonologue.selectedChapter == 5)
        {
            managerMonologue.chapter5StarCountNew = starCount;
        }else if (managerMonologue.selectedChapter == 6)
        {
            managerMonologue.chapter6StarCountNew = starCount;
        }else if (managerMonologue.selectedChapter == 7)
        {
            managerMonologue.chapter7StarCountNew = starCount;
        }else if (managerMonologue.selectedChapter == 8)
        {
            managerMonologue.chapter8StarCountNew = starCount;
        }else if (managerMonologue.selectedChapter == 9)
        {
            managerMonologue.chapter9StarCountNew = starCount;
        }

        managerMonologue.SetStarState();
    }
}
