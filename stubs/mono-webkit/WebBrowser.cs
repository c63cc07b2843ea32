// Stand-in for a browser engine, not a real one: Mono's WebBrowser control loads it as the
// "webkit" engine (MONO_BROWSER_ENGINE=webkit, mono-webkit.dll beside the program). It draws
// nothing and parses no HTML. It loads a file's text as the document, gives the text between
// <body> and </body> as the body's InnerHTML, the whole text as the document element's
// OuterHTML, keeps the body's attributes, and a reload keeps the page as it stands. Every other
// member throws NotSupportedException.
using System;
using System.Collections.Generic;
using System.IO;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

#pragma warning disable 67 // events that the stand-in never raises

namespace Mono.WebKit
{
    static class Unsupported
    {
        internal static System.Exception Error => new NotSupportedException("not in the mono-webkit stand-in");
    }

    /// <summary>
    /// The engine and its navigation in one: Go loads a page and raises LoadFinished.
    /// </summary>
    public class WebBrowser : IWebBrowser, INavigation
    {
        Document document;

        public bool Load(IntPtr handle, int width, int height) => true;
        public void Shutdown() { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Activate() { }
        public void Deactivate() { }
        public void Resize(int width, int height) { }
        public void Render(byte[] data) => throw Unsupported.Error;
        public void Render(string html) => throw Unsupported.Error;
        public void Render(string html, string uri, string contentType) => throw Unsupported.Error;
        public void ExecuteScript(string script) => throw Unsupported.Error;
        public bool Initialized => throw Unsupported.Error;
        public IWindow Window => throw Unsupported.Error;
        public IDocument Document => document;
        public bool Offline { get => throw Unsupported.Error; set => throw Unsupported.Error; }
        public INavigation Navigation => this;

        public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick,
            MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
        public event EventHandler Focus;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event AlertEventHandler Alert;
        public event LoadStartedEventHandler LoadStarted;
        public event LoadCommitedEventHandler LoadCommited;
        public event ProgressChangedEventHandler ProgressChanged;
        public event LoadFinishedEventHandler LoadFinished;
        public event StatusChangedEventHandler StatusChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event ContextMenuEventHandler ContextMenuShown;
        public event NavigationRequestedEventHandler NavigationRequested;

        /// <summary>
        /// A file path or file URI loads that file; any other address loads an empty page and is
        /// named on standard error.
        /// </summary>
        public void Go(string url)
        {
            Uri uri;
            string text = "";
            // A real engine fetches any absolute address; here only file addresses give page text,
            // and any other address leaves what is shown blank.
            if (Uri.TryCreate(url, UriKind.Absolute, out uri) && !uri.IsFile)
            {
                Console.Error.WriteLine("mono-webkit stand-in: not loaded: " + url);
            }
            else
            {
                uri = new Uri(Path.GetFullPath(uri == null ? url : uri.LocalPath));
                text = File.ReadAllText(uri.LocalPath);
            }
            document = new Document(text, uri.AbsoluteUri);
            LoadFinished?.Invoke(this, new LoadFinishedEventArgs(uri.AbsoluteUri));
        }

        public bool Back() => throw Unsupported.Error;
        public bool Forward() => throw Unsupported.Error;
        public void Home() => throw Unsupported.Error;
        public void Reload() => throw Unsupported.Error;

        /// <summary>
        /// Mono's control reloads whenever its Enabled changes, as when a modal dialog opens: the
        /// page stays as it stands, edits included, and LoadFinished is raised again.
        /// </summary>
        public void Reload(ReloadOption option)
        {
            if (document != null)
                LoadFinished?.Invoke(this, new LoadFinishedEventArgs(document.Url));
        }

        public void Stop() => throw Unsupported.Error;
        public void Go(int index) => throw Unsupported.Error;
        public void Go(int index, bool relative) => throw Unsupported.Error;
        public void Go(string url, LoadFlags flags) => throw Unsupported.Error;
        public bool CanGoBack => throw Unsupported.Error;
        public bool CanGoForward => throw Unsupported.Error;
        public int HistoryCount => throw Unsupported.Error;
    }

