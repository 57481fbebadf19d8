/*
 * Empty plain class used as a data-free signal by type.
 */
namespace RENNOTIA.Client.F88
{
    public class F88SlotDownloadCompleted
    {

    }
}
