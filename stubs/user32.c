/*
 * Stand-in for user32.dll under Mono on Linux: NewVersionAvailableForm calls user32's HideCaret
 * through [DllImport("user32")], and Linux has no user32. BravaTor.exe.config maps "user32" to
 * this library (built as libuser32.so beside BravaTor.exe by BravaTor.csproj).
 * Mono's TextBox draws its own caret, which a native call cannot reach, so HideCaret hides
 * nothing and returns FALSE, as user32 does when it cannot hide the caret; the caller ignores it.
 */
int HideCaret(void *hWnd)
{
    (void)hWnd;
    return 0;
}
