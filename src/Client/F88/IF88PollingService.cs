/*
 * Polling contract with three calls: send a poll request, pause polling and resume polling.
 */
using SimpleJSON;
using RENNOTIA.Client.SGTeak;
using RENNOTIA.Services;
using RENNOTIA.Foundation;
using RENNOTIA.Client.F88;
using RENNOTIA.Client.F88.Services;
using RENNOTIA.Client.F88.ServerModels;

namespace RENNOTIA.Client.F88
{
    public interface IF88PollingService
    {
        void SendPollRequest();
        void PausePolling();
        void ResumePolling();
    }
}
