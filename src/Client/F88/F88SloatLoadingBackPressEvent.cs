/*
 * Empty plain class sent as a signal with no data.
 */
namespace RENNOTIA.Client.F88
{
    public class F88SloatLoadingBackPressEvent
    {

    }
}
