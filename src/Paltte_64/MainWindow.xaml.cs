/*
 * Sizes the window to the work area, subscribes to the model's browser event and the global
 * message event, and then runs model.initial. Subscribing first means the browser control and any
 * status messages raised during startup are received.
 */
using CefSharp.Wpf;
using System;
using System.Windows;

namespace Paltte_64
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        PalettePlayer.MainFormModel model = new PalettePlayer.MainFormModel();
        public MainWindow()
        {
            InitializeComponent();

            this.Width = SystemParameters.WorkArea.Width;
            this.Height = SystemParameters.WorkArea.Height;

            model.GetBrowserEvent += Model_GetBrowserEvent;
            PalettePlayer.MessageHandler.PushMessageEvent += MessageHandler_PushMessageEvent;
            try
            {
                model.initial();
            }
            catch(Exception ex)
            {
                PalettePlayer.MessageHandler.Message = ex.Message;
            }
            
        }

        private void MessageHandler_PushMessageEvent(object obj)
        {
            try
            {
                string message = (string)obj;

                // Dispatcher.Invoke moves the label update onto the UI thread, because messages
                // can be set from browser callbacks that run on other threads.
                this.labelMessage.Dispatcher.Invoke(new Action(() => {

                    // A null message clears the label and the value no is replaced by the offline
                    // hint; any other text is shown as given.
                    if (message == null)
                        this.labelMessage.Text = "";
                    else if (message == "no")
                        this.labelMessage.Text = "无网络连接，提示：\r\n第一次运行程序需在联网环境下进行.";
                    else
                        this.labelMessage.Text = message;
                }));
            }
            catch(Exception ex)
            {
                PalettePlayer.MessageHandler.Message = "出错了. "+ex.Message;
            }
        }

        private void Model_GetBrowserEvent(object obj)
        {
            if (obj == null)
                return;

            
            // The model raises this event only with the browser it created, so the cast holds;
            // adding the browser to the container is what displays it.
            ChromiumWebBrowser c = (ChromiumWebBrowser)obj;
            this.container.Children.Add(c);
        }
    }
}
