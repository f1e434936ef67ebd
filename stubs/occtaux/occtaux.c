/*
 * Stand-in for the device layer occtaux.dll, which is the maker's and can't be had.
 * It answers the entry points that the monitoring jobs reach, through QueryInterface(id), from a
 * text file that a test names with SetDeviceInput(path). With no input every id answers 0, as
 * if there were no device layer, and the program's wrappers give their fallback values.
 *
 * Each line of the input is one record, fields separated by '|':
 *   cpu|name|cores|threads|load|frequency     gpu|name|temperature
 *   status|value                               counter|code|value
 *   device|type|name                           sensor|device|type|name|value|min|max
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static char input_path[4096];

void SetDeviceInput(const char *path)
{
    input_path[0] = 0;
    if (path)
        snprintf(input_path, sizeof input_path, "%s", path);
}

/* Finds the index-th record of a kind whose first fields match `match` (NULL matches any) and
 * splits it into fields; returns the field count, or 0 when there is no such record. */
static int find_record(const char *kind, int index, const char *match[], int matches,
                       char *line, size_t size, char *fields[], int max_fields)
{
    FILE *file = fopen(input_path, "r");
    int found = 0;
    if (!file)
        return 0;
    while (fgets(line, (int)size, file)) {
        int count = 0, ok = 1;
        char *cursor = line;
        line[strcspn(line, "\r\n")] = 0;
        while (count < max_fields) {
            fields[count++] = cursor;
            cursor = strchr(cursor, '|');
            if (!cursor)
                break;
            *cursor++ = 0;
        }
        if (strcmp(fields[0], kind) != 0)
            continue;
        for (int i = 0; i < matches && ok; i++)
            ok = i + 1 < count && (!match[i] || strcmp(fields[i + 1], match[i]) == 0);
        if (ok && found++ == index) {
            fclose(file);
            return count;
        }
    }
    fclose(file);
    return 0;
}

static int count_records(const char *kind, const char *match[], int matches)
{
    char line[1024];
    char *fields[8];
    int count = 0;
    while (find_record(kind, count, match, matches, line, sizeof line, fields, 8))
        count++;
    return count;
}

/* Strings are handed back the way the program frees them: Marshal.FreeBSTR frees pointer - 8. */
static char *copy_text(const char *text)
{
    size_t length = strlen(text);
    char *block = malloc(length + 9);
    memcpy(block + 8, text, length + 1);
    return block + 8;
}

static char *field_text(const char *kind, int index, int field)
{
    char line[1024];
    char *fields[8];
    if (find_record(kind, index, NULL, 0, line, sizeof line, fields, 8) <= field)
        return NULL;
    return copy_text(fields[field]);
}

static float field_float(const char *kind, int index, int field)
{
    char line[1024];
    char *fields[8];
    if (find_record(kind, index, NULL, 0, line, sizeof line, fields, 8) <= field)
        return -1.0f;
    return strtof(fields[field], NULL);
}

static void *open_session(void) { return (void *)input_path; }

static int open_file(void *session, const char *path, const char *key, int options, int *error, int *result)
{
    *error = 0;
    *result = 0;
    return 1;
}

static void read_status(void *session, int *status) { *status = (int)field_float("status", 0, 1); }

static int device_count(void *session) { return count_records("device", NULL, 0); }

static int device_type(void *session, int device) { return (int)field_float("device", device, 1); }

static char *device_name(void *session, int device) { return field_text("device", device, 2); }

static int sensor_count(void *session, int device, int type)
{
    char device_text[16], type_text[16];
    const char *match[] = { device_text, type_text };
    snprintf(device_text, sizeof device_text, "%d", device);
    snprintf(type_text, sizeof type_text, "%d", type);
    return count_records("sensor", match, 2);
}

static int read_sensor(void *session, int device, int index, int type, int *flags, char **name,
                       int *unused, float *value, float *minimum, float *maximum)
{
    char line[1024], device_text[16], type_text[16];
    char *fields[8];
    const char *match[] = { device_text, type_text };
    snprintf(device_text, sizeof device_text, "%d", device);
    snprintf(type_text, sizeof type_text, "%d", type);
    if (find_record("sensor", index, match, 2, line, sizeof line, fields, 8) < 7)
        return 0;
    *flags = 1;
    *name = copy_text(fields[3]);
    *value = strtof(fields[4], NULL);
    *minimum = strtof(fields[5], NULL);
    *maximum = strtof(fields[6], NULL);
    return 1;
}

static float counter(void *session, int code, int *first, int *second)
{
    char line[1024], code_text[16];
    char *fields[8];
    const char *match[] = { code_text };
    snprintf(code_text, sizeof code_text, "%d", code);
    if (find_record("counter", 0, match, 1, line, sizeof line, fields, 8) < 3)
        return -1.0f;
    return strtof(fields[2], NULL);
}

static char *cpu_name(void *session, int cpu) { return field_text("cpu", cpu, 1); }

static int cpu_cores(void *session, int cpu) { return (int)field_float("cpu", cpu, 2); }

static int cpu_threads(void *session, int cpu) { return (int)field_float("cpu", cpu, 3); }

static float cpu_load(void *session, int cpu, int core) { return field_float("cpu", cpu, 4); }

static float cpu_frequency(void *session, int cpu, int core) { return field_float("cpu", cpu, 5); }

static char *gpu_name(void *session, int gpu) { return field_text("gpu", gpu, 1); }

static float gpu_temperature(void *session, int gpu, int unit, int kind) { return field_float("gpu", gpu, 2); }

void *QueryInterface(unsigned int id)
{
    if (!input_path[0])
        return NULL;
    switch (id) {
    case 1435020049u: return (void *)open_session;
    case 1929045493u: return (void *)open_file;
    case 3624906783u: return (void *)read_status;
    case 2451252278u: return (void *)device_count;
    case 2770291262u: return (void *)device_type;
    case 1654048045u: return (void *)device_name;
    case 2708554466u: return (void *)sensor_count;
    case 1866915469u: return (void *)read_sensor;
    case 2957598866u: return (void *)counter;
    case 1840044889u: return (void *)cpu_name;
    case 4237818159u: return (void *)cpu_cores;
    case 2777631518u: return (void *)cpu_threads;
    case 3581651703u: return (void *)cpu_load;
    case 1388225917u: return (void *)cpu_frequency;
    case 1326620197u: return (void *)gpu_name;
    case 1347330205u: return (void *)gpu_temperature;
    default: return NULL;
    }
}
