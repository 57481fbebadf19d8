/*
 * Interpreter data exposing ToString through the interface type.
 */
namespace RENNOTIA.Foundation.Slot.Interpreter {
    public interface IInterpreterData {
        string ToString ();
    }
}
