using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Owns the quit dialog under the root: pops it in, closes it again, or quits the game.
/// </summary>
public class ControllerQuit : MonoBehaviour
{
    private GameObject GoDialogQuit;
    private Button buttonOk;
    private Button buttonClose;

    private void Start()
    {
        GoDialogQuit = transform.FindChild("DialogQuit").gameObject;

        buttonOk = transform.FindChild("DialogQuit/Image/ButtonOk").GetComponent<Button>();
        buttonOk.onClick.AddListener(() =>
        {
            Application.Quit();
        });

        buttonClose = transform.FindChild("DialogQuit/Image/ButtonClose").GetComponent<Button>();
        buttonClose.onClick.AddListener(CloseDialogQuit);
    }

    /// <summary>
    /// Shows the dialog popping in from a tenth of its size, as the dress-up panel's dialogs do.
    /// </summary>
    public void PopupDialogQuit()
    {
        GoDialogQuit.SetActive(true);
        GoDialogQuit.transform.localScale = new Vector3(0.1f, 0.1f, 1f);
        Tweener tween = GoDialogQuit.transform.DOScale(new Vector3(1f, 1f, 1f), 0.25f);
        tween.SetUpdate(true);
        tween.SetEase(Ease.OutBack);
    }

    private void CloseDialogQuit()
    {
        Tweener tween = GoDialogQuit.transform.DOScale(new Vector3(0.1f, 0.1f, 1f), 0.15f);
        tween.SetUpdate(true);
        tween.SetEase(Ease.InBack);
        tween.OnComplete(() =>
        {
            GoDialogQuit.SetActive(false);
        });
    }
}
