// Stand-in for AxSHDocVw.AxWebBrowser, the Internet Explorer ActiveX browser control
// (an AxHost wrapper around the IE COM object). This is a plain stand-in: a Control that
// records the address (and the post data/headers) it is asked to navigate to and fetches
// nothing; no browser engine is involved.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AxSHDocVw
{
    public class AxWebBrowser : Control, ISupportInitialize
    {
        /// <summary>Persisted ActiveX state the designer assigns; kept as given.</summary>
        public AxHost.State OcxState { get; set; }

        /// <summary>Address of the last Navigate call.</summary>
        public string LocationURL { get; private set; } = string.Empty;

        /// <summary>Arguments of the last Navigate call, as given.</summary>
        public object NavigateFlags { get; private set; }
        public object NavigateTargetFrame { get; private set; }
        public object NavigatePostData { get; private set; }
        public object NavigateHeaders { get; private set; }

        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>Records the address and the request parts; nothing is fetched.</summary>
        public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
        {
            LocationURL = URL ?? string.Empty;
            NavigateFlags = Flags;
            NavigateTargetFrame = TargetFrameName;
            NavigatePostData = PostData;
            NavigateHeaders = Headers;
        }
    }
}
