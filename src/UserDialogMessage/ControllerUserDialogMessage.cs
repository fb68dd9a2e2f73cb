using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace UserDialogMessage
{
    /// <summary>
    /// A question with a cancel button (id 0) and an accept button (id 1); a tap on either hides it.
    /// </summary>
    public class ControllerUserDialogMessage : MonoBehaviour
    {
        public static ControllerUserDialogMessage I;

        public GameObject Panel;
        public Text MainText;
        public Text CancelText;
        public Text AcceptText;
        public Image AcceptImage;
        public GameObject AcceptButton;
        public UIPointerDownUpElements Buttons;

        private UserDialogMessageControllerParams message;

        private void Awake()
        {
            I = this;
            Buttons.Callback += OnClickButtons;
            Panel.SetActive(false);
        }

        public void SetUserDialogMessage(UserDialogMessageControllerParams info)
        {
            message = info;
            MainText.text = info.UIParams.main;
            CancelText.text = info.UIParams.cancel;
            AcceptText.text = info.UIParams.accept;
            AcceptImage.sprite = info.UIParams.acceptSprite;
            // Without accept, only the cancel button remains.
            AcceptButton.SetActive(info.UIParams.isAccept);
            Panel.SetActive(true);
        }

        private void OnClickButtons(int id, bool state)
        {
            if (state) return;
            // The panel is hidden before the action runs, so an action that opens a new dialog
            // leaves that dialog visible.
            Panel.SetActive(false);
            // Any id other than 0 counts as accept.
            UnityAction action = id == 0 ? message.OnCancel : message.OnAccept;
            if (action != null) action();
        }
    }
}
