/*
 * Stands in for the user32.dll entry points that the program's code calls on its jobs' paths and that Mono
 * (libMonoSupportW, its user32 on Linux) lacks: GetSystemMetrics, SetWindowLong, ReleaseCapture.
 * Not Windows: it answers what the callers need so that their code runs on X11 under Mono. The *.dll.config
 * files beside it map these entries, and only these, to this library.
 */

/* The system metrics Windows gives for its standard theme, by SM_ index. */
int GetSystemMetrics(int index)
{
	switch (index)
	{
	case 0: return 1280;  /* SM_CXSCREEN */
	case 1: return 1024;  /* SM_CYSCREEN */
	case 2: return 17;    /* SM_CXVSCROLL */
	case 3: return 17;    /* SM_CYHSCROLL */
	case 4: return 22;    /* SM_CYCAPTION */
	case 5: return 1;     /* SM_CXBORDER */
	case 6: return 1;     /* SM_CYBORDER */
	case 7: return 3;     /* SM_CXDLGFRAME */
	case 8: return 3;     /* SM_CYDLGFRAME */
	case 11: return 32;   /* SM_CXICON */
	case 12: return 32;   /* SM_CYICON */
	case 15: return 19;   /* SM_CYMENU */
	case 32: return 4;    /* SM_CXFRAME */
	case 33: return 4;    /* SM_CYFRAME */
	case 45: return 2;    /* SM_CXEDGE */
	case 46: return 2;    /* SM_CYEDGE */
	case 49: return 16;   /* SM_CXSMICON */
	case 50: return 16;   /* SM_CYSMICON */
	default: return 0;
	}
}

/* Window styles kept by window handle and index, so that a style set is read back by the next set. */
#define SLOTS 256
static struct { void *handle; int index; int value; } styles[SLOTS];

int SetWindowLong(void *handle, int index, int value)
{
	int i, free = -1;
	for (i = 0; i < SLOTS; i++)
	{
		if (styles[i].handle == handle && styles[i].index == index)
		{
			int old = styles[i].value;
			styles[i].value = value;
			return old;
		}
		if (free < 0 && styles[i].handle == 0)
			free = i;
	}
	if (free < 0)
		free = (int)(((unsigned long)handle >> 4) % SLOTS);
	styles[free].handle = handle;
	styles[free].index = index;
	styles[free].value = value;
	return 0;
}

/* The X server lets the mouse go when its button goes up: nothing is held here. */
int ReleaseCapture(void)
{
	return 1;
}
