/* Stand-in for the Windows power and network-share API that BackGroundEvent calls
 * (SetThreadExecutionState in kernel32.dll, WNetAddConnection2 and WNetCancelConnection2 in
 * mpr.dll). Off Windows, App.config maps both DLLs to this library. Each call does nothing and
 * answers success. */
#include <stdint.h>

uint32_t SetThreadExecutionState(uint32_t flags)
{
    return 0x80000000u; /* the previous state, ES_CONTINUOUS: nonzero is success */
}

int WNetAddConnection2(void *resource, const void *password, const void *username, int flags)
{
    return 0; /* NO_ERROR */
}

int WNetCancelConnection2(const void *name, int flags, int force)
{
    return 0; /* NO_ERROR */
}
