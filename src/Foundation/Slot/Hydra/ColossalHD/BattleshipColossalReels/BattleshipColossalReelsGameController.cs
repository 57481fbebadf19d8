/*
 * Unity component that requires the Battleship Colossal Reels slot game on the same object. After
 * the base Awake it sets two static HydraReelSlotGame flags so the dashboard controls the
 * paycharts and the game keeps rendering behind them.
 */
using UnityEngine;


// Battleship Colossal Reels game controller
namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels
{
    [RequireComponent(typeof(BattleshipColossalReelsSlotGame))]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class BattleshipColossalReelsGameController : SGSlotGameController<BattleshipColossalReelsSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();
            // These flags are static, so they apply to every HydraReelSlotGame, not only this one.
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    } // End of class BattleshipColossalReelsGameController


} // End of namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels
