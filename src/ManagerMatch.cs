/*
 * Runs the outfit-matching panel: Start resolves every widget by hierarchy path from this object
 * and its parent and attaches the button listeners, and all later work happens in click handlers.
 * The task and tip dialogs open and close with DOTween scale tweens, and the task text is rebuilt
 * on each open from the monologue manager's list for its selected chapter. The OK handler checks
 * which of the player's clothing objects are active. It starts grading only for bottoms plus a
 * shirt or coat, and otherwise pops the tip. Exit, and outside callers, use ClearSelectedState so
 * the next round starts with no toggle on.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start reaches LayerDialog, BgMonolog, LayerMonolog, Ui002 and Woman through transform.parent, so
/// this object must share a parent with them.
/// </summary>
public class ManagerMatch : MonoBehaviour{
    private Text textTitle;
    private Button buttonExit;

    private Button buttonTask;
    /// <summary>
    /// Task dialog, activated by OnClickButtonTask and deactivated by CloseDialogTask only after
    /// its shrink tween ends.
    /// </summary>
    private GameObject GoDialogTask;
    private Text textTask;
    private Button buttonDialogTask;
    private Button buttonDialogTaskClose;

    /// <summary>
    /// Parent of both dialogs; OnClickButtonOk hides it when grading starts and OnClickButtonExit
    /// shows it again.
    /// </summary>
    private GameObject layerDialog;
    private Button buttonOk;
    
    /// <summary>
    /// This panel's own GameObject, so the OK handler can shrink and hide the panel that holds the
    /// OK button.
    /// </summary>
    private GameObject ui003;

    private GameObject GoBgMonolog;
    private GameObject GoLayerMonolog;
    private GameObject GoUi002;

    /// <summary>
    /// Tip dialog opened when OK is pressed without an accepted outfit; both its root Button and
    /// its inner button run OnClickButtonTip.
    /// </summary>
    private GameObject tip;
    private Button buttonDialogTip;
    private Button buttonDialogTipOk;

    /// <summary>
    /// Taken from the sibling Woman; its shirt, coat and bottoms lists are read to check the
    /// outfit, and ResetMatch and StartGrade are called on it.
    /// </summary>
    private ManagerPlayer managerPlayer;
    /// <summary>
    /// Taken from Ui002, the same object as GoUi002; its selectedChapter picks which list
    /// SetTaskContent shows.
    /// </summary>
    private ManagerMonologue managerMonologue;

    /// <summary>
    /// The outer group over the ten category tabs. Each group below holds the icons of the clothing
    /// category it is named for.
    /// </summary>
    private ToggleGroup toggleGroup;
    private ToggleGroup toggleGroupHair;
    private ToggleGroup toggleGroupMakeup;
    private ToggleGroup toggleGroupCoat;
    private ToggleGroup toggleGroupShirt;
    private ToggleGroup toggleGroupBottoms;
    private ToggleGroup toggleGroupSocks;
    private ToggleGroup toggleGroupShoes;
    private ToggleGroup toggleGroupHat;
    private ToggleGroup toggleGroupNecklace;
    private ToggleGroup toggleGroupHandheld;

    /// <summary>
    /// Listeners are added once here. If a path no longer matches, FindChild returns null and the
    /// GetComponent or gameObject access on it throws, stopping the rest of Start.
    /// </summary>
    void Start () {

        textTitle = transform.FindChild("Title/Text").GetComponent<Text>();

        buttonExit = transform.FindChild("Exit").GetComponent<Button>();
        buttonExit.onClick.AddListener(OnClickButtonExit);

        buttonTask = transform.FindChild("Task").GetComponent<Button>();
        buttonTask.onClick.AddListener(OnClickButtonTask);

        layerDialog = transform.parent.FindChild("LayerDialog").gameObject;
        GoDialogTask = transform.parent.FindChild("LayerDialog/DialogTask").gameObject;
        textTask = transform.parent.FindChild("LayerDialog/DialogTask/Image/Text").GetComponent<Text>();
        // The dialog root carries a Button of its own, so a click on its backdrop closes it just
        // like the close button.
        buttonDialogTask = transform.parent.FindChild("LayerDialog/DialogTask").GetComponent<Button>();
        buttonDialogTask.onClick.AddListener(CloseDialogTask);
        buttonDialogTaskClose = transform.parent.FindChild("LayerDialog/DialogTask/Image/ButtonClose").GetComponent<Button>();
        buttonDialogTaskClose.onClick.AddListener(CloseDialogTask);

        buttonOk = transform.FindChild("Button").GetComponent<Button>();
        buttonOk.onClick.AddListener(OnClickButtonOk);

        GoBgMonolog = transform.parent.FindChild("BgMonolog").gameObject;
        GoLayerMonolog = transform.parent.FindChild("LayerMonolog").gameObject;
        ui003 = transform.gameObject;    
        GoUi002 = transform.parent.FindChild("Ui002").gameObject;

        tip = transform.parent.FindChild("LayerDialog/DialogTip").gameObject;
        buttonDialogTip = transform.parent.FindChild("LayerDialog/DialogTip").GetComponent<Button>();
        buttonDialogTip.onClick.AddListener(OnClickButtonTip);
        buttonDialogTipOk = transform.parent.FindChild("LayerDialog/DialogTip/Image/Button").GetComponent<Button>();
        buttonDialogTipOk.onClick.AddListener(OnClickButtonTip);

        managerPlayer = transform.parent.FindChild("Woman").GetComponent<ManagerPlayer>();
        managerMonologue = transform.parent.FindChild("Ui002").GetComponent<ManagerMonologue>();

        toggleGroup = transform.FindChild("Border/Tips").GetComponent<ToggleGroup>();

        // Each category's group lives on the IconContainer inside its ScrollRect; these cached
        // references are what ClearSelectedState switches off.
        toggleGroupHair = transform.FindChild("Border/Tips/Hair/ScrollRect/IconContainer").GetComponent<ToggleGroup>();
        toggleGroupMakeup = transform.FindChild("Border/Tips/Makeup/ScrollRect/IconContainer").GetComponent<ToggleGroup>();
        toggleGroupCoat = transform.FindChild("Border/Tips/Coat/ScrollRect/IconContainer").GetComponent<ToggleGroup>();
        toggleGroupShirt = transform.FindChild("Border/Tips/Shirt/ScrollRect/IconContainer").GetComponent<ToggleGroup>();
        toggleGroupBottoms = transform.FindChild("Border/Tips/Bottoms/ScrollRect/IconContainer").GetComponent<ToggleGroup>();
        toggleGroupSocks = transform.FindChild("Border/Tips/Socks/ScrollRect/IconContainer").GetComponent<ToggleGroup>();
        toggleGroupShoes = transform.FindChild("Border/Tips/Shoes/ScrollRect/IconContainer").GetComponent<ToggleGroup>();
        toggleGroupHat = transform.FindChild("Border/Tips/Hat/ScrollRect/IconContainer").GetComponent<ToggleGroup>();
        toggleGroupNecklace = transform.FindChild("Border/Tips/Necklace/ScrollRect/IconContainer").GetComponent<ToggleGroup>();
        toggleGroupHandheld = transform.FindChild("Border/Tips/Handheld/ScrollRect/IconContainer").GetComponent<ToggleGroup>();
    }

    /// <summary>
    /// Shrinks the tip to 0.1 scale over 0.1 s, then deactivates it. The scale is not restored, so
    /// the grow tween in OnClickButtonOk later starts from 0.1.
    /// </summary>
    private void OnClickButtonTip()
    {
        Tweener tweener = tip.transform.DOScale(new Vector3(0.1f, 0.1f, 1f), 0.1f);
        // The tween runs on unscaled time, so it still plays while Time.timeScale is 0; every
        // other tween in this class sets the same.
        tweener.SetUpdate(true);
        tweener.SetEase(Ease.InBack);
        tweener.OnComplete(() =>
        {
            tip.SetActive(false);
        });
    }

    /// <summary>
    /// Switches this panel, both monologue objects, the dialog layer and Ui002 on, then clears the
    /// category toggles before calling ResetMatch on the player.
    /// </summary>
    private void OnClickButtonExit()
    {
        ui003.SetActive(true);
        GoBgMonolog.SetActive(true);
        GoLayerMonolog.SetActive(true);
        layerDialog.SetActive(true);
        GoUi002.SetActive(true);

        ClearSelectedState();//清除选择状态(为了能进入下一个选择)
        managerPlayer.ResetMatch();//清除选择的服装（退出，未选择完）
    }

    /// <summary>
    /// Chapters 1 to 9 each map to a fixed title string; any other value, such as 0 or 10, leaves
    /// the previous title in place. SetTaskContent reads the chapter from managerMonologue instead,
    /// so title and task text match only when both see the same number.
    /// </summary>
    public void SetTitle(int selectedChapter)
    {
        if (selectedChapter == 1)
        {
            textTitle.text = "开学祭";
        }

        else if (selectedChapter == 2)
        {
            textTitle.text = "运动会";
        }

        else if (selectedChapter == 3)
        {
            textTitle.text = "图书馆自习";
        }

        else if (selectedChapter == 4)
        {
            textTitle.text = "动漫展";
        }

        else if (selectedChapter == 5)
        {
            textTitle.text = "雨天上学";
        }

        else if (selectedChapter == 6)
        {
            textTitle.text = "宅在家";
        }

        else if (selectedChapter == 7)
        {
            textTitle.text = "捣蛋万圣节";
        }

        else if (selectedChapter == 8)
        {
            textTitle.text = "社团写生";
        }

        else if (selectedChapter == 9)
        {
            textTitle.text = "心跳游乐园";
        }
    }

    /// <summary>
    /// The dialog is activated before its text and scale are set. Its scale is forced to 0.1 so
    /// each open grows from the same size, whatever scale the last close left.
    /// </summary>
    private void OnClickButtonTask()
    {
        GoDialogTask.SetActive(true);
        SetTaskContent();
        GoDialogTask.transform.localScale = new Vector3(0.1f, 0.1f, 1f);
        // Grows to full size over 0.25 s; OutBack overshoots slightly past 1 before settling.
        Tweener tween = GoDialogTask.transform.DOScale(new Vector3(1f, 1f, 1f), 0.25f);
        tween.SetUpdate(true);
        tween.SetEase(Ease.OutBack); //加OutBack曲线
    }

    /// <summary>
    /// Rebuilds the task text from the selected chapter's list, joining entries with a blank line
    /// between them and none after the last. For entries A, B and C the text is A, blank line, B,
    /// blank line, C. An empty list, or a chapter outside 1 to 9, leaves the text empty.
    /// </summary>
    private void SetTaskContent()
    {
        // Clearing first stops a repeated open from appending the list a second time.
        textTask.text = string.Empty;

        if (managerMonologue.selectedChapter == 1)
        {
            for (int i = 0; i < managerMonologue.list01.Count; i++)
            {
                // Only the last entry skips the separator, so the text never ends in blank lines.
                if (i != managerMonologue.list01.Count - 1)
                {
                    textTask.text += managerMonologue.list01[i] + "\n\n";
                }
                else
                {
                    textTask.text += managerMonologue.list01[i];
                }
            }
        }
        else if (managerMonologue.selectedChapter == 2)
        {
            for (int i = 0; i < managerMonologue.list02.Count; i++)
            {
                if (i != managerMonologue.list02.Count - 1)
                {
                    textTask.text += managerMonologue.list02[i] + "\n\n";
                }
                else
                {
                    textTask.text += managerMonologue.list02[i];
                }
            }
        }
        else if (managerMonologue.selectedChapter == 3)
        {
            for (int i = 0; i < managerMonologue.list03.Count; i++)
            {
                if (i != managerMonologue.list03.Count - 1)
                {
                    textTask.text += managerMonologue.list03[i] + "\n\n";
                }
                else
                {
                    textTask.text += managerMonologue.list03[i];
                }
            }
        }
        else if (managerMonologue.selectedChapter == 4)
        {
            for (int i = 0; i < managerMonologue.list04.Count; i++)
            {
                if (i != managerMonologue.list04.Count - 1)
                {
                    textTask.text += managerMonologue.list04[i] + "\n\n";
                }
                else
                {
                    textTask.text += managerMonologue.list04[i];
                }
            }
        }
        else if (managerMonologue.selectedChapter == 5)
        {
            for (int i = 0; i < managerMonologue.list05.Count; i++)
            {
                if (i != managerMonologue.list05.Count - 1)
                {
                    textTask.text += managerMonologue.list05[i] + "\n\n";
                }
                else
                {
                    textTask.text += managerMonologue.list05[i];
                }
            }
        }
        else if (managerMonologue.selectedChapter == 6)
        {
            for (int i = 0; i < managerMonologue.list06.Count; i++)
            {
                if (i != managerMonologue.list06.Count - 1)
                {
                    textTask.text += managerMonologue.list06[i] + "\n\n";
                }
                else
                {
                    textTask.text += managerMonologue.list06[i];
                }
            }
        }
        else if (managerMonologue.selectedChapter == 7)
        {
            for (int i = 0; i < managerMonologue.list07.Count; i++)
            {
                if (i != managerMonologue.list07.Count - 1)
                {
                    textTask.text += managerMonologue.list07[i] + "\n\n";
                }
                else
                {
                    textTask.text += managerMonologue.list07[i];
                }
            }
        }
        else if (managerMonologue.selectedChapter == 8)
        {
            for (int i = 0; i < managerMonologue.list08.Count; i++)
            {
                if (i != managerMonologue.list08.Count - 1)
                {
                    textTask.text += managerMonologue.list08[i] + "\n\n";
                }
                else
                {
                    textTask.text += managerMonologue.list08[i];
                }
            }
        }
        else if (managerMonologue.selectedChapter == 9)
        {
            for (int i = 0; i < managerMonologue.list09.Count; i++)
            {
                if (i != managerMonologue.list09.Count - 1)
                {
                    textTask.text += managerMonologue.list09[i] + "\n\n";
                }
                else
                {
                    textTask.text += managerMonologue.list09[i];
                }
            }
        }

    }

    /// <summary>
    /// Run by both the dialog root and its close button: a 0.15 s InBack shrink plays first, and
    /// the dialog is deactivated only when it ends, leaving its scale at 0.1.
    /// </summary>
    private void CloseDialogTask()
    {
        Tweener tween = GoDialogTask.transform.DOScale(new Vector3(0.1f, 0.1f, 1f), 0.15f);
        tween.SetUpdate(true);
        tween.SetEase(Ease.InBack);
        tween.OnComplete(() =>
        {
        GoDialogTask.SetActive(false);
        });
    }

    /// <summary>
    /// Accepts the outfit when any bottoms object is active together with an active shirt or an
    /// active coat. For example, with no shirt shown but coatList[2] and bottomsList[0] active,
    /// isSelected stays false and isSelected2 turns true, so grading starts. With no bottoms
    /// active, or with empty lists, both flags stay false and the tip opens instead.
    /// </summary>
    private void OnClickButtonOk()
    {
        bool isSelected = false;
        for (int i=0;i< managerPlayer.shirtList.Count;i++)
        {
            if (managerPlayer.shirtList[i].activeSelf)
            {
                // The bottoms scan repeats for each active shirt, but the flag only ever turns
                // true, so the outcome equals one pass over each list.
                for(int j=0;j< managerPlayer.bottomsList.Count;j++)
                {
                    if(managerPlayer.bottomsList[j].activeSelf)
                    {
                        isSelected = true;
                    }
                }
            }
        }

        bool isSelected2 = false;
        for (int i = 0; i < managerPlayer.coatList.Count; i++)
        {
            if (managerPlayer.coatList[i].activeSelf)
            {
                for (int j = 0; j < managerPlayer.bottomsList.Count; j++)
                {
                    if (managerPlayer.bottomsList[j].activeSelf)
                    {
                        isSelected2 = true;
                    }
                }
            }
        }

        if (isSelected||isSelected2)
        {
            // The panel shrinks over 0.1 s and is hidden on completion. Its scale then goes back
            // to 1, so a later SetActive(true), as in OnClickButtonExit, shows it at full size.
            Tweener tweener = ui003.transform.DOScale(new Vector3(0.1f, 0.1f, 1f), 0.1f);
            tweener.SetUpdate(true);
            tweener.SetEase(Ease.InBack);           
            tweener.OnComplete(()=>
            {
                ui003.SetActive(false);
                ui003.transform.localScale = new Vector3(1f, 1f, 1f);
            });
            // These run at once, not after the tween, so grading starts while the panel is still
            // shrinking.
            layerDialog.SetActive(false);
            managerPlayer.StartGrade();
        }
        else
        {
            // Activated before the grow tween, which starts from the tip's current scale; after an
            // earlier close that is 0.1.
            tip.SetActive(true);

            Tweener tween = tip.transform.DOScale(new Vector3(1f, 1f, 1f), 0.25f);
            tween.SetUpdate(true);
            tween.SetEase(Ease.OutBack); //加OutBack曲线
        }       
    }

    /// <summary>
    /// Turns every category's icon toggles off, then the tab toggles. Each ScrollRect is switched
    /// on around SetAllTogglesOff because a UI Toggle registers with its ToggleGroup only while
    /// enabled, so toggles under an inactive list would be skipped. Every list ends inactive,
    /// whether or not it was open before.
    /// </summary>
    public void ClearSelectedState()//清除选择状态(为了能进入下一个选择)
    {
        transform.FindChild("Border/Tips/Hair/ScrollRect").gameObject.SetActive(true);
        toggleGroupHair.SetAllTogglesOff();
        transform.FindChild("Border/Tips/Hair/ScrollRect").gameObject.SetActive(false);

        transform.FindChild("Border/Tips/Makeup/ScrollRect").gameObject.SetActive(true);
        toggleGroupMakeup.SetAllTogglesOff();
        transform.FindChild("Border/Tips/Makeup/ScrollRect").gameObject.SetActive(false);

        transform.FindChild("Border/Tips/Coat/ScrollRect").gameObject.SetActive(true);
        toggleGroupCoat.SetAllTogglesOff();
        transform.FindChild("Border/Tips/Coat/ScrollRect").gameObject.SetActive(false);

        transform.FindChild("Border/Tips/Shirt/ScrollRect").gameObject.SetActive(true);
        toggleGroupShirt.SetAllTogglesOff();
        transform.FindChild("Border/Tips/Shirt/ScrollRect").gameObject.SetActive(false);

        transform.FindChild("Border/Tips/Bottoms/ScrollRect").gameObject.SetActive(true);
        toggleGroupBottoms.SetAllTogglesOff();
        transform.FindChild("Border/Tips/Bottoms/ScrollRect").gameObject.SetActive(false);

        transform.FindChild("Border/Tips/Socks/ScrollRect").gameObject.SetActive(true);
        toggleGroupSocks.SetAllTogglesOff();
        transform.FindChild("Border/Tips/Socks/ScrollRect").gameObject.SetActive(false);

        transform.FindChild("Border/Tips/Shoes/ScrollRect").gameObject.SetActive(true);
        toggleGroupShoes.SetAllTogglesOff();
        transform.FindChild("Border/Tips/Shoes/ScrollRect").gameObject.SetActive(false);

        transform.FindChild("Border/Tips/Hat/ScrollRect").gameObject.SetActive(true);
        toggleGroupHat.SetAllTogglesOff();
        transform.FindChild("Border/Tips/Hat/ScrollRect").gameObject.SetActive(false);

        transform.FindChild("Border/Tips/Necklace/ScrollRect").gameObject.SetActive(true);
        toggleGroupNecklace.SetAllTogglesOff();
        transform.FindChild("Border/Tips/Necklace/ScrollRect").gameObject.SetActive(false);

        transform.FindChild("Border/Tips/Handheld/ScrollRect").gameObject.SetActive(true);
        toggleGroupHandheld.SetAllTogglesOff();
        transform.FindChild("Border/Tips/Handheld/ScrollRect").gameObject.SetActive(false);

        // Cleared last, so no category tab is left on once every list has been closed.
        toggleGroup.SetAllTogglesOff();
    }
}