    public class Node : INode
    {
        public INode InsertBefore(INode newChild, INode refChild) => throw Unsupported.Error;
        public INode ReplaceChild(INode newChild, INode oldChild) => throw Unsupported.Error;
        public INode RemoveChild(INode child) => throw Unsupported.Error;
        public INode AppendChild(INode child) => throw Unsupported.Error;
        public void FireEvent(string eventName) => throw Unsupported.Error;
        public void AttachEventHandler(string eventName, EventHandler handler) => throw Unsupported.Error;
        public void DetachEventHandler(string eventName, EventHandler handler) => throw Unsupported.Error;
        public void AttachEventHandler(string eventName, Delegate handler) => throw Unsupported.Error;
        public void DetachEventHandler(string eventName, Delegate handler) => throw Unsupported.Error;
        public IAttributeCollection Attributes => throw Unsupported.Error;
        public INodeList ChildNodes => throw Unsupported.Error;
        public INode FirstChild => throw Unsupported.Error;
        public INode LastChild => throw Unsupported.Error;
        public string LocalName => throw Unsupported.Error;
        public INode Next => throw Unsupported.Error;
        public IDocument Owner => throw Unsupported.Error;
        public INode Parent => throw Unsupported.Error;
        public INode Previous => throw Unsupported.Error;
        public NodeType Type => throw Unsupported.Error;
        public string Value { get => throw Unsupported.Error; set => throw Unsupported.Error; }
        public IntPtr AccessibleObject => throw Unsupported.Error;

        public event NodeEventHandler Click, DoubleClick, KeyDown, KeyPress, KeyUp, MouseDown,
            MouseEnter, MouseLeave, MouseMove, MouseOver, MouseUp, OnFocus, OnBlur;
    }

    /// <summary>
    /// The loaded page: its whole text, the document element over it and the body within it.
    /// </summary>
    public class Document : Node, IDocument
    {
        internal string Text;
        readonly string url;
        readonly Element root, body;

        internal Document(string text, string url)
        {
            Text = text;
            this.url = url;
            root = new Root(this);
            body = new Body(this);
        }

        public IElement DocumentElement => root;
        public IElement Body => body;
        public string Url => url;

        public IAttribute CreateAttribute(string name) => throw Unsupported.Error;
        public IElement CreateElement(string tagName) => throw Unsupported.Error;
        public IElement GetElementById(string id) => throw Unsupported.Error;
        public IElement GetElement(int x, int y) => throw Unsupported.Error;
        public IElementCollection GetElementsByTagName(string name) => throw Unsupported.Error;
        public void Write(string text) => throw Unsupported.Error;
        public string InvokeScript(string script) => throw Unsupported.Error;
        public IElement Active => throw Unsupported.Error;
        public string ActiveLinkColor { get => throw Unsupported.Error; set => throw Unsupported.Error; }
        public IElementCollection Anchors => throw Unsupported.Error;
        public IElementCollection Applets => throw Unsupported.Error;
        public string Background { get => throw Unsupported.Error; set => throw Unsupported.Error; }
        public string BackColor { get => throw Unsupported.Error; set => throw Unsupported.Error; }
        public string Charset { get => throw Unsupported.Error; set => throw Unsupported.Error; }
        public string Cookie { get => throw Unsupported.Error; set => throw Unsupported.Error; }
        public IDocumentType DocType => throw Unsupported.Error;
        public string Domain => throw Unsupported.Error;
        public string ForeColor { get => throw Unsupported.Error; set => throw Unsupported.Error; }
        public IElementCollection Forms => throw Unsupported.Error;
        public IElementCollection Images => throw Unsupported.Error;
        public IDOMImplementation Implementation => throw Unsupported.Error;
        public string LinkColor { get => throw Unsupported.Error; set => throw Unsupported.Error; }
        public IElementCollection Links => throw Unsupported.Error;
        public IStylesheetList Stylesheets => throw Unsupported.Error;
        public string Title { get => throw Unsupported.Error; set => throw Unsupported.Error; }
        public string VisitedLinkColor { get => throw Unsupported.Error; set => throw Unsupported.Error; }
        public IWindow Window => throw Unsupported.Error;

