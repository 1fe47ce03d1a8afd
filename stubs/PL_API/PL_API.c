/* Stand-in for the PantoneLIVE client library PL_API.dll (not to be had): the 24 entry points
 * that 021 Zalterix.PantoneLIVE (Pantone_Live.PL_Calls) imports. PantoneLIVE is a sign-in
 * service; this stand-in reaches no server and knows no account, so every login and activation
 * is refused (PL_ERR_BAD_USERNAME_OR_PWD) and nothing that needs a signed-in user (palettes,
 * user details, the palette cache) is given. Handles keep the server choice, the status
 * callback, the cache flags and the last error, which the error calls report.
 * Built by 001's telraLor.csproj: gcc -shared -fPIC -o libPL_API.so PL_API.c, beside the
 * program, where Mono looks for PL_API.dll. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define PL_TRUE 1
#define PL_FALSE 0
#define PLAPI_INTERFACE_VERSION 203
#define ERR_BASE 25000
#define PL_ERR_OK 0
#define PL_ERR_NOT_INITIALIZED (ERR_BASE + 0x001)
#define PL_ERR_NOMEM (ERR_BASE + 0x002)
#define PL_ERR_INVALID_HANDLE (ERR_BASE + 0x003)
#define PL_ERR_INVALID_ARGUMENT (ERR_BASE + 0x004)
#define PL_ERR_INVALID_CALL_SEQ (ERR_BASE + 0x007)
#define PL_ERR_NO_CACHE (ERR_BASE + 0x00C)
#define PL_ERR_BAD_USERNAME_OR_PWD (ERR_BASE + 0x011)

/* The record that PL_ErrorDetails points at (TK_error_struct in 021). */
typedef struct {
    int value;
    unsigned short origin, blame;
    const char *origin_text, *blame_text, *error_symbol, *error_text, *by_text, *subsys_text;
    void *myobject;
    const char *action_text;
} tk_error;

typedef int (*status_callback)(void *app_context, void *status);

typedef struct {
    int ok;
    tk_error error;
    int server, server_url;
    unsigned short server_port;
    status_callback callback;
    void *callback_context;
    uint32_t callback_flags, cache_flags;
} pl_handle;

static int initialized = 0;

static const struct { int code; const char *symbol, *text, *action; } errors[] = {
    { PL_ERR_OK, "PL_ERR_OK", "No error.", "None." },
    { PL_ERR_NOT_INITIALIZED, "PL_ERR_NOT_INITIALIZED", "The PantoneLIVE library is not initialized.", "Call PL_Init with the interface version first." },
    { PL_ERR_NOMEM, "PL_ERR_NOMEM", "Out of memory.", "Close other programs and try again." },
    { PL_ERR_INVALID_HANDLE, "PL_ERR_INVALID_HANDLE", "Invalid handle.", "Create a handle with PL_CreateHandle." },
    { PL_ERR_INVALID_ARGUMENT, "PL_ERR_INVALID_ARGUMENT", "Invalid argument.", "Check the arguments of the call." },
    { PL_ERR_INVALID_CALL_SEQ, "PL_ERR_INVALID_CALL_SEQ", "No user is signed in.", "Sign in with PL_Login first." },
    { PL_ERR_NO_CACHE, "PL_ERR_NO_CACHE", "No palette is cached.", "Sign in and load the palette first." },
    { PL_ERR_BAD_USERNAME_OR_PWD, "PL_ERR_BAD_USERNAME_OR_PWD", "PantoneLIVE stand-in: no account can sign in here.", "Check the user name and password." },
};

static int error_index(int code)
{
    for (size_t i = 0; i < sizeof errors / sizeof errors[0]; i++)
        if (errors[i].code == code)
            return (int)i;
    return -1;
}

static int set_error(pl_handle *h, int code)
{
    int i = error_index(code);
    h->ok = code == PL_ERR_OK;
    memset(&h->error, 0, sizeof h->error);
    h->error.value = code;
    h->error.error_symbol = i >= 0 ? errors[i].symbol : "";
    h->error.error_text = i >= 0 ? errors[i].text : "";
    h->error.action_text = i >= 0 ? errors[i].action : "";
    h->error.origin_text = "PL_API stand-in";
    return code;
}

static char *copy(const char *text)
{
    char *s = malloc(strlen(text) + 1);
    return s ? strcpy(s, text) : NULL;
}

int PL_Init(int interface_version)
{
    initialized = interface_version == PLAPI_INTERFACE_VERSION;
    return initialized ? PL_ERR_OK : PL_ERR_NOT_INITIALIZED;
}

int PL_Exit(void)
{
    initialized = 0;
    return PL_ERR_OK;
}

int PL_CreateHandle(pl_handle **p_handle)
{
    *p_handle = NULL;
    if (!initialized)
        return PL_ERR_NOT_INITIALIZED;
    pl_handle *h = calloc(1, sizeof *h);
    if (!h)
        return PL_ERR_NOMEM;
    set_error(h, PL_ERR_OK);
    *p_handle = h;
    return PL_ERR_OK;
}

