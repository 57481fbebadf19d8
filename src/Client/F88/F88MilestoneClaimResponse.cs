/*
 * Declares a milestone-claim reply that adds no fields, so it maps only the base response members.
 */
using Newtonsoft.Json;
using RENNOTIA.Foundation;

namespace RENNOTIA.Client.F88
{
    public class F88MilestoneClaimResponse : F88ServerResponse
    {
    }
}
