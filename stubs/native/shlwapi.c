/* Stands in for shlwapi.dll: PathGetArgsW, the arguments after the first unquoted space of a command line. */
#include <stdint.h>

uint16_t *PathGetArgsW(uint16_t *path)
{
    int quoted = 0;
    if (!path)
        return path;
    for (; *path; path++)
    {
        if (*path == ' ' && !quoted)
            return path + 1;
        if (*path == '"')
            quoted = !quoted;
    }
    return path;
}
