/*
 * Button flags where OK is 0, so OKAndCancelButton works out to 0 | 1 = 1.
 */
using System;

namespace Melroro.BusinessCommon.Views.Examing
{
    [Flags]
    public enum MessageButtonStyle
    {
        OK = 0,
        Cancel = 1,

        OKAndCancelButton = OK | Cancel
    }
}
