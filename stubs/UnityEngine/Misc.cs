// Stand-in for the Unity engine (not on this machine): Screen (a fixed 1280x720), SystemInfo and
// TouchScreenKeyboard (the host types the text with Host.TypeText).
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static float dpi { get { return 320f; } }
    }

    public static class SystemInfo
    {
        /// <summary>Megabytes of system memory.</summary>
        public static int systemMemorySize { get { return 2048; } }
        public static string deviceModel { get { return "Stand-in"; } }
    }

    public class TouchScreenKeyboard
    {
        internal static TouchScreenKeyboard s_Open;
        internal bool m_Done;
        internal bool m_Active = true;

        TouchScreenKeyboard(string text) { this.text = text ?? ""; }

        /// <summary>Opens the on-screen keyboard; the host's Host.TypeText fills it in and closes it.</summary>
        public static TouchScreenKeyboard Open(string text)
        {
            TouchScreenKeyboard k = new TouchScreenKeyboard(text);
            s_Open = k;
            return k;
        }

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType) { return Open(text); }
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection) { return Open(text); }

        public string text { get; set; }
        public bool done { get { return m_Done; } }
        public bool wasCanceled { get { return false; } }
        public bool active
        {
            get { return m_Active; }
            set
            {
                m_Active = value;
                if (!value && ReferenceEquals(s_Open, this)) s_Open = null;
            }
        }
    }

    public enum TouchScreenKeyboardType { Default = 0, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }
}
