/*
 * Stand-in for the Windows API (user32, gdi32, kernel32) and the program's hook DLL, for running
 * under Mono on Linux. RadeonPro.exe.config maps those DLL names here with dllmap.
 * Processes are real (ids, image paths from /proc, waiting for an exit), and so are the mouse
 * buttons and the Shift and Ctrl keys (from the X server); the rest answers as a plain desktop
 * with one display. The display is named "Display 0", as Mono's
 * Screen names it, so that the program's Screen.PrimaryScreen.DeviceName finds it here.
 */
#include <dlfcn.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))

typedef int32_t BOOL;
typedef uint32_t DWORD;
typedef uint16_t WCHAR;

/* DEVMODEA and DISPLAY_DEVICEA as the program's structs marshal them (ANSI, sequential). */
typedef struct
{
    char dmDeviceName[32];
    uint16_t dmSpecVersion, dmDriverVersion, dmSize, dmDriverExtra;
    DWORD dmFields;
    int32_t dmPositionX, dmPositionY;
    DWORD dmDisplayOrientation, dmDisplayFixedOutput;
    int16_t dmColor, dmDuplex, dmYResolution, dmTTOption, dmCollate;
    char dmFormName[32];
    uint16_t dmLogPixels;
    DWORD dmBitsPerPel, dmPelsWidth, dmPelsHeight, dmDisplayFlags, dmDisplayFrequency;
    DWORD dmICMMethod, dmICMIntent, dmMediaType, dmDitherType, dmReserved1, dmReserved2;
    DWORD dmPanningWidth, dmPanningHeight;
} DEVMODEA;

typedef struct
{
    DWORD cb;
    char DeviceName[32];
    char DeviceString[128];
    DWORD StateFlags;
    char DeviceID[128];
    char DeviceKey[128];
} DISPLAY_DEVICEA;

_Static_assert(sizeof(DEVMODEA) == 156, "DEVMODEA layout");
_Static_assert(sizeof(DISPLAY_DEVICEA) == 424, "DISPLAY_DEVICEA layout");

#define DISPLAY_NAME "Display 0"
#define ENUM_CURRENT_SETTINGS -1
#define ENUM_REGISTRY_SETTINGS -2

#define DM_POSITION 0x00000020
#define DM_BITSPERPEL 0x00040000
#define DM_PELSWIDTH 0x00080000
#define DM_PELSHEIGHT 0x00100000
#define DM_DISPLAYFLAGS 0x00200000
#define DM_DISPLAYFREQUENCY 0x00400000

#define CDS_UPDATEREGISTRY 0x00000001
#define CDS_TEST 0x00000002
#define CDS_FULLSCREEN 0x00000004
#define CDS_GLOBAL 0x00000008
#define CDS_SET_PRIMARY 0x00000010
#define CDS_NORESET 0x10000000
#define CDS_RESET_EX 0x20000000
#define CDS_RESET 0x40000000

#define DISP_CHANGE_SUCCESSFUL 0
#define DISP_CHANGE_BADMODE -2
#define DISP_CHANGE_BADFLAGS -4
#define DISP_CHANGE_BADPARAM -5

#define WAIT_OBJECT_0 0x00000000u
#define WAIT_TIMEOUT 0x00000102u
#define WAIT_FAILED 0xFFFFFFFFu
#define INFINITE 0xFFFFFFFFu

typedef struct
{
    DWORD width, height, bits, frequency;
} MODE;

static const MODE modes[] = {
    { 800, 600, 32, 60 },
    { 1024, 768, 32, 60 },
    { 1280, 1024, 32, 60 },
    { 1920, 1080, 32, 60 },
};
#define MODE_COUNT ((int)(sizeof(modes) / sizeof(modes[0])))

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static MODE current_mode = { 1280, 1024, 32, 60 };
static MODE registry_mode = { 1280, 1024, 32, 60 };
static DWORD current_flags, registry_flags;

static int is_display(const char *name)
{
    return name == NULL || name[0] == 0 || strcasecmp(name, DISPLAY_NAME) == 0
        || strcasecmp(name, "DISPLAY") == 0;
}

static void fill_devmode(DEVMODEA *dm, const MODE *m, DWORD flags)
{
    memset(dm, 0, sizeof(*dm));
    strncpy(dm->dmDeviceName, DISPLAY_NAME, sizeof(dm->dmDeviceName) - 1);
    dm->dmSpecVersion = 0x0401;
    dm->dmSize = sizeof(DEVMODEA);
    dm->dmFields = DM_POSITION | DM_BITSPERPEL | DM_PELSWIDTH | DM_PELSHEIGHT | DM_DISPLAYFLAGS
        | DM_DISPLAYFREQUENCY;
    dm->dmBitsPerPel = m->bits;
    dm->dmPelsWidth = m->width;
    dm->dmPelsHeight = m->height;
    dm->dmDisplayFlags = flags;
    dm->dmDisplayFrequency = m->frequency;
}

