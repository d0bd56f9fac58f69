/* Stand-in for the Windows user32 functions that the module declares (MainFrame.Win32, GuiTools, HiInfoToolTip,
 * FormAbout, FormAboutDSL5, DragForm, GuiSnapshotHandler): the Windows host, which Mono on Linux lacks.
 * It keeps state per window handle and answers from it: window longs and style bits (a window it was never told
 * about counts as visible and enabled), foreground and focus as last set. It draws and sends nothing. */
#include <stdint.h>
#include <string.h>

#define GWL_STYLE (-16)
#define WS_VISIBLE 0x10000000
#define WS_DISABLED 0x08000000
#define SW_HIDE 0
#define AW_HIDE 0x00010000
#define MAX_WINDOWS 4096
#define MAX_LONGS 8

typedef struct {
	void *hwnd;
	int index[MAX_LONGS];
	int value[MAX_LONGS];
	int count;
} window_state;

static window_state windows[MAX_WINDOWS];
static int window_count;
static void *foreground, *focus;

static window_state *find(void *hwnd, int create)
{
	for (int i = 0; i < window_count; i++)
		if (windows[i].hwnd == hwnd)
			return &windows[i];
	if (!create)
		return NULL;
	window_state *w = &windows[window_count < MAX_WINDOWS ? window_count++ : MAX_WINDOWS - 1];
	memset(w, 0, sizeof *w);
	w->hwnd = hwnd;
	return w;
}

int GetWindowLong(void *hwnd, int index)
{
	window_state *w = find(hwnd, 0);
	for (int i = 0; w && i < w->count; i++)
		if (w->index[i] == index)
			return w->value[i];
	return index == GWL_STYLE ? WS_VISIBLE : 0;
}

int SetWindowLong(void *hwnd, int index, int value)
{
	int old = GetWindowLong(hwnd, index);
	window_state *w = find(hwnd, 1);
	int i = 0;
	while (i < w->count && w->index[i] != index)
		i++;
	if (i == w->count && w->count < MAX_LONGS)
		w->count++;
	w->index[i] = index;
	w->value[i] = value;
	return old;
}

static int set_style_bit(void *hwnd, int bit, int on)
{
	int style = GetWindowLong(hwnd, GWL_STYLE);
	SetWindowLong(hwnd, GWL_STYLE, on ? (style | bit) : (style & ~bit));
	return (style & bit) != 0;
}

int ShowWindow(void *hwnd, int cmd) { return set_style_bit(hwnd, WS_VISIBLE, cmd != SW_HIDE); }
int EnableWindow(void *hwnd, int enable) { return set_style_bit(hwnd, WS_DISABLED, !enable); }
int IsWindowEnabled(void *hwnd) { return (GetWindowLong(hwnd, GWL_STYLE) & WS_DISABLED) == 0; }
int IsWindow(void *hwnd) { return hwnd != NULL; }

int SetForegroundWindow(void *hwnd) { foreground = hwnd; return 1; }
void *GetForegroundWindow(void) { return foreground; }
void *SetFocus(void *hwnd) { void *old = focus; focus = hwnd; return old; }
void *GetFocus(void) { return focus; }

intptr_t SendMessage(void *hwnd, unsigned msg, intptr_t wparam, intptr_t lparam) { return 0; }
int PostMessage(void *hwnd, unsigned msg, intptr_t wparam, intptr_t lparam) { return hwnd != NULL; }

void GetClassName(void *hwnd, char *buf, int max) { if (max > 0) buf[0] = 0; }
int GetWindowText(void *hwnd, char *buf, int max) { if (max > 0) buf[0] = 0; return 0; }

int AnimateWindow(void *hwnd, int time, int flags) { set_style_bit(hwnd, WS_VISIBLE, !(flags & AW_HIDE)); return 1; }
int SetWindowPos(void *hwnd, int after, int x, int y, int cx, int cy, int flags) { return 1; }
int SystemParametersInfo(unsigned action, unsigned param, int *value, unsigned winini) { if (value) *value = 0; return 1; }
int LockWindowUpdate(void *hwnd) { return 1; }
