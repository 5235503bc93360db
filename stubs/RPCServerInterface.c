/*
 * Stand-in for RPCServerInterface.dll, the native Windows RPC server of the tray program.
 * A named pipe takes the place of the RPC endpoint: $ISBNHU_RPC_PIPE, default /tmp/ISBNHU_RPC.
 * Clients write one call a line, fields split by tabs, the procedure's name first:
 * "FireEventNotification<TAB>TYPE<TAB>INFO" or "ShowMainUI". Each call goes to the static
 * method of that name and argument count on ISBNetworkHealthUtility.NativeMethods, through
 * Mono's embedding API, which the mono binary exports; the strings go as UTF-16 (C# char*).
 */
#include <errno.h>
#include <fcntl.h>
#include <iconv.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

void *mono_domain_get(void);
void *mono_thread_attach(void *domain);
void mono_thread_detach(void *thread);
void *mono_image_loaded(const char *name);
void *mono_class_from_name(void *image, const char *name_space, const char *name);
void *mono_class_get_method_from_name(void *klass, const char *name, int param_count);
void *mono_runtime_invoke(void *method, void *obj, void **params, void **exc);
void mono_print_unhandled_exception(void *exc);

static void *s_domain;
static char *s_szPath;
static int s_fd = -1;
static FILE *s_pipe;
static volatile int s_bRunning;
static pthread_t s_thread;

static void *ToUtf16(char *szText)
{
    size_t nIn = strlen(szText), nOut = 2 * nIn;
    char *pOut = calloc(1, nOut + 2), *p = pOut;
    iconv_t cd = iconv_open("UTF-16LE", "UTF-8");
    iconv(cd, &szText, &nIn, &p, &nOut);
    iconv_close(cd);
    return pOut;
}

static void *ReadCalls(void *pUnused)
{
    void *thread = mono_thread_attach(s_domain);
    void *klass = mono_class_from_name(mono_image_loaded("ISBNetworkHealthUtility"),
        "ISBNetworkHealthUtility", "NativeMethods");
    char szLine[4096];
    while (s_bRunning && fgets(szLine, sizeof szLine, s_pipe))
    {
        char *pRest = szLine, *fields[4];
        void *args[3], *exc = NULL, *method;
        int nFields = 0, i;
        szLine[strcspn(szLine, "\n")] = 0;
        while (pRest && nFields < 4)
        {
            fields[nFields++] = strsep(&pRest, "\t");
        }
        method = mono_class_get_method_from_name(klass, fields[0], nFields - 1);
        if (!method)
        {
            continue;
        }
        for (i = 1; i < nFields; i++)
        {
            args[i - 1] = ToUtf16(fields[i]);
        }
        mono_runtime_invoke(method, NULL, args, &exc);
        if (exc)
        {
            mono_print_unhandled_exception(exc);
        }
        for (i = 1; i < nFields; i++)
        {
            free(args[i - 1]);
        }
    }
    mono_thread_detach(thread);
    return pUnused;
}

unsigned char StartRPCServer(void)
{
    const char *szPath = getenv("ISBNHU_RPC_PIPE");
    if (s_pipe)
    {
        return 0;
    }
    s_szPath = strdup(szPath ? szPath : "/tmp/ISBNHU_RPC");
    if ((mkfifo(s_szPath, 0600) && errno != EEXIST) || (s_fd = open(s_szPath, O_RDWR)) < 0)
    {
        free(s_szPath);
        return 0;
    }
    s_pipe = fdopen(s_fd, "r");
    s_domain = mono_domain_get();
    s_bRunning = 1;
    pthread_create(&s_thread, NULL, ReadCalls, NULL);
    return 1;
}

void StopRPCServer(void)
{
    if (!s_pipe)
    {
        return;
    }
    s_bRunning = 0;
    write(s_fd, "\n", 1);
    pthread_join(s_thread, NULL);
    fclose(s_pipe);
    s_pipe = NULL;
    unlink(s_szPath);
    free(s_szPath);
}
