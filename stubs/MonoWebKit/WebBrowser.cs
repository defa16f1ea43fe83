// Plain stand-in for the browser engine of Mono's System.Windows.Forms.WebBrowser (a renderer, not rebuilt
// here; Debian has no engine for it). Mono loads the assembly "mono-webkit" when MONO_BROWSER_ENGINE=webkit
// (run.sh and test.sh set it). It paints nothing: the page the program hands in (DocumentText) is kept as a
// DOM through HtmlAgilityPack, so the program reads it through HtmlDocument and HtmlElement, and an INPUT's
// CHECKED is set through HtmlElement.SetAttribute as the Windows control allows. Navigate keeps the address and
// fetches nothing. No script or layout.
using System;
using System.Collections;
using System.Linq;
using HtmlAgilityPack;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
#pragma warning disable 67 // events of the interfaces: a page without script, layout or input raises none
    public class WebBrowser : IWebBrowser
    {
        private Document document;
        private bool loaded;   // a page was set (DocumentText, Navigate)
        public event LoadStartedEventHandler LoadStarted;
        public event LoadFinishedEventHandler LoadFinished;

        private const string Blank = "<html><head></head><body></body></html>";

        // the control starts with an empty page, as the Windows control before its first navigation
        public bool Load(IntPtr handle, int width, int height)
        {
            // The window handle and size go unused here, where a real engine embeds its view in
            // that window; only a parsed empty page is made.
            document = new Document(this, Blank, "about:blank");
            return true;
        }

        public void Render(string html) { Render(html, "about:blank", "text/html"); }
        public void Render(string html, string uri, string contentType)
        {
            document = new Document(this, html, uri);
            loaded = true;
            Loaded();
        }

        // a page loads at once: the control learns of it through LoadStarted and LoadFinished
        private void Loaded()
        {
            if (LoadStarted != null) LoadStarted(this, new LoadStartedEventArgs(document.Url, ""));
            if (LoadFinished != null) LoadFinished(this, new LoadFinishedEventArgs(document.Url));
        }

        // Navigate: the address is kept as the page's Url; nothing is fetched (as the ActiveX stand-in)
        public INavigation Navigation { get { return new Navigator(this); } }
        private class Navigator : INavigation
        {
            private readonly WebBrowser browser;
            internal Navigator(WebBrowser browser) { this.browser = browser; }
            public void Go(string url) { browser.Render(Blank, url, "text/html"); }
            // Mono's control reloads whenever it is enabled again (a modal dialog closed): a page, fetched
            // from nowhere, stays as it is and loads again; the empty page before the first stays unloaded
            public void Reload(ReloadOption option)
            {
                if (browser.loaded) browser.Loaded();
            }

            bool INavigation.Back() { throw new NotSupportedException(); }
            bool INavigation.Forward() { throw new NotSupportedException(); }
            void INavigation.Home() { throw new NotSupportedException(); }
            void INavigation.Reload() { throw new NotSupportedException(); }
            void INavigation.Stop() { throw new NotSupportedException(); }
            void INavigation.Go(int index) { throw new NotSupportedException(); }
            void INavigation.Go(int index, bool relative) { throw new NotSupportedException(); }
            void INavigation.Go(string url, LoadFlags flags) { throw new NotSupportedException(); }
            bool INavigation.CanGoBack { get { throw new NotSupportedException(); } }
            bool INavigation.CanGoForward { get { throw new NotSupportedException(); } }
            int INavigation.HistoryCount { get { throw new NotSupportedException(); } }
        }

        public bool Initialized { get { return document != null; } }
        public IDocument Document { get { return document; } }
        public void Shutdown() { document = null; }

        // nothing is painted, so size, focus and activation change nothing
        public void Resize(int width, int height) { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Activate() { }
        public void Deactivate() { }

        void IWebBrowser.Render(byte[] data) { throw new NotSupportedException(); }
        void IWebBrowser.ExecuteScript(string script) { throw new NotSupportedException(); }
        IWindow IWebBrowser.Window { get { throw new NotSupportedException(); } }
        bool IWebBrowser.Offline { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }

        public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
        public event EventHandler Focus;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event AlertEventHandler Alert;
        public event LoadCommitedEventHandler LoadCommited;
        public event ProgressChangedEventHandler ProgressChanged;
        public event StatusChangedEventHandler StatusChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event ContextMenuEventHandler ContextMenuShown;
        public event NavigationRequestedEventHandler NavigationRequested;
    }

    /// <summary>A node of the page: an HtmlAgilityPack node.</summary>
    public class Node : INode
    {
        internal readonly HtmlNode node;
        internal readonly Document owner;

        internal Node(HtmlNode node, Document owner)
        {
            this.node = node;
            this.owner = owner;
        }

        public IDocument Owner { get { return owner; } }
        public override bool Equals(object obj) { return obj is Node && ((Node)obj).node == node; }
        public override int GetHashCode() { return node.GetHashCode(); }

        INode INode.InsertBefore(INode newChild, INode refChild) { throw new NotSupportedException(); }
        INode INode.ReplaceChild(INode newChild, INode oldChild) { throw new NotSupportedException(); }
        INode INode.RemoveChild(INode child) { throw new NotSupportedException(); }
        INode INode.AppendChild(INode child) { throw new NotSupportedException(); }
        void INode.FireEvent(string eventName) { throw new NotSupportedException(); }
        void INode.AttachEventHandler(string eventName, EventHandler handler) { throw new NotSupportedException(); }
        void INode.DetachEventHandler(string eventName, EventHandler handler) { throw new NotSupportedException(); }
        void INode.AttachEventHandler(string eventName, Delegate handler) { throw new NotSupportedException(); }
        void INode.DetachEventHandler(string eventName, Delegate handler) { throw new NotSupportedException(); }
        IAttributeCollection INode.Attributes { get { throw new NotSupportedException(); } }
        INodeList INode.ChildNodes { get { throw new NotSupportedException(); } }
        INode INode.FirstChild { get { throw new NotSupportedException(); } }
        INode INode.LastChild { get { throw new NotSupportedException(); } }
        string INode.LocalName { get { throw new NotSupportedException(); } }
        INode INode.Next { get { throw new NotSupportedException(); } }
        INode INode.Parent { get { throw new NotSupportedException(); } }
        INode INode.Previous { get { throw new NotSupportedException(); } }
        NodeType INode.Type { get { throw new NotSupportedException(); } }
        string INode.Value { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        IntPtr INode.AccessibleObject { get { throw new NotSupportedException(); } }

        public event NodeEventHandler Click, DoubleClick, KeyDown, KeyPress, KeyUp, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseOver, MouseUp, OnFocus, OnBlur;
    }

    public class Element : Node, IElement
    {
        internal Element(HtmlNode node, Document owner) : base(node, owner) { }

        /// <summary>
        /// Setting InnerHTML throws in this stub, whereas a browser engine parses the value and
        /// replaces the element's children with it.
        /// </summary>
        public string InnerHTML { get { return node.InnerHtml; } set { throw new NotSupportedException(); } }

        public string OuterHTML
        {
            get { return node.OuterHtml; }
            set
            {
                // the whole page: WebBrowser.DocumentText sets the document element's
                if (node != owner.html.DocumentNode.SelectSingleNode("//html")) throw new NotSupportedException();
                owner.browser.Render(value);
            }
        }

        // As the Windows control, CHECKED reads "True" or "False"; an attribute that isn't there reads "".
        public bool HasAttribute(string name) { return node.Attributes.Contains(name); }
        public string GetAttribute(string name)
        {
            if (IsChecked(name)) return HasAttribute(name) ? "True" : "False";
            return HtmlEntity.DeEntitize(node.GetAttributeValue(name, ""));
        }

        public void SetAttribute(string name, string value)
        {
            if (!IsChecked(name))
            {
                node.SetAttributeValue(name, value);
                return;
            }
            if (!string.Equals(value, "True", StringComparison.OrdinalIgnoreCase) && !string.Equals(value, name, StringComparison.OrdinalIgnoreCase))
            {
                node.Attributes.Remove(name);
                return;
            }
            // a checked radio unchecks the others of its group (the same name in the page)
            string group = node.GetAttributeValue("name", null);
            if (node.GetAttributeValue("type", "").Equals("radio", StringComparison.OrdinalIgnoreCase) && group != null)
                foreach (HtmlNode other in owner.html.DocumentNode.Descendants("input").Where(n => n.GetAttributeValue("name", null) == group))
                    other.Attributes.Remove("checked");
            node.SetAttributeValue("checked", "checked");
        }

        private static bool IsChecked(string name) { return name.Equals("checked", StringComparison.OrdinalIgnoreCase); }

        IElementCollection IElement.GetElementsByTagName(string id) { throw new NotSupportedException(); }
        string IElement.TagName { get { throw new NotSupportedException(); } }
        string IElement.InnerText { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        IElement IElement.AppendChild(IElement child) { throw new NotSupportedException(); }
        void IElement.Blur() { throw new NotSupportedException(); }
        void IElement.Focus() { throw new NotSupportedException(); }
        void IElement.ScrollIntoView(bool alignWithTop) { throw new NotSupportedException(); }
        IElementCollection IElement.All { get { throw new NotSupportedException(); } }
        IElementCollection IElement.Children { get { throw new NotSupportedException(); } }
        int IElement.ClientWidth { get { throw new NotSupportedException(); } }
        int IElement.ClientHeight { get { throw new NotSupportedException(); } }
        int IElement.ScrollHeight { get { throw new NotSupportedException(); } }
        int IElement.ScrollWidth { get { throw new NotSupportedException(); } }
        int IElement.ScrollLeft { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        int IElement.ScrollTop { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        int IElement.OffsetHeight { get { throw new NotSupportedException(); } }
        int IElement.OffsetWidth { get { throw new NotSupportedException(); } }
        int IElement.OffsetLeft { get { throw new NotSupportedException(); } }
        int IElement.OffsetTop { get { throw new NotSupportedException(); } }
        IElement IElement.OffsetParent { get { throw new NotSupportedException(); } }
        string IElement.OuterText { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        string IElement.Style { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        int IElement.TabIndex { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        bool IElement.Disabled { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        System.IO.Stream IElement.ContentStream { get { throw new NotSupportedException(); } }
    }

    public class Document : Node, IDocument
    {
        internal readonly WebBrowser browser;
        internal readonly HtmlDocument html;

        internal Document(WebBrowser browser, string text, string url) : this(browser, new HtmlDocument())
        {
            html.LoadHtml(text);
            Url = url;
        }
        private Document(WebBrowser browser, HtmlDocument html) : base(html.DocumentNode, null)
        {
            this.browser = browser;
            this.html = html;
        }

        private Element Find(string name)
        {
            HtmlNode n = html.DocumentNode.SelectSingleNode("//" + name);
            return n == null ? null : new Element(n, this);
        }

        public new IDocument Owner { get { return this; } }
        public string Url { get; private set; }
        public IElement DocumentElement { get { return Find("html"); } }
        public IElement Body { get { return Find("body"); } }
        public IElementCollection GetElementsByTagName(string name) { return Collection.Of(this, name); }

        string IDocument.Title { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        IElement IDocument.GetElementById(string id) { throw new NotSupportedException(); }
        IAttribute IDocument.CreateAttribute(string name) { throw new NotSupportedException(); }
        IElement IDocument.CreateElement(string tagName) { throw new NotSupportedException(); }
        IElement IDocument.GetElement(int x, int y) { throw new NotSupportedException(); }
        void IDocument.Write(string text) { throw new NotSupportedException(); }
        string IDocument.InvokeScript(string script) { throw new NotSupportedException("no script"); }
        IElement IDocument.Active { get { throw new NotSupportedException(); } }
        string IDocument.ActiveLinkColor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        IElementCollection IDocument.Anchors { get { throw new NotSupportedException(); } }
        IElementCollection IDocument.Applets { get { throw new NotSupportedException(); } }
        string IDocument.Background { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        string IDocument.BackColor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        string IDocument.Charset { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        string IDocument.Cookie { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        IDocumentType IDocument.DocType { get { throw new NotSupportedException(); } }
        string IDocument.Domain { get { throw new NotSupportedException(); } }
        string IDocument.ForeColor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        IElementCollection IDocument.Forms { get { throw new NotSupportedException(); } }
        IElementCollection IDocument.Images { get { throw new NotSupportedException(); } }
        IDOMImplementation IDocument.Implementation { get { throw new NotSupportedException(); } }
        string IDocument.LinkColor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        IElementCollection IDocument.Links { get { throw new NotSupportedException(); } }
        IStylesheetList IDocument.Stylesheets { get { throw new NotSupportedException(); } }
        string IDocument.VisitedLinkColor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        IWindow IDocument.Window { get { throw new NotSupportedException(); } }

        public event EventHandler LoadStopped;
    }

    /// <summary>The elements of a tag name, in the page's order.</summary>
    public class Collection : ArrayList, IElementCollection
    {
        internal static Collection Of(Document owner, string name)
        {
            Collection c = new Collection();
            foreach (HtmlNode n in owner.html.DocumentNode.Descendants())
                if (n.NodeType == HtmlNodeType.Element && n.Name.Equals(name, StringComparison.OrdinalIgnoreCase)) c.Add(new Element(n, owner));
            return c;
        }

        IElement IElementCollection.this[int index] { get { return (IElement)this[index]; } set { this[index] = value; } }
        INode INodeList.this[int index] { get { return (INode)this[index]; } set { this[index] = value; } }
    }
}
