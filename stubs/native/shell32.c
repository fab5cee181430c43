/* Stands in for shell32.dll: icons inside Windows modules can't be extracted here, so none are. */
#include <stdint.h>

uint32_t ExtractIconExA(const char *file, int index, void **large, void **small, uint32_t count)
{
    return 0;
}
