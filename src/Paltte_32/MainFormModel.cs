/*
 * Builds the embedded Chromium browser and drives its startup and navigation. initial seeds a
 * per-user cache folder from the working directory's cache on first run and checks connectivity.
 * When online it clears that cache, and when offline it requires the cache to be non-empty; it
 * then initializes CEF on the cache and hands the browser out through GetBrowserEvent. Progress
 * and errors go out through MessageHandler.Message, not return values. Frame loads report each URL
 * through LoadHtmlAddressEvent and record the last finished one for Refresh; the navigation
 * methods do nothing until the browser exists.
 */
using System;
using System.IO;
using CefSharp;
using CefSharp.Wpf;
using System.Windows.Input;

namespace PalettePlayer
{
    public class MainFormModel
    {
        ChromiumWebBrowser chromeBrowser;
        string currentUrl;
        /// <summary>
        /// Used as CEF's CachePath; its last segment must match the source folder's name, because
        /// CopyDirectory copies the source folder into this path's parent.
        /// </summary>
        string cachePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal)+ @"\网络画板\cache";
        string srcDir = Environment.CurrentDirectory + @"\cache"; //初始目录

        public event DlgGetObject GetBrowserEvent;
        protected virtual void onGetBrowserEvent(ChromiumWebBrowser browser)
        {
            if (GetBrowserEvent != null)
                GetBrowserEvent(browser);
        }

        public event DlgGetObject LoadHtmlAddressEvent;
        protected virtual void onLoadHtmlAddressEvent(string url)
        {
            if (LoadHtmlAddressEvent != null)
                LoadHtmlAddressEvent(url);
        }

        string defaultUrl = "https://www.sketchpad.example/svg.html";


        public MainFormModel()
        {
        }