EXPORT BOOL EnumDisplaySettingsA(const char *device, int32_t mode, DEVMODEA *dm)
{
    if (dm == NULL || !is_display(device))
        return 0;
    pthread_mutex_lock(&lock);
    if (mode == ENUM_CURRENT_SETTINGS)
        fill_devmode(dm, &current_mode, current_flags);
    else if (mode == ENUM_REGISTRY_SETTINGS)
        fill_devmode(dm, &registry_mode, registry_flags);
    else if (mode >= 0 && mode < MODE_COUNT)
        fill_devmode(dm, &modes[mode], 0);
    else
        mode = -3;
    pthread_mutex_unlock(&lock);
    return mode != -3;
}

EXPORT int32_t ChangeDisplaySettingsExA(const char *device, DEVMODEA *dm, void *hwnd, DWORD flags, void *param)
{
    const DWORD known = CDS_UPDATEREGISTRY | CDS_TEST | CDS_FULLSCREEN | CDS_GLOBAL | CDS_SET_PRIMARY
        | CDS_NORESET | CDS_RESET_EX | CDS_RESET;
    MODE wanted;
    DWORD wanted_flags;
    int i;

    (void)hwnd;
    (void)param;
    if (!is_display(device))
        return DISP_CHANGE_BADPARAM;
    if ((flags & ~known) != 0 || ((flags & (CDS_GLOBAL | CDS_NORESET)) && !(flags & CDS_UPDATEREGISTRY)))
        return DISP_CHANGE_BADFLAGS;

    pthread_mutex_lock(&lock);
    if (dm == NULL)
    {
        wanted = registry_mode;
        wanted_flags = registry_flags;
    }
    else
    {
        wanted = current_mode;
        wanted_flags = current_flags;
        if (dm->dmFields & DM_PELSWIDTH)
            wanted.width = dm->dmPelsWidth;
        if (dm->dmFields & DM_PELSHEIGHT)
            wanted.height = dm->dmPelsHeight;
        if (dm->dmFields & DM_BITSPERPEL)
            wanted.bits = dm->dmBitsPerPel;
        if (dm->dmFields & DM_DISPLAYFREQUENCY)
            wanted.frequency = dm->dmDisplayFrequency;
        if (dm->dmFields & DM_DISPLAYFLAGS)
            wanted_flags = dm->dmDisplayFlags;
    }
    for (i = 0; i < MODE_COUNT; i++)
        if (memcmp(&modes[i], &wanted, sizeof(MODE)) == 0)
            break;
    if (i == MODE_COUNT)
    {
        pthread_mutex_unlock(&lock);
        return DISP_CHANGE_BADMODE;
    }
    if (!(flags & CDS_TEST))
    {
        if (flags & CDS_UPDATEREGISTRY)
        {
            registry_mode = wanted;
            registry_flags = wanted_flags;
        }
        if (!(flags & CDS_NORESET))
        {
            current_mode = wanted;
            current_flags = wanted_flags;
        }
    }
    pthread_mutex_unlock(&lock);
    return DISP_CHANGE_SUCCESSFUL;
}

EXPORT int32_t ChangeDisplaySettingsA(DEVMODEA *dm, DWORD flags)
{
    return ChangeDisplaySettingsExA(NULL, dm, NULL, flags, NULL);
}

EXPORT BOOL EnumDisplayDevicesA(const char *device, DWORD index, DISPLAY_DEVICEA *dd, DWORD flags)
{
    (void)flags;
    if (device != NULL || index != 0 || dd == NULL)
        return 0;
    memset(dd->DeviceName, 0, sizeof(*dd) - sizeof(dd->cb));
    strcpy(dd->DeviceName, DISPLAY_NAME);
    strcpy(dd->DeviceString, "Standard display adapter");
    /* DISPLAY_DEVICE_ATTACHED_TO_DESKTOP | DISPLAY_DEVICE_PRIMARY_DEVICE */
    dd->StateFlags = 0x1 | 0x4;
    return 1;
}

/* Device contexts of the one display. The display driver implements no escapes. */
static int open_dcs;

