/*
 * COM-visible set of three named formats with fixed values 0, 1 and 2.
 */
using System.Runtime.InteropServices;

namespace MelteMex
{
    [ComVisible(true)]
    public enum AutoGenerateUserFilesFormat
    {
        RENDADEX = 0,
        DSIDATA = 1,
        DSI_GOL_GOZLEM = 2
    }
}