        public void initial()
        {
            try
            {
                //检查目录是否存在
                if (!Directory.Exists(cachePath))
                {
                    Directory.CreateDirectory(cachePath);
                    // Seeding runs only when the folder had to be created, so an existing cache is
                    // never re-seeded; a source ending in \cache copied into the parent lands
                    // exactly at cachePath.
                    CopyDirectory(srcDir, cachePath.Substring(0,cachePath.LastIndexOf(@"\")));
                }
                bool NetwerkConn = CheckNetWork.CheckInternetStatus(CheckNetWork.checkUrlArr);
                if (NetwerkConn)
                {
                    MessageHandler.Message = "正在清除缓存，请耐心等待....";
                    // Online, the cache contents are wiped on every start, but the folder itself
                    // is kept for CEF.
                    if (!deleteFiles(cachePath))
                    {
                        MessageHandler.Message = "删除文件错误.";
                    }
                }
                else
                {
                    // Offline, the page can only come from the cache, so with no subdirectories
                    // there the method stops before any browser is created.
                    if (Directory.GetDirectories(cachePath).Length == 0)
                    {
                        MessageHandler.Message = "无法加载网页.";
                        // The second assignment overrides the first; MainWindow maps this exact
                        // value to its offline hint text.
                        MessageHandler.Message = "no";
                        return;
                    }
                }
                MessageHandler.Message = "正在加载网页...";
                initialBrowser(defaultUrl);

            }
            catch(Exception ex)
            {
                MessageHandler.Message = "出错了..."+ex.Message;
            }
        }

        private void initialBrowser(string url)
        {
            // CEF has to be initialized before the ChromiumWebBrowser is created so that the
            // browser uses this cache path.
            Cef.Initialize(new CefSettings { CachePath = cachePath });
            
            chromeBrowser = new ChromiumWebBrowser();
            chromeBrowser.Address = url;
            chromeBrowser.FrameLoadStart += ChromeBrowser_FrameLoadStart;
            chromeBrowser.FrameLoadEnd += ChromeBrowser_FrameLoadEnd;

            chromeBrowser.PreviewTextInput += ChromeBrowser_PreviewTextInput;


            chromeBrowser.DownloadHandler = new DownloadHandler();


            // Subscribers place the control in the visual tree; without one the browser is never
            // shown.
            onGetBrowserEvent(chromeBrowser);
        }

        /// <summary>
        /// Empties a directory without removing it; returns true when the directory is missing, and
        /// false if any delete throws, which can leave part of the contents behind.
        /// </summary>
        private bool deleteFiles(string path)
        {
            try
            {
                if (Directory.Exists(path))
                {
                    string[] dirs = Directory.GetDirectories(path);
                    string[] files = Directory.GetFiles(path);
                    foreach (string file in files)
                    {
                        File.Delete(file);
                    }
                    foreach (string dir in dirs)
                    {

                        Directory.Delete(dir, true);
                    }

                }
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// 在同一目录下复制文件夹
        /// </summary>
        /// <param name="srcdir">原始目录</param>
        /// <param name="destdir">目标目录</param>
        private  void CopyDirectory(string srcdir, string destdir)
        {
            try
            {
                // With srcdir C:\app\cache and destdir D:\docs, folderName is cache and
                // desfolderdir is D:\docs\cache; the check below avoids a doubled separator when
                // destdir ends with a backslash.
                string folderName = srcdir.Substring(srcdir.LastIndexOf(@"\") + 1);

                string desfolderdir = destdir + @"\" + folderName;
                
                if (destdir.LastIndexOf(@"\") == (destdir.Length - 1))
                {
                    desfolderdir = destdir + folderName;
                }

                string[] filenames = Directory.GetFileSystemEntries(srcdir);
                foreach (string file in filenames)// 遍历所有的文件和目录
                {
                    if (Directory.Exists(file))// 先当作目录处理如果存在这个目录就递归Copy该目录下面的文件
                    {

                        string currentdir = desfolderdir + @"\" + file.Substring(file.LastIndexOf(@"\") + 1);
                        if (!Directory.Exists(currentdir))
                        {
                            Directory.CreateDirectory(currentdir);
                        }

                        // The recursive call gets desfolderdir, so the subfolder's name is
                        // appended inside it, mirroring the source tree one level deeper.
                        CopyDirectory(file, desfolderdir);
                    }

                    else // 否则直接copy文件
                    {
                        string srcfileName = file.Substring(file.LastIndexOf(@"\") + 1);

                        srcfileName = desfolderdir + @"\" + srcfileName;


                        if (!Directory.Exists(desfolderdir))
                        {
                            Directory.CreateDirectory(desfolderdir);
                        }

                        // No overwrite is requested, so an existing target file throws; the catch
                        // then reports the error and the remaining entries at this level are
                        // skipped.
                        File.Copy(file, srcfileName);
                    }
                }//foreach 
            }
            catch
            {
                MessageHandler.Message = "缓存错误.";
            }
          
        }

        public void Back()
        {
            if (chromeBrowser != null)
            {
                chromeBrowser.Back();
            }
        }

        public void Forword()
        {
            if(chromeBrowser != null)
            {
                chromeBrowser.Forward();
            }
        }

        public void Refresh()
        {
            // currentUrl is set only in FrameLoadEnd, so Refresh does nothing until the first page
            // finishes.
            if (chromeBrowser == null || currentUrl == null)
                return;

            chromeBrowser.Load(currentUrl);
        }

        public void loadUrl(string url)
        {
            if (chromeBrowser == null)
                return;
            chromeBrowser.Load(url);
        }

        private void ChromeBrowser_FrameLoadStart(object sender, FrameLoadStartEventArgs e)
        {
            onLoadHtmlAddressEvent(e.Url);
        }

        private  void ChromeBrowser_FrameLoadEnd(object sender, FrameLoadEndEventArgs e)
        {
            MessageHandler.Message = null;   
            onLoadHtmlAddressEvent(e.Url);
            currentUrl = e.Url;
        }


        private void ChromeBrowser_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            string stringInput = e.Text;

            for(int i = 0; i < stringInput.Length; i++)
            {
                char c = stringInput[i];
                // Each character of the composed text is forwarded to the browser host as its own
                // key event.
                chromeBrowser.GetBrowser().GetHost().SendKeyEvent(0x0102, c, 0);
            }
            // Marking the event handled keeps WPF from routing the same text further once it has
            // been forwarded.
            e.Handled = true;
        }

    }
}
