/* Stands in for wintrust.dll: there is no Authenticode trust provider here, so no file verifies. */
#include <stdint.h>

int32_t WinVerifyTrust(void *hwnd, void *actionID, void *data)
{
    return (int32_t)0x800B0001; /* TRUST_E_PROVIDER_UNKNOWN */
}
