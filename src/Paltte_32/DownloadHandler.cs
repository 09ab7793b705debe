using System;
using System.Windows;

namespace PalettePlayer
{
    /// <summary>
    /// Saves downloads under the user profile's Downloads folder and reports when a download
    /// completes.
    /// </summary>
    public class DownloadHandler : CefSharp.IDownloadHandler
    {
        public void OnBeforeDownload(CefSharp.IBrowser browser, CefSharp.DownloadItem downloadItem, CefSharp.IBeforeDownloadCallback callback)
        {
            // The callback may already be disposed. The using block releases it right after
            // Continue.
            if (!callback.IsDisposed)
            {
                using (callback)
                {
                    // Here you can define what download path are you wanting to use
                    // Set showDialog to true if you would like to provide the user the ability
                    // to pick the download location and potentially change the filename
                    callback.Continue(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + @"\Downloads\" + downloadItem.SuggestedFileName, true);

                }
            }
        }

        /// <summary>
        /// Reports completion through a WPF message box. It returns false for every update.
        /// </summary>
        public bool OnDownloadUpdated(CefSharp.DownloadItem downloadItem)
        {
            // Here you can add code to be executed some time after the download starts (such as a progress bar)
            // or after the download has finished

            if (downloadItem.IsComplete)
            {


                MessageBox.Show("下载完成!","提示");
            }
            return false;
        }


        public void OnDownloadUpdated(CefSharp.IBrowser browser, CefSharp.DownloadItem downloadItem, CefSharp.IDownloadItemCallback callback)
        {
            if (downloadItem.IsComplete)
            {
                // The alert runs inside the page's main frame rather than as a WPF dialog. The
                // last two arguments are the script URL and start line used in error reports.
                browser.MainFrame.ExecuteJavaScriptAsync("alert('下载完成')", "about:blank", 1);
            }
        }
    }
}
