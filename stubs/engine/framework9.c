/*
 * Stand-in for the native PDF engine "..\..\Framework9.dll" (a renderer and print driver that is
 * not rebuilt here). It exports the same cdecl entry points the C# library calls through
 * P/Invoke and does just enough to be seen working:
 *  - a provider keeps its kind, its source file and the options it is given (name -> text);
 *  - Print reports progress through the callback (1 continue, 0 stop -> Canceled, nothing
 *    written) and writes a small valid PDF at option PDFC_OPTIONS_FILENAME: the source file's
 *    bytes as plain text (Helvetica 10pt, wrapped, 60 lines a page), Title/Subject/Author from
 *    the options and every other option as a custom key of the Info dictionary;
 *  - with PDFC_OPTIONS_FILE_ACTION 1 (append) the pages of a PDF this engine wrote before are
 *    recovered (their content streams are marked /F9Content) and come first;
 *  - batch calls keep a process-wide depth; the KISS event is only logged;
 *  - when the Mono registry (HKCU\Software\WELVITOR\PRO, value PluginLog, kept in
 *    $HOME/.mono/registry/CurrentUser/software/welvitor/pro/values.xml) names a log file, one
 *    line per call is appended to it.
 * Strings arrive as UTF-16LE. Build: gcc -shared -fPIC -O2 -o libframework9.so framework9.c
 */
#define _GNU_SOURCE
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <pwd.h>
#include <unistd.h>

enum { ST_SUCCESS = 0, ST_FAIL = -1, ST_BADDATA = -3 };
enum { CR_NONE = 0, CR_SUCCESS, CR_CANCELED, CR_ERROR, CR_NOTHING, CR_TIMEOUT, CR_PDFA };
enum { VT_EMPTY = 0, VT_NULL = 1, VT_I2 = 2, VT_I4 = 3, VT_R4 = 4, VT_R8 = 5, VT_DATE = 7,
       VT_BSTR = 8, VT_ERROR = 10, VT_BOOL = 11, VT_I1 = 16, VT_UI1 = 17, VT_UI2 = 18,
       VT_UI4 = 19, VT_I8 = 20, VT_UI8 = 21, VT_INT = 22, VT_UINT = 23 };

#define WRAP 95
#define LINES_PER_PAGE 60
#define PREFIX "PDFC_OPTIONS_"

typedef struct {
    uint16_t vt, r1, r2, r3;
    union {
        int64_t llVal; uint64_t ullVal; int32_t lVal; uint32_t ulVal; int16_t boolVal;
        int16_t iVal; uint16_t uiVal; int8_t cVal; uint8_t bVal; float fltVal; double dblVal;
        uint16_t *bstrVal;
    } u;
    void *pad;
} variant_t;

typedef int (*progress_cb)(int progress, int progressMax, int statusCode, const uint16_t *text);

typedef struct { char *name, *value; } option_t;

typedef struct {
    const char *kind;
    char *source;          /* UTF-8 path, NULL for a provider made from a COM object */
    option_t *opts;
    int nopts;
    progress_cb cb;
    int result;
} provider_t;

typedef struct { char *p; size_t n, cap; } buf_t;

static char *target_printer;
static int batch_depth;

/* ---- small helpers ---- */

static void bput(buf_t *b, const void *s, size_t n)
{
    if (b->n + n + 1 > b->cap) {
        b->cap = (b->n + n + 1) * 2;
        b->p = realloc(b->p, b->cap);
    }
    memcpy(b->p + b->n, s, n);
    b->n += n;
    b->p[b->n] = 0;
}

static void bputs(buf_t *b, const char *s) { bput(b, s, strlen(s)); }

static void bprintf(buf_t *b, const char *fmt, ...)
{
    char tmp[512];
    va_list ap;
    va_start(ap, fmt);
    int n = vsnprintf(tmp, sizeof tmp, fmt, ap);
    va_end(ap);
    bput(b, tmp, n < (int)sizeof tmp ? (size_t)n : sizeof tmp - 1);
}

