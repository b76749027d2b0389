/* Stand-in for the two kernel32 INI calls that IniFiles makes (Mono finds libkernel32.so beside
 * the program for DllImport("kernel32")). Win32 semantics for those calls: a missing file, section
 * or key gives the default; a write creates the file, section or key, or replaces the value. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

/* Reads the file into lines; returns their count (0 for a missing file). */
static int read_lines(const char *file, char ***lines)
{
    FILE *f = fopen(file, "r");
    char buf[4096];
    int n = 0;
    *lines = NULL;
    if (!f) return 0;
    while (fgets(buf, sizeof buf, f)) {
        *lines = realloc(*lines, (n + 1) * sizeof(char *));
        (*lines)[n++] = strdup(trim(buf));
    }
    fclose(f);
    return n;
}

static int is_section(const char *line, const char *app)
{
    size_t len = strlen(app);
    return line[0] == '[' && strncasecmp(line + 1, app, len) == 0 && line[len + 1] == ']';
}

/* The value part of "key=value" when the line holds that key, else NULL. */
static char *key_value(char *line, const char *key)
{
    char *eq = strchr(line, '=');
    char name[4096];
    if (!eq || line[0] == '[' || line[0] == ';' || (size_t)(eq - line) >= sizeof name) return NULL;
    memcpy(name, line, eq - line);
    name[eq - line] = 0;
    return strcasecmp(trim(name), key) == 0 ? trim(eq + 1) : NULL;
}

/* Finds the section and, within it, the key: sets *sect to the section's line (-1 if missing),
 * *end to the line after its last one, and returns the key's line or -1. */
static int find(char **lines, int n, const char *app, const char *key, int *sect, int *end)
{
    int i, in = 0, found = -1;
    *sect = -1;
    *end = n;
    for (i = 0; i < n; i++) {
        if (lines[i][0] == '[') {
            if (in) { *end = i; break; }
            in = is_section(lines[i], app) && *sect < 0;
            if (in) *sect = i;
        } else if (in && found < 0 && key_value(lines[i], key)) {
            found = i;
        }
    }
    return found;
}

static void free_lines(char **lines, int n)
{
    while (n > 0) free(lines[--n]);
    free(lines);
}

int GetPrivateProfileString(const char *app, const char *key, const char *def, char *ret, int size, const char *file)
{
    char **lines;
    int n = read_lines(file, &lines), sect, end, k = find(lines, n, app, key, &sect, &end);
    const char *val = k >= 0 ? key_value(lines[k], key) : (def ? def : "");
    int len = (int)strlen(val);
    if (size <= 0) { free_lines(lines, n); return 0; }
    if (len > size - 1) len = size - 1;
    memcpy(ret, val, len);
    ret[len] = 0;
    free_lines(lines, n);
    return len;
}

int WritePrivateProfileString(const char *app, const char *key, const char *value, const char *file)
{
    char **lines;
    int n = read_lines(file, &lines), sect, end, k = find(lines, n, app, key, &sect, &end), i;
    FILE *f = fopen(file, "w");
    if (!f) { free_lines(lines, n); return 0; }
    for (i = 0; i < n; i++) {
        if (i == k) fprintf(f, "%s=%s\r\n", key, value);
        else fprintf(f, "%s\r\n", lines[i]);
        if (k < 0 && sect >= 0 && i == end - 1) fprintf(f, "%s=%s\r\n", key, value);
    }
    if (sect < 0) fprintf(f, "[%s]\r\n%s=%s\r\n", app, key, value);
    fclose(f);
    free_lines(lines, n);
    return 1;
}
