/*
 * Wraps one locking wild. It keeps the symbol and a clone of its position, takes a LOCKING_WILD
 * sprite from the shared pool, places it at the given point at full fade and starts the regular
 * animation. The owner must call UpdateLockingWild and DrawLockingWild each frame, while Hide and
 * Show only change the fade. Reset marks the pooled sprite available and drops the reference, so
 * no other method may be called after it.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HotShotRevolutionFireAndIceHD
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class HotShotRevolutionFireAndIceHDLockingWild {
		public HotShotRevolutionFireAndIceHDPoolObject lockedWild;

		private HydraSymbol _symbol;
		private HotShotRevolutionFireAndIceHDAssetMap _assetMap;
		private SlotSymbolPosition _lockedPosition;

		public HotShotRevolutionFireAndIceHDLockingWild (HydraSymbol symbol, PhantomPoint symPosition, HotShotRevolutionFireAndIceHDAssetMap assetMap) {
			_symbol = symbol;
			_assetMap = assetMap;
			_lockedPosition = symbol.SymbolPosition.Clone ();

			lockedWild = HotShotRevolutionFireAndIceHDAssetPool.GetInstance ().GetObjectFromPool (
				HotShotRevolutionFireAndIceHDAssetPool.LOCKING_WILD);
			lockedWild.GetAsset ().SetMidPosition (symPosition);
			lockedWild.GetAsset ().SetFadeLevel (1.0f);
			PlayActualAnimation ();
		}

		public HydraSymbol GetHydraSymbol () 		{ return _symbol; }
		public SlotSymbolPosition GetLockedPosition() { return _lockedPosition; }

		public void Reset() {
			lockedWild.Reset ();
			lockedWild = null;
		}

		/// <summary>
		/// Layers 0, 3 and 4 make up the regular look and layers 1 and 2 the shine; each play
		/// method enables one set, disables the other and restarts the animation.
		/// </summary>
		public void PlayActualAnimation () {
			lockedWild.GetAsset ().GetAEComp ().SetLayerDisabled (1, true);
			lockedWild.GetAsset ().GetAEComp ().SetLayerDisabled (2, true);
			lockedWild.GetAsset ().GetAEComp ().SetLayerDisabled (0, false);
			lockedWild.GetAsset ().GetAEComp ().SetLayerDisabled (3, false);
			lockedWild.GetAsset ().GetAEComp ().SetLayerDisabled (4, false);

			lockedWild.GetAsset ().StartAnimation ();
		}

		public void PlayShineAnimation () {
			lockedWild.GetAsset ().GetAEComp ().SetLayerDisabled (0, true);
			lockedWild.GetAsset ().GetAEComp ().SetLayerDisabled (3, true);
			lockedWild.GetAsset ().GetAEComp ().SetLayerDisabled (4, true);
			lockedWild.GetAsset ().GetAEComp ().SetLayerDisabled (1, false);
			lockedWild.GetAsset ().GetAEComp ().SetLayerDisabled (2, false);

			lockedWild.GetAsset ().StartAnimation ();
		}

		public void StopShineAnimation () {
			lockedWild.GetAsset ().StopAnimation ();
		}

		public void HideLockedWild () {
			lockedWild.GetAsset ().SetFadeLevel (0.0f);
		}

		/// <summary>
		/// Undoes HideLockedWild, and also switches back to the regular layers and plays the free
		/// spin ice wild sample.
		/// </summary>
		public void ShowLockedWild () {
			lockedWild.GetAsset ().SetFadeLevel (1.0f);
			PlayActualAnimation ();
			_assetMap.pSample_FS_IceWild.Play ();
		}

		public void UpdateLockingWild () {
			lockedWild.GetAsset ().Update ();
		}

		public void DrawLockingWild () {
			lockedWild.GetAsset ().Draw ();
		}
	}
}
