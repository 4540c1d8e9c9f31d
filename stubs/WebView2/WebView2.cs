// Stand-in for the WebView2 browser control (Microsoft.Web.WebView2), a renderer whose browser
// runtime Linux lacks. It has only the members the tool calls and shows the address it was given
// instead of the page; a right click raises ContextMenuRequested and shows the menu items.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.Core
{
    public enum CoreWebView2ContextMenuItemKind
    {
        Command,
    }

    public class CoreWebView2Environment
    {
        public string UserDataFolder { get; private set; }

        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder, string userDataFolder)
        {
            // The browser folder is ignored and no runtime is looked for, so this stub always
            // succeeds; WebView2 fails here when no WebView2 runtime is installed.
            return Task.FromResult(new CoreWebView2Environment { UserDataFolder = userDataFolder });
        }

        public CoreWebView2ContextMenuItem CreateContextMenuItem(string label, Stream iconStream, CoreWebView2ContextMenuItemKind kind)
        {
            // The icon stream and the kind are ignored; only the label is kept, for the WinForms
            // menu to show.
            return new CoreWebView2ContextMenuItem(label);
        }
    }

    public class CoreWebView2ContextMenuItem
    {
        internal readonly string _Label;

        internal CoreWebView2ContextMenuItem(string label)
        {
            _Label = label;
        }

        public event EventHandler<object> CustomItemSelected;

        internal void Select()
        {
            CustomItemSelected?.Invoke(this, null);
        }
    }

    public class CoreWebView2ContextMenuRequestedEventArgs : EventArgs
    {
        /// <summary>
        /// The list starts empty here, whereas WebView2 fills it with the browser's default menu
        /// items before raising ContextMenuRequested.
        /// </summary>
        public IList<CoreWebView2ContextMenuItem> MenuItems { get; } = new List<CoreWebView2ContextMenuItem>();
    }

    public class CoreWebView2
    {
        internal CoreWebView2(CoreWebView2Environment environment)
        {
            Environment = environment;
        }

        public CoreWebView2Environment Environment { get; private set; }

        /// <summary>
        /// There is no browser process.
        /// </summary>
        public uint BrowserProcessId { get { return 0; } }

        public event EventHandler<CoreWebView2ContextMenuRequestedEventArgs> ContextMenuRequested;

        internal IList<CoreWebView2ContextMenuItem> RequestContextMenu()
        {
            CoreWebView2ContextMenuRequestedEventArgs args = new CoreWebView2ContextMenuRequestedEventArgs();
            ContextMenuRequested?.Invoke(this, args);
            return args.MenuItems;
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control
    {
        private Uri _Source;

        public WebView2()
        {
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Opening += delegate (object sender, System.ComponentModel.CancelEventArgs e)
            {
                ContextMenuStrip.Items.Clear();
                if (CoreWebView2 == null) { e.Cancel = true; return; }
                foreach (CoreWebView2ContextMenuItem item in CoreWebView2.RequestContextMenu())
                {
                    CoreWebView2ContextMenuItem chosen = item;
                    ContextMenuStrip.Items.Add(item._Label, null, delegate { chosen.Select(); });
                }
                e.Cancel = ContextMenuStrip.Items.Count == 0;
            };
        }

        public CoreWebView2 CoreWebView2 { get; private set; }

        public Uri Source
        {
            get { return _Source; }
            set { _Source = value; Invalidate(); }
        }

        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment)
        {
            if (CoreWebView2 == null) CoreWebView2 = new CoreWebView2(environment);
            return Task.CompletedTask;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Color.White);
            TextRenderer.DrawText(e.Graphics, _Source == null ? "" : _Source.AbsoluteUri, Font, ClientRectangle, Color.DarkSlateGray, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }
}
