using UnityEngine;

namespace UserDialogMessage
{
    public class UserDialogMessageUIParams
    {
        public string main;
        public string cancel;
        public string accept;
        public Sprite acceptSprite;
        /// <summary>
        /// The accept button shows only when true.
        /// </summary>
        public bool isAccept;
    }
}
