/*
 * Steps through monologue lines on each click, using the list chosen by
 * ManagerMonologue.selectedChapter and the TypewriterEffect on the child text. A click while the
 * effect is unfinished only calls OnFinish. A later click loads the next line, hands it to the
 * effect and marks it unfinished again. When the chapter's list runs out, or skip is pressed, this
 * panel and BgMonolog are hidden and the position goes back to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControllerMonologue : MonoBehaviour {
	private Button button;
	private Button buttonSkip;
	private TypewriterEffect typewriterEffect;
	private ManagerMonologue managerMonologue;
	
	private Text monologueText;
	/// <summary>
	/// Position of the next line to show; it starts at 1 and is reset to 1, so this class never
	/// reads entry 0 of a list.
	/// </summary>
	private int index = 1;

	private GameObject bgMonolog;

	// Use this for initialization
	void Start() {
		// Every lookup uses a fixed path under this object or its parent; a missing child makes
		// FindChild return null, and the GetComponent call on it then throws.
		button = GetComponent<Button>();
		button.onClick.AddListener(OnButtonClick);

		buttonSkip = transform.FindChild("ButtonSkip").GetComponent<Button>();
		buttonSkip.onClick.AddListener(OnButtonSkip);
		
		typewriterEffect = transform.FindChild("Image/Text").GetComponent<TypewriterEffect>();
		managerMonologue = transform.parent.FindChild("Ui002").GetComponent<ManagerMonologue>();

		monologueText = transform.FindChild("Image/Text").GetComponent<Text>();

		bgMonolog = transform.parent.FindChild("BgMonolog").gameObject;
	}

	private void OnButtonSkip() {
		// Skip finishes the effect first, then resets the position so that the next opening starts
		// again from entry 1.
		typewriterEffect.OnFinish();
		index = 1;
		gameObject.SetActive(false);
		bgMonolog.SetActive(false);
	}

	private void OnButtonClick() {
		// While the text is still typing, a click only completes it; the line does not advance
		// until a further click.
		if (!typewriterEffect.isFinish) {
			typewriterEffect.OnFinish();
		}
		else {
			// Chapters 1 to 8 each use their own list; any other value, including 0 or a number
			// above 8, falls to default and uses list09.
			switch (managerMonologue.selectedChapter) {
				case 1:
					// Example with three entries in list01: index 1 shows entry 1, index 2 shows
					// entry 2, then index 3 exceeds Count - 1 = 2 and the panel closes.
					if (index <= managerMonologue.list01.Count - 1)
					{
						monologueText.text = managerMonologue.list01[index];
						// The effect gets the new text and its target before isFinish is cleared,
						// so the next click takes the finishing branch above.
						typewriterEffect.isActive = true;
						typewriterEffect.textValue = monologueText.text;
						typewriterEffect.text = monologueText;
						++index;
						typewriterEffect.isFinish = false;
					}
					else
					{
						//结束一段
						index = 1;
						// Hiding this object also hides its skip button and text children, and the
						// reset index makes the next opening restart at entry 1.
						gameObject.SetActive(false);
						bgMonolog.SetActive(false);
					}
					break;
				case 2:
					if (index <= managerMonologue.list02.Count - 1)
					{
						monologueText.text = managerMonologue.list02[index];
						typewriterEffect.isActive = true;
						typewriterEffect.textValue = monologueText.text;
						typewriterEffect.text = monologueText;
						++index;
						typewriterEffect.isFinish = false;
					}
					else
					{
						//结束一段
						index = 1;
						gameObject.SetActive(false);
						bgMonolog.SetActive(false);
					}
					break;
				case 3:
					if (index <= managerMonologue.list03.Count - 1)
					{
						monologueText.text = managerMonologue.list03[index];
						typewriterEffect.isActive = true;
						typewriterEffect.textValue = monologueText.text;
						typewriterEffect.text = monologueText;
						++index;
						typewriterEffect.isFinish = false;
					}
					else
					{
						//结束一段
						index = 1;
						gameObject.SetActive(false);
						bgMonolog.SetActive(false);
					}
					break;
				case 4:
					if (index <= managerMonologue.list04.Count - 1)
					{
						monologueText.text = managerMonologue.list04[index];
						typewriterEffect.isActive = true;
						typewriterEffect.textValue = monologueText.text;
						typewriterEffect.text = monologueText;
						++index;
						typewriterEffect.isFinish = false;
					}
					else
					{
						//结束一段
						index = 1;
						gameObject.SetActive(false);
						bgMonolog.SetActive(false);
					}
					break;
				case 5:
					if (index <= managerMonologue.list05.Count - 1)
					{
						monologueText.text = managerMonologue.list05[index];
						typewriterEffect.isActive = true;
						typewriterEffect.textValue = monologueText.text;
						typewriterEffect.text = monologueText;
						++index;
						typewriterEffect.isFinish = false;
					}
					else
					{
						//结束一段
						index = 1;
						gameObject.SetActive(false);
						bgMonolog.SetActive(false);
					}
					break;
				case 6:
					if (index <= managerMonologue.list06.Count - 1)
					{
						monologueText.text = managerMonologue.list06[index];
						typewriterEffect.isActive = true;
						typewriterEffect.textValue = monologueText.text;
						typewriterEffect.text = monologueText;
						++index;
						typewriterEffect.isFinish = false;
					}
					else
					{
						//结束一段
						index = 1;
						gameObject.SetActive(false);
						bgMonolog.SetActive(false);
					}
					break;
				case 7:
					if (index <= managerMonologue.list07.Count - 1)
					{
						monologueText.text = managerMonologue.list07[index];
						typewriterEffect.isActive = true;
						typewriterEffect.textValue = monologueText.text;
						typewriterEffect.text = monologueText;
						++index;
						typewriterEffect.isFinish = false;
					}
					else
					{
						//结束一段
						index = 1;
						gameObject.SetActive(false);
						bgMonolog.SetActive(false);
					}
					break;
				case 8:
					if (index <= managerMonologue.list08.Count - 1)
					{
						monologueText.text = managerMonologue.list08[index];
						typewriterEffect.isActive = true;
						typewriterEffect.textValue = monologueText.text;
						typewriterEffect.text = monologueText;
						++index;
						typewriterEffect.isFinish = false;
					}
					else
					{
						//结束一段
						index = 1;
						gameObject.SetActive(false);
						bgMonolog.SetActive(false);
					}
					break;
				default:
					if (index <= managerMonologue.list09.Count - 1)
					{
						monologueText.text = managerMonologue.list09[index];
						typewriterEffect.isActive = true;
						typewriterEffect.textValue = monologueText.text;
						typewriterEffect.text = monologueText;
						++index;
						typewriterEffect.isFinish = false;
					}
					else
					{
						//结束一段
						index = 1;
						gameObject.SetActive(false);
						bgMonolog.SetActive(false);
					}
					break;
			}
		}
	}
}
