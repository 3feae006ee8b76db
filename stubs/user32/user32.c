/*
 * Stand-in for the one user32.dll call that MainForm makes, for Mono on Linux, where no
 * user32.dll exists. Linux sends no device-change broadcasts, so the registration is refused:
 * it returns NULL, as RegisterDeviceNotification does when it fails. On Windows the real
 * user32.dll is used.
 */
#include <stddef.h>

void *RegisterDeviceNotification(void *recipient, void *notificationFilter, int flags)
{
    (void)recipient;
    (void)notificationFilter;
    (void)flags;
    return NULL;
}
