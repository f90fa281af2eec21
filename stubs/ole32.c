/*
 * STAND-IN, not the real thing: the PixTwix ActiveX control is a Windows COM server that can't be had
 * here. This is a plain stand-in for it, and for CoCreateInstance, the one call of ole32.dll that Mono
 * makes to create it, built as libole32.so so that Mono finds it on LD_LIBRARY_PATH. It lets the
 * library's own code run: a picture with a selection, the few IPixTwix members that the example and
 * tests call (every other member answers E_NOTIMPL), the connection point for IPixTwixEvents, and
 * PixTwixStandInClick in place of the user's mouse. The licence never unlocks.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef int16_t VARIANT_BOOL;
typedef uint16_t *BSTR;
typedef struct { uint32_t a; uint16_t b, c; uint8_t d[8]; } GUID;
typedef struct { void **vtbl; } Unknown;

#define S_OK ((HRESULT)0)
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_INVALIDARG ((HRESULT)0x80070057)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)
#define CONNECT_E_NOCONNECTION ((HRESULT)0x80040200)
#define CONNECT_E_CANNOTCONNECT ((HRESULT)0x80040202)

static const GUID CLSID_PixTwix = {0x582D9E2E, 0x74A5, 0x438B, {0xA2, 0x38, 0xD1, 0x1A, 0x76, 0xFD, 0x80, 0xAD}};
static const GUID IID_IUnknown = {0x00000000, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IDispatch = {0x00020400, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IPixTwix = {0x1480FCE1, 0x6974, 0x4A8A, {0x95, 0x2D, 0xC3, 0x05, 0x24, 0x29, 0x60, 0xF1}};
static const GUID IID_IPixTwixEvents = {0x48A0A394, 0x2F67, 0x403A, {0xA5, 0x2F, 0x83, 0x13, 0x4C, 0x65, 0x83, 0xE1}};
static const GUID IID_IConnectionPointContainer = {0xB196B284, 0xBAB4, 0x101A, {0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07}};
static const GUID IID_IConnectionPoint = {0xB196B286, 0xBAB4, 0x101A, {0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07}};

/* IPixTwixEvents' slots: IUnknown and IDispatch first, then its methods in their order of declaration. */
enum { OnCanResize = 7, OnClick, OnConstrainedResize, OnDblClick, OnResize };

typedef struct Control Control;
typedef struct { void **vtbl; Control *control; } Face;

struct Control
{
    Face pixTwix;   /* IUnknown, IDispatch and IPixTwix: the control's identity */
    Face container; /* IConnectionPointContainer */
    Face point;     /* the connection point for IPixTwixEvents, an identity of its own */
    int refs;
    int width, height;
    uint32_t *pixels;        /* a COLORREF (0x00BBGGRR) per pixel */
    unsigned char *selected; /* 1 per selected pixel */
    Unknown **sinks;         /* IPixTwixEvents of each advised sink, at its cookie - 1; NULL once unadvised */
    int sinkCount;
};

static int IsGuid(const GUID *a, const GUID *b) { return memcmp(a, b, sizeof(GUID)) == 0; }

static uint32_t AddRef(Face *self) { return ++self->control->refs; }

static uint32_t Release(Face *self)
{
    Control *c = self->control;
    if (--c->refs > 0) return c->refs;
    for (int i = 0; i < c->sinkCount; i++)
        if (c->sinks[i]) ((uint32_t (*)(Unknown *))c->sinks[i]->vtbl[2])(c->sinks[i]);
    free(c->sinks);
    free(c->pixels);
    free(c->selected);
    free(c);
    return 0;
}

static HRESULT QueryInterface(Face *self, const GUID *iid, void **out)
{
    Control *c = self->control;
    if (IsGuid(iid, &IID_IUnknown) || IsGuid(iid, &IID_IDispatch) || IsGuid(iid, &IID_IPixTwix)) *out = &c->pixTwix;
    else if (IsGuid(iid, &IID_IConnectionPointContainer)) *out = &c->container;
    else { *out = NULL; return E_NOINTERFACE; }
    AddRef(self);
    return S_OK;
}

static HRESULT NotImplemented(void) { return E_NOTIMPL; }

/* Each event goes to every advised sink in turn; a sink's ref values are what the next one gets. */
static void Raise(Control *c, int slot, void *a, void *b, void *d, void *e)
{
    for (int i = 0; i < c->sinkCount; i++)
        if (c->sinks[i]) ((void (*)(Unknown *, void *, void *, void *, void *))c->sinks[i]->vtbl[slot])(c->sinks[i], a, b, d, e);
}

static BSTR JoinInts(const int *values, int n, BSTR delimiter)
{
    size_t dl = 0;
    while (delimiter && delimiter[dl]) dl++;
    char *block = malloc(4 + (n * (12 + dl) + 1) * sizeof(uint16_t));
    BSTR s = (BSTR)(block + 4), p = s;
    for (int i = 0; i < n; i++)
    {
        char digits[12];
        if (i) { memcpy(p, delimiter, dl * sizeof(uint16_t)); p += dl; }
        for (char *q = digits, *end = q + sprintf(digits, "%d", values[i]); q < end; q++) *p++ = *q;
    }
    *p = 0;
    *(uint32_t *)block = (uint32_t)((p - s) * sizeof(uint16_t));
    return s;
}

