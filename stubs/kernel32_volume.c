/*
 * Stand-in for the NTFS volume that file_touroku's mft class reads through kernel32's
 * CreateFile, DeviceIoControl (FSCTL_QUERY_USN_JOURNAL, FSCTL_ENUM_USN_DATA) and CloseHandle.
 * Mapped by a dllmap in file_touroku's App.config on systems other than Windows. It walks the
 * file system mounted at "/" (one file system only), gives each entry a file reference number
 * and its parent's, and returns USN_RECORD_V2 records in batches, ending with
 * ERROR_HANDLE_EOF (38) through errno.
 */
#define _XOPEN_SOURCE 700
#include <errno.h>
#include <ftw.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define FSCTL_QUERY_USN_JOURNAL 0x000900f4
#define FSCTL_ENUM_USN_DATA 0x000900b3
#define ERROR_HANDLE_EOF 38
#define ROOT_FRN 5
#define FIRST_FRN 16

typedef struct {
    uint64_t parent;
    int directory;
    char *name;
} entry;

typedef struct {
    entry *entries;
    size_t count, capacity;
    uint64_t dirs[4096]; /* reference number of the open directory at each depth */
} volume;

static volume *walking;

static int add_entry(const char *path, const struct stat *sb, int type, struct FTW *ftw)
{
    (void)sb;
    if (ftw->level == 0) {
        walking->dirs[0] = ROOT_FRN;
        return 0;
    }
    if (ftw->level >= 4096)
        return 0;
    if (walking->count == walking->capacity) {
        walking->capacity = walking->capacity ? walking->capacity * 2 : 4096;
        walking->entries = realloc(walking->entries, walking->capacity * sizeof(entry));
    }
    entry *e = &walking->entries[walking->count];
    e->parent = walking->dirs[ftw->level - 1];
    e->directory = (type == FTW_D || type == FTW_DNR);
    e->name = strdup(path + ftw->base);
    if (e->directory)
        walking->dirs[ftw->level] = FIRST_FRN + walking->count;
    walking->count++;
    return 0;
}

void *CreateFileW(const uint16_t *name, uint32_t access, uint32_t share, void *security,
                  uint32_t disposition, uint32_t flags, void *template_file)
{
    (void)name; (void)access; (void)share; (void)security; (void)disposition; (void)flags; (void)template_file;
    volume *v = calloc(1, sizeof(volume));
    walking = v;
    if (nftw("/", add_entry, 64, FTW_PHYS | FTW_MOUNT) != 0) {
        free(v->entries);
        free(v);
        errno = EACCES;
        return (void *)(intptr_t)-1;
    }
    return v;
}

static void put16(uint8_t *p, uint16_t x) { memcpy(p, &x, 2); }
static void put32(uint8_t *p, uint32_t x) { memcpy(p, &x, 4); }
static void put64(uint8_t *p, uint64_t x) { memcpy(p, &x, 8); }

int DeviceIoControl(volume *v, uint32_t code, uint8_t *in, uint32_t in_size, uint8_t *out,
                    uint32_t out_size, uint32_t *returned, void *overlapped)
{
    (void)overlapped;
    if (code == FSCTL_QUERY_USN_JOURNAL && out_size >= 56) {
        memset(out, 0, 56);
        put64(out + 16, v->count); /* NextUsn */
        *returned = 56;
        return 1;
    }
    if (code != FSCTL_ENUM_USN_DATA || in_size < 24 || out_size < 8) {
        errno = EINVAL;
        return 0;
    }
    uint64_t start;
    memcpy(&start, in, 8);
    size_t i = start < FIRST_FRN ? 0 : start - FIRST_FRN;
    if (i >= v->count) {
        errno = ERROR_HANDLE_EOF;
        return 0;
    }
    uint32_t offset = 8;
    for (; i < v->count; i++) {
        entry *e = &v->entries[i];
        size_t length = strlen(e->name);
        uint16_t name[1024];
        size_t n = 0;
        /* UTF-8 to UTF-16 */
        for (size_t k = 0; k < length && n < 1022;) {
            uint8_t c = (uint8_t)e->name[k];
            uint32_t cp;
            int extra = c >= 0xf0 ? 3 : c >= 0xe0 ? 2 : c >= 0xc0 ? 1 : 0;
            cp = extra ? c & (0x3f >> extra) : c;
            for (k++; extra-- > 0 && k < length; k++)
                cp = (cp << 6) | ((uint8_t)e->name[k] & 0x3f);
            if (cp >= 0x10000) {
                cp -= 0x10000;
                name[n++] = 0xd800 | (cp >> 10);
                name[n++] = 0xdc00 | (cp & 0x3ff);
            } else {
                name[n++] = cp;
            }
        }
        uint32_t record = (60 + n * 2 + 7) & ~7u;
        if (offset + record > out_size)
            break;
        uint8_t *r = out + offset;
        memset(r, 0, record);
        put32(r, record);
        put16(r + 4, 2);
        put64(r + 8, FIRST_FRN + i);
        put64(r + 16, e->parent);
        put32(r + 52, e->directory ? 0x10 : 0x80);
        put16(r + 56, n * 2);
        put16(r + 58, 60);
        memcpy(r + 60, name, n * 2);
        offset += record;
    }
    put64(out, FIRST_FRN + i);
    *returned = offset;
    return 1;
}

int CloseHandle(volume *v)
{
    for (size_t i = 0; i < v->count; i++)
        free(v->entries[i].name);
    free(v->entries);
    free(v);
    return 1;
}
