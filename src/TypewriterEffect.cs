using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Types textValue into the Text beside it one character at a time; OnFinish shows the whole line
/// at once. Callers set isActive, textValue, text and isFinish to start a new line.
/// </summary>
public class TypewriterEffect : MonoBehaviour
{
    /// <summary>
    /// Seconds between two characters.
    /// </summary>
    public float charInterval = 0.05f;

    public bool isActive;
    public string textValue;
    public Text text;
    public bool isFinish;

    private float timer;
    private int currentPos;

    private void Start()
    {
        text = GetComponent<Text>();
    }

    private void Update()
    {
        if (!isActive)
        {
            return;
        }
        timer += Time.deltaTime;
        while (timer >= charInterval && currentPos < textValue.Length)
        {
            timer -= charInterval;
            currentPos++;
        }
        text.text = textValue.Substring(0, currentPos);
        if (currentPos >= textValue.Length)
        {
            OnFinish();
        }
    }

    /// <summary>
    /// Stops typing and shows the whole line; the next line starts from its first character.
    /// </summary>
    public void OnFinish()
    {
        isActive = false;
        timer = 0f;
        currentPos = 0;
        text.text = textValue;
        isFinish = true;
    }
}
