// Stand-in for the Unity engine (not Unity's code): the UI elements, events and the Assertions
// namespace that the game's scripts name.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        internal override void EnabledChanged()
        {
            base.EnabledChanged();
            Engine.Print("[screen] " + name + (enabled ? " on" : " off"));
        }
    }

    public class Text : Graphic
    {
        private string shown = string.Empty;

        public string text
        {
            get { return shown; }
            set
            {
                if (shown == value) return;
                shown = value;
                Engine.Print("[screen] " + name + ": " + value);
            }
        }
    }

    public class Image : Graphic
    {
        private Sprite shown;

        public Sprite sprite
        {
            get { return shown; }
            set
            {
                shown = value;
                Engine.Print("[screen] " + name + " shows " + (value != null ? value.name : "nothing"));
            }
        }
    }

    public class RawImage : Graphic
    {
        private Texture shown;

        public Texture texture
        {
            get { return shown; }
            set
            {
                shown = value;
                // Reads value.name, so null throws here; Unity's RawImage accepts a null texture.
                Engine.Print("[screen] " + name + " shows " + value.name);
            }
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.Assertions
{
    /// <summary>
    /// Empty, unlike Unity's Assert, which has checks such as IsTrue.
    /// </summary>
    public static class Assert
    {
    }
}