int PL_CloseHandle(pl_handle **p_handle)
{
    if (!p_handle || !*p_handle)
        return PL_ERR_INVALID_HANDLE;
    free(*p_handle);
    *p_handle = NULL;
    return PL_ERR_OK;
}

void *PL_ErrorDetails(pl_handle *h)
{
    return h ? &h->error : NULL;
}

int PL_OK(pl_handle *h)
{
    return h && h->ok ? PL_TRUE : PL_FALSE;
}

int PL_ErrorNumber(pl_handle *h)
{
    return h ? h->error.value : PL_ERR_INVALID_HANDLE;
}

const char *PL_ErrorToText(int code)
{
    int i = error_index(code);
    return i >= 0 ? errors[i].text : "Unknown error.";
}

const char *PL_ErrorAction(int code)
{
    int i = error_index(code);
    return i >= 0 ? errors[i].action : "";
}

const char *PL_ErrorBlameToText(int blame_flags)
{
    return blame_flags ? "PantoneLIVE service" : "none";
}

const char *PL_ErrorOriginToText(int origin_value)
{
    return origin_value ? "PantoneLIVE service" : "PL_API stand-in";
}

/* True when the handle's last call succeeded with a warning. */
int PL_WARNING(pl_handle *h, const char *username, const char *password, const char *act_code, const char *app_id, const char *reserved)
{
    return h && h->ok && h->error.value != PL_ERR_OK ? PL_TRUE : PL_FALSE;
}

int PL_ConnectionControl_SetServer(pl_handle *h, int select_server, int server_url, unsigned short server_port, uint32_t reserved_must_be_0)
{
    if (!h)
        return PL_FALSE;
    if (select_server < 0 || select_server > 4 || reserved_must_be_0 != 0)
    {
        set_error(h, PL_ERR_INVALID_ARGUMENT);
        return PL_FALSE;
    }
    h->server = select_server;
    h->server_url = server_url;
    h->server_port = server_port;
    set_error(h, PL_ERR_OK);
    return PL_TRUE;
}

int PL_ActivateUser(pl_handle *h, const char *username, const char *password, const char *act_code, const char *app_id)
{
    if (!h)
        return PL_FALSE;
    set_error(h, username && *username ? PL_ERR_BAD_USERNAME_OR_PWD : PL_ERR_INVALID_ARGUMENT);
    return PL_FALSE;
}

int PL_Login(pl_handle *h, const char *username, const char *password, const char *act_code, const char *app_id, const char *reserved)
{
    if (!h)
        return PL_FALSE;
    set_error(h, username && *username ? PL_ERR_BAD_USERNAME_OR_PWD : PL_ERR_INVALID_ARGUMENT);
    return PL_FALSE;
}

/* Text results are allocated here and released by the caller with PL_free; nobody is signed in,
 * so they are empty and the handle holds the error. */
static char *not_signed_in(pl_handle *h)
{
    if (h)
        set_error(h, PL_ERR_INVALID_CALL_SEQ);
    return copy("");
}

char *PL_ListDetails(pl_handle *h, int request_id, const char *for_guid)
{
    return not_signed_in(h);
}

int PL_free(void *p)
{
    free(p);
    return PL_ERR_OK;
}

char *PL_PaletteCheckAccess(pl_handle *h, const char *for_username, const char *for_application_id, const char *for_activation_code, const char *brand_owner, const char *palette_guid)
{
    return not_signed_in(h);
}

char *PL_GetPalette(pl_handle *h, const char *palette_guid, int include_tints)
{
    return not_signed_in(h);
}

char *PL_GetUserDetails(pl_handle *h)
{
    return not_signed_in(h);
}

int PL_SetStatusCallback(pl_handle *h, status_callback callback, void *app_context, uint32_t cb_flags)
{
    if (!h)
        return PL_ERR_INVALID_HANDLE;
    h->callback = callback;
    h->callback_context = app_context;
    h->callback_flags = cb_flags;
    return PL_ERR_OK;
}

/* Nothing is ever cached, so the cache is always empty. */
int PL_CacheControl_InvalidateCache(pl_handle *h, uint32_t cb_flags)
{
    if (!h)
        return PL_FALSE;
    set_error(h, PL_ERR_OK);
    return PL_TRUE;
}

char *PL_CacheControl_LoadPalette(pl_handle *h, int include_tints, uint32_t cb_flags)
{
    if (h)
        set_error(h, PL_ERR_NO_CACHE);
    return NULL;
}

uint32_t PL_CacheControl_SetDefaultFlags(pl_handle *h, uint32_t cb_flags)
{
    if (!h)
        return 0;
    uint32_t previous = h->cache_flags;
    h->cache_flags = cb_flags;
    return previous;
}
