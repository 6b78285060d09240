/* cdsewer.arx: plain stand-in for the CAD system's native sewer module. unmanagedWriteINP writes
   the named network of the drawing as a SWMM .inp; the drawing is the CAD stand-in's text file
   beside the target (<drawing>_CD.inp is written for <drawing>.dwg), one item a line:
   "SEWER <type code> <name> layer=<layer> key=value ...", "SERIE <network> <id> <time>=<value> ...".
   An element belongs to the network whose name ends its layer after the last '_' (FOGNA_R1: R1).
   unmanagedImportRPT imports nothing. Strings cross as UTF-16 (CharSet.Unicode). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef unsigned short wchar16;

static void to_utf8(const wchar16 *in, char *out, size_t size)
{
    size_t n = 0;
    for (; in && *in && n + 4 < size; in++) {
        unsigned c = *in;
        if (c < 0x80) out[n++] = (char)c;
        else if (c < 0x800) { out[n++] = (char)(0xC0 | c >> 6); out[n++] = (char)(0x80 | (c & 0x3F)); }
        else { out[n++] = (char)(0xE0 | c >> 12); out[n++] = (char)(0x80 | (c >> 6 & 0x3F)); out[n++] = (char)(0x80 | (c & 0x3F)); }
    }
    out[n] = 0;
    for (char *p = out; *p; p++) if (*p == '\\') *p = '/';
}

/* The value of key in the words of a line ("key=value"), or def. */
static const char *get(char **words, int count, const char *key, const char *def)
{
    size_t k = strlen(key);
    for (int i = 0; i < count; i++)
        if (!strncmp(words[i], key, k) && words[i][k] == '=') return words[i] + k + 1;
    return def;
}

/* The layer is of the network: its last part after '_' (or the whole layer) is the name. */
static int of_network(const char *layer, const char *rete)
{
    const char *last = strrchr(layer, '_');
    return !strcmp(last ? last + 1 : layer, rete);
}

static const char *swmm_shape(const char *shape)
{
    if (!strcmp(shape, "CIRCOLARE")) return "CIRCULAR";
    if (!strcmp(shape, "RETTANGOLARE")) return "RECT_CLOSED";
    if (!strcmp(shape, "TRAPEZIA")) return "TRAPEZOIDAL";
    return *shape ? shape : "CIRCULAR";
}

#define MAX_LINES 4096
#define MAX_WORDS 64

static const char *sections[] = { "RAINGAGES", "SUBCATCHMENTS", "JUNCTIONS", "OUTFALLS", "CONDUITS", "XSECTIONS", "TIMESERIES" };

void unmanagedWriteINP(const wchar16 *file, const wchar16 *nomerete)
{
    char target[4096], drawing[4096], rete[256], line[4096];
    static char text[MAX_LINES][1024];
    to_utf8(file, target, sizeof target);
    to_utf8(nomerete, rete, sizeof rete);
    size_t len = strlen(target);
    if (len < 7 || strcmp(target + len - 7, "_CD.inp")) return;
    snprintf(drawing, sizeof drawing, "%.*s.dwg", (int)(len - 7), target);
    FILE *in = fopen(drawing, "r");
    if (!in) return;
    int lines = 0;
    while (lines < MAX_LINES && fgets(line, sizeof line, in)) {
        line[strcspn(line, "\r\n")] = 0;
        snprintf(text[lines++], sizeof text[0], "%s", line);
    }
    fclose(in);
    FILE *out = fopen(target, "w");
    if (!out) return;
    fprintf(out, "[TITLE]\n%s\n\n[OPTIONS]\nFLOW_UNITS LPS\n", rete);
    for (size_t s = 0; s < sizeof sections / sizeof *sections; s++) {
        fprintf(out, "\n[%s]\n", sections[s]);
        for (int l = 0; l < lines; l++) {
            char copy[1024], *words[MAX_WORDS];
            int count = 0;
            snprintf(copy, sizeof copy, "%s", text[l]);
            for (char *w = strtok(copy, " \t"); w && count < MAX_WORDS; w = strtok(NULL, " \t")) words[count++] = w;
            if (count < 3) continue;
            if (!strcmp(words[0], "SERIE") && !strcmp(words[1], rete) && !strcmp(sections[s], "TIMESERIES")) {
                for (int i = 3; i < count; i++) {
                    char *eq = strchr(words[i], '=');
                    if (eq) fprintf(out, "%s %.*s %s\n", words[2], (int)(eq - words[i]), words[i], eq + 1);
                }
                continue;
            }
            if (strcmp(words[0], "SEWER") || !of_network(get(words, count, "layer", ""), rete)) continue;
            int type = atoi(words[1]);
            const char *name = words[2];
            if (type == 807 && !strcmp(sections[s], "RAINGAGES"))
                fprintf(out, "%s %s %s 1.0 TIMESERIES %s\n", name, get(words, count, "format", "INTENSITY"), get(words, count, "freq", "0:05"), get(words, count, "serie", "*"));
            else if (type == 805 && !strcmp(sections[s], "SUBCATCHMENTS"))
                fprintf(out, "%s %s %s %s %s %s %s\n", name, get(words, count, "gage", "*"), get(words, count, "outlet", "*"), get(words, count, "area", "0"),
                        get(words, count, "imperv", "0"), get(words, count, "width", "0"), get(words, count, "slope", "0"));
            else if (type == 800 && !strcmp(sections[s], "JUNCTIONS"))
                fprintf(out, "%s %s %s\n", name, get(words, count, "elev", "0"), get(words, count, "hmax", "0"));
            else if (type == 801 && !strcmp(sections[s], "OUTFALLS"))
                fprintf(out, "%s %s FREE\n", name, get(words, count, "elev", "0"));
            else if (type == 802 && !strcmp(sections[s], "CONDUITS"))
                fprintf(out, "%s %s %s %s %s %s %s\n", name, get(words, count, "from", "*"), get(words, count, "to", "*"), get(words, count, "length", "0"),
                        get(words, count, "manning", "0.013"), get(words, count, "offin", "0"), get(words, count, "offout", "0"));
            else if (type == 802 && !strcmp(sections[s], "XSECTIONS"))
                fprintf(out, "%s %s %s %s %s %s %s\n", name, swmm_shape(get(words, count, "shape", "")), get(words, count, "g1", "0"), get(words, count, "g2", "0"),
                        get(words, count, "g3", "0"), get(words, count, "g4", "0"), get(words, count, "barrels", "1"));
        }
    }
    fclose(out);
}

void unmanagedImportRPT(const wchar16 *file)
{
}
