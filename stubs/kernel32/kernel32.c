/*
 * Stand-in for the two INI-file functions of the Windows kernel32.dll that the program imports
 * ([DllImport("kernel32")]): GetPrivateProfileString and WritePrivateProfileString. Built as
 * libkernel32.so beside the exe, where Mono finds it. Paths come in Windows form
 * (StartupPath + "\Setting.ini"), so every '\' is turned into '/'.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define LINE 1024

static void unix_path(const char *in, char *out, size_t n)
{
    size_t i;
    for (i = 0; in[i] && i + 1 < n; i++)
        out[i] = in[i] == '\\' ? '/' : in[i];
    out[i] = 0;
}

static char *trim(char *s)
{
    char *e;
    while (*s == ' ' || *s == '\t')
        s++;
    e = s + strlen(s);
    while (e > s && (e[-1] == '\n' || e[-1] == '\r' || e[-1] == ' ' || e[-1] == '\t'))
        *--e = 0;
    return s;
}

/* Returns 1 when line is "[section]". */
static int is_section(char *line, const char *section)
{
    char *s = trim(line), *e;
    if (*s != '[' || !(e = strchr(s, ']')))
        return 0;
    *e = 0;
    return strcasecmp(trim(s + 1), section) == 0;
}

/* Returns the value when line is "key=value" for key, else NULL. */
static char *key_value(char *line, const char *key)
{
    char *eq = strchr(line, '=');
    if (!eq)
        return NULL;
    *eq = 0;
    return strcasecmp(trim(line), key) == 0 ? trim(eq + 1) : NULL;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *file)
{
    char path[LINE], line[LINE], copy[LINE], *value;
    const char *found = def ? def : "";
    int in_section = 0;
    FILE *f;

    unix_path(file, path, sizeof path);
    if ((f = fopen(path, "r")) != NULL)
    {
        while (fgets(line, sizeof line, f))
        {
            strcpy(copy, line);
            if (trim(copy)[0] == '[')
                in_section = is_section(copy, section);
            else if (in_section && (value = key_value(line, key)) != NULL)
            {
                found = value;
                break;
            }
        }
        if (size > 0)
        {
            strncpy(ret, found, size - 1);
            ret[size - 1] = 0;
        }
        fclose(f);
    }
    else if (size > 0)
    {
        strncpy(ret, found, size - 1);
        ret[size - 1] = 0;
    }
    return size > 0 ? (int)strlen(ret) : 0;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val,
                               const char *file)
{
    char path[LINE], line[LINE], copy[LINE], *text = NULL;
    size_t len = 0, cap = 0;
    int in_section = 0, seen_section = 0, written = 0;
    FILE *f;

    unix_path(file, path, sizeof path);
    /* Copies the file into text, replacing the key's line or adding it to its section. */
#define ADD(s) do { size_t l = strlen(s); if (len + l + 1 > cap) { cap = (len + l + 1) * 2; text = realloc(text, cap); } memcpy(text + len, s, l + 1); len += l; } while (0)
    ADD("");
    if ((f = fopen(path, "r")) != NULL)
    {
        while (fgets(line, sizeof line, f))
        {
            strcpy(copy, line);
            if (trim(copy)[0] == '[')
            {
                if (in_section && !written)
                {
                    ADD(key); ADD("="); ADD(val); ADD("\n");
                    written = 1;
                }
                strcpy(copy, line);
                in_section = is_section(copy, section);
                seen_section |= in_section;
            }
            else if (in_section && !written)
            {
                strcpy(copy, line);
                if (key_value(copy, key))
                {
                    ADD(key); ADD("="); ADD(val); ADD("\n");
                    written = 1;
                    continue;
                }
            }
            ADD(line);
            if (len && text[len - 1] != '\n')
                ADD("\n");
        }
        fclose(f);
    }
    if (!written)
    {
        if (!seen_section)
        {
            ADD("["); ADD(section); ADD("]\n");
        }
        ADD(key); ADD("="); ADD(val); ADD("\n");
    }
    if ((f = fopen(path, "w")) == NULL)
    {
        free(text);
        return 0;
    }
    fputs(text, f);
    fclose(f);
    free(text);
    return 1;
}
