/*
 * Runs the timeline for a bonus feature as a four-state cycle: limbo, intro, feature, outro.
 * UpdateBonus advances the state each time every action queued on an invisible timer sprite has
 * completed. Entering intro, feature or outro calls the matching ActionPlay method, which queues
 * that phase's work from the given time and returns its length in ms. A dummy action queued at
 * that end time holds the state until the phase is over. Subclasses override the three actions,
 * Update and Draw, and call InitBonus before the cycle starts.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.LuckyMeerkats
{
	[global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class LuckyMeerkatsFeature
	{
		protected const int STATE_LIMBO = 0;
		protected const int STATE_INTRO = 1;
		protected const int STATE_FEATURE = 2;
		protected const int STATE_OUTRO = 3;
		protected const int STATE_COUNT = 4;
		protected int _iState;

		protected const int SUBSTATE_NONE = 0;
		protected int _iSubState;

		private PhantomSprite sprite_DummyTimer = new PhantomSprite();

		/// <summary>
		/// Reset to 0 by InitBonus; subclasses set it.
		/// </summary>
		public long TotalCreditsWon { get; protected set; }

		protected LuckyMeerkatsAssetMap AssetMap { get; private set; }

		protected LuckyMeerkatsBonus BonusGame { get; private set; }

		protected bool ShowingAsCash { get; private set; }

		public LuckyMeerkatsFeature(LuckyMeerkatsBonus bonus)
		{
			this.BonusGame = bonus;
			this.AssetMap = bonus.AssetMap;
			this._iState = 0;
			this._iSubState = 0;
			this.ShowingAsCash = bonus.ShowingAsCash;
		}
		public virtual void InitBonus()
		{
			this.TotalCreditsWon = 0L;
		}
		protected virtual float ActionPlayIntro(float fTime)
		{
			return 0f;
		}
		protected virtual float ActionPlayFeature(float fTime)
		{
			return 0f;
		}
		protected virtual float ActionPlayOutro(float fTime)
		{
			return 0f;
		}
		/// <summary>
		/// With no substate the state steps forward and wraps, so outro (3) returns to limbo (0).
		/// Any nonzero substate keeps the current state.
		/// </summary>
		protected virtual int GetNextState(int current)
		{
			if (this._iSubState == 0)
			{
				return (current + 1) % 4;
			}
			return current;
		}
		public virtual void UpdateBonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			// UpdateBonus must be called repeatedly. The first call from limbo moves to intro,
			// because the timer sprite starts with no actions.
			if (this.sprite_DummyTimer.ActionsComplete())
			{
				this._iState = this.GetNextState(this._iState);
				switch (this._iState)
				{
				case 1:
					fTime += this.ActionPlayIntro(fTime);
					// Because the dummy action sits at the phase's end time, ActionsComplete stays
					// false until the whole phase has played.
					this.sprite_DummyTimer.QueueDummyAction(fTime, 0f);
					break;
				case 2:
					fTime += this.ActionPlayFeature(fTime);
					this.sprite_DummyTimer.QueueDummyAction(fTime, 0f);
					break;
				case 3:
					fTime += this.ActionPlayOutro(fTime);
					this.sprite_DummyTimer.QueueDummyAction(fTime, 0f);
					break;
				}
			}
		}
		public virtual bool Update()
		{
			this.sprite_DummyTimer.Update();
			// True means limbo. Derived classes use this result to skip their own sprite updates
			// and drawing.
			return this._iState == 0;
		}
		public virtual bool Draw()
		{
			return this._iState == 0;
		}
		public virtual bool IsFinished()
		{
			// Finished only once the cycle has wrapped back to limbo and no queued action is left.
			return this._iState == 0 && this.sprite_DummyTimer.ActionsComplete();
		}
		public virtual void DeInit()
		{
			this.sprite_DummyTimer = null;
			this.AssetMap = null;
			this.BonusGame = null;
		}
	}
}
