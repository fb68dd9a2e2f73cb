using UnityEngine;
using UnityEngine.UI;

public class CellarPhoneUI : MonoBehaviour
{
    private string defaultName = "-";
    public GameObject MobilePhonePanel;
    public Text CallerNameText;
    public UIPointerDownUpElements Buttons;

    private AudioSource PhoneAudioSource;

    /// <summary>
    /// Registers the audio source with AudioController only if one exists; the panel starts hidden
    /// either way.
    /// </summary>
    private void Awake()
    {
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
    }

    private void OnDisable()
    {
    }

    /// <summary>
    /// Acts on release only (state false): id 0 answers and id 1 rejects.
    /// </summary>
    private void OnClickButtons(int id, bool state)
    {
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
    }

    void Ringing(bool isCall)
    {
    }

    public void Reject()
    {
    }

    public void Answer()
    {
    }

    void DisablePanel()
    {
    }
}