EXPORT void *CreateDCA(const char *driver, const char *device, const char *output, const DEVMODEA *init)
{
    (void)output;
    (void)init;
    if (!is_display(device) || (device == NULL && (driver == NULL || strcasecmp(driver, "DISPLAY") != 0)))
        return NULL;
    pthread_mutex_lock(&lock);
    open_dcs++;
    pthread_mutex_unlock(&lock);
    return (void *)(intptr_t)0xDC01;
}

EXPORT BOOL DeleteDC(void *hdc)
{
    BOOL ok = 0;
    pthread_mutex_lock(&lock);
    if (hdc == (void *)(intptr_t)0xDC01 && open_dcs > 0)
    {
        open_dcs--;
        ok = 1;
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

EXPORT int32_t ExtEscape(void *hdc, int32_t escape, int32_t in_size, const void *in, int32_t out_size, void *out)
{
    (void)escape;
    (void)in_size;
    (void)in;
    (void)out_size;
    (void)out;
    return hdc == (void *)(intptr_t)0xDC01 ? 0 : -1;
}

/* Windows: the code only moves its own popups, which this desktop leaves to the toolkit. */
EXPORT void *SetParent(void *child, void *parent)
{
    (void)child;
    (void)parent;
    return NULL;
}

EXPORT BOOL ShowWindow(void *hwnd, int32_t cmd)
{
    (void)hwnd;
    (void)cmd;
    return 0;
}

EXPORT BOOL SetForegroundWindow(void *hwnd)
{
    (void)hwnd;
    return 0;
}

EXPORT intptr_t SendMessageTimeoutW(void *hwnd, DWORD msg, uintptr_t wparam, intptr_t lparam, DWORD flags,
    DWORD timeout, uintptr_t *result)
{
    (void)hwnd;
    (void)msg;
    (void)wparam;
    (void)lparam;
    (void)flags;
    (void)timeout;
    if (result != NULL)
        *result = 0;
    return 0;
}

/* Keys and buttons: the pointer's state on the X server, through libX11 loaded at run time. The low
 * bit (pressed since the last call) is set for a key or button held now, and for a mouse button
 * pressed since the last call, which a click has already released when the program asks; those
 * presses are recorded with the RECORD extension (libXtst). */
typedef int (*QUERY_POINTER)(void *, unsigned long, unsigned long *, unsigned long *, int *, int *, int *, int *,
    unsigned int *);

/* XRecordRange and XRecordInterceptData as libXtst lays them out. */
typedef struct { unsigned char first, last; } RECORD_RANGE8;
typedef struct { RECORD_RANGE8 major; struct { unsigned short first, last; } minor; } RECORD_EXT_RANGE;
typedef struct
{
    RECORD_RANGE8 core_requests, core_replies;
    RECORD_EXT_RANGE ext_requests, ext_replies;
    RECORD_RANGE8 delivered_events, device_events, errors;
    int client_started, client_died;
} RECORD_RANGE;
typedef struct
{
    unsigned long id_base, server_time, client_seq;
    int category, client_swapped;
    unsigned char *data;
    unsigned long data_len;
} RECORD_DATA;

#define X_BUTTON_PRESS 4

static void *x_display;
static unsigned long x_root;
static QUERY_POINTER x_query_pointer;
static unsigned int buttons_pressed;

static void record_button(char *closure, RECORD_DATA *data)
{
    (void)closure;
    /* Category 0 is XRecordFromServer; the event's second byte is its button. */
    if (data->category == 0 && data->data_len > 0 && data->data[0] == X_BUTTON_PRESS && data->data[1] <= 3)
    {
        pthread_mutex_lock(&lock);
        buttons_pressed |= 1u << (7 + data->data[1]);
        pthread_mutex_unlock(&lock);
    }
    ((void (*)(RECORD_DATA *))dlsym(RTLD_DEFAULT, "XRecordFreeData"))(data);
}

static void *record_buttons(void *lib)
{
    void *(*open_display)(const char *) = (void *(*)(const char *))dlsym(lib, "XOpenDisplay");
    RECORD_RANGE *(*alloc_range)(void) = (RECORD_RANGE *(*)(void))dlsym(RTLD_DEFAULT, "XRecordAllocRange");
    unsigned long (*create_context)(void *, int, unsigned long *, int, RECORD_RANGE **, int) =
        (unsigned long (*)(void *, int, unsigned long *, int, RECORD_RANGE **, int))dlsym(RTLD_DEFAULT, "XRecordCreateContext");
    int (*enable_context)(void *, unsigned long, void (*)(char *, RECORD_DATA *), char *) =
        (int (*)(void *, unsigned long, void (*)(char *, RECORD_DATA *), char *))dlsym(RTLD_DEFAULT, "XRecordEnableContext");
    int (*sync)(void *, int) = (int (*)(void *, int))dlsym(lib, "XSync");
    void *control = open_display(NULL), *data = open_display(NULL);
    unsigned long all_clients = 3, context;
    RECORD_RANGE *range;

    if (control == NULL || data == NULL || alloc_range == NULL || (range = alloc_range()) == NULL)
        return NULL;
    range->device_events.first = range->device_events.last = X_BUTTON_PRESS;
    /* The context is made on one connection and enabled on the other, where it blocks. */
    context = create_context(control, 0, &all_clients, 1, &range, 1);
    sync(control, 0);
    enable_context(data, context, record_button, NULL);
    return NULL;
}

static void open_x_display(void)
{
    static int tried;
    void *lib;
    void *(*open_display)(const char *);
    unsigned long (*root_window)(void *);
    pthread_t thread;

    if (tried)
        return;
    tried = 1;
    lib = dlopen("libX11.so.6", RTLD_NOW | RTLD_GLOBAL);
    if (lib == NULL)
        return;
    open_display = (void *(*)(const char *))dlsym(lib, "XOpenDisplay");
    root_window = (unsigned long (*)(void *))dlsym(lib, "XDefaultRootWindow");
    x_query_pointer = (QUERY_POINTER)dlsym(lib, "XQueryPointer");
    if (open_display == NULL || root_window == NULL || x_query_pointer == NULL)
        return;
    x_display = open_display(NULL);
    if (x_display == NULL)
        return;
    x_root = root_window(x_display);
    if (dlopen("libXtst.so.6", RTLD_NOW | RTLD_GLOBAL) != NULL && pthread_create(&thread, NULL, record_buttons, lib) == 0)
        pthread_detach(thread);
}

/* The presses are recorded from the moment the program loads this library, so that the first click counts. */
__attribute__((constructor)) static void start_recording(void)
{
    pthread_mutex_lock(&lock);
    open_x_display();
    pthread_mutex_unlock(&lock);
}

EXPORT int16_t GetAsyncKeyState(int32_t key)
{
    /* VK_LBUTTON, VK_RBUTTON, VK_MBUTTON, VK_SHIFT, VK_CONTROL and X's Button1-3Mask, ShiftMask, ControlMask. */
    static const struct { int32_t key; unsigned int mask; } masks[] = {
        { 0x01, 1 << 8 }, { 0x02, 1 << 10 }, { 0x04, 1 << 9 }, { 0x10, 1 << 0 }, { 0x11, 1 << 2 }
    };
    unsigned long root, child;
    int root_x, root_y, x, y;
    unsigned int state = 0, pressed, i;
    int16_t result = 0;

    pthread_mutex_lock(&lock);
    open_x_display();
    if (x_display != NULL)
        x_query_pointer(x_display, x_root, &root, &child, &root_x, &root_y, &x, &y, &state);
    pressed = buttons_pressed;
    for (i = 0; i < sizeof(masks) / sizeof(masks[0]); i++)
    {
        if (masks[i].key == key)
        {
            result = (int16_t)((state & masks[i].mask ? 0x8001 : 0) | (pressed & masks[i].mask ? 1 : 0));
            buttons_pressed &= ~masks[i].mask;
        }
    }
    pthread_mutex_unlock(&lock);
    return result;
}

EXPORT BOOL MessageBeep(DWORD type)
{
    (void)type;
    return 1;
}

/* Processes: a handle names a process by id and start time, so a reused id is not mistaken. */
#define MAX_HANDLES 256
#define HANDLE_BASE 0x10000

typedef struct
{
    int used;
    int pid;
    unsigned long long start;
} PROCESS_HANDLE;

static PROCESS_HANDLE handles[MAX_HANDLES];

static int read_start_time(int pid, unsigned long long *start, char *state)
{
    char path[64], buf[1024];
    FILE *f;
    size_t n;
    char *p;
    int field;

    snprintf(path, sizeof(path), "/proc/%d/stat", pid);
    f = fopen(path, "r");
    if (f == NULL)
        return 0;
    n = fread(buf, 1, sizeof(buf) - 1, f);
    fclose(f);
    buf[n] = 0;
    p = strrchr(buf, ')');
    if (p == NULL)
        return 0;
    /* Field 3 is the state, field 22 the start time. */
    p += 2;
    *state = *p;
    for (field = 3; field < 22 && p != NULL; field++)
    {
        p = strchr(p, ' ');
        if (p != NULL)
            p++;
    }
    if (p == NULL)
        return 0;
    *start = strtoull(p, NULL, 10);
    return 1;
}

static PROCESS_HANDLE *find_handle(void *h)
{
    intptr_t i = (intptr_t)h - HANDLE_BASE;
    if (i < 0 || i % 4 != 0 || i / 4 >= MAX_HANDLES || !handles[i / 4].used)
        return NULL;
    return &handles[i / 4];
}

static int is_running(const PROCESS_HANDLE *ph)
{
    unsigned long long start;
    char state;
    return read_start_time(ph->pid, &start, &state) && start == ph->start && state != 'Z' && state != 'X';
}

EXPORT DWORD GetCurrentProcessId(void)
{
    return (DWORD)getpid();
}

EXPORT void *OpenProcess(DWORD access, BOOL inherit, DWORD pid)
{
    unsigned long long start;
    char state;
    void *result = NULL;
    int i;

    (void)access;
    (void)inherit;
    if (!read_start_time((int)pid, &start, &state))
        return NULL;
    pthread_mutex_lock(&lock);
    for (i = 0; i < MAX_HANDLES; i++)
    {
        if (!handles[i].used)
        {
            handles[i].used = 1;
            handles[i].pid = (int)pid;
            handles[i].start = start;
            result = (void *)(intptr_t)(HANDLE_BASE + 4 * i);
            break;
        }
    }
    pthread_mutex_unlock(&lock);
    return result;
}

EXPORT BOOL CloseHandle(void *h)
{
    PROCESS_HANDLE *ph;
    pthread_mutex_lock(&lock);
    ph = find_handle(h);
    if (ph != NULL)
        ph->used = 0;
    pthread_mutex_unlock(&lock);
    return ph != NULL;
}

EXPORT BOOL QueryFullProcessImageNameW(void *h, DWORD flags, WCHAR *name, DWORD *size)
{
    PROCESS_HANDLE copy, *ph;
    char path[64], target[4096];
    ssize_t n;
    ssize_t i;
    DWORD len = 0;

    (void)flags;
    pthread_mutex_lock(&lock);
    ph = find_handle(h);
    if (ph != NULL)
        copy = *ph;
    pthread_mutex_unlock(&lock);
    if (ph == NULL || name == NULL || size == NULL || !is_running(&copy))
        return 0;
    snprintf(path, sizeof(path), "/proc/%d/exe", copy.pid);
    n = readlink(path, target, sizeof(target));
    if (n <= 0 || n == (ssize_t)sizeof(target))
        return 0;
    /* UTF-8 to UTF-16. */
    for (i = 0; i < n;)
    {
        unsigned char c = (unsigned char)target[i];
        uint32_t cp;
        int extra = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        cp = extra == 0 ? c : c & (0x3F >> extra);
        for (i++; extra > 0 && i < n; extra--, i++)
            cp = (cp << 6) | ((unsigned char)target[i] & 0x3F);
        if (len + (cp >= 0x10000 ? 2 : 1) >= *size)
            return 0;
        if (cp >= 0x10000)
        {
            cp -= 0x10000;
            name[len++] = (WCHAR)(0xD800 | (cp >> 10));
            name[len++] = (WCHAR)(0xDC00 | (cp & 0x3FF));
        }
        else
            name[len++] = (WCHAR)cp;
    }
    name[len] = 0;
    *size = len;
    return 1;
}

EXPORT DWORD WaitForSingleObject(void *h, DWORD milliseconds)
{
    PROCESS_HANDLE copy, *ph;
    struct timespec step = { 0, 10 * 1000 * 1000 }, start, now;

    pthread_mutex_lock(&lock);
    ph = find_handle(h);
    if (ph != NULL)
        copy = *ph;
    pthread_mutex_unlock(&lock);
    if (ph == NULL)
        return WAIT_FAILED;
    clock_gettime(CLOCK_MONOTONIC, &start);
    while (is_running(&copy))
    {
        clock_gettime(CLOCK_MONOTONIC, &now);
        if (milliseconds != INFINITE
            && (now.tv_sec - start.tv_sec) * 1000 + (now.tv_nsec - start.tv_nsec) / 1000000 >= milliseconds)
            return WAIT_TIMEOUT;
        nanosleep(&step, NULL);
    }
    return WAIT_OBJECT_0;
}

/* The program's hook DLL: the window that receives the hook's messages. */
static void *callback_hwnd;

EXPORT void SetCallbackHWND(void *hwnd)
{
    callback_hwnd = hwnd;
}
