/*
 * Drives DownloadHandler through both download callbacks with doubles that record what it hands
 * them. A fresh callback must be continued to Downloads under the user profile with the dialog
 * shown, then disposed, while an already disposed one must not be continued. A progress update
 * must send no script until the item is complete, and then an alert to the main frame.
 */
using System;
using CefSharp;
using PalettePlayer;
using Xunit;

namespace Paltte_Tests
{
    public class DownloadHandlerTests
    {
        // The browser hands these in: the test plays its part.
        class Callback : IBeforeDownloadCallback
        {
            /// <summary>
            /// Settable so a test can hand in a callback that already reports itself disposed
            /// before the handler sees it.
            /// </summary>
            public bool IsDisposed { get; set; }
            public string Path;
            public bool ShowDialog;

            public void Continue(string downloadPath, bool showDialog)
            {
                Path = downloadPath;
                ShowDialog = showDialog;
            }

            public void Dispose()
            {
                IsDisposed = true;
            }
        }

        class Browser : IBrowser, IFrame
        {
            public string Script;

            public IFrame MainFrame
            {
                get { return this; }
            }

            public IBrowserHost GetHost()
            {
                return null;
            }

            public void ExecuteJavaScriptAsync(string code, string scriptUrl, int startLine)
            {
                Script = code;
            }
        }

        [Fact]
        public void BeforeDownloadContinuesToDownloadsUnlessDisposed()
        {
            var item = new DownloadItem { SuggestedFileName = "画板.png" };
            var callback = new Callback();
            new DownloadHandler().OnBeforeDownload(null, item, callback);

            // With a profile of C:\Users\a this expects C:\Users\a\Downloads\画板.png, the suggested
            // name joined on unchanged.
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + @"\Downloads\画板.png", callback.Path);
            Assert.True(callback.ShowDialog);
            Assert.True(callback.IsDisposed);

            var disposed = new Callback { IsDisposed = true };
            new DownloadHandler().OnBeforeDownload(null, item, disposed);
            Assert.Null(disposed.Path);
        }

        [Fact]
        public void DownloadUpdatedAlertsOnceComplete()
        {
            var browser = new Browser();
            var item = new DownloadItem();
            var handler = new DownloadHandler();

            // IsComplete is still false here, so no script may reach the frame.
            handler.OnDownloadUpdated(browser, item, null);
            Assert.Null(browser.Script);

            item.IsComplete = true;
            handler.OnDownloadUpdated(browser, item, null);
            Assert.Equal("alert('下载完成')", browser.Script);
        }
    }
}
