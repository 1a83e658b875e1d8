/* Stand-in for Windows' gdi32.dll under Mono: AddFontResource adds a font file to this
   process's fonts through fontconfig, which libgdiplus draws from. */
typedef struct _FcConfig FcConfig;
int FcConfigAppFontAddFile(FcConfig *config, const unsigned char *file);

int AddFontResource(const char *file)
{
    return FcConfigAppFontAddFile(0, (const unsigned char *)file);
}
