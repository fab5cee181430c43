/* Stands in for uxtheme.dll: there is no Windows theme engine, so theming a window fails. */
#include <stdint.h>

int32_t SetWindowTheme(void *hwnd, const uint16_t *subAppName, const uint16_t *subIdList)
{
    return (int32_t)0x80004001; /* E_NOTIMPL */
}
