// Stand-in for an HTML engine behind Mono's WebBrowser control (stubs/MonoWebKit).
//
// Debian's Mono ships the WebBrowser control without an engine, so its Document stays null.
// When MONO_BROWSER_ENGINE is "webkit", Mono.WebBrowser.Manager loads the assembly named
// "mono-webkit" (beside the exe or through MONO_PATH) and creates Mono.WebKit.WebBrowser.
// This one keeps the page as an element tree in memory (html, body) and raises the load events
// when it goes to about:blank. It draws nothing and takes no mouse input. Only the members that
// Mono's WebBrowser, HtmlDocument, HtmlElement and HtmlWindow call for the program's log panel
// work; the others throw NotSupportedException.

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

#pragma warning disable 67 // events that this engine never raises

namespace Mono.WebKit
{
    public class WebBrowser : IWebBrowser, INavigation
    {
        private Document document;
        internal Window window;
        internal int width;
        internal int height;

        public WebBrowser()
        {
            window = new Window(this);
        }

        #region IWebBrowser
        public bool Load(IntPtr handle, int width, int height)
        {
            Resize(width, height);
            return true;
        }

        public void Shutdown() { }
        public void FocusOut() { }
        public void Activate() { }
        public void Deactivate() { }

        public void Resize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public IWindow Window { get { return window; } }
        public IDocument Document { get { return document; } }
        public INavigation Navigation { get { return this; } }

