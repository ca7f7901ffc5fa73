/*
 * Stand-in for winmm.dll, Windows' sound API, which this machine does not have: PlaySound only,
 * built to libwinmm.so beside MyWorldTime.exe, where Mono finds it for DllImport("winmm.dll").
 * It plays nothing aloud: it reports each call on stderr, a null name stops the sound playing,
 * and a synchronous call waits for the length of the wave read from its header.
 */
#include <stdio.h>
#include <stdint.h>
#include <string.h>
#include <time.h>

#define SND_ASYNC 0x0001

static volatile int stops;

/* The length of a RIFF wave in milliseconds, or -1 when the file is not one. */
static long wave_length(const char *name)
{
    unsigned char head[12], chunk[8], fmt[16];
    uint32_t byte_rate = 0, size, skip;
    long ms = -1;
    FILE *f = fopen(name, "rb");
    if (f == NULL)
        return -1;
    if (fread(head, 1, 12, f) == 12 && memcmp(head, "RIFF", 4) == 0 && memcmp(head + 8, "WAVE", 4) == 0) {
        while (fread(chunk, 1, 8, f) == 8) {
            size = chunk[4] | chunk[5] << 8 | chunk[6] << 16 | (uint32_t)chunk[7] << 24;
            skip = size + (size & 1);
            if (memcmp(chunk, "fmt ", 4) == 0 && size >= 16 && fread(fmt, 1, 16, f) == 16) {
                byte_rate = fmt[8] | fmt[9] << 8 | fmt[10] << 16 | (uint32_t)fmt[11] << 24;
                skip -= 16;
            } else if (memcmp(chunk, "data", 4) == 0 && byte_rate > 0) {
                ms = (long)(size * 1000.0 / byte_rate);
                break;
            }
            fseek(f, skip, SEEK_CUR);
        }
    }
    fclose(f);
    return ms;
}

int PlaySound(const char *name, void *module, int flags)
{
    struct timespec tick = { 0, 10 * 1000000 };
    long ms;
    int stops_at_start = stops;

    (void)module;
    if (name == NULL) {
        stops++;
        fprintf(stderr, "PlaySound: stop\n");
        return 1;
    }
    ms = wave_length(name);
    fprintf(stderr, "PlaySound: %s, %ld ms, %s\n", name, ms, (flags & SND_ASYNC) ? "async" : "sync");
    if (ms < 0)
        return 0;
    if (!(flags & SND_ASYNC)) {
        /* A stop from another thread ends the wait, as it ends the sound on Windows. */
        for (; ms > 0 && stops == stops_at_start; ms -= 10)
            nanosleep(&tick, NULL);
    }
    return 1;
}