        public event EventHandler LoadStopped;
    }

    public class Element : Node, IElement
    {
        protected readonly Document owner;

        internal Element(Document owner)
        {
            this.owner = owner;
        }

        public virtual string InnerHTML { get => throw Unsupported.Error; set => throw Unsupported.Error; }
        public virtual string OuterHTML { get => throw Unsupported.Error; set => throw Unsupported.Error; }
        public virtual string GetAttribute(string name) => throw Unsupported.Error;
        public virtual void SetAttribute(string name, string value) => throw Unsupported.Error;

        public IElement AppendChild(IElement child) => throw Unsupported.Error;
        public void Blur() => throw Unsupported.Error;
        public void Focus() => throw Unsupported.Error;
        public bool HasAttribute(string name) => throw Unsupported.Error;
        public IElementCollection GetElementsByTagName(string name) => throw Unsupported.Error;
        public void ScrollIntoView(bool alignWithTop) => throw Unsupported.Error;
        public IElementCollection All => throw Unsupported.Error;
        public IElementCollection Children => throw Unsupported.Error;
        public int ClientWidth => throw Unsupported.Error;
        public int ClientHeight => throw Unsupported.Error;
        public int ScrollHeight => throw Unsupported.Error;
        public int ScrollWidth => throw Unsupported.Error;
        public int ScrollLeft { get => throw Unsupported.Error; set => throw Unsupported.Error; }
        public int ScrollTop { get => throw Unsupported.Error; set => throw Unsupported.Error; }
        public int OffsetHeight => throw Unsupported.Error;
        public int OffsetWidth => throw Unsupported.Error;
        public int OffsetLeft => throw Unsupported.Error;
        public int OffsetTop => throw Unsupported.Error;
        public IElement OffsetParent => throw Unsupported.Error;
        public string InnerText { get => throw Unsupported.Error; set => throw Unsupported.Error; }
        public string OuterText { get => throw Unsupported.Error; set => throw Unsupported.Error; }
        public string Style { get => throw Unsupported.Error; set => throw Unsupported.Error; }
        public int TabIndex { get => throw Unsupported.Error; set => throw Unsupported.Error; }
        public string TagName => throw Unsupported.Error;
        public bool Disabled { get => throw Unsupported.Error; set => throw Unsupported.Error; }
        public Stream ContentStream => throw Unsupported.Error;
    }

    /// <summary>
    /// The document element: its OuterHTML is the whole page text, and setting it replaces the page.
    /// </summary>
    class Root : Element
    {
        internal Root(Document owner) : base(owner) { }

        public override string OuterHTML { get => owner.Text; set => owner.Text = value; }
    }

    /// <summary>
    /// The body: the text between &lt;body…&gt; and &lt;/body&gt; (all of it where the tags are
    /// missing), and the attributes set on it.
    /// </summary>
    class Body : Element
    {
        /// <summary>
        /// Attributes are kept apart from the page text, so setting one on the body does not show
        /// in the document element's OuterHTML, as it would in a real DOM, and each page that Go
        /// loads starts with none.
        /// </summary>
        readonly Dictionary<string, string> attributes = new Dictionary<string, string>();

        internal Body(Document owner) : base(owner) { }

        public override string InnerHTML
        {
            get
            {
                string text = owner.Text;
                int start = text.IndexOf("<body", StringComparison.OrdinalIgnoreCase);
                // The body is found by text search, not by parsing as a real engine does: the
                // first "<body" anywhere, even inside a comment or script, starts it, and the
                // first '>' after that ends the tag.
                start = start < 0 ? 0 : text.IndexOf('>', start) + 1;
                int end = text.IndexOf("</body>", start, StringComparison.OrdinalIgnoreCase);
                return text.Substring(start, (end < 0 ? text.Length : end) - start);
            }
        }

        public override string GetAttribute(string name)
        {
            string value;
            return attributes.TryGetValue(name, out value) ? value : null;
        }

        public override void SetAttribute(string name, string value) => attributes[name] = value;
    }
}
