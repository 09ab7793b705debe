// Stand-in for CefSharp.Wpf's ChromiumWebBrowser (no registry here serves it):
// it renders nothing and fetches nothing. A load raises FrameLoadStart, then
// FrameLoadEnd, with its address; Back() and Forward() move through the
// addresses loaded so far.
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace CefSharp.Wpf
{
    public class ChromiumWebBrowser : Control
    {
        private readonly List<string> history = new List<string>();
        private readonly Browser browser = new Browser();
        private int index = -1;
        private string address;

        public ChromiumWebBrowser()
        {
            Loaded += (sender, e) =>
            {
                if (address != null)
                    Load(address);
            };
        }

        public event EventHandler<FrameLoadStartEventArgs> FrameLoadStart;
        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;

        /// <summary>
        /// This is only stored, since this stub never calls it, whereas CefSharp calls the handler
        /// when a page starts a download.
        /// </summary>
        public IDownloadHandler DownloadHandler { get; set; }

        public string Address
        {
            get { return address; }
            set
            {
                address = value;
                if (IsLoaded)
                    Load(value);
            }
        }

        public IBrowser GetBrowser()
        {
            return browser;
        }

        public void Load(string url)
        {
            history.RemoveRange(index + 1, history.Count - index - 1);
            history.Add(url);
            index = history.Count - 1;
            Navigate();
        }

        public void Back()
        {
            if (index > 0)
            {
                index--;
                Navigate();
            }
        }

        public void Forward()
        {
            if (index < history.Count - 1)
            {
                index++;
                Navigate();
            }
        }

        private void Navigate()
        {
            address = history[index];
            // Both events fire synchronously on the caller's thread inside Load, Back or Forward,
            // unlike CefSharp, which raises them later from its own UI thread.
            if (FrameLoadStart != null)
                FrameLoadStart(this, new FrameLoadStartEventArgs(address));
            if (FrameLoadEnd != null)
                FrameLoadEnd(this, new FrameLoadEndEventArgs(address));
        }

        // The page's browser: it takes key events and scripts and runs none of them.
        private class Browser : IBrowser, IBrowserHost, IFrame
        {
            public IFrame MainFrame
            {
                get { return this; }
            }

            public IBrowserHost GetHost()
            {
                return this;
            }

            public void SendKeyEvent(int message, int wParam, int lParam)
            {
            }

            public void ExecuteJavaScriptAsync(string code, string scriptUrl, int startLine)
            {
            }
        }
    }
}
