/*
 * Holds the latest status message in a static property whose setter raises PushMessageEvent on
 * every assignment, including null or a repeated value.
 */
using System;

namespace PalettePlayer
{
    public delegate void DlgGetObject(Object obj);
    public class MessageHandler
    {
        public static event DlgGetObject PushMessageEvent;

        private static string _message;

        public static string Message
        {
            set
            {
                _message = value;
                if (PushMessageEvent != null)
                    PushMessageEvent(_message);
                
            }
            get
            {              
                return _message;
            }
        }
    }
}
