/* A stand-in for Windows' user32 on Linux, built as libuser32.so beside the program: it prints each call that MainForm makes and does nothing more. */
#include <stdio.h>

void ReleaseCapture(void)
{
	fprintf(stderr, "ReleaseCapture()\n");
}

void SendMessageA(void *hWnd, int wMsg, int wParam, int lParam)
{
	fprintf(stderr, "SendMessageA(%p, %d, %d, %d)\n", hWnd, wMsg, wParam, lParam);
}