        public bool Initialized { get { throw new NotSupportedException(); } }
        public bool Offline { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public void FocusIn(FocusOption focus) { throw new NotSupportedException(); }
        public void Render(byte[] data) { throw new NotSupportedException(); }
        public void Render(string html) { throw new NotSupportedException(); }
        public void Render(string html, string uri, string contentType) { throw new NotSupportedException(); }
        public void ExecuteScript(string script) { throw new NotSupportedException(); }

        public event NodeEventHandler KeyDown;
        public event NodeEventHandler KeyPress;
        public event NodeEventHandler KeyUp;
        public event NodeEventHandler MouseClick;
        public event NodeEventHandler MouseDoubleClick;
        public event NodeEventHandler MouseDown;
        public event NodeEventHandler MouseEnter;
        public event NodeEventHandler MouseLeave;
        public event NodeEventHandler MouseMove;
        public event NodeEventHandler MouseUp;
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
        #endregion

        #region INavigation
        /// <summary>
        /// Only about:blank can be loaded. The new empty page is there at once; its load events
        /// come from the message loop, as an engine's callbacks do, so that a DocumentCompleted
        /// handler added right after setting Url still hears them.
        /// </summary>
        public void Go(string url)
        {
            if (!url.Equals("about:blank", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException(string.Format("This engine loads only about:blank, not {0}.", url));
            }
            document = new Document(this);
            SynchronizationContext context = SynchronizationContext.Current;
            if (context == null)
            {
                RaiseLoadEvents(url);
            }
            else
            {
                context.Post(delegate { RaiseLoadEvents(url); }, null);
            }
        }

        private void RaiseLoadEvents(string url)
        {
            if (LoadStarted != null) LoadStarted(this, new LoadStartedEventArgs(url, null));
            if (LoadCommited != null) LoadCommited(this, new LoadCommitedEventArgs(url));
            if (LoadFinished != null) LoadFinished(this, new LoadFinishedEventArgs(url));
        }

        /// <summary>
        /// Mono's WebBrowser reloads whenever its form is disabled or enabled again, as around a
        /// dialog, and drops its document until LoadFinished. The page is in memory, so the
        /// reloaded page is the same tree in a new document (handlers on the old one are left
        /// behind, as after a real reload), and it is ready at once.
        /// </summary>
        public void Reload(ReloadOption option)
        {
            document = new Document(this, document);
            RaiseLoadEvents("about:blank");
        }

        public bool CanGoBack { get { throw new NotSupportedException(); } }
        public bool CanGoForward { get { throw new NotSupportedException(); } }
        public int HistoryCount { get { throw new NotSupportedException(); } }
        public bool Back() { throw new NotSupportedException(); }
        public bool Forward() { throw new NotSupportedException(); }
        public void Home() { throw new NotSupportedException(); }
        public void Reload() { throw new NotSupportedException(); }
        public void Stop() { throw new NotSupportedException(); }
        public void Go(int index) { throw new NotSupportedException(); }
        public void Go(int index, bool relative) { throw new NotSupportedException(); }
        public void Go(string url, LoadFlags flags) { throw new NotSupportedException(); }
        #endregion
    }

    /// <summary>
    /// A node of the in-memory page: the document, an element, or a run of text.
    /// </summary>
    public class Node : INode
    {
        internal Node parent;
        internal List<Node> children = new List<Node>();

        public INode AppendChild(INode child)
        {
            Node node = (Node)child;
            // This stub does not check whether the child is this node or one of its ancestors, so
            // such an append builds a cycle; the DOM throws in that case.
            if (node.parent != null)
            {
                node.parent.children.Remove(node);
            }
            node.parent = this;
            children.Add(node);
            return child;
        }

        internal Document Root
        {
            get
            {
                Node node = this;
                while (node.parent != null) node = node.parent;
                return node as Document;
            }
        }

        /// <summary>
        /// Only "click" is known. The click goes up from this node to the document, and the
        /// document remembers this node as the one under the pointer.
        /// </summary>
        public void FireEvent(string eventName)
        {
            if (!eventName.Equals("click", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException(eventName);
            }
            Document root = Root;
            if (root != null) root.pointed = this as Element;
            for (Node node = this; node != null; node = node.parent)
            {
                if (node.Click != null) node.Click(node, new NodeEventArgs(node));
            }
        }

        internal virtual void WriteText(StringBuilder sb)
        {
            foreach (Node child in children) child.WriteText(sb);
        }

        internal virtual void WriteHtml(StringBuilder sb)
        {
            foreach (Node child in children) child.WriteHtml(sb);
        }

        public INode InsertBefore(INode child, INode refChild) { throw new NotSupportedException(); }
        public INode ReplaceChild(INode child, INode oldChild) { throw new NotSupportedException(); }
        public INode RemoveChild(INode child) { throw new NotSupportedException(); }
        public void AttachEventHandler(string eventName, EventHandler handler) { throw new NotSupportedException(); }
        public void DetachEventHandler(string eventName, EventHandler handler) { throw new NotSupportedException(); }
        public void AttachEventHandler(string eventName, Delegate handler) { throw new NotSupportedException(); }
        public void DetachEventHandler(string eventName, Delegate handler) { throw new NotSupportedException(); }
        public IAttributeCollection Attributes { get { throw new NotSupportedException(); } }
        public INodeList ChildNodes { get { throw new NotSupportedException(); } }
        public INode FirstChild { get { throw new NotSupportedException(); } }
        public INode LastChild { get { throw new NotSupportedException(); } }
        public string LocalName { get { throw new NotSupportedException(); } }
        public INode Next { get { throw new NotSupportedException(); } }
        public IDocument Owner { get { throw new NotSupportedException(); } }
        public INode Parent { get { throw new NotSupportedException(); } }
        public INode Previous { get { throw new NotSupportedException(); } }
        public NodeType Type { get { throw new NotSupportedException(); } }
        public string Value { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public IntPtr AccessibleObject { get { throw new NotSupportedException(); } }

        public event NodeEventHandler Click;
        public event NodeEventHandler DoubleClick;
        public event NodeEventHandler KeyDown;
        public event NodeEventHandler KeyPress;
        public event NodeEventHandler KeyUp;
        public event NodeEventHandler MouseDown;
        public event NodeEventHandler MouseEnter;
        public event NodeEventHandler MouseLeave;
        public event NodeEventHandler MouseMove;
        public event NodeEventHandler MouseOver;
        public event NodeEventHandler MouseUp;
        public event NodeEventHandler OnFocus;
        public event NodeEventHandler OnBlur;
    }

    public class TextNode : Node
    {
        private string text;

        public TextNode(string text)
        {
            this.text = text;
        }

        internal override void WriteText(StringBuilder sb)
        {
            sb.Append(text);
        }

        internal override void WriteHtml(StringBuilder sb)
        {
            // WebUtility.HtmlEncode also turns quotes and apostrophes into character references,
            // so InnerHTML reads "it's" back as "it&#39;s", where a browser would keep the
            // apostrophe as it is.
            sb.Append(WebUtility.HtmlEncode(text));
        }
    }

    public class Element : Node, IElement
    {
        /// <summary>
        /// A browser writes no end tag for any void element, but this list has fewer of them than a
        /// browser knows, so an element such as "wbr" or "source" is written here with an end tag.
        /// </summary>
        private static readonly string[] voidTags = { "img", "hr", "br", "bgsound", "input", "meta", "link" };
        private string tag;
        private List<KeyValuePair<string, string>> attributes = new List<KeyValuePair<string, string>>();

        public Element(string tag)
        {
            this.tag = tag.ToLowerInvariant();
        }

        public IElement AppendChild(IElement child)
        {
            return (IElement)AppendChild((INode)child);
        }

        private int IndexOfAttribute(string name)
        {
            for (int i = 0; i < attributes.Count; i++)
            {
                if (attributes[i].Key.Equals(name, StringComparison.OrdinalIgnoreCase)) return i;
            }
            return -1;
        }

        public bool HasAttribute(string name)
        {
            return IndexOfAttribute(name) >= 0;
        }

        /// <summary>
        /// A missing attribute reads as an empty string.
        /// </summary>
        public string GetAttribute(string name)
        {
            int i = IndexOfAttribute(name);
            return i < 0 ? string.Empty : attributes[i].Value;
        }

        public void SetAttribute(string name, string value)
        {
            int i = IndexOfAttribute(name);
            KeyValuePair<string, string> attribute = new KeyValuePair<string, string>(name.ToLowerInvariant(), value);
            if (i < 0)
            {
                attributes.Add(attribute);
            }
            else
            {
                attributes[i] = attribute;
            }
        }

        public string Style
        {
            get { return GetAttribute("style"); }
            set { SetAttribute("style", value); }
        }

        public string TagName
        {
            get { return tag.ToUpperInvariant(); }
        }

        public IElementCollection GetElementsByTagName(string name)
        {
            ElementCollection found = new ElementCollection();
            Collect(this, name, found);
            return found;
        }

        private static void Collect(Node node, string name, ElementCollection found)
        {
            foreach (Node child in node.children)
            {
                Element element = child as Element;
                if (element == null) continue;
                // The name "*" matches no element in this stub, unlike the DOM, where it matches
                // every element.
                if (element.tag.Equals(name, StringComparison.OrdinalIgnoreCase)) found.Add(element);
                Collect(element, name, found);
            }
        }

        public string InnerText
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                WriteText(sb);
                return sb.ToString();
            }
            set
            {
                children.Clear();
                if (!string.IsNullOrEmpty(value)) AppendChild(new TextNode(value));
            }
        }

        /// <summary>
        /// Reads as markup. Text without tags can be written; a character reference in it, such as
        /// &amp;amp;, is decoded. Markup with tags can't be written.
        /// </summary>
        public string InnerHTML
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                base.WriteHtml(sb);
                return sb.ToString();
            }
            set
            {
                if (value != null && value.Contains("<"))
                {
                    throw new NotSupportedException("This engine can't parse markup.");
                }
                InnerText = WebUtility.HtmlDecode(value);
            }
        }

