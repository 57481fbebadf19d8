/*
 * A popup controller for collectible rewards that adds nothing to its base popup controller.
 */
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
   public class F88CollectibleRewardPopup : F88BasePopupController {}
}