/* UTF-16LE (with surrogate pairs) to a malloc'd UTF-8 string. */
static char *u16_to_utf8(const uint16_t *s)
{
    buf_t b = {0};
    bput(&b, "", 0);
    for (; s && *s; s++) {
        uint32_t c = *s;
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000) {
            c = 0x10000 + ((c - 0xD800) << 10) + (s[1] - 0xDC00);
            s++;
        }
        unsigned char o[4];
        int n;
        if (c < 0x80) { o[0] = c; n = 1; }
        else if (c < 0x800) { o[0] = 0xC0 | c >> 6; o[1] = 0x80 | (c & 63); n = 2; }
        else if (c < 0x10000) { o[0] = 0xE0 | c >> 12; o[1] = 0x80 | (c >> 6 & 63); o[2] = 0x80 | (c & 63); n = 3; }
        else { o[0] = 0xF0 | c >> 18; o[1] = 0x80 | (c >> 12 & 63); o[2] = 0x80 | (c >> 6 & 63); o[3] = 0x80 | (c & 63); n = 4; }
        bput(&b, o, n);
    }
    return b.p;
}

/* Reads one code point from UTF-8 at *s and advances; bad bytes give U+FFFD. */
static uint32_t utf8_next(const unsigned char **s)
{
    const unsigned char *p = *s;
    uint32_t c = *p++;
    int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
    if (c >= 0x80 && !more) c = 0xFFFD;
    else if (more) {
        c &= 0x3F >> more;
        for (; more; more--, p++) {
            if ((*p & 0xC0) != 0x80) { c = 0xFFFD; break; }
            c = c << 6 | (*p & 63);
        }
    }
    *s = p;
    return c;
}

static int read_file(const char *path, buf_t *out)
{
    struct stat st;
    if (!path || stat(path, &st) != 0 || !S_ISREG(st.st_mode)) return -1;
    FILE *f = fopen(path, "rb");
    if (!f) return -1;
    char tmp[65536];
    size_t n;
    bput(out, "", 0);
    while ((n = fread(tmp, 1, sizeof tmp, f)) > 0) bput(out, tmp, n);
    int bad = ferror(f);
    fclose(f);
    return bad ? -1 : 0;
}

/* ---- the log: path from the Mono registry file of HKCU\Software\WELVITOR\PRO ---- */

static char *log_path(void)
{
    const char *home = getenv("HOME");
    if (!home || !*home) {
        struct passwd *pw = getpwuid(getuid());
        home = pw ? pw->pw_dir : "";
    }
    char reg[4096];
    snprintf(reg, sizeof reg, "%s/.mono/registry/CurrentUser/software/welvitor/pro/values.xml", home);
    buf_t x = {0};
    if (read_file(reg, &x) != 0) { free(x.p); return NULL; }
    char *v = strstr(x.p, "name=\"PluginLog\"");
    char *gt = v ? strchr(v, '>') : NULL;
    char *end = gt ? strstr(gt, "</value>") : NULL;
    if (!end || gt[-1] == '/') { free(x.p); return NULL; }
    static const char *ent[][2] = { {"&amp;", "&"}, {"&lt;", "<"}, {"&gt;", ">"}, {"&quot;", "\""}, {"&apos;", "'"} };
    buf_t out = {0};
    for (char *p = gt + 1; p < end; ) {
        int i;
        for (i = 0; i < 5 && strncmp(p, ent[i][0], strlen(ent[i][0])) != 0; i++) ;
        if (i < 5) { bputs(&out, ent[i][1]); p += strlen(ent[i][0]); }
        else bput(&out, p++, 1);
    }
    free(x.p);
    if (!out.p || !*out.p) { free(out.p); return NULL; }
    return out.p;
}

static void log_line(const char *fmt, ...)
{
    char *path = log_path();
    if (!path) return;
    FILE *f = fopen(path, "a");
    free(path);
    if (!f) return;
    time_t t = time(NULL);
    char when[32];
    strftime(when, sizeof when, "%Y-%m-%d %H:%M:%S", localtime(&t));
    fprintf(f, "%s engine stand-in: ", when);
    va_list ap;
    va_start(ap, fmt);
    vfprintf(f, fmt, ap);
    va_end(ap);
    fputc('\n', f);
    fclose(f);
}

/* ---- providers and options ---- */

