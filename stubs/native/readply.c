/* readply.dll: small working replacement for the native PLY metadata reader that 009's PlayFacade
   calls. It reads the header of a .ply and returns the comments that ViewerProxy.SaveFile writes
   ("comment refsys: ", "comment geoid: ", "comment shiftX: ", shiftY, shiftZ).
   Strings cross as UTF-16 (CharSet.Unicode); a StringBuilder of capacity 64 is the output buffer. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef unsigned short wchar16;
#define OUT_CAPACITY 64

static void to_utf8(const wchar16 *in, char *out, size_t size)
{
    size_t n = 0;
    for (; *in && n + 4 < size; in++) {
        unsigned c = *in;
        if (c < 0x80) out[n++] = (char)c;
        else if (c < 0x800) { out[n++] = (char)(0xC0 | c >> 6); out[n++] = (char)(0x80 | (c & 0x3F)); }
        else { out[n++] = (char)(0xE0 | c >> 12); out[n++] = (char)(0x80 | (c >> 6 & 0x3F)); out[n++] = (char)(0x80 | (c & 0x3F)); }
    }
    out[n] = 0;
}

static void to_utf16(const char *in, wchar16 *out)
{
    size_t n = 0;
    while (*in && *in != '\r' && *in != '\n' && n < OUT_CAPACITY - 1) out[n++] = (unsigned char)*in++;
    out[n] = 0;
}

/* Returns 0 when the header was read, 1 when the file cannot be opened, 2 when it is no .ply. */
int GetPlyMetadata(const wchar16 *filename, double *x, double *y, double *z, wchar16 *refSys, wchar16 *geoIdCode)
{
    char path[4096], line[1024];
    FILE *f;
    to_utf8(filename, path, sizeof path);
    for (char *p = path; *p; p++) if (*p == '\\') *p = '/';
    if (refSys) refSys[0] = 0;
    if (geoIdCode) geoIdCode[0] = 0;
    if (!(f = fopen(path, "rb"))) return 1;
    if (!fgets(line, sizeof line, f) || strncmp(line, "ply", 3) != 0) { fclose(f); return 2; }
    while (fgets(line, sizeof line, f) && strncmp(line, "end_header", 10) != 0) {
        if (strncmp(line, "comment ", 8) != 0) continue;
        char *c = line + 8;
        if (!strncmp(c, "refsys: ", 8) && refSys) to_utf16(c + 8, refSys);
        else if (!strncmp(c, "geoid: ", 7) && geoIdCode) to_utf16(c + 7, geoIdCode);
        else if (!strncmp(c, "shiftX: ", 8)) *x = strtod(c + 8, NULL);
        else if (!strncmp(c, "shiftY: ", 8)) *y = strtod(c + 8, NULL);
        else if (!strncmp(c, "shiftZ: ", 8)) *z = strtod(c + 8, NULL);
    }
    fclose(f);
    return 0;
}
