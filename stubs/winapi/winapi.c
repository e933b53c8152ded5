/*
 * Stand-in for the Windows API functions that the plug-in calls from kernel32.dll and
 * advapi32.dll, which are not on this machine (mapped in by Landevik.WMP.Resume.dll.config):
 * SearchPath finds a file along PATH; RegOpenKey, RegSetValueEx and RegCloseKey write
 * registry values into a plain text store of this stand-in's own, one line a value:
 *   <hive in hex>\<key path>\<value name>=dword:<value in hex>   (REG_DWORD)
 *   <hive in hex>\<key path>\<value name>=hex(<type>):<data bytes in hex>   (other types)
 * The store is the file that WINAPI_STUB_REGISTRY names, else ~/.winapi-stub-registry.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <limits.h>

#define ERROR_SUCCESS 0
#define ERROR_INVALID_HANDLE 6
#define MAX_KEYS 64

static int try_candidate(const char *dir, const char *file, const char *ext, char *found)
{
    const char *dot = strrchr(file, '.');
    const char *slash = strrchr(file, '/');
    int add_ext = ext != NULL && (dot == NULL || (slash != NULL && dot < slash));
    snprintf(found, PATH_MAX, "%s%s%s%s", dir ? dir : "", dir ? "/" : "", file, add_ext ? ext : "");
    if (access(found, F_OK) != 0) return 0;
    if (found[0] != '/') {
        char full[PATH_MAX];
        if (realpath(found, full) == NULL) return 0;
        strcpy(found, full);
    }
    return 1;
}

/* Looks for the file in the folders of path (':'-separated), else in the current folder, then
   along PATH. Returns the length of the full path written to buffer, the size needed when
   buffer is too small, 0 when the file is not found or no name is given. */
int SearchPath(const char *path, const char *file, const char *ext, int size, char *buffer, char **part)
{
    char found[PATH_MAX];
    int ok = 0;
    if (file == NULL || file[0] == '\0') return 0;
    if (strchr(file, '/') != NULL) {
        ok = try_candidate(NULL, file, ext, found);
    } else {
        const char *dirs = path;
        char *copy;
        if (dirs == NULL) {
            const char *env = getenv("PATH");
            ok = try_candidate(".", file, ext, found);
            dirs = env ? env : "";
        }
        copy = strdup(dirs);
        for (char *dir = strtok(copy, ":"); !ok && dir != NULL; dir = strtok(NULL, ":"))
            ok = try_candidate(dir, file, ext, found);
        free(copy);
    }
    if (!ok) return 0;
    int length = (int)strlen(found);
    if (length + 1 > size) return length + 1;
    strcpy(buffer, found);
    if (part != NULL) *part = strrchr(buffer, '/') + 1;
    return length;
}

static char *open_keys[MAX_KEYS];

static const char *store_path(char *buffer)
{
    const char *file = getenv("WINAPI_STUB_REGISTRY");
    if (file != NULL && file[0] != '\0') return file;
    snprintf(buffer, PATH_MAX, "%s/.winapi-stub-registry", getenv("HOME") ? getenv("HOME") : ".");
    return buffer;
}

/* Opens a key of one of the predefined hives (0x80000000 to 0x80000006) by its path; the
   handle returned is the slot of the key in this stand-in's table, plus one. */
int RegOpenKey(int hive, const char *subkey, int *result)
{
    unsigned int h = (unsigned int)hive;
    if (h < 0x80000000u || h > 0x80000006u) return ERROR_INVALID_HANDLE;
    for (int i = 0; i < MAX_KEYS; i++) {
        if (open_keys[i] != NULL) continue;
        size_t length = strlen(subkey ? subkey : "") + 16;
        open_keys[i] = malloc(length);
        snprintf(open_keys[i], length, "%x\\%s", h, subkey ? subkey : "");
        *result = i + 1;
        return ERROR_SUCCESS;
    }
    return ERROR_INVALID_HANDLE;
}

int RegCloseKey(int key)
{
    if (key < 1 || key > MAX_KEYS || open_keys[key - 1] == NULL) return ERROR_INVALID_HANDLE;
    free(open_keys[key - 1]);
    open_keys[key - 1] = NULL;
    return ERROR_SUCCESS;
}

/* Writes the value into the store, replacing an earlier line of the same key and name. */
int RegSetValueEx(int key, const char *name, int reserved, int type, const unsigned char *data, int size)
{
    char pathbuffer[PATH_MAX], line[4096], prefix[2048];
    const char *file = store_path(pathbuffer);
    char *kept = NULL;
    size_t kept_length = 0;
    FILE *in, *out;
    if (key < 1 || key > MAX_KEYS || open_keys[key - 1] == NULL) return ERROR_INVALID_HANDLE;
    snprintf(prefix, sizeof prefix, "%s\\%s=", open_keys[key - 1], name ? name : "");
    in = fopen(file, "r");
    if (in != NULL) {
        FILE *memory = open_memstream(&kept, &kept_length);
        while (fgets(line, sizeof line, in) != NULL)
            if (strncmp(line, prefix, strlen(prefix)) != 0) fputs(line, memory);
        fclose(memory);
        fclose(in);
    }
    out = fopen(file, "w");
    if (out == NULL) { free(kept); return 5; /* access denied */ }
    if (kept != NULL) fputs(kept, out);
    free(kept);
    if (type == 4 && size == 4)
        fprintf(out, "%sdword:%08x", prefix, data[0] | data[1] << 8 | data[2] << 16 | (unsigned int)data[3] << 24);
    else {
        fprintf(out, "%shex(%d):", prefix, type);
        for (int i = 0; i < size; i++) fprintf(out, "%02x", data[i]);
    }
    fputc('\n', out);
    fclose(out);
    return ERROR_SUCCESS;
}
