/*
 * Stand-in for the handheld's system libraries coredll.dll and aygshell.dll (Windows CE) and for
 * user32.dll, for the functions the code P/Invokes. Mono maps all three names to this one library
 * (dllmap.config). There is no soft input panel, menu bar, window or key queue here, so each call
 * answers "nothing found / not done"; the power calls have nothing to keep awake and answer as done.
 * The device's OEM info (SPI_GETOEMINFO) is the text of the environment variable IRIS_OEM_INFO,
 * read at each call; unset, there is none.
 */
#include <stdint.h>
#include <stddef.h>
#include <stdlib.h>

#define SPI_GETOEMINFO 0x0102

/* coredll.dll */

void keybd_event(uint8_t bVk, uint8_t bScan, int32_t dwFlags, uintptr_t dwExtraInfo)
{
}

void *FindWindow(const void *className, const void *caption)
{
	return NULL;
}

int32_t ShowWindow(void *hWnd, int32_t state)
{
	return 0;
}

void *GetWindow(void *hWnd, uint32_t cmd)
{
	return NULL;
}

int32_t SipShowIM(uint32_t flags)
{
	return 0;
}

int32_t SetForegroundWindow(void *hWnd)
{
	return 0;
}

int32_t AllKeys(int32_t allKeys)
{
	return 0;
}

int32_t SystemParametersInfoW(uint32_t action, uint32_t param, void *pvParam, uint32_t winIni)
{
	/* param is the size of the caller's UTF-16 buffer in characters; the text is ASCII. */
	const char *info = getenv("IRIS_OEM_INFO");
	uint16_t *text = pvParam;
	uint32_t i;

	if (action != SPI_GETOEMINFO || info == NULL || pvParam == NULL || param == 0)
		return 0;
	for (i = 0; info[i] != '\0' && i < param - 1; i++)
		text[i] = (unsigned char)info[i];
	text[i] = 0;
	return 1;
}

int32_t PowerPolicyNotify(int32_t message, int32_t data)
{
	return 1;
}

void *SetPowerRequirement(const void *device, int32_t state, uint32_t flags, const void *systemState, uint32_t stateFlags)
{
	/* Any non-null value: the caller only keeps it to release it later. */
	return (void *)1;
}

uint32_t ReleasePowerRequirement(void *handle)
{
	return 0;
}

void SystemIdleTimerReset(void)
{
}

/* coredll.dll and user32.dll */

void *GetFocus(void)
{
	return NULL;
}

intptr_t SendMessage(void *hWnd, uint32_t msg, uintptr_t wParam, intptr_t lParam)
{
	return 0;
}

/* aygshell.dll */

void *SHFindMenuBar(void *hWnd)
{
	return NULL;
}

int32_t SHFullScreen(void *hWnd, uint32_t state)
{
	return 0;
}
