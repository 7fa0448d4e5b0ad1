/*
 * Stand-in for the host product's native terminology library (tcl.dll): custom descriptions,
 * custom lists and field widths. At each call it reads the terms file named by the environment
 * variable CRE_TERMS_FILE (unset or missing: no terms), one entry a line:
 *   16F=Job          the text of the term code [16F]
 *   L101=A,B,C;B     the custom list of field code 101 and its default
 *   W101.2=30        the width of field code 101 in section 2
 */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define DEFAULT_MAX 50

/* Returns the value of the entry named key in the terms file (to be freed), or NULL. */
static char *find_term(const char *key)
{
    const char *path = getenv("CRE_TERMS_FILE");
    FILE *file = path == NULL ? NULL : fopen(path, "r");
    char *line = NULL, *value = NULL;
    size_t size = 0, key_length = strlen(key);
    ssize_t length;

    if (file == NULL)
        return NULL;
    while (value == NULL && (length = getline(&line, &size, file)) >= 0) {
        while (length > 0 && (line[length - 1] == '\n' || line[length - 1] == '\r'))
            line[--length] = '\0';
        if ((size_t)length > key_length && strncmp(line, key, key_length) == 0 && line[key_length] == '=')
            value = strdup(line + key_length + 1);
    }
    free(line);
    fclose(file);
    return value;
}

/* Copies text into a buffer of max characters with its terminator; returns 1 when it is cut. */
static int copy_text(char *buffer, int max, const char *text)
{
    size_t length = strlen(text);

    if (max <= 0)
        return 1;
    if (length >= (size_t)max) {
        memcpy(buffer, text, (size_t)max - 1);
        buffer[max - 1] = '\0';
        return 1;
    }
    memcpy(buffer, text, length + 1);
    return 0;
}

/* Replaces each bracketed term code that the terms file lists with its text. */
int tclPInvokeWrapperRepTermCode(int max, char *buffer)
{
    size_t capacity = strlen(buffer) + 1, used = 0;
    char *result = malloc(capacity), *cursor = buffer;
    int status;

    while (*cursor != '\0') {
        char *close = *cursor == '[' ? strchr(cursor + 1, ']') : NULL;
        char *text = NULL;
        size_t length = 1;

        if (close != NULL && close > cursor + 1) {
            char *code = strndup(cursor + 1, (size_t)(close - cursor - 1));
            text = find_term(code);
            free(code);
        }
        if (text != NULL)
            length = strlen(text);
        if (used + length + 1 > capacity) {
            capacity = (used + length + 1) * 2;
            result = realloc(result, capacity);
        }
        memcpy(result + used, text != NULL ? text : cursor, length);
        used += length;
        cursor = text != NULL ? close + 1 : cursor + 1;
        free(text);
    }
    result[used] = '\0';
    status = copy_text(buffer, max, result);
    free(result);
    return status;
}

/* Gives the comma-separated custom list of a field code and its default; 2 when the list does
 * not fit in max characters. */
int tclPInvokeWrapperGetCustomList(int max, int fieldCode, char *list, char *defaultItem)
{
    char key[32];
    char *entry, *separator;
    int status;

    snprintf(key, sizeof key, "L%d", fieldCode);
    entry = find_term(key);
    if (entry == NULL)
        entry = strdup("");
    separator = strrchr(entry, ';');
    if (separator != NULL)
        *separator = '\0';
    status = copy_text(list, max, entry) ? 2 : 0;
    copy_text(defaultItem, DEFAULT_MAX, separator != NULL ? separator + 1 : "");
    free(entry);
    return status;
}

/* Gives the width of a field code in a section, or 0 when none is listed. */
int tclPInvokeWrapperGetFieldWidth(int fieldCode, int sectionNumber)
{
    char key[32];
    char *entry;
    int width;

    snprintf(key, sizeof key, "W%d.%d", fieldCode, sectionNumber);
    entry = find_term(key);
    width = entry == NULL ? 0 : atoi(entry);
    free(entry);
    return width;
}
