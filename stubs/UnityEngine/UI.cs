// Stand-in for Unity's UI components (UnityEngine.UI): Text, Image and Button, with no rendering; the host
// reads them to show the screen and taps the buttons.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float fill = 1;
        public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0, 1); } }
    }

    /// <summary>onClick is wired by the scene to a script's method, as a Unity scene wires it.</summary>
    public class Button : Behaviour
    {
        public Action onClick;
    }
}