static int create(const char *kind, const uint16_t *fileName, void **handle)
{
    if (!fileName || !handle) return ST_BADDATA;
    provider_t *p = calloc(1, sizeof *p);
    p->kind = kind;
    p->source = u16_to_utf8(fileName);
    *handle = p;
    log_line("create %s print provider for %s", kind, p->source);
    return ST_SUCCESS;
}

int PDFCreatorCreatePrintProvider(const uint16_t *f, void **h) { return create("smart", f, h); }
int PDFCreatorCreateOutlookPrintProviderFromFile(const uint16_t *f, void **h) { return create("Outlook", f, h); }

int PDFCreatorCreateOutlookPrintProviderFromObject(void *comObject, void **handle)
{
    (void)comObject;
    if (!handle) return ST_BADDATA;
    provider_t *p = calloc(1, sizeof *p);
    p->kind = "Outlook (COM object)";
    *handle = p;
    log_line("create Outlook print provider from a COM object (cannot be printed here)");
    return ST_SUCCESS;
}

static option_t *find_option(provider_t *p, const char *name)
{
    for (int i = 0; i < p->nopts; i++)
        if (strcmp(p->opts[i].name, name) == 0) return &p->opts[i];
    return NULL;
}

static const char *option(provider_t *p, const char *name)
{
    option_t *o = find_option(p, name);
    return o ? o->value : NULL;
}

int PDFCreatorSetOption(void *handle, const uint16_t *name, variant_t v)
{
    provider_t *p = handle;
    if (!p || !name) return ST_BADDATA;
    char num[64] = "";
    char *text = NULL;
    switch (v.vt) {
    case VT_EMPTY: case VT_NULL: break;
    case VT_I1: snprintf(num, sizeof num, "%d", v.u.cVal); break;
    case VT_UI1: snprintf(num, sizeof num, "%u", v.u.bVal); break;
    case VT_I2: snprintf(num, sizeof num, "%d", v.u.iVal); break;
    case VT_BOOL: snprintf(num, sizeof num, "%d", v.u.boolVal); break;
    case VT_UI2: snprintf(num, sizeof num, "%u", v.u.uiVal); break;
    case VT_I4: case VT_INT: case VT_ERROR: snprintf(num, sizeof num, "%d", v.u.lVal); break;
    case VT_UI4: case VT_UINT: snprintf(num, sizeof num, "%u", v.u.ulVal); break;
    case VT_I8: snprintf(num, sizeof num, "%lld", (long long)v.u.llVal); break;
    case VT_UI8: snprintf(num, sizeof num, "%llu", (unsigned long long)v.u.ullVal); break;
    case VT_R4: snprintf(num, sizeof num, "%g", v.u.fltVal); break;
    case VT_R8: case VT_DATE: snprintf(num, sizeof num, "%.15g", v.u.dblVal); break;
    case VT_BSTR: text = u16_to_utf8(v.u.bstrVal); break;
    default: snprintf(num, sizeof num, "(VARIANT type %u)", v.vt); break;
    }
    if (!text) text = strdup(num);
    char *key = u16_to_utf8(name);
    option_t *o = find_option(p, key);
    if (o) {
        free(key);
        free(o->value);
    } else {
        p->opts = realloc(p->opts, (p->nopts + 1) * sizeof *p->opts);
        o = &p->opts[p->nopts++];
        o->name = key;
    }
    o->value = text;
    return ST_SUCCESS;
}

int PDFCreatorSetProgressCallback(void *handle, progress_cb cb)
{
    provider_t *p = handle;
    if (!p) return ST_BADDATA;
    p->cb = cb;
    return ST_SUCCESS;
}

int PDFCreatorGetCreationResult(void *handle, int *result)
{
    provider_t *p = handle;
    if (!p || !result) return ST_BADDATA;
    *result = p->result;
    return ST_SUCCESS;
}

int PDFCreatorClosePrintProvider(void *handle)
{
    provider_t *p = handle;
    if (!p) return ST_BADDATA;
    for (int i = 0; i < p->nopts; i++) { free(p->opts[i].name); free(p->opts[i].value); }
    free(p->opts);
    free(p->source);
    free(p);
    return ST_SUCCESS;
}

