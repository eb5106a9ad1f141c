/* Stand-in for the Windows calls the add-on imports: kernel32 GetPrivateProfileString and
 * WritePrivateProfileString, and user32 AllowSetForegroundWindow. Mono finds it through the
 * dllmap entries in Addon.Administration.dll.config. INI files keep Windows semantics: sections
 * and keys match ignoring case, values are trimmed, the default is returned when a key is absent,
 * and a write creates the file, the section or the key as needed. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s)) s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1])) *--end = 0;
    return s;
}

/* The file's lines, read whole; NULL when it cannot be read. */
static char **read_lines(const char *path, int *count)
{
    FILE *f = fopen(path, "r");
    char buf[4096], **lines = NULL;
    *count = 0;
    if (!f) return NULL;
    while (fgets(buf, sizeof buf, f)) {
        buf[strcspn(buf, "\r\n")] = 0;
        lines = realloc(lines, (*count + 1) * sizeof *lines);
        lines[(*count)++] = strdup(buf);
    }
    fclose(f);
    return lines;
}

/* 1 when the line is the header of the section app. */
static int is_section(const char *line, const char *app)
{
    char tmp[4096], *t, *close;
    strncpy(tmp, line, sizeof tmp - 1);
    tmp[sizeof tmp - 1] = 0;
    t = trim(tmp);
    if (*t != '[' || !(close = strchr(t, ']'))) return 0;
    *close = 0;
    return app == NULL || strcasecmp(trim(t + 1), app) == 0;
}

/* The value of key when the line sets it, else NULL; the returned text lives in tmp. */
static char *key_value(const char *line, const char *key, char *tmp, size_t size)
{
    char *eq;
    strncpy(tmp, line, size - 1);
    tmp[size - 1] = 0;
    if (!(eq = strchr(tmp, '='))) return NULL;
    *eq = 0;
    return strcasecmp(trim(tmp), key) == 0 ? trim(eq + 1) : NULL;
}

unsigned int GetPrivateProfileString(const char *app, const char *key, const char *def, char *out, unsigned int size, const char *path)
{
    int count = 0, i, in_section = 0;
    char **lines = read_lines(path, &count), tmp[4096];
    const char *value = def ? def : "";
    for (i = 0; lines && i < count; i++) {
        char *v;
        if (is_section(lines[i], NULL)) in_section = is_section(lines[i], app);
        else if (in_section && (v = key_value(lines[i], key, tmp, sizeof tmp))) { value = v; break; }
    }
    if (size > 0) {
        strncpy(out, value, size - 1);
        out[size - 1] = 0;
    }
    for (i = 0; i < count; i++) free(lines[i]);
    free(lines);
    return size > 0 ? (unsigned int)strlen(out) : 0;
}

long WritePrivateProfileString(const char *app, const char *key, const char *value, const char *path)
{
    int count = 0, i, section = -1, last = -1, found = -1;
    char **lines = read_lines(path, &count), tmp[4096];
    FILE *f;
    for (i = 0; i < count; i++) {
        if (is_section(lines[i], NULL)) {
            if (section >= 0) break;
            if (is_section(lines[i], app)) section = last = i;
        } else if (section >= 0) {
            if (key_value(lines[i], key, tmp, sizeof tmp)) { found = i; break; }
            if (*trim(strcpy(tmp, lines[i]))) last = i;
        }
    }
    if (!(f = fopen(path, "w"))) return 0;
    for (i = 0; i < count; i++) {
        if (i == found) fprintf(f, "%s=%s\r\n", key, value);
        else fprintf(f, "%s\r\n", lines[i]);
        /* a new key goes after the last entry of its section */
        if (found < 0 && i == last) fprintf(f, "%s=%s\r\n", key, value);
    }
    if (section < 0) fprintf(f, "[%s]\r\n%s=%s\r\n", app, key, value);
    fclose(f);
    for (i = 0; i < count; i++) free(lines[i]);
    free(lines);
    return 1;
}

int AllowSetForegroundWindow(int process_id)
{
    return 1;
}
