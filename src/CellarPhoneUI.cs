/*
 * Shows the incoming-call panel with the caller's name and rings the attached AudioSource when
 * CellarPhCtrlN raises ViewPanel. When a button is released, it hides the panel and passes the
 * player's choice back through CellarPhCtrlN. The ViewPanel subscription lasts only while this
 * component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class CellarPhoneUI : MonoBehaviour
{
    private string defaultName = "-";
    public GameObject MobilePhonePanel;
    public Text CallerNameText;
    public UIPointerDownUpElements Buttons;

    private AudioSource PhoneAudioSource;

    private void Awake()
    {
        // The AudioSource is optional; without one the panel works silently.
        PhoneAudioSource = GetComponent<AudioSource>();
        if (PhoneAudioSource != null)
        {
            AudioController.RegisterSource(PhoneAudioSource);
        }

        MobilePhonePanel.SetActive(false);
    }

    private void Start()
    {
        Buttons.Callback += OnClickButtons;
    }

    private void OnEnable()
    {
        CellarPhCtrlN.ViewPanel += SetPanel;
    }

    private void OnDisable()
    {
        CellarPhCtrlN.ViewPanel -= SetPanel;
    }

    private void OnClickButtons(int id, bool state)
    {
        // Acts only on release (state false); button 0 answers and button 1 rejects.
        if (state) return;
        switch (id)
        {
            case 0:
                Answer();
                break;
            case 1:
                Reject();
                break;
        }
    }

    void SetPanel(string name)
    {
        CallerNameText.text = name;
        MobilePhonePanel.SetActive(true);
        Ringing(true);
    }

    void Ringing(bool isCall)
    {
        if (PhoneAudioSource == null) return;
        if (isCall) PhoneAudioSource.Play();
        else PhoneAudioSource.Stop();
    }

    public void Reject()
    {
        // The panel is hidden and the ringing stopped before the controller reacts to the choice.
        DisablePanel();
        CellarPhCtrlN.RejectCall();
    }

    public void Answer()
    {
        DisablePanel();
        CellarPhCtrlN.AnswerToCall();
    }

    void DisablePanel()
    {
        Ringing(false);
        CallerNameText.text = defaultName;
        MobilePhonePanel.SetActive(false);
    }
}