static int ByteOf(uint32_t colorref, int shift) { return (colorref >> shift) & 0xFF; }

static int CompareColors(const void *a, const void *b)
{
    uint32_t x = *(const uint32_t *)a, y = *(const uint32_t *)b;
    return (x > y) - (x < y);
}

static HRESULT GetColorCount(Face *self, int32_t *ret)
{
    Control *c = self->control;
    int n = c->width * c->height, count = 0;
    uint32_t *sorted = malloc(n * sizeof(uint32_t) + 1);
    memcpy(sorted, c->pixels, n * sizeof(uint32_t));
    qsort(sorted, n, sizeof(uint32_t), CompareColors);
    for (int i = 0; i < n; i++) count += i == 0 || sorted[i] != sorted[i - 1];
    free(sorted);
    *ret = count;
    return S_OK;
}

static HRESULT GetHistogram(Face *self, BSTR delimiter, BSTR *ret)
{
    Control *c = self->control;
    int counts[256] = {0};
    for (int i = 0; i < c->width * c->height; i++)
        counts[(ByteOf(c->pixels[i], 0) + ByteOf(c->pixels[i], 8) + ByteOf(c->pixels[i], 16)) / 3]++;
    *ret = JoinInts(counts, 256, delimiter);
    return S_OK;
}

static HRESULT GetBlue(Face *self, int32_t colorref, int32_t *ret) { *ret = ByteOf(colorref, 16); return S_OK; }
static HRESULT GetGreen(Face *self, int32_t colorref, int32_t *ret) { *ret = ByteOf(colorref, 8); return S_OK; }
static HRESULT GetRed(Face *self, int32_t colorref, int32_t *ret) { *ret = ByteOf(colorref, 0); return S_OK; }
static HRESULT GetPictureHeight(Face *self, int32_t *ret) { *ret = self->control->height; return S_OK; }
static HRESULT GetPictureWidth(Face *self, int32_t *ret) { *ret = self->control->width; return S_OK; }

static HRESULT GetSelectionBoundingRectangle(Face *self, BSTR delimiter, BSTR *ret)
{
    Control *c = self->control;
    int box[4] = {c->width, c->height, 0, 0};
    for (int y = 0; y < c->height; y++)
        for (int x = 0; x < c->width; x++)
            if (c->selected[y * c->width + x])
            {
                if (x < box[0]) box[0] = x;
                if (y < box[1]) box[1] = y;
                if (x >= box[2]) box[2] = x + 1;
                if (y >= box[3]) box[3] = y + 1;
            }
    if (box[2] == 0) box[0] = box[1] = 0;
    *ret = JoinInts(box, 4, delimiter);
    return S_OK;
}

static HRESULT SelectionCount(Face *self, int32_t *ret)
{
    Control *c = self->control;
    *ret = 0;
    for (int i = 0; i < c->width * c->height; i++) *ret += c->selected[i];
    return S_OK;
}

static HRESULT SelectRectangle(Face *self, int32_t left, int32_t top, int32_t right, int32_t bottom, int32_t *ret)
{
    Control *c = self->control;
    for (int y = top < 0 ? 0 : top; y < bottom && y < c->height; y++)
        for (int x = left < 0 ? 0 : left; x < right && x < c->width; x++)
            c->selected[y * c->width + x] = 1;
    return SelectionCount(self, ret);
}

static HRESULT Unlock(Face *self, BSTR regcode, VARIANT_BOOL *ret) { *ret = 0; return S_OK; }

static HRESULT ClearPicture(Face *self, int32_t r, int32_t g, int32_t b, VARIANT_BOOL *ret)
{
    Control *c = self->control;
    for (int i = 0; i < c->width * c->height; i++) c->pixels[i] = (r & 0xFF) | (g & 0xFF) << 8 | (b & 0xFF) << 16;
    *ret = -1;
    return S_OK;
}

static HRESULT Negative(Face *self, VARIANT_BOOL r, VARIANT_BOOL g, VARIANT_BOOL b, VARIANT_BOOL selection, VARIANT_BOOL *ret)
{
    Control *c = self->control;
    uint32_t mask = (r ? 0xFF : 0) | (g ? 0xFF00 : 0) | (b ? 0xFF0000 : 0);
    for (int i = 0; i < c->width * c->height; i++)
        if (!selection || c->selected[i]) c->pixels[i] ^= mask;
    *ret = -1;
    return S_OK;
}