int PDFCreatorSetTargetPrinter(const uint16_t *name)
{
    if (!name) return ST_BADDATA;
    free(target_printer);
    target_printer = u16_to_utf8(name);
    log_line("target printer %s", target_printer);
    return ST_SUCCESS;
}

int PDFCreatorStartBatch(void)
{
    batch_depth++;
    log_line("start batch (depth %d)", batch_depth);
    return ST_SUCCESS;
}

int PDFCreatorCloseBatch(void)
{
    if (batch_depth == 0) {
        log_line("close batch without a started batch: Fail");
        return ST_FAIL;
    }
    batch_depth--;
    log_line("close batch (depth %d)", batch_depth);
    return ST_SUCCESS;
}

int PDFCreatorRaiseKissEvent(const uint16_t *eventName)
{
    if (!eventName) return ST_BADDATA;
    char *name = u16_to_utf8(eventName);
    log_line("KISS event: %s", name);
    free(name);
    return ST_SUCCESS;
}

/* ---- text to lines ---- */

typedef struct { buf_t *out; char line[WRAP]; int len, count; } lines_t;

static void line_end(lines_t *l)
{
    bput(l->out, l->line, l->len);
    bput(l->out, "\n", 1);
    l->count++;
    l->len = 0;
}

static void line_add(lines_t *l, char c)
{
    if (l->len == WRAP) {   /* break at the last space of the line's tail, else hard */
        int sp = WRAP - 1;
        while (sp > WRAP - 30 && l->line[sp] != ' ') sp--;
        if (l->line[sp] == ' ') {
            char rest[WRAP];
            int n = WRAP - sp - 1;
            memcpy(rest, l->line + sp + 1, n);
            l->len = sp;
            line_end(l);
            memcpy(l->line, rest, n);
            l->len = n;
        } else {
            line_end(l);
        }
    }
    l->line[l->len++] = c;
}

/* Source bytes as text: printable ASCII kept, tabs to spaces, anything else '?'. */
static int text_to_lines(const unsigned char *s, size_t n, buf_t *out)
{
    lines_t l = { .out = out };
    size_t i = (n >= 3 && s[0] == 0xEF && s[1] == 0xBB && s[2] == 0xBF) ? 3 : 0;
    for (; i < n; i++) {
        unsigned char c = s[i];
        if (c == '\r' && i + 1 < n && s[i + 1] == '\n') continue;
        if (c == '\r' || c == '\n') { line_end(&l); continue; }
        if (c == '\t') { do line_add(&l, ' '); while (l.len % 8); continue; }
        if (c >= 0xC0)   /* one '?' for a whole UTF-8 sequence */
            while (i + 1 < n && (s[i + 1] & 0xC0) == 0x80) i++;
        line_add(&l, c >= 0x20 && c < 0x7F ? c : '?');
    }
    if (l.len > 0) line_end(&l);
    return l.count;
}

/* ---- PDF writing ---- */

static void put_text_string(buf_t *b, const char *s)
{
    const unsigned char *p = (const unsigned char *)s;
    int ascii = 1;
    for (; *p; p++) if (*p >= 0x80) ascii = 0;
    if (ascii) {
        bputs(b, "(");
        for (p = (const unsigned char *)s; *p; p++) {
            if (*p == '(' || *p == ')' || *p == '\\') bprintf(b, "\\%c", *p);
            else if (*p < 0x20 || *p == 0x7F) bprintf(b, "\\%03o", *p);
            else bput(b, p, 1);
        }
        bputs(b, ")");
        return;
    }
    bputs(b, "<FEFF");   /* UTF-16BE */
    for (p = (const unsigned char *)s; *p; ) {
        uint32_t c = utf8_next(&p);
        if (c >= 0x10000) { c -= 0x10000; bprintf(b, "%04X%04X", 0xD800 + (c >> 10), 0xDC00 + (c & 0x3FF)); }
        else bprintf(b, "%04X", c);
    }
    bputs(b, ">");
}

static void put_name(buf_t *b, const char *s)
{
    bputs(b, "/");
    for (const unsigned char *p = (const unsigned char *)s; *p; p++) {
        if (*p <= 0x20 || *p >= 0x7F || strchr("()<>[]{}/%#", *p)) bprintf(b, "#%02X", *p);
        else bput(b, p, 1);
    }
}

