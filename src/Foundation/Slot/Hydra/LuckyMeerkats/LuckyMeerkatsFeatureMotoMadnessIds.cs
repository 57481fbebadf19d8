namespace RENNOTIA.Foundation.Slot.Hydra.LuckyMeerkats
{
	public partial class LuckyMeerkatsFeatureMotoMadness : LuckyMeerkatsFeature
	{
		/// <summary>
		/// The phases GetNextState gets back from LuckyMeerkatsFeature.GetNextState, by which it
		/// picks the first substate of each: the feature's STATE_INTRO, STATE_FEATURE and
		/// STATE_OUTRO.
		/// </summary>
		private const int SUBSTATE_INTRO = STATE_INTRO;
		private const int SUBSTATE_PLAY = STATE_FEATURE;
		private const int SUBSTATE_OUTRO = STATE_OUTRO;
	}
}