/* The stand-in's control is as large as its picture, so resizing the picture resizes the control. */
static HRESULT ResizePicture(Face *self, int32_t width, int32_t height, VARIANT_BOOL fast, VARIANT_BOOL *ret)
{
    Control *c = self->control;
    int32_t minWidth = 0, minHeight = 0, maxWidth = 0, maxHeight = 0;
    VARIANT_BOOL resize = -1;
    Raise(c, OnConstrainedResize, &minWidth, &minHeight, &maxWidth, &maxHeight);
    if (minWidth && width < minWidth) width = minWidth;
    if (minHeight && height < minHeight) height = minHeight;
    if (maxWidth && width > maxWidth) width = maxWidth;
    if (maxHeight && height > maxHeight) height = maxHeight;
    Raise(c, OnCanResize, &width, &height, &resize, NULL);
    *ret = 0;
    if (!resize) return S_OK;
    if (width < 0 || height < 0) return E_INVALIDARG;
    uint32_t *pixels = calloc((size_t)width * height + 1, sizeof(uint32_t));
    for (int y = 0; y < height && c->height; y++)
        for (int x = 0; x < width && c->width; x++)
            pixels[y * width + x] = c->pixels[(y * c->height / height) * c->width + x * c->width / width];
    free(c->pixels);
    free(c->selected);
    c->pixels = pixels;
    c->selected = calloc((size_t)width * height + 1, 1);
    c->width = width;
    c->height = height;
    Raise(c, OnResize, NULL, NULL, NULL, NULL);
    *ret = -1;
    return S_OK;
}

/* IUnknown, IDispatch (3-6), then IPixTwix's members in their order of declaration from slot 7;
   the empty slots are filled with NotImplemented when the first control is made. */
static void *pixTwixVtbl[107] = {
    QueryInterface, AddRef, Release,
    [7] = GetColorCount, GetHistogram, GetBlue, GetGreen, GetRed, GetPictureHeight, GetPictureWidth, GetSelectionBoundingRectangle,
    [17] = SelectionCount, [21] = SelectRectangle, [31] = Unlock, [44] = ClearPicture, [70] = Negative, [76] = ResizePicture,
};

static HRESULT FindConnectionPoint(Face *self, const GUID *iid, Face **point)
{
    *point = NULL;
    if (!IsGuid(iid, &IID_IPixTwixEvents)) return CONNECT_E_NOCONNECTION;
    *point = &self->control->point;
    AddRef(self);
    return S_OK;
}

static void *containerVtbl[] = { QueryInterface, AddRef, Release, NotImplemented, FindConnectionPoint };

static HRESULT PointQueryInterface(Face *self, const GUID *iid, void **out)
{
    *out = NULL;
    if (!IsGuid(iid, &IID_IUnknown) && !IsGuid(iid, &IID_IConnectionPoint)) return E_NOINTERFACE;
    *out = self;
    AddRef(self);
    return S_OK;
}

static HRESULT Advise(Face *self, Unknown *sink, uint32_t *cookie)
{
    Control *c = self->control;
    Unknown *events = NULL;
    *cookie = 0;
    if (((HRESULT (*)(Unknown *, const GUID *, void **))sink->vtbl[0])(sink, &IID_IPixTwixEvents, (void **)&events) != S_OK)
        return CONNECT_E_CANNOTCONNECT;
    c->sinks = realloc(c->sinks, (c->sinkCount + 1) * sizeof(Unknown *));
    c->sinks[c->sinkCount++] = events;
    *cookie = c->sinkCount;
    return S_OK;
}

static HRESULT Unadvise(Face *self, uint32_t cookie)
{
    Control *c = self->control;
    if (cookie < 1 || cookie > (uint32_t)c->sinkCount || !c->sinks[cookie - 1]) return CONNECT_E_NOCONNECTION;
    Unknown *events = c->sinks[cookie - 1];
    c->sinks[cookie - 1] = NULL;
    ((uint32_t (*)(Unknown *))events->vtbl[2])(events);
    return S_OK;
}

static void *pointVtbl[] = { PointQueryInterface, AddRef, Release, NotImplemented, NotImplemented, Advise, Unadvise, NotImplemented };

HRESULT CoCreateInstance(const GUID *clsid, void *outer, uint32_t context, const GUID *iid, void **out)
{
    *out = NULL;
    if (!IsGuid(clsid, &CLSID_PixTwix)) return REGDB_E_CLASSNOTREG;
    for (int i = 3; i < 107; i++)
        if (!pixTwixVtbl[i]) pixTwixVtbl[i] = NotImplemented;
    Control *c = calloc(1, sizeof(Control));
    c->pixTwix = (Face){pixTwixVtbl, c};
    c->container = (Face){containerVtbl, c};
    c->point = (Face){pointVtbl, c};
    c->refs = 1;
    c->pixels = calloc(1, sizeof(uint32_t));
    c->selected = calloc(1, 1);
    HRESULT hr = QueryInterface(&c->pixTwix, iid, out);
    Release(&c->pixTwix);
    return hr;
}

/* The user's mouse: clicks (or double-clicks) the control whose IUnknown is given. */
void PixTwixStandInClick(Unknown *control, int doubleClick)
{
    Raise(((Face *)control)->control, doubleClick ? OnDblClick : OnClick, NULL, NULL, NULL, NULL);
}
