/* Stand-in for Windows' winmm.dll on this machine, which has no audio mixer: the two volume
 * functions that Jobows calls, over one stored level (both channels) that starts at full volume.
 * Built as libwinmm.so, where Mono finds [DllImport("winmm.dll")]. */
#include <stdint.h>

#define MMSYSERR_NOERROR 0

static uint32_t stored_level = 0xFFFFFFFFu;

int waveOutGetVolume(void *device, uint32_t *volume)
{
    (void)device;
    *volume = stored_level;
    return MMSYSERR_NOERROR;
}

int waveOutSetVolume(void *device, uint32_t volume)
{
    (void)device;
    stored_level = volume;
    return MMSYSERR_NOERROR;
}
