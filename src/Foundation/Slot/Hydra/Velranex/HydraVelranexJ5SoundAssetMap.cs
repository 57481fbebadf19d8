/*
 * Loads a fixed set of samples by name from the bundle into public fields during InitializeAssets;
 * each field stays null until then. The Il2CppSetOption attributes turn off IL2CPP's
 * divide-by-zero, null and array-bounds checks in the code generated for this class.
 */
using System.Runtime.CompilerServices;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex;

[Il2CppSetOption(Option.DivideByZeroChecks, false)]
[Il2CppSetOption(Option.NullChecks, false)]
[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
public class HydraVelranexJ5SoundAssetMap : AssetMap
{
   public PhantomSample sample_Reelstop;
   public PhantomSample sample_CoinBurst;
   public PhantomSample sample_CoinCashBurst;
   public PhantomSample sample_hopperCoins;
   public PhantomSample sample_hopperCoinsClap;
   public PhantomSample sample_WoHo;

   public PhantomSample sample_MERC_Ant_01;
   public PhantomSample sample_MERC_Ant_02;
   public PhantomSample sample_MERC_Ant_03;
   public PhantomSample[] samples_BangUps;

   public PhantomSample sample_AlarmBell_4Sec;
   public PhantomSample sample_Set3_AlarmBell;
   public PhantomSample sample_ST_BG_ReelStop1_4;
   public PhantomSample sample_ST_BG_ReelStop5;
   //stops

   public HydraVelranexJ5SoundAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle,
      stageWidth, stageHeight)
   {
      
   }

   protected override void InitializeAssets()
   {
      // The array is created here, so samples_BangUps is null before InitializeAssets runs.
      samples_BangUps = new PhantomSample[9];

      sample_AlarmBell_4Sec = GetPhantomSample("4SecAlarmBell");
      sample_CoinBurst = GetPhantomSample("CoinBurst");
      sample_CoinCashBurst = GetPhantomSample("CoinCashBurst");
      sample_hopperCoins = GetPhantomSample("hopperCoins");
      sample_hopperCoinsClap = GetPhantomSample("hopperCoinsClap");
      sample_WoHo = GetPhantomSample("WoHo");
      sample_MERC_Ant_01 = GetPhantomSample("MERC_Ant_01");
      sample_MERC_Ant_02 = GetPhantomSample("MERC_Ant_02");
      sample_MERC_Ant_03 = GetPhantomSample("MERC_Ant_03");

      for (int i = 0; i < samples_BangUps.Length; i++)
      {
         // Slot i gets the sample named "Rack_" plus (i + 1): slot 0 gets "Rack_1" and slot 8 gets
         // "Rack_9".
         samples_BangUps[i] = GetPhantomSample("Rack_" + (i + 1));
      }
      sample_Reelstop = GetPhantomSample("reelstop");
      sample_Set3_AlarmBell = GetPhantomSample("Set3_AlarmBell");
      sample_ST_BG_ReelStop1_4 = GetPhantomSample("ST_BG_ReelStop1_4");
      sample_ST_BG_ReelStop5 = GetPhantomSample("ST_BG_ReelStop5");
   }
}
