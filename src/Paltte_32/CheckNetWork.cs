/*
 * Decides whether the machine is online in two stages: a WinINet query for a modem or LAN
 * connection, then a ping to each host in a list, where the hosts count as reachable if at least
 * one ping succeeds. CheckInternetStatus runs the stages in that order and returns false at the
 * first one that fails, so no pings are sent when WinINet reports no connection.
 */
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace PalettePlayer
{
    public class CheckNetWork
    {
        private const int INTERNET_CONNECTION_MODEM = 1;
        private const int INTERNET_CONNECTION_LAN = 2;

        /// <summary>
        /// Default host list that MainFormModel.initial passes in; each entry is pinged once per
        /// check.
        /// </summary>
        public static string[] checkUrlArr = new string[] { "www.baidu.com", "www.bing.com", "www.sina.com", "www.csdn.com", "www.163.com" };

        [DllImport("winInet.dll", EntryPoint = "InternetGetConnectedState")]
        private static extern bool InternetGetConnectedState(ref int dwFlag, int dwReserved);

        public CheckNetWork()
        {
        }

        public static bool CheckInternetStatus(string[] urlArr)
        {
            int errCount = 0;
            if (!localConnectionStatus())
            {
                return false;
            }
            if (!pingCheck(urlArr, out errCount))
            {
                return false;
            }
            return true;
        }

        private static bool localConnectionStatus()
        {
            int flags = 0;
            if (!InternetGetConnectedState(ref flags, 0))
            {
                return false;
            }
            // Either the modem bit or the LAN bit is enough; any other flag combination falls
            // through to false.
            if ((flags & INTERNET_CONNECTION_MODEM) != 0)
            {
                return true;
            }
            if ((flags & INTERNET_CONNECTION_LAN) != 0)
            {
                return true;
            }
            return false;
        }

        private static bool pingCheck(string[] urlArr, out int errCount)
        {
            errCount = 0;
            Ping ping = new Ping();
            PingReply reply;
            for (int i = 0; i < urlArr.Length; i++)
            {
                try
                {
                    // A failed send throws rather than returning a reply; the catch counts that
                    // like a failed reply, so the loop goes on to the next host.
                    reply = ping.Send(urlArr[i]);
                    if (reply.Status != IPStatus.Success)
                    {
                        errCount++;
                    }
                }
                catch
                {
                    errCount++;
                }
            }
            // True when at least one host answered: 5 hosts with 4 failures gives 4 < 5, true, and
            // 5 failures gives false. An empty array gives 0 < 0, false.
            return errCount < urlArr.Length;
        }
    }
}
