/*
 * Stands in for the winmm.dll entry that the program's code calls and Mono lacks: PlaySound (utils.Utils.PlaySound,
 * the alerts' sound action and the terminal's sounds). A plain sound device: it opens the file it is given (a
 * Windows path such as sounds\order.wav; a relative one is looked up in the current folder, then beside this
 * library, that is beside the program) and answers whether it is a playable PCM WAV. No sound card is used.
 * The *.dll.config files beside it map this entry to this library.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <string.h>

static unsigned int le(const unsigned char *p, int n)
{
	unsigned int v = 0;
	while (n-- > 0)
		v = (v << 8) | p[n];
	return v;
}

/* A RIFF WAVE file with a PCM "fmt " chunk (1 or 2 channels, 8 or 16 bits, a rate) and a "data" chunk. */
static int playable(FILE *f)
{
	unsigned char head[12], chunk[8], fmt[16];
	int format = 0;
	if (fread(head, 1, 12, f) != 12 || memcmp(head, "RIFF", 4) != 0 || memcmp(head + 8, "WAVE", 4) != 0)
		return 0;
	while (fread(chunk, 1, 8, f) == 8)
	{
		unsigned int size = le(chunk + 4, 4);
		if (memcmp(chunk, "fmt ", 4) == 0)
		{
			if (size < 16 || fread(fmt, 1, 16, f) != 16)
				return 0;
			format = le(fmt, 2) == 1 && le(fmt + 2, 2) >= 1 && le(fmt + 2, 2) <= 2 && le(fmt + 4, 4) > 0
				&& (le(fmt + 14, 2) == 8 || le(fmt + 14, 2) == 16);
			size -= 16;
		}
		else if (memcmp(chunk, "data", 4) == 0)
			return format;
		if (fseek(f, size + (size & 1), SEEK_CUR) != 0)
			return 0;
	}
	return 0;
}

/* Opens a Windows path (backslashes) under a folder ("" or ending in '/'). */
static FILE *open_windows_path(const char *folder, const char *name)
{
	char path[4096];
	char *p;
	snprintf(path, sizeof(path), "%s%s", folder, name);
	for (p = path; *p; p++)
		if (*p == '\\')
			*p = '/';
	return fopen(path, "rb");
}

/* PlaySound(name, module, flags): TRUE when the sound file is there and playable; no name stops sounds (TRUE). */
int PlaySound(const char *name, void *module, int flags)
{
	char folder[4096];
	char *slash;
	Dl_info self;
	FILE *f;
	int ok;
	if (name == NULL)
		return 1;
	f = open_windows_path("", name);
	if (f == NULL && name[0] != '/' && name[0] != '\\' && dladdr((void *)PlaySound, &self) && self.dli_fname != NULL)
	{
		snprintf(folder, sizeof(folder), "%s", self.dli_fname);
		slash = strrchr(folder, '/');
		if (slash != NULL)
		{
			slash[1] = 0;
			f = open_windows_path(folder, name);
		}
	}
	if (f == NULL)
		return 0;
	ok = playable(f);
	fclose(f);
	return ok;
}
