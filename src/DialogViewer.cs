using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Shows dialog lines one at a time; a tap on the button shows the next.
/// </summary>
public class DialogViewer : MonoBehaviour
{
    public static DialogViewer I;
    public event UnityAction OnDialogWasShown;

    public GameObject DialogPanel;
    public Text DialogText;
    public UIPointerDownUpElements Button;

    private string[] lines;
    private int currentLine;

    private void Awake()
    {
        I = this;
        Button.Callback += OnClickButton;
        DialogPanel.SetActive(false);
    }

    public void ManualShow(string[] dialogLines)
    {
        lines = dialogLines;
        currentLine = 0;
        DialogText.text = lines[0];
        DialogPanel.SetActive(true);
    }

    /// <summary>
    /// After the last line the panel hides and OnDialogWasShown is raised.
    /// </summary>
    private void OnClickButton(int id, bool state)
    {
        if (state) return;
        currentLine++;
        if (currentLine < lines.Length)
        {
            DialogText.text = lines[currentLine];
            return;
        }

        DialogPanel.SetActive(false);
        if (OnDialogWasShown != null) OnDialogWasShown();
    }
}
