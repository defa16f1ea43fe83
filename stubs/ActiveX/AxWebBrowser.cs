// Stand-in for AxSHDocVw.AxWebBrowser, the Internet Explorer ActiveX browser control
// (an AxHost wrapper around the IE COM object). This is a plain stand-in: a Control whose
// Navigate fetches nothing; no browser engine is involved.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxSHDocVw
{
    public class AxWebBrowser : Control, ISupportInitialize
    {
        /// <summary>Persisted ActiveX state the designer assigns; kept as given.</summary>
        public AxHost.State OcxState { get; set; }

        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>Nothing is fetched.</summary>
        public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers) { }
    }
}
