/* Stands in for QuickTime (QTMLClient.dll), which the host program links and which is not
 * rebuilt here: a plain stand-in that lets the code run. Movies and controllers are small numbers
 * into tables; a movie keeps its preferred and current rate, a controller its movie. Every call
 * is logged, so the call order can be seen. */
#include "stub.h"
#include <stdio.h>
#include <string.h>

#define MAX_MOVIES 16

static struct { int used, preferred, rate; } movies[MAX_MOVIES + 1];
static struct { int used, movie; } controllers[MAX_MOVIES + 1];
static char calls[1024];

static void logcall(const char *name, intptr_t a)
{
    size_t n = strlen(calls);
    if (a < 0) snprintf(calls + n, sizeof calls - n, "%s%s()", n ? " " : "", name);
    else snprintf(calls + n, sizeof calls - n, "%s%s(%d)", n ? " " : "", name, (int)a);
}

static int movie_ok(intptr_t m) { return m > 0 && m <= MAX_MOVIES && movies[m].used; }
static int controller_ok(intptr_t c) { return c > 0 && c <= MAX_MOVIES && controllers[c].used; }

int GetMoviePreferredRate(void *movie)
{
    logcall("GetMoviePreferredRate", (intptr_t)movie);
    return movie_ok((intptr_t)movie) ? movies[(intptr_t)movie].preferred : 0;
}

/* mcActionPlay (8) sets the controller's movie to the Fixed rate given; 0 stops it. */
int MCDoAction(void *controller, int16_t action, void *param)
{
    intptr_t c = (intptr_t)controller;
    logcall("MCDoAction", c);
    if (!controller_ok(c)) return -2010;   /* badComponentInstance */
    if (action == 8 && movie_ok(controllers[c].movie)) movies[controllers[c].movie].rate = (int)(intptr_t)param;
    return 0;
}

void StopMovie(void *movie)
{
    logcall("StopMovie", (intptr_t)movie);
    if (movie_ok((intptr_t)movie)) movies[(intptr_t)movie].rate = 0;
}

void DisposeMovieController(void *controller)
{
    logcall("DisposeMovieController", (intptr_t)controller);
    if (controller_ok((intptr_t)controller)) controllers[(intptr_t)controller].used = 0;
}

void DisposeMovie(void *movie)
{
    logcall("DisposeMovie", (intptr_t)movie);
    if (movie_ok((intptr_t)movie)) movies[(intptr_t)movie].used = 0;
}

void ExitMovies(void) { logcall("ExitMovies", -1); }
void TerminateQTML(void) { logcall("TerminateQTML", -1); }

/* For tests: make a movie or a controller on one, read a movie's rate (-1 once disposed), and
 * read then clear the call log. */
int StubNewMovie(int preferred)
{
    for (int m = 1; m <= MAX_MOVIES; m++)
        if (!movies[m].used) { movies[m].used = 1, movies[m].preferred = preferred, movies[m].rate = 0; return m; }
    return 0;
}

int StubNewMovieController(int movie)
{
    for (int c = 1; c <= MAX_MOVIES; c++)
        if (!controllers[c].used) { controllers[c].used = 1, controllers[c].movie = movie; return c; }
    return 0;
}

int StubMovieRate(int movie) { return movie_ok(movie) ? movies[movie].rate : -1; }

int StubQuickTimeCalls(char *buffer, int size)
{
    int n = snprintf(buffer, size, "%s", calls);
    calls[0] = 0;
    return n;
}
