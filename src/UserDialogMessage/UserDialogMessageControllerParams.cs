using UnityEngine.Events;

namespace UserDialogMessage
{
    public class UserDialogMessageControllerParams
    {
        public UserDialogMessageUIParams UIParams;
        /// <summary>
        /// Either action may be null; a tap then only hides the panel.
        /// </summary>
        public UnityAction OnCancel;
        public UnityAction OnAccept;
    }
}
