/*
 * Pairs one pooled sprite with an availability flag that starts true and is read and set by the
 * pool's user. Reset stops the sprite, drops its queued actions, fades it to zero and marks it
 * available again for reuse.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HotShotRevolutionFireAndIceHD
{

	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class HotShotRevolutionFireAndIceHDPoolObject {
		private PhantomSprite _sprite;
		private bool _isAvailable;

		public HotShotRevolutionFireAndIceHDPoolObject (PhantomSprite sprite) {
			this._sprite = sprite;
			this._isAvailable = true;
		}

		public bool GetIsAvailable () 			{ return _isAvailable; }
		public void SetIsAvailable (bool val) 	{ _isAvailable = val; }
		public PhantomSprite GetAsset () 		{ return _sprite; }

		public void Reset () {
			_sprite.StopAnimation ();
			_sprite.ClearActionsQueue ();
			_sprite.SetFadeLevel (0.0f);
			_isAvailable = true;
		}
	}
}
