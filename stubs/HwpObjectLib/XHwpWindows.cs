// Plain stand-in for the Hangul word processor's automation object (HwpObjectLib, a host program):
// the editor's windows. There is no real window: the values set are kept.
namespace HwpObjectLib
{
    public class XHwpWindows
    {
        public XHwpWindows()
        {
            Active_XHwpWindow = new XHwpWindow();
        }

        public XHwpWindow Active_XHwpWindow { get; }
    }

    public class XHwpWindow
    {
        /// <summary>0: hidden, 1: shown.</summary>
        public int Visible { get; set; }
        public uint WindowStyle { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        /// <summary>The window caption (the title set by SetTitleName followed by " - 한글").</summary>
        internal string Caption;
    }
}
