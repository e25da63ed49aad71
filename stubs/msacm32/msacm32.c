/* Stand-in for Windows' ACM (Msacm32.dll): only what constructing and disposing NAudio's
   Mp3FileReader calls. It suggests 16-bit PCM and sizes buffers; it decodes nothing. */
#include <stdlib.h>

#pragma pack(push, 2)
typedef struct
{
    unsigned short tag, channels;
    unsigned int rate, bytesPerSecond;
    unsigned short blockAlign, bits, extraSize;
} WaveFormat;
#pragma pack(pop)

typedef struct
{
    WaveFormat source, dest;
} Stream;

int acmFormatSuggest(void *driver, WaveFormat *source, WaveFormat *dest, int size, int flags)
{
    dest->tag = 1;
    dest->channels = source->channels;
    dest->rate = source->rate;
    dest->bits = 16;
    dest->blockAlign = 2 * source->channels;
    dest->bytesPerSecond = dest->rate * dest->blockAlign;
    dest->extraSize = 0;
    return 0;
}

int acmStreamOpen(Stream **stream, void *driver, WaveFormat *source, WaveFormat *dest,
                  void *filter, void *callback, void *instance, int flags)
{
    *stream = malloc(sizeof(Stream));
    (*stream)->source = *source;
    (*stream)->dest = *dest;
    return 0;
}

/* flags 0: the size of a source buffer is given, the size of its destination wanted */
int acmStreamSize(Stream *stream, int size, int *result, int flags)
{
    *result = (long long)size * stream->dest.bytesPerSecond / stream->source.bytesPerSecond;
    return 0;
}

int acmStreamClose(Stream *stream, int flags)
{
    free(stream);
    return 0;
}