/* One page's content stream from up to LINES_PER_PAGE lines starting at *text. */
static void page_content(buf_t *c, const char **text)
{
    bputs(c, "BT\n/F1 10 Tf\n12 TL\n50 782 Td\n");
    for (int i = 0; i < LINES_PER_PAGE && **text; i++) {
        const char *nl = strchr(*text, '\n');
        bputs(c, "(");
        for (const char *p = *text; p < nl; p++) {
            if (*p == '(' || *p == ')' || *p == '\\') bput(c, "\\", 1);
            bput(c, p, 1);
        }
        bputs(c, ") Tj T*\n");
        *text = nl + 1;
    }
    bputs(c, "ET");
}

/* The page content streams of a PDF this engine wrote (marked /F9Content); -1 if none. */
static int old_pages(const char *path, buf_t **pages, int *npages)
{
    static const char mark[] = "<< /F9Content true /Length ";
    buf_t f = {0};
    if (read_file(path, &f) != 0) { free(f.p); return -1; }
    for (char *p = f.p; p && (p = memmem(p, f.p + f.n - p, mark, sizeof mark - 1)); ) {
        p += sizeof mark - 1;
        size_t len = strtoul(p, &p, 10);
        char *s = memmem(p, f.p + f.n - p, "stream\n", 7);
        if (!s || (size_t)(f.p + f.n - (s + 7)) < len) break;
        *pages = realloc(*pages, (*npages + 1) * sizeof **pages);
        buf_t page = {0};
        bput(&page, s + 7, len);
        (*pages)[(*npages)++] = page;
        p = s + 7 + len;
    }
    free(f.p);
    return *npages > 0 ? 0 : -1;
}

static int write_pdf(provider_t *pr, const char *target, buf_t *pages, int npages)
{
    int nobj = 4 + 2 * npages;
    long *off = calloc(nobj + 1, sizeof *off);
    buf_t b = {0};
    bputs(&b, "%PDF-1.4\n%\xE2\xE3\xCF\xD3\n");
    off[1] = b.n;
    bputs(&b, "1 0 obj\n<< /Type /Catalog /Pages 2 0 R >>\nendobj\n");
    off[2] = b.n;
    bprintf(&b, "2 0 obj\n<< /Type /Pages /Count %d /Kids [", npages);
    for (int i = 0; i < npages; i++) bprintf(&b, " %d 0 R", 5 + 2 * i);
    bputs(&b, " ] >>\nendobj\n");
    off[3] = b.n;
    bputs(&b, "3 0 obj\n<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>\nendobj\n");

    off[4] = b.n;
    bputs(&b, "4 0 obj\n<< /Producer (PDF engine stand-in)");
    char date[32];
    time_t t = time(NULL);
    strftime(date, sizeof date, "D:%Y%m%d%H%M%S", localtime(&t));
    bprintf(&b, "\n/CreationDate (%s)", date);
    static const char *std[][2] = { {PREFIX "TITLE", "Title"}, {PREFIX "SUBJECT", "Subject"}, {PREFIX "AUTOR", "Author"} };
    for (int i = 0; i < 3; i++) {
        const char *v = option(pr, std[i][0]);
        if (!v) continue;
        bprintf(&b, "\n/%s ", std[i][1]);
        put_text_string(&b, v);
    }
    for (int i = 0; i < pr->nopts; i++) {
        const char *name = pr->opts[i].name;
        if (!strcmp(name, std[0][0]) || !strcmp(name, std[1][0]) || !strcmp(name, std[2][0])) continue;
        if (!strncmp(name, PREFIX, strlen(PREFIX)) && name[strlen(PREFIX)]) name += strlen(PREFIX);
        bputs(&b, "\n");
        put_name(&b, name);
        bputs(&b, " ");
        put_text_string(&b, pr->opts[i].value);
    }
    bputs(&b, " >>\nendobj\n");

    for (int i = 0; i < npages; i++) {
        off[5 + 2 * i] = b.n;
        bprintf(&b, "%d 0 obj\n<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] "
                    "/Resources << /Font << /F1 3 0 R >> >> /Contents %d 0 R >>\nendobj\n", 5 + 2 * i, 6 + 2 * i);
        off[6 + 2 * i] = b.n;
        bprintf(&b, "%d 0 obj\n<< /F9Content true /Length %zu >>\nstream\n", 6 + 2 * i, pages[i].n);
        bput(&b, pages[i].p, pages[i].n);
        bputs(&b, "\nendstream\nendobj\n");
    }
    long xref = b.n;
    bprintf(&b, "xref\n0 %d\n0000000000 65535 f \n", nobj + 1);
    for (int i = 1; i <= nobj; i++) bprintf(&b, "%010ld 00000 n \n", off[i]);
    bprintf(&b, "trailer\n<< /Size %d /Root 1 0 R /Info 4 0 R >>\nstartxref\n%ld\n%%%%EOF\n", nobj + 1, xref);
    free(off);

    FILE *f = fopen(target, "wb");
    int ok = f && fwrite(b.p, 1, b.n, f) == b.n;
    if (f && fclose(f) != 0) ok = 0;
    free(b.p);
    return ok ? 0 : -1;
}

