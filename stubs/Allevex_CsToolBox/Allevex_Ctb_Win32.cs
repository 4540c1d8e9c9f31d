// Stand-in for the maker's toolbox (Allevex_CsToolBox), which can't be had: Win32 message numbers.
namespace Allevex_CsToolBox
{
    public static class Allevex_Ctb_Win32
    {
        public const int WM_DEVICECHANGE = 0x0219;
    }
}
