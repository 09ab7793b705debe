/* Stand-in for InternetGetConnectedState from Windows' winInet.dll, which is not
   here off Windows: built to libwinInet.so, the name Mono looks for in its place.
   Connected, with INTERNET_CONNECTION_LAN, when an interface other than loopback
   is up and running. */
#include <ifaddrs.h>
#include <net/if.h>
#include <stddef.h>

#define INTERNET_CONNECTION_LAN 2

int InternetGetConnectedState(int *flags, int reserved)
{
    struct ifaddrs *list, *item;
    int connected = 0;

    *flags = 0;
    if (getifaddrs(&list) != 0)
    {
        return 0;
    }
    for (item = list; item != NULL; item = item->ifa_next)
    {
        if ((item->ifa_flags & (IFF_UP | IFF_RUNNING)) == (IFF_UP | IFF_RUNNING) && !(item->ifa_flags & IFF_LOOPBACK))
        {
            connected = 1;
        }
    }
    freeifaddrs(list);
    if (connected)
    {
        *flags = INTERNET_CONNECTION_LAN;
    }
    return connected;
}