static int progress(provider_t *p, int step, int steps, const char *text)
{
    if (!p->cb) return 1;
    uint16_t w[128];
    int i;
    for (i = 0; text[i] && i < 127; i++) w[i] = (unsigned char)text[i];
    w[i] = 0;
    return p->cb(step, steps, step < steps ? 1 : 2, w);
}

static int finish(provider_t *p, int result, int state, const char *target, const char *why)
{
    static const char *names[] = { "None", "Success", "Canceled", "Error", "NothingToPrint", "Timeout", "PdfANotCompliant" };
    p->result = result;
    log_line("print %s -> %s (%s print provider%s%s): %s%s%s", p->source ? p->source : "(COM object)",
             target && *target ? target : "(no target)", p->kind, target_printer ? ", printer " : "",
             target_printer ? target_printer : "", names[result], why ? ", " : "", why ? why : "");
    return state;
}

int PDFCreatorPrint(void *handle)
{
    provider_t *p = handle;
    if (!p) return ST_BADDATA;
    const char *target = option(p, PREFIX "FILENAME");
    if (!p->source) return finish(p, CR_ERROR, ST_FAIL, target, "no source file");

    buf_t src = {0};
    if (read_file(p->source, &src) != 0) {
        free(src.p);
        return finish(p, CR_ERROR, ST_FAIL, target, "source file missing or unreadable");
    }
    if (!target || !*target) { free(src.p); return finish(p, CR_ERROR, ST_FAIL, target, "no target file name"); }
    if (src.n == 0) { free(src.p); return finish(p, CR_NOTHING, ST_SUCCESS, target, "empty source file"); }

    buf_t lines = {0};
    int nlines = text_to_lines((unsigned char *)src.p, src.n, &lines);
    free(src.p);
    int nnew = (nlines + LINES_PER_PAGE - 1) / LINES_PER_PAGE;

    buf_t *pages = NULL;
    int npages = 0, state = ST_SUCCESS, result = CR_SUCCESS;
    const char *why = NULL, *action = option(p, PREFIX "FILE_ACTION");
    if (action && atoi(action) == 1 && access(target, F_OK) == 0 && old_pages(target, &pages, &npages) != 0) {
        state = ST_FAIL, result = CR_ERROR, why = "cannot append: target is not a PDF this engine wrote";
    } else {
        pages = realloc(pages, (npages + nnew) * sizeof *pages);
        const char *text = lines.p;
        for (int i = 0; i <= nnew; i++) {
            char msg[64];
            snprintf(msg, sizeof msg, i < nnew ? "Printing page %d of %d" : "Printed %d of %d pages", i < nnew ? i + 1 : i, nnew);
            if (!progress(p, i, nnew, msg)) { result = CR_CANCELED; why = "canceled by the progress callback"; break; }
            if (i < nnew) { buf_t c = {0}; page_content(&c, &text); pages[npages++] = c; }
        }
        if (result == CR_SUCCESS && write_pdf(p, target, pages, npages) != 0)
            state = ST_FAIL, result = CR_ERROR, why = "cannot write the target file";
    }
    for (int i = 0; i < npages; i++) free(pages[i].p);
    free(pages);
    free(lines.p);
    return finish(p, result, state, target, why);
}
