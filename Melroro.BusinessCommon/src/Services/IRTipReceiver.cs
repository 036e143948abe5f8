/*
 * Callback signature carrying a TipMessageType plus title and message text.
 */
using Melroro.BusinessCommon.Global;

namespace Melroro.BusinessCommon.Services
{
    public delegate void TipMessageHandler(TipMessageType messagType, string title, string message);
}
