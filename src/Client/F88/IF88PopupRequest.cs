/*
 * Async popup request contract: an interrupt flag, a settable draw order, a popup name and a
 * default popup name.
 */
using RENNOTIA.Services;

namespace RENNOTIA.Client.F88
{
    public interface IF88PopupRequest : ISGAsyncRequest
    {
        bool IsInterrupt { get; }
        int DrawOrder { get; set; }
        string PopupName { get; set; }
        string DefaultPopupName { get; set; }
    }
}
