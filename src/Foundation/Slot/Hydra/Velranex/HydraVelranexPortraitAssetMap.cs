/*
 * Loads five particle systems and the three pro view fonts by name, after the base assets, into
 * public fields that stay null until InitializeAssets runs.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex;

public class HydraVelranexPortraitAssetMap : AssetMap
{
   public PhantomParticleSystem particle_Bills;
   public PhantomParticleSystem particle_Coins;
   public PhantomParticleSystem particle_CoinsAndBills;
   public PhantomParticleSystem particle_CoinsAndGems;
   public PhantomParticleSystem particle_GlowCoins;

   public PhantomFont font_ProViewCashBet;
   public PhantomFont font_ProViewMessage;
   public PhantomFont font_ProViewWin;

   public HydraVelranexPortraitAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle,
      stageWidth, stageHeight)
   {
      
   }

   protected override void InitializeAssets()
   {
      base.InitializeAssets();
      // The particles and fonts do not depend on each other, so these two calls can run in either
      // order.
      SetupParticles();
      Setupfonts();
   }

   private void Setupfonts()
   {
      // Uses the same font bundle name and prefixes as HydraVelranexAssetMap, so both maps load
      // the same three fonts.
      font_ProViewCashBet = GetPhantomFont("ProViewFonts", "ProViewCashBetFont_");
      font_ProViewMessage = GetPhantomFont("ProViewFonts", "ProViewMessageFont_");
      font_ProViewWin = GetPhantomFont("ProViewFonts", "ProViewWinFont_");
   }

   private void SetupParticles()
   {
      particle_Bills = GetParticleSystem("Bills");
      particle_Coins = GetParticleSystem("Coins");
      particle_CoinsAndBills = GetParticleSystem("CoinsAndBills");
      particle_CoinsAndGems = GetParticleSystem("CoinsAndGems");
      particle_GlowCoins = GetParticleSystem("GlowCoins");
   }
}
