/*
 * Message carrying a popup controller together with its name, both set by the constructor.
 */
namespace RENNOTIA.Client.F88
{
    public class F88AddPopupControllerEvent {
        public F88AddPopupControllerEvent(IF88PopupController popupController, string name)
        {
            PopupController = popupController;
            PopupName = name;
        }

        public string PopupName;
        public IF88PopupController PopupController;
    }
}
