/* Stands in for kernel32's GetVolumeInformationW under Mono, preloaded into the listener (Mono
   resolves kernel32.dll calls among the process's own symbols): drive E: has the volume serial
   1234, other drives can't be read. */
#include <stdint.h>

int32_t GetVolumeInformationW(const uint16_t *root, void *name, uint32_t nameSize, uint32_t *serial,
                              uint32_t *maxLen, uint32_t *flags, void *fs, uint32_t fsSize)
{
    if (!root || (root[0] != 'E' && root[0] != 'e')) return 0;
    *serial = 1234; *maxLen = 255; *flags = 0;
    return 1;
}
