/*
 * Empty message class; only its type means anything to a receiver.
 */
namespace RENNOTIA.Client.F88
{
    public class F88BackButtonPressEvent
    {
    }
}