        public string OuterHTML
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                WriteHtml(sb);
                return sb.ToString();
            }
            set { throw new NotSupportedException(); }
        }

        internal override void WriteHtml(StringBuilder sb)
        {
            sb.Append('<').Append(tag);
            foreach (KeyValuePair<string, string> attribute in attributes)
            {
                sb.Append(' ').Append(attribute.Key).Append("=\"").Append(WebUtility.HtmlEncode(attribute.Value)).Append('"');
            }
            sb.Append('>');
            if (Array.IndexOf(voidTags, tag) >= 0) return;
            base.WriteHtml(sb);
            sb.Append("</").Append(tag).Append('>');
        }

        /// <summary>
        /// Nothing is laid out, so the content always fits the view: the scroll size is the size
        /// the control gave the engine, and the scroll position is the window's.
        /// </summary>
        public int ScrollWidth { get { return Browser.width; } }
        public int ScrollHeight { get { return Browser.height; } }
        public int ScrollLeft { get { return Browser.window.scrollX; } set { throw new NotSupportedException(); } }
        public int ScrollTop { get { return Browser.window.scrollY; } set { throw new NotSupportedException(); } }

        private WebBrowser Browser
        {
            get { return Root.browser; }
        }

        public void Blur() { throw new NotSupportedException(); }
        public void Focus() { throw new NotSupportedException(); }
        public void ScrollIntoView(bool top) { throw new NotSupportedException(); }
        public IElementCollection All { get { throw new NotSupportedException(); } }
        public IElementCollection Children { get { throw new NotSupportedException(); } }
        public int ClientWidth { get { throw new NotSupportedException(); } }
        public int ClientHeight { get { throw new NotSupportedException(); } }
        public int OffsetHeight { get { throw new NotSupportedException(); } }
        public int OffsetWidth { get { throw new NotSupportedException(); } }
        public int OffsetLeft { get { throw new NotSupportedException(); } }
        public int OffsetTop { get { throw new NotSupportedException(); } }
        public IElement OffsetParent { get { throw new NotSupportedException(); } }
        public string OuterText { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public int TabIndex { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public bool Disabled { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public Stream ContentStream { get { throw new NotSupportedException(); } }
    }

    public class Document : Node, IDocument
    {
        internal WebBrowser browser;
        internal Element pointed;
        private Element body;

        public Document(WebBrowser browser)
        {
            this.browser = browser;
            body = new Element("body");
            Element html = new Element("html");
            AppendChild(html);
            html.AppendChild(body);
        }

        public Document(WebBrowser browser, Document page)
        {
            this.browser = browser;
            body = page.body;
            AppendChild(page.children[0]);
        }

        public IElement Body { get { return body; } }

        public IElement CreateElement(string tagName)
        {
            return new Element(tagName);
        }

        /// <summary>
        /// Nothing is laid out, so the element under the pointer is the one that was last clicked,
        /// wherever the point is.
        /// </summary>
        public IElement GetElement(int x, int y)
        {
            return pointed;
        }

        public IAttribute CreateAttribute(string name) { throw new NotSupportedException(); }
        public IElement GetElementById(string id) { throw new NotSupportedException(); }
        public IElementCollection GetElementsByTagName(string name) { throw new NotSupportedException(); }
        public void Write(string text) { throw new NotSupportedException(); }
        public string InvokeScript(string script) { throw new NotSupportedException(); }
        public IElement Active { get { throw new NotSupportedException(); } }
        public string ActiveLinkColor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public IElementCollection Anchors { get { throw new NotSupportedException(); } }
        public IElementCollection Applets { get { throw new NotSupportedException(); } }
        public string Background { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public string BackColor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public string Charset { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public string Cookie { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public IElement DocumentElement { get { throw new NotSupportedException(); } }
        public IDocumentType DocType { get { throw new NotSupportedException(); } }
        public string Domain { get { throw new NotSupportedException(); } }
        public string ForeColor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public IElementCollection Forms { get { throw new NotSupportedException(); } }
        public IElementCollection Images { get { throw new NotSupportedException(); } }
        public IDOMImplementation Implementation { get { throw new NotSupportedException(); } }
        public string LinkColor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public IElementCollection Links { get { throw new NotSupportedException(); } }
        public IStylesheetList Stylesheets { get { throw new NotSupportedException(); } }
        public string Title { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public string Url { get { throw new NotSupportedException(); } }
        public string VisitedLinkColor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public IWindow Window { get { throw new NotSupportedException(); } }
        public event EventHandler LoadStopped;
    }

    public class ElementCollection : ArrayList, IElementCollection
    {
        IElement IElementCollection.this[int index]
        {
            get { return (IElement)this[index]; }
            set { this[index] = value; }
        }

        INode INodeList.this[int index]
        {
            get { return (INode)this[index]; }
            set { this[index] = value; }
        }
    }

    public class Window : IWindow
    {
        private WebBrowser browser;
        internal int scrollX;
        internal int scrollY;

        public Window(WebBrowser browser)
        {
            this.browser = browser;
        }

        public IDocument Document { get { return browser.Document; } }

        public void ScrollTo(int x, int y)
        {
            scrollX = x;
            scrollY = y;
        }

        public void AttachEventHandler(string eventName, EventHandler handler) { throw new NotSupportedException(); }
        public void DetachEventHandler(string eventName, EventHandler handler) { throw new NotSupportedException(); }
        public void Focus() { throw new NotSupportedException(); }
        public void Open(string url) { throw new NotSupportedException(); }
        public IWindowCollection Frames { get { throw new NotSupportedException(); } }
        public string Name { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public IWindow Parent { get { throw new NotSupportedException(); } }
        public string StatusText { get { throw new NotSupportedException(); } }
        public IWindow Top { get { throw new NotSupportedException(); } }
        public IHistory History { get { throw new NotSupportedException(); } }
        public event EventHandler Load;
        public event EventHandler Unload;
        public event EventHandler OnFocus;
        public event EventHandler OnBlur;
        public event EventHandler Error;
        public event EventHandler Scroll;
    }
}
