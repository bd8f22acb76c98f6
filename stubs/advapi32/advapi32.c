/* Stand-in for Windows' advapi32 LogonUser (no Windows logon on these machines): it accepts the
   account and hands out the current user's id as the logon token, so that the update client's
   impersonation runs as the current user. Mono maps advapi32.dll to this library through
   Rallerel.Bl.UpdateClient.dll.config. */
#include <stdint.h>
#include <unistd.h>

int LogonUser(const void *userName, const void *domain, const void *password,
              int logonType, int logonProvider, intptr_t *token)
{
    *token = (intptr_t)getuid();
    return 1;
}
