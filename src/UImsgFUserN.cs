/*
 * Shows a user message either as plain text or as text with an icon, enabling only the elements
 * the TypeMessageForUser value needs, then activates the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class UImsgFUserN : MonoBehaviour
{
    [Header("UI")]
    public Text OnlyMessage;
    [Header("UI")]
    public Text MessageWithIcon;
    public Image Icon;
    public GameObject PanelObject;
    public UIPointerDownUpElements Button;

    private bool isInit;
    private bool isActive;

    public void Active(bool state)
    {
        // The first call always applies its state because isInit is false; after that, a call with
        // the current state returns at once.
        if (isActive == state && isInit) return;
        isInit = true;
        isActive = state;
        gameObject.SetActive(state);
    }

    public void SetParameters(string panelText, TypeMessageForUser type = TypeMessageForUser.Message)
    {
        OnlyMessage.enabled = type == TypeMessageForUser.Message;
        MessageWithIcon.enabled = type == TypeMessageForUser.MessageWithIcon;
        // The icon is shown only with the MessageWithIcon type.
        Icon.enabled = type == TypeMessageForUser.MessageWithIcon;
        switch (type) 
        {
            case TypeMessageForUser.Message:
                OnlyMessage.text = panelText;
                break;
            case TypeMessageForUser.MessageWithIcon:
                MessageWithIcon.text = panelText;
                break;
        }

        Active(true);
    }
}
