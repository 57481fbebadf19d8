/*
 * Looks up textures, fonts, animation compositions, particle systems, sound samples, tile maps, a
 * coord loader, a math loader and a payline table from an asset bundle by name. Each result is
 * kept in a public field for other code to read. The constructor only forwards the bundle and
 * stage size to AssetMap; every lookup in this class happens in the InitializeAssets override.
 * That override runs the base version first, then fills fields in a fixed order: loaders,
 * paylines, symbol tile maps, textures, fonts, compositions, particles, samples. Several four-slot
 * arrays are indexed by a category, but not all of them use the same category order.
 */
using RENNOTIA.ZodiacCore.MathLoader.V5;

namespace RENNOTIA.Foundation.Slot.Hydra.GameOfLifePayDay
{
    /// <summary>
    /// Under IL2CPP these options remove the generated null, array-bounds and divide-by-zero checks
    /// from this class's code. An index past the end of one of the fixed-size arrays filled below
    /// would then not raise a managed exception there. Every index written in InitializeAssets must
    /// stay inside the length its array is given.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false), Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false), Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class GameOfLifePayDayAssetMap: AssetMap
    {
        // Custom-coded properties with extra or logical group which cannot be reproduced with generic accessors.
        public PhantomSample[] samples_Hoop_RollIn = new PhantomSample[5];
        /// <summary>
        /// Both hoop roll arrays get five entries in InitializeAssets. Each entry comes from its
        /// own GetPhantomSample call on a single name: "Roll_In" for samples_Hoop_RollIn and
        /// "Roll_Out" here. Those writes use literal indexes 0 to 4, so shrinking either array
        /// below five breaks them.
        /// </summary>
        public PhantomSample[] samples_Hoop_RollOut = new PhantomSample[5];
        /// <summary>
        /// These initializer sizes are more than capacity. The sample loops in InitializeAssets run
        /// to each array's Length and build the requested name from the index. A size of 3 here
        /// asks for BonusTrigger_1, BonusTrigger_2 and BonusTrigger_3, and raising it asks for
        /// further numbered names.
        /// </summary>
        public PhantomSample[] samples_BonusTrigger_ = new PhantomSample[3];
        public PhantomSample[] samples_Alakazam_Crowd_Reaction = new PhantomSample[5];
        public PhantomSample[] samples_Bunnies_Child_Bunny_Enters = new PhantomSample[4];
        public PhantomSample[] samples_GOL_ReelSpin_ = new PhantomSample[6];
        public PhantomSample[] samples_Opportunity_Pay_ = new PhantomSample[4];
        /// <summary>
        /// Filled with names from reel_stop1a to reel_stop7a. The slot number goes between
        /// "reel_stop" and the trailing "a", one name per slot.
        /// </summary>
        public PhantomSample[] samples_reel_stopa = new PhantomSample[7];
        /// <summary>
        /// A size of 2 yields the names CareerDay_Character_01_AECompData and
        /// CareerDay_Character_02_AECompData. The two-digit form comes from a literal "0" prefix,
        /// so it holds only for sizes up to 9; a tenth entry would ask for "010".
        /// </summary>
        public AnimatingAEComposition[] pAEComps_CareerDay_Character_AECompData = new AnimatingAEComposition[2];
        /// <summary>
        /// A size of 3 yields the bubble names _01 to _03. The third name is also looked up
        /// separately for pAEComp_CareerDay_Bubble_03_AECompData.
        /// </summary>
        public AnimatingAEComposition[] pAEComps_CareerDay_Bubble_AECompData = new AnimatingAEComposition[3];

        /// <summary>
        /// Array fields from here on have no initializer and stay null until InitializeAssets runs.
        /// That method creates each with a fixed length: 4 for the three BreakTime texture arrays,
        /// 10 for pTexture_Multiplier and 4 for pTexture_Billboard.
        /// </summary>
        public PhantomTexture[] pTextures_BreakTime_SmallTexture;
        public PhantomTexture[] pTextures_BreakTime_LargeTexture;
        public PhantomTexture[] pTextures_BreakTime_ChangeButton;
        /// <summary>
        /// Holds ten entries after loading, with slot i holding the "(i + 1)x" texture. The texture
        /// for multiplier m therefore sits at index m - 1, so 1x is at 0 and 10x is at 9.
        /// </summary>
        public PhantomTexture[] pTexture_Multiplier;
        /// <summary>
        /// Billboard icons are ordered animals, entertainment, sports, flight. No other four-slot
        /// array in this class shares that order.
        /// </summary>
        public PhantomTexture[] pTexture_Billboard;
        public PhantomTexture pTexture_PegStandLife;
        public PhantomTexture pTexture_InfoText1;
        public PhantomTexture pTexture_InfoText2;
        public PhantomTexture pTexture_InfoText3;
        public PhantomTexture pTexture_FreeSpinCounter;
        public PhantomTexture pTexture_BlankTexture;
        public PhantomTexture pTexture_infoTextPayday;
        public PhantomTexture pTexture_infoTextPayday_FG;
        /// <summary>
        /// Career match cards are ordered entertainment, flight, sports, animals. The BreakTime
        /// arrays put animal before sports, so one category index does not pick the same category
        /// in both.
        /// </summary>
        public PhantomTexture[] pTexture_CareerMatchCards;
        public PhantomTexture[] pTexture_FeatureCards;
        public PhantomTexture pTexture_CashOutCard;
        /// <summary>
        /// Each button array has four entries. Slots 0 and 1 hold the "On" texture and slots 2 and
        /// 3 the "Click" texture, of the yes button for pTexture_Change and the no button for
        /// pTexture_NoChange.
        /// </summary>
        public PhantomTexture[] pTexture_Change;
        public PhantomTexture[] pTexture_NoChange;
        public PhantomFont font_BreakTime;
        public PhantomFont font_PickCreditsWon;
        public PhantomFont font_PickCreditsWonTallyFont;
        public PhantomFont font_BonusePeginniTallyFont;
        public PhantomFont font_FreeSpinCounterFont;
        public PhantomFont font_Career_CreditsFont;
        /// <summary>
        /// Sized by BTCharSize (4) and ordered entertainment, flight, animal, sports.
        /// pTextures_BreakTime_ChangeButton and pAEComp_BreakTime_ChangeButtons use the same order,
        /// so one index selects the same category in all three.
        /// </summary>
        public AnimatingAEComposition[] pAEComp_BreakTime_CharacterStands;
        public AnimatingAEComposition[] pAEComp_BreakTime_ChangeButtons;
        /// <summary>
        /// Reel background compositions are ordered purple, blue, green, yellow. The first three
        /// colors line up with pTextures_BreakTime_SmallTexture, whose fourth slot is orange
        /// instead.
        /// </summary>
        public AnimatingAEComposition[] pAEComps_ReelLayout_Colors;
        public AnimatingAEComposition pAEComp_AllBunniesMustGo_Bunnies_AECompData;
        public AnimatingAEComposition pAEComp_AllBunniesMustGo_Clerk_AECompData;
        public AnimatingAEComposition pAEComp_AllBunniesMustGo_HeartMultiplier_AECompData;
        public AnimatingAEComposition pAEComp_BigWin_AECompData;
        public AnimatingAEComposition pAEComp_Bkg_Bkg_Base_AECompData;
        public AnimatingAEComposition pAEComp_Bkg_Bkg_FS_AECompData;
        public AnimatingAEComposition pAEComp_Board_Board_Bkg_AECompData;
        public AnimatingAEComposition pAEComp_Board_Car_AECompData;
        public AnimatingAEComposition pAEComp_BreakTime_BreakTimeSign_AECompData;
        public AnimatingAEComposition pAEComp_BreakTime_BreakTimeSign_SpinLeft_AECompData;
        public AnimatingAEComposition pAEComp_BreakTime_BreakTimeSign_SpinRight_AECompData;
        public AnimatingAEComposition pAEComp_BreakTime_ButtonHighlight_AECompData;
        public AnimatingAEComposition pAEComp_BreakTime_CareerButtons_AECompData;
        public AnimatingAEComposition pAEComp_BreakTime_CareerMeter_AECompData;
        public AnimatingAEComposition pAEComp_BreakTime_LifeTexturesHit_AECompData;
        public AnimatingAEComposition pAEComp_BreakTime_LifeTexturesLarge_AECompData;
        public AnimatingAEComposition pAEComp_BreakTime_LifeTexturesSmall_AECompData;
        /// <summary>
        /// These two single fields request the same composition names as slots 0 and 1 of
        /// pAEComps_CareerDay_Character_AECompData. They are filled through separate
        /// GetAeComposition calls.
        /// </summary>
        public AnimatingAEComposition pAEComp_CareerDay_Character_01_AECompData;
        public AnimatingAEComposition pAEComp_CareerDay_Character_02_AECompData;
        public AnimatingAEComposition pAEComp_CareerDay_Bubble_03_AECompData;
        public AnimatingAEComposition pAEComp_CareerDay_PickLayout_AECompData;
        public AnimatingAEComposition pAEComp_CareerDay_Tally_AECompData;
        public AnimatingAEComposition pAEComp_CareerLevelUp_AECompData;
        public AnimatingAEComposition pAEComp_EnhancementCardFlip_AECompData;
        public AnimatingAEComposition pAEComp_FirstClass_Enter_AECompData;
        public AnimatingAEComposition pAEComp_FirstClass_Exit_AECompData;
        public AnimatingAEComposition pAEComp_FirstClass_Loop_AECompData;
        public AnimatingAEComposition pAEComp_FreeGames_Tally_Intro_AECompData;
        public AnimatingAEComposition pAEComp_FreeGames_Tally_Pay_AECompData;
        public AnimatingAEComposition pAEComp_FreeThrowContest_Basket1_AECompData;
        public AnimatingAEComposition pAEComp_FreeThrowContest_Basket2_AECompData;
        public AnimatingAEComposition pAEComp_FreeThrowContest_Basket3_AECompData;
        public AnimatingAEComposition pAEComp_FreeThrowContest_Hoop_Enter_AECompData;
        public AnimatingAEComposition pAEComp_FreeThrowContest_Hoop_Exit_AECompData;
        public AnimatingAEComposition pAEComp_FreeThrowContest_Hoop_Idle_AECompData;
        public AnimatingAEComposition pAEComp_FreeThrowContest_Pegg_Enter_AECompData;
        public AnimatingAEComposition pAEComp_FreeThrowContest_Pegg_Exit_AECompData;
        public AnimatingAEComposition pAEComp_FreeThrowContest_Pegg_Idle_AECompData;
        public AnimatingAEComposition pAEComp_FreeThrowContest_Pegg_Shooting_AECompData;
        public AnimatingAEComposition pAEComp_FreeThrowContest_Pegg_Translate_AECompData;
        public AnimatingAEComposition pAEComp_FreeThrowContest_ReelIn_AECompData;
        public AnimatingAEComposition pAEComp_PayDayAwardsReelParticles_AECompData;
        public AnimatingAEComposition pAEComp_PayDayAwardsSymbolParticle_AECompData;
        public AnimatingAEComposition pAEComp_PayDay_AllBunnies_Multiplier_AECompData;
        public AnimatingAEComposition pAEComp_PayDay_FirstClass_Banner_AECompData;
        public AnimatingAEComposition pAEComp_PayDay_FirstClass_SpotLight_AECompData;
        public AnimatingAEComposition pAEComp_PayDay_FirstClass_SymbolFlash_AECompData;
        public AnimatingAEComposition pAEComp_PayDay_FirstClass_SymbolFlicker_AECompData;
        public AnimatingAEComposition pAEComp_PayDay_FirstClass_TicketIn_AECompData;
        public AnimatingAEComposition pAEComp_PayDay_FirstClass_TicketPop_AECompData;
        public AnimatingAEComposition pAEComp_PickEmCardFlip_AECompData;
        public AnimatingAEComposition pAEComp_PickEmCardShadow_AECompData;
        public AnimatingAEComposition pAEComp_ReelLayout_BaseReels_AECompData;
        public AnimatingAEComposition pAEComp_SymbolAnimations_ArrowSymbol_AECompData;
        public AnimatingAEComposition pAEComp_SymbolAnimations_BonusSymbol_AECompData;
        public AnimatingAEComposition pAEComp_SymbolAnimations_Paybox_AECompData;
        public AnimatingAEComposition pAEComp_SymbolAnimations_WildSymbol_AECompData;
        public AnimatingAEComposition pAEComp_SymbolAnimations_WildWheel_AECompData;
        public AnimatingAEComposition pAEComp_SymbolAnimations_WildWheels_AECompData;
        public AnimatingAEComposition pAEComp_SymbolAnimations_WildWheelSymbol_AECompData;
        public AnimatingAEComposition pAEComp_TheGreatPeggini_Enter_AECompData;
        public AnimatingAEComposition pAEComp_TheGreatPeggini_Exit_AECompData;
        public AnimatingAEComposition pAEComp_TheGreatPeggini_Loop_AECompData;
        public AnimatingAEComposition pAEComp_TransferScreen_AECompData;
        public AnimatingAEComposition pAEComp_ReelLayout_BaseReels_Shadow_AECompData;
        /// <summary>
        /// This is the only composition InitializeAssets sets to loop, through SetLoopFlag(true,
        /// -1f) right after its lookup.
        /// </summary>
        public AnimatingAEComposition pAEComp_SymbolAnimations_BonusSymbol_Trigger_AECompData;
        public AnimatingAEComposition pAEComp_SymbolAnimations_BonusSymbol_Land_AECompData;
        public AnimatingAEComposition pAEComp_ReelLayout_FGReels_Shadow_AECompData;
        public AnimatingAEComposition pAEComp_AllBunniesMustGo_ClerkWalk_AECompData;
        public AnimatingAEComposition pAEComp_AllBunniesMustGo_BunniesParents_AECompData;
        /// <summary>
        /// Each particle field is filled by one GetParticleSystem call. The name passed is the
        /// field name without its pParticle_ prefix.
        /// </summary>
        public PhantomParticleSystem pParticle_AllBunniesMustGo_Hearts;
        public PhantomParticleSystem pParticle_BigWin_LaserLights;
        public PhantomParticleSystem pParticle_BigWin_Vibrations;
        public PhantomParticleSystem pParticle_CarBoardAnimation;
        public PhantomParticleSystem pParticle_CareerLevelUp;
        public PhantomParticleSystem pParticle_FreeThrow_ReelParticle;
        public PhantomParticleSystem pParticle_PayDayAwardsReelParticles_Bottom;
        public PhantomParticleSystem pParticle_PayDayAwardsReelParticles_Left;
        public PhantomParticleSystem pParticle_PayDayAwardsReelParticles_Right;
        public PhantomParticleSystem pParticle_PayDayAwardsReelParticles_Top;
        public PhantomParticleSystem pParticle_TheGreatPeggini_Enter;
        public PhantomParticleSystem pParticle_TheGreatPeggini_Exit;
        public PhantomParticleSystem pParticle_TheGreatPeggini_Loop;
        public PhantomParticleSystem pParticle_TheGreatPeggini_WandEnter;
        public PhantomParticleSystem pParticle_TheGreatPeggini_WandExit;
        public PhantomParticleSystem pParticle_TheGreatPeggini_WandLoop;
        public PhantomParticleSystem pParticle_PayDayAwardsReelParticles_Banner;
        /// <summary>
        /// Only slots 2 to 8 of the nine are filled, with CSym to ISym; slots 0 and 1 stay null.
        /// Each name sits one index lower here than in the symbol tile map name table: CSym is at 2
        /// here and at 3 there.
        /// </summary>
        public PhantomTexture[] pTextures_SymbolTextures;
        public PhantomSample sample_Alakazam_Bangups;
        public PhantomSample sample_Alakazam_Bangups_End;
        public PhantomSample sample_Alakazam_BG_Music;
        public PhantomSample sample_Alakazam_Crowd_Clap_Appear_Disappear;
        public PhantomSample sample_Alakazam_Magic_Wand_Shake;
        public PhantomSample sample_Alakazam_Smoke_Appear_Disappear;
        public PhantomSample sample_anticipation2;
        public PhantomSample sample_Basketball_Music_End;
        public PhantomSample sample_Basketball_Music_Loop;
        public PhantomSample sample_BonusTriggered;
        public PhantomSample sample_Break_Time_Whistle;
        public PhantomSample sample_Bunnies_BG_Music_3;
        public PhantomSample sample_Bunnies_Bunnies_Exit;
        public PhantomSample sample_Bunnies_First_Heart_2;
        public PhantomSample sample_Bunnies_Making_Bunnies;
        public PhantomSample sample_Bunnies_Multiplier_2;
        public PhantomSample sample_Bunnies_Parent_Bunny_Enters;
        public PhantomSample sample_Bunnies_Peg_Enters;
        public PhantomSample sample_Bunnies_Peg_Faints;
        public PhantomSample sample_Bunnies_Peg_Question_Mark;
        public PhantomSample sample_car_brake;
        public PhantomSample sample_car_pull_away;
        public PhantomSample sample_career_day_bangup;
        public PhantomSample sample_career_day_bangup_end_C;
        public PhantomSample sample_career_day_bg_music;
        public PhantomSample sample_career_day_bg_music_end;
        public PhantomSample sample_career_day_bonus_level_bangups;
        public PhantomSample sample_career_day_bonus_level_snare;
        public PhantomSample sample_career_day_bonus_level_snare_end;
        public PhantomSample sample_career_day_first_pick;
        public PhantomSample sample_career_day_second_pick;
        public PhantomSample sample_career_day_second_pick_special_C;
        public PhantomSample sample_career_day_third_pick_C;
        public PhantomSample sample_Credit_Exit;
        public PhantomSample sample_Credit_Flip;
        public PhantomSample sample_Crowd;
        public PhantomSample sample_Dribble;
        /// <summary>
        /// sample_Entrance_Hoop and sample_Entrance_Player both load the sample named "Entrance",
        /// each through its own call.
        /// </summary>
        public PhantomSample sample_Entrance_Hoop;
        public PhantomSample sample_Entrance_Player;
        public PhantomSample sample_GOI_GameIntro;
        public PhantomSample sample_GOL_Basegame_Bangups_End_C;
        public PhantomSample sample_GOL_Basegame_Bangups_Loop;
        public PhantomSample sample_GOL_Big_Win;
        public PhantomSample sample_GOL_Bonus_Bangups;
        public PhantomSample sample_GOL_Bonus_Music;
        public PhantomSample sample_GOL_Top_Box_Horn;
        public PhantomSample sample_Move_Shoot;
        public PhantomSample sample_Opportunity_Cash_Register;
        public PhantomSample sample_Opportunity_Landing_Hit;
        public PhantomSample sample_Opportunity_Letter_Ascend_1;
        public PhantomSample sample_Opportunity_Sparkle_Animation_2;
        public PhantomSample sample_Reels5_2Basket;
        public PhantomSample sample_Reels5_2Miss;
        public PhantomSample sample_Roll_In;
        public PhantomSample sample_Roll_Out;
        public PhantomSample sample_Shoot;
        public PhantomSample sample_Spin;
        public PhantomSample sample_Upgrade_Ambience;
        public PhantomSample sample_Upgrade_Anticipation_DrumRoll_Start;
        public PhantomSample sample_Upgrade_Anticipation_DrumRoll_Stop;
        public PhantomSample sample_Upgrade_Anticipation_Xylophone;
        public PhantomSample sample_Upgrade_Flipboard;
        public PhantomSample sample_Upgrade_Peg_Disappears;
        public PhantomSample sample_Upgrade_Stamp;
        public PhantomSample sample_Upgrade_Stamp_Last;
        public PhantomSample sample_Upgrade_Ticket_Appear;
        public PhantomSample sample_Wheel_Background_Music;
        public PhantomSample sample_Wheel_Spin;
        public PhantomSample sample_Career_Change_BG_Music;
        public PhantomSample sample_Change_Menu_Pop_Up;
        public PhantomSample sample_Change_Menu_Select;
        /// <summary>
        /// coordLoader_Game holds the coord loader fetched by its layout name. mathLoader_Game
        /// holds what GetMathLoader returns; that call takes no name.
        /// </summary>
        public CoordLoader coordLoader_Game;
        public MathLoader mathLoader_Game;
        /// <summary>
        /// Built from the payline text asset. Each run of InitializeAssets replaces it with a new
        /// PaylineConfigData.
        /// </summary>
        public PaylineConfigData pcd_GameOfLife;
        /// <summary>
        /// The outer length of 4 is fixed here. InitializeAssets gives each of the four rows 19
        /// entries, indexed by position in its symbol name table. Entries are null wherever that
        /// table holds an empty string.
        /// </summary>
        public AnimatingTileMap[][] animTileMaps_Symbols = new AnimatingTileMap[4][];
        /// <summary>
        /// Four rows of six career tile maps. Row i, column j is built from careerTileMapNames[i *
        /// 6 + j].
        /// </summary>
        public AnimatingTileMap[][] animTileMaps_CareerSymbols = new AnimatingTileMap[4][];

        /// <summary>
        /// Passes the bundle, the stage size and a fixed true flag to AssetMap and loads nothing
        /// itself. Fields keep their initial values (null, or arrays of nulls) until
        /// InitializeAssets runs.
        /// </summary>
        public GameOfLifePayDayAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight ): base(pBundle, stageWidth, stageHeight, true)
        {
        }

#region Clone

        /// <summary>
        /// Fills the class's fields from the bundle through the base class lookup helpers. Arrays
        /// with field initializers are filled in place, and the rest are created here. No lookup
        /// result is tested for null. The calls made directly on returned objects need those
        /// lookups to have returned an object: the cash-out card scale,
        /// SetAttachedLayersToAnimateSimultaneously and SetLoopFlag.
        /// </summary>
        protected override void InitializeAssets()
        {
            // Calling the base first keeps AssetMap's own loading in place before this override
            // adds its lookups. Leaving the call out would skip that base setup.
            base.InitializeAssets();

            // Loaders:
            coordLoader_Game = GetCoordLoader("GameofLifePayDay_Layout");
            mathLoader_Game = GetMathLoader();

            // Payline Config Data:
            pcd_GameOfLife = new PaylineConfigData(GetTextAssetData("GameOfLifePayday_Paylines"));

            // AnimatingTileMaps_Symbols:
            string[] symbolTileMapNames = new string[]
            {
				string.Empty,
				"ASym_Career_01",
				"BSym_Entertainment",
				"CSym",
				"DSym",
				"ESym",
				"FSym",
				"GSym",
				"HSym",
				"ISym",
				string.Empty,
				"LifeSym_Pink",
				string.Empty,
				"BreakSym",
				string.Empty,
				string.Empty,
				string.Empty,
				string.Empty,
				string.Empty
            };

            // For each of the four symbol states, this builds a fresh row of 19 tile maps from
            // symbolTileMapNames. Eleven names are non-empty (positions 1 to 9, 11 and 13) and
            // each gets an AnimatingTileMap. Positions 0, 10, 12 and 14 to 18 stay null. All four
            // rows use the same names, but each row gets its own AnimatingTileMap objects.
            for (int symbolStateIndex = 0; symbolStateIndex < animTileMaps_Symbols.Length; symbolStateIndex++)
            {
                // The row length 19 must not exceed symbolTileMapNames.Length, because the inner
                // loop indexes the name table with the row index. With 19 names the two match
                // exactly.
                animTileMaps_Symbols[symbolStateIndex] = new AnimatingTileMap[19];

                for (int tileMapIndex = 0; tileMapIndex < animTileMaps_Symbols[symbolStateIndex].Length; tileMapIndex++)
                {
                    // An empty name marks a slot with no tile map. Position 10 is empty, for
                    // example, so animTileMaps_Symbols[s][10] is null for every state s, and
                    // readers must allow for null there.
                    if (symbolTileMapNames[tileMapIndex].Length > 0)
                    {
                        // NOTE: Symbols have no play delay, so they are only a PhantomTileMap.
                        animTileMaps_Symbols[symbolStateIndex][tileMapIndex] = new AnimatingTileMap(GetPhantomTileMap(new string[] 
                        {
                            symbolTileMapNames[tileMapIndex]
                        }), null, 0, 0, 0, 16f);
                    }
                    else
                        animTileMaps_Symbols[symbolStateIndex][tileMapIndex] = null;
                }
            }
            

            //Career Symbols TileMap
            string[] careerTileMapNames = new string[]
            {
                "BSym_Entertainment", 
                "LifeSym_Pink",
                "ASym_Career_01",
                "ASym_Career_02",
                "ASym_Career_03",
                "ASym_Career_04",

                "BSym_Flight",
                "LifeSym_Blue",
                "ASym_Career_05",
                "ASym_Career_06",
                "ASym_Career_07",
                "ASym_Career_08",
                
                "BSym_Animal",
                "LifeSym_Green",
                "ASym_Career_09",
                "ASym_Career_10",
                "ASym_Career_11",
                "ASym_Career_12",

                "BSym_Sports",
                "LifeSym_Orange",
                "ASym_Career_13",
                "ASym_Career_14",
                "ASym_Career_15",
                "ASym_Career_16",
            };

            // The career grid is 6 columns by 4 rows. That matches the 24 names in
            // careerTileMapNames and the outer length 4 of animTileMaps_CareerSymbols. A rowCount
            // above 4 would index past that array.
            int columnCount = 6;
            int rowCount = 4;
            // index acts as the running slot counter for the texture and composition blocks below,
            // and each block sets it back to 0 before use.
            int index = 0;
            // colorIndex walks the flat name table and is not reset between rows, so it reaches 24
            // after the last cell. For example, row 1, column 0 reads name 6, which is
            // BSym_Flight.
            int colorIndex = 0;

            // Each row holds one color group: a BSym symbol, a LifeSym color, then four career
            // symbols. Row 2 is BSym_Animal, LifeSym_Green and ASym_Career_09 to ASym_Career_12.
            // Row 2, column 3 therefore reads name 2 * 6 + 3 = 15, which is ASym_Career_10.
            for(int i = 0; i < rowCount; i++)
            {
                animTileMaps_CareerSymbols[i] = new AnimatingTileMap[columnCount];
                for(int j = 0; j < columnCount; j++)
                {
                    // The symbol maps pass 16f as their last argument, while these pass 0f and the
                    // extra trailing arguments false, 0f, 0, 0. Every name in the career table is
                    // non-empty, so the grid has no null cells.
                    animTileMaps_CareerSymbols[i][j] = new AnimatingTileMap(GetPhantomTileMap(new string[] {careerTileMapNames[colorIndex]}), null, 0, 0, 0, 0f, false, 0f, 0, 0);

                    colorIndex++;
                }
            }

            // Textures
            pTextures_BreakTime_SmallTexture = new PhantomTexture[4];
            // Each texture array below is filled with index++ starting from 0, so a texture's slot
            // is its line order within its block. Here purple is 0, blue 1, green 2 and orange 3.
            index = 0;
           pTextures_BreakTime_SmallTexture[index++]     = GetPhantomTextureFromJSON("BreakTime_SmallTexture_Purple");
            pTextures_BreakTime_SmallTexture[index++]    = GetPhantomTextureFromJSON("BreakTime_SmallTexture_Blue");
            pTextures_BreakTime_SmallTexture[index++]    = GetPhantomTextureFromJSON("BreakTime_SmallTexture_Green");
            pTextures_BreakTime_SmallTexture[index++]    = GetPhantomTextureFromJSON("BreakTime_SmallTexture_Orange");  
            
            pTextures_BreakTime_LargeTexture = new PhantomTexture[4];
            index = 0;
            // The large textures fill slots 0 to 3 in the order listed, by the letters L, I, F, E
            // in their names.
            pTextures_BreakTime_LargeTexture[index++]    = GetPhantomTextureFromJSON("BreakTime_LLarge");  
            pTextures_BreakTime_LargeTexture[index++]    = GetPhantomTextureFromJSON("BreakTime_ILarge");  
            pTextures_BreakTime_LargeTexture[index++]    = GetPhantomTextureFromJSON("BreakTime_FLarge");  
            pTextures_BreakTime_LargeTexture[index++]    = GetPhantomTextureFromJSON("BreakTime_ELarge");  
            
            pTextures_BreakTime_ChangeButton = new PhantomTexture[4];
            index = 0;
            // Change buttons use the entertainment, flight, animal, sport order. The BreakTime
            // character stands use the same order, so one category index serves both.
            pTextures_BreakTime_ChangeButton[index++]    = GetPhantomTextureFromJSON("BreakTime_Button_Entertainment_Change");  
            pTextures_BreakTime_ChangeButton[index++]    = GetPhantomTextureFromJSON("BreakTime_Button_Flight_Change");  
            pTextures_BreakTime_ChangeButton[index++]    = GetPhantomTextureFromJSON("BreakTime_Button_Animal_Change");  
            pTextures_BreakTime_ChangeButton[index++]    = GetPhantomTextureFromJSON("BreakTime_Button_Sport_Change");

            pTexture_PegStandLife    = GetPhantomTextureFromJSON("Reel_PegStandLife");  
            pTexture_InfoText1       = GetPhantomTextureFromJSON("InfoText_01");
            pTexture_InfoText2       = GetPhantomTextureFromJSON("InfoText_02");  
            pTexture_InfoText3       = GetPhantomTextureFromJSON("InfoText_03");  
            pTexture_FreeSpinCounter = GetPhantomTextureFromJSON("FG_FreeSpinsCounter");
            pTexture_BlankTexture    = GetPhantomTextureFromJSON("Sym_Blank");
            pTexture_infoTextPayday  = GetPhantomTextureFromJSON("InfoText_PayDay");
            pTexture_infoTextPayday_FG = GetPhantomTextureFromJSON("InfoText_PayDay_FG");

            // Builds ten multiplier textures, one per loop step, with the name derived from the
            // slot.
            pTexture_Multiplier = new PhantomTexture[10];
            for( int i = 0; i < 10; ++i)
            {
                // The int concatenates into the name: i = 0 loads "AllBunniesMustGo_1x", i = 4
                // loads "AllBunniesMustGo_5x" and i = 9 loads "AllBunniesMustGo_10x".
                pTexture_Multiplier[i] = GetPhantomTextureFromJSON("AllBunniesMustGo_" + (i + 1) + "x");
            }

            // Billbord
            pTexture_CareerMatchCards = new PhantomTexture[4];
            // This reset matters because the change-button block left index at 4. Starting there
            // would write past this four-slot array, and the disabled bounds checks would not
            // catch it.
            index = 0;
            pTexture_CareerMatchCards[index++] = GetPhantomTextureFromJSON("TGOL_Entertainment_Career_Match_Card");
            pTexture_CareerMatchCards[index++] = GetPhantomTextureFromJSON("TGOL_Flight_Career_Match_Card");            
            // Slot 2 is sports and slot 3 is animals here, the reverse of the BreakTime arrays'
            // animal-then-sports order.
            pTexture_CareerMatchCards[index++] = GetPhantomTextureFromJSON("TGOL_Sports_Career_Match_Card");
            pTexture_CareerMatchCards[index++] = GetPhantomTextureFromJSON("TGOL_Animals_Career_Match_Card");
            
            // Six feature cards: slot 0 is the logo card, and slots 1 to 5 are the feature cards
            // in the order listed.
            pTexture_FeatureCards = new PhantomTexture[6];
            index = 0;
            pTexture_FeatureCards[index++] = GetPhantomTextureFromJSON("TGOL_Card_Logo");
            pTexture_FeatureCards[index++] = GetPhantomTextureFromJSON("TGOL_Card_Alakazam");            
            pTexture_FeatureCards[index++] = GetPhantomTextureFromJSON("TGOL_Card_Upgrade_to_First_Class");
            pTexture_FeatureCards[index++] = GetPhantomTextureFromJSON("TGOL_Card_Freethrow_Contest");
            pTexture_FeatureCards[index++] = GetPhantomTextureFromJSON("TGOL_Card_All_Bunnies_Must_Go");
            pTexture_FeatureCards[index++] = GetPhantomTextureFromJSON("TGOL_Card_Career_Day");
                        

            pTexture_Billboard = new PhantomTexture[4];
            index = 0;
            // The billboard order (animals, entertainment, sports, flight) matches neither the
            // match cards nor the BreakTime arrays. Map the category before indexing here.
            pTexture_Billboard[index++] = GetPhantomTextureFromJSON("Board_animals_icon");
            pTexture_Billboard[index++] = GetPhantomTextureFromJSON("Board_entertainment_icon");            
            pTexture_Billboard[index++] = GetPhantomTextureFromJSON("Board_sports_icon");
            pTexture_Billboard[index++] = GetPhantomTextureFromJSON("Board_flight_icon");        

            // Only slots 2 to 8 get a texture, so code reading slot 0 or 1 gets null.
            pTextures_SymbolTextures    = new PhantomTexture[9];   
            pTextures_SymbolTextures[2] = GetPhantomTextureFromJSON("CSym"); 
            pTextures_SymbolTextures[3] = GetPhantomTextureFromJSON("DSym"); 
            pTextures_SymbolTextures[4] = GetPhantomTextureFromJSON("ESym"); 
            pTextures_SymbolTextures[5] = GetPhantomTextureFromJSON("FSym"); 
            pTextures_SymbolTextures[6] = GetPhantomTextureFromJSON("GSym"); 
            pTextures_SymbolTextures[7] = GetPhantomTextureFromJSON("HSym"); 
            pTextures_SymbolTextures[8] = GetPhantomTextureFromJSON("ISym"); 

            pTexture_CashOutCard = GetPhantomTextureFromJSON("CashOut_Card");
            // Both scales are set on the object the lookup returned, right after loading. Whatever
            // draws this instance then sees a scale of 2 on each axis.
            pTexture_CashOutCard.xScale = 2.0f;
            pTexture_CashOutCard.yScale = 2.0f;

            // One index serves both button arrays. It runs 0 to 3 for Change, is reset, then runs
            // 0 to 3 again for NoChange.
            pTexture_Change = new PhantomTexture[4];
            pTexture_NoChange = new PhantomTexture[4];
            index = 0;

            //Change button
            pTexture_Change[index++] = GetPhantomTextureFromJSON("Button_Yes_On");
            // Each slot gets its own lookup even where names repeat. Slots 0 and 1 both load
            // Button_Yes_On, and slots 2 and 3 both load Button_Yes_Click.
            pTexture_Change[index++] = GetPhantomTextureFromJSON("Button_Yes_On");
            pTexture_Change[index++] = GetPhantomTextureFromJSON("Button_Yes_Click");
            pTexture_Change[index++] = GetPhantomTextureFromJSON("Button_Yes_Click");

            //No Change button
            index = 0;
            // NoChange has the same On, On, Click, Click layout as Change, using the Button_No
            // textures.
            pTexture_NoChange[index++] = GetPhantomTextureFromJSON("Button_No_On");
            pTexture_NoChange[index++] = GetPhantomTextureFromJSON("Button_No_On");
            pTexture_NoChange[index++] = GetPhantomTextureFromJSON("Button_No_Click");
            pTexture_NoChange[index++] = GetPhantomTextureFromJSON("Button_No_Click");

            //Fonts            
            font_BreakTime = GetPhantomFont("Font", "BreakTime_");
            font_PickCreditsWon = GetPhantomFont("Font", "PickCreditsWon_");
            font_PickCreditsWonTallyFont = GetPhantomFont("Font", "PickCreditsWonTallyFont_");
            // This field is filled from the "BonusPeginniFont_" prefix, which is spelled
            // differently from the field itself.
            font_BonusePeginniTallyFont = GetPhantomFont("Font", "BonusPeginniFont_");
            font_FreeSpinCounterFont = GetPhantomFont("Font", "FreeSpinCounterFont_");
            font_Career_CreditsFont = GetPhantomFont("Font", "CareerCreditsFont_");
            
            // AECompositions:
            for (int i = 0; i < pAEComps_CareerDay_Bubble_AECompData.Length; i++)
            {
                // i runs from 0 to 2, so the names are CareerDay_Bubble_01_AECompData to
                // CareerDay_Bubble_03_AECompData.
                pAEComps_CareerDay_Bubble_AECompData[i] = GetAeComposition("CareerDay_Bubble_0" + (i+1) + "_AECompData");
            }

            for (int i = 0; i < pAEComps_CareerDay_Character_AECompData.Length; i++)
            {
                // i runs from 0 to 1, giving CareerDay_Character_01_AECompData and
                // CareerDay_Character_02_AECompData.
                pAEComps_CareerDay_Character_AECompData[i] = GetAeComposition("CareerDay_Character_0" + (i+1) + "_AECompData");
            }

            // BTCharSize sizes the three four-slot arrays below. Each is then written with exactly
            // four index++ steps, so changing the size means changing those writes too.
            int BTCharSize = 4;
            index = 0;

            pAEComp_BreakTime_CharacterStands = new AnimatingAEComposition[BTCharSize];
            // The concatenation produces one name per slot, for example
            // "BreakTime_CharacterStand_Entertainment_AECompData" for slot 0.
            pAEComp_BreakTime_CharacterStands[index++] = GetAeComposition("BreakTime_CharacterStand_Entertainment_"+ "AECompData");
            pAEComp_BreakTime_CharacterStands[index++] = GetAeComposition("BreakTime_CharacterStand_Flight_" + "AECompData");
            pAEComp_BreakTime_CharacterStands[index++] = GetAeComposition("BreakTime_CharacterStand_Animal_" + "AECompData");
            pAEComp_BreakTime_CharacterStands[index++] = GetAeComposition("BreakTime_CharacterStand_Sports_" + "AECompData");

            index = 0;
            //ReelBG Color
            pAEComps_ReelLayout_Colors = new AnimatingAEComposition[BTCharSize];
            // Reel colors run purple, blue, green, yellow, while the small BreakTime textures put
            // orange in the fourth slot.
            pAEComps_ReelLayout_Colors[index++] = GetAeComposition("ReelLayout_Purple_BaseReels_AECompData");
            pAEComps_ReelLayout_Colors[index++] = GetAeComposition("ReelLayout_Blue_BaseReels_AECompData");
            pAEComps_ReelLayout_Colors[index++] = GetAeComposition("ReelLayout_Green_BaseReels_AECompData");
            pAEComps_ReelLayout_Colors[index++] = GetAeComposition("ReelLayout_Yellow_BaseReels_AECompData");
            
            pAEComp_BreakTime_ChangeButtons = new AnimatingAEComposition[BTCharSize];
            index = 0;
            // Change-button compositions keep the entertainment, flight, animal, sports order of
            // the character stands above.
            pAEComp_BreakTime_ChangeButtons[index++] = GetAeComposition("BreakTime_Entertainment_Change_AECompData");            
            pAEComp_BreakTime_ChangeButtons[index++] = GetAeComposition("BreakTime_Flight_Change_AECompData");
            pAEComp_BreakTime_ChangeButtons[index++] = GetAeComposition("BreakTime_Animal_Change_AECompData");
            pAEComp_BreakTime_ChangeButtons[index++] = GetAeComposition("BreakTime_Sports_Change_AECompData");

            // Each single composition is fetched by its field name without the pAEComp_ prefix.
            pAEComp_AllBunniesMustGo_Bunnies_AECompData = GetAeComposition("AllBunniesMustGo_Bunnies_AECompData");
            pAEComp_AllBunniesMustGo_Clerk_AECompData = GetAeComposition("AllBunniesMustGo_Clerk_AECompData");
            pAEComp_AllBunniesMustGo_HeartMultiplier_AECompData = GetAeComposition("AllBunniesMustGo_HeartMultiplier_AECompData");
            pAEComp_AllBunniesMustGo_ClerkWalk_AECompData = GetAeComposition("AllBunniesMustGo_ClerkWalk_AECompData");    
            pAEComp_AllBunniesMustGo_BunniesParents_AECompData = GetAeComposition("AllBunniesMustGo_BunniesParents_AECompData");            
            pAEComp_BigWin_AECompData = GetAeComposition("BigWin_AECompData");
            pAEComp_Bkg_Bkg_Base_AECompData = GetAeComposition("Bkg_Bkg_Base_AECompData");
            pAEComp_Bkg_Bkg_FS_AECompData = GetAeComposition("Bkg_Bkg_FS_AECompData");
            pAEComp_Board_Board_Bkg_AECompData = GetAeComposition("Board_Board_Bkg_AECompData");
            pAEComp_Board_Car_AECompData = GetAeComposition("Board_Car_AECompData");
            pAEComp_BreakTime_BreakTimeSign_AECompData = GetAeComposition("BreakTime_BreakTimeSign_AECompData");
            pAEComp_BreakTime_BreakTimeSign_SpinLeft_AECompData = GetAeComposition("BreakTime_BreakTimeSign_SpinLeft_AECompData");
            pAEComp_BreakTime_BreakTimeSign_SpinRight_AECompData = GetAeComposition("BreakTime_BreakTimeSign_SpinRight_AECompData");
            pAEComp_BreakTime_ButtonHighlight_AECompData = GetAeComposition("BreakTime_ButtonHighlight_AECompData");
            pAEComp_BreakTime_CareerButtons_AECompData = GetAeComposition("BreakTime_CareerButtons_AECompData");
            pAEComp_BreakTime_CareerMeter_AECompData = GetAeComposition("BreakTime_CareerMeter_AECompData");
            pAEComp_BreakTime_LifeTexturesHit_AECompData = GetAeComposition("BreakTime_LifeTexturesHit_AECompData");
            pAEComp_BreakTime_LifeTexturesLarge_AECompData = GetAeComposition("BreakTime_LifeTexturesLarge_AECompData");
            pAEComp_BreakTime_LifeTexturesSmall_AECompData = GetAeComposition("BreakTime_LifeTexturesSmall_AECompData");
            // These names are requested a second time here; the array loops above already asked
            // for CareerDay_Character_01 and _02.
            pAEComp_CareerDay_Character_01_AECompData = GetAeComposition("CareerDay_Character_01_AECompData");
            pAEComp_CareerDay_Character_02_AECompData = GetAeComposition("CareerDay_Character_02_AECompData");
            // Bubble_03 is also slot 2 of pAEComps_CareerDay_Bubble_AECompData. Both come from
            // separate lookups of one name.
            pAEComp_CareerDay_Bubble_03_AECompData = GetAeComposition("CareerDay_Bubble_03_AECompData");
            pAEComp_CareerDay_PickLayout_AECompData = GetAeComposition("CareerDay_PickLayout_AECompData");
            pAEComp_CareerDay_Tally_AECompData = GetAeComposition("CareerDay_Tally_AECompData");
            pAEComp_CareerLevelUp_AECompData = GetAeComposition("CareerLevelUp_AECompData");
            // Only four compositions get SetAttachedLayersToAnimateSimultaneously(true): this one,
            // the free-throw reel-in, the pick card flip and the pick card shadow. Each call comes
            // right after its lookup, before any other code in this method touches the field.
            pAEComp_CareerLevelUp_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            pAEComp_EnhancementCardFlip_AECompData = GetAeComposition("EnhancementCardFlip_AECompData");
            pAEComp_FirstClass_Enter_AECompData = GetAeComposition("FirstClass_Enter_AECompData");
            pAEComp_FirstClass_Exit_AECompData = GetAeComposition("FirstClass_Exit_AECompData");
            pAEComp_FirstClass_Loop_AECompData = GetAeComposition("FirstClass_Loop_AECompData");
            pAEComp_FreeGames_Tally_Intro_AECompData = GetAeComposition("FreeGames_Tally_Intro_AECompData");
            pAEComp_FreeGames_Tally_Pay_AECompData = GetAeComposition("FreeGames_Tally_Pay_AECompData");
            pAEComp_FreeThrowContest_Basket1_AECompData = GetAeComposition("FreeThrowContest_Basket1_AECompData");
            pAEComp_FreeThrowContest_Basket2_AECompData = GetAeComposition("FreeThrowContest_Basket2_AECompData");
            pAEComp_FreeThrowContest_Basket3_AECompData = GetAeComposition("FreeThrowContest_Basket3_AECompData");
            pAEComp_FreeThrowContest_Hoop_Enter_AECompData = GetAeComposition("FreeThrowContest_Hoop_Enter_AECompData");
            pAEComp_FreeThrowContest_Hoop_Exit_AECompData = GetAeComposition("FreeThrowContest_Hoop_Exit_AECompData");
            pAEComp_FreeThrowContest_Hoop_Idle_AECompData = GetAeComposition("FreeThrowContest_Hoop_Idle_AECompData");
            pAEComp_FreeThrowContest_Pegg_Enter_AECompData = GetAeComposition("FreeThrowContest_Pegg_Enter_AECompData");
            pAEComp_FreeThrowContest_Pegg_Exit_AECompData = GetAeComposition("FreeThrowContest_Pegg_Exit_AECompData");
            pAEComp_FreeThrowContest_Pegg_Idle_AECompData = GetAeComposition("FreeThrowContest_Pegg_Idle_AECompData");
            pAEComp_FreeThrowContest_Pegg_Shooting_AECompData = GetAeComposition("FreeThrowContest_Pegg_Shooting_AECompData");
            pAEComp_FreeThrowContest_Pegg_Translate_AECompData = GetAeComposition("FreeThrowContest_Pegg_Translate_AECompData");
            pAEComp_FreeThrowContest_ReelIn_AECompData = GetAeComposition("FreeThrowContest_ReelIn_AECompData");
            pAEComp_FreeThrowContest_ReelIn_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            pAEComp_PayDayAwardsReelParticles_AECompData = GetAeComposition("PayDayAwardsReelParticles_AECompData");
            pAEComp_PayDayAwardsSymbolParticle_AECompData = GetAeComposition("PayDayAwardsSymbolParticle_AECompData");
            pAEComp_PayDay_AllBunnies_Multiplier_AECompData = GetAeComposition("PayDay_AllBunnies_Multiplier_AECompData");
            pAEComp_PayDay_FirstClass_Banner_AECompData = GetAeComposition("PayDay_FirstClass_Banner_AECompData");
            pAEComp_PayDay_FirstClass_SpotLight_AECompData = GetAeComposition("PayDay_FirstClass_SpotLight_AECompData");
            pAEComp_PayDay_FirstClass_SymbolFlash_AECompData = GetAeComposition("PayDay_FirstClass_SymbolFlash_AECompData");
            pAEComp_PayDay_FirstClass_SymbolFlicker_AECompData = GetAeComposition("PayDay_FirstClass_SymbolFlicker_AECompData");
            pAEComp_PayDay_FirstClass_TicketIn_AECompData = GetAeComposition("PayDay_FirstClass_TicketIn_AECompData");
            pAEComp_PayDay_FirstClass_TicketPop_AECompData = GetAeComposition("PayDay_FirstClass_TicketPop_AECompData");
            pAEComp_PickEmCardFlip_AECompData = GetAeComposition("PickEmCardFlip_AECompData");
            // The card flip and its shadow both get the simultaneous-layer setting, so this pair
            // is set up alike.
            pAEComp_PickEmCardFlip_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            pAEComp_PickEmCardShadow_AECompData = GetAeComposition("PickEmCardShadow_AECompData");
            pAEComp_PickEmCardShadow_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            pAEComp_ReelLayout_BaseReels_AECompData = GetAeComposition("ReelLayout_BaseReels_AECompData");
            pAEComp_SymbolAnimations_ArrowSymbol_AECompData = GetAeComposition("SymbolAnimations_ArrowSymbol_AECompData");
            pAEComp_SymbolAnimations_BonusSymbol_AECompData = GetAeComposition("SymbolAnimations_BonusSymbol_AECompData");
            pAEComp_SymbolAnimations_Paybox_AECompData = GetAeComposition("SymbolAnimations_Paybox_AECompData");
            pAEComp_SymbolAnimations_WildSymbol_AECompData = GetAeComposition("SymbolAnimations_WildSymbol_AECompData");
            pAEComp_SymbolAnimations_WildWheel_AECompData = GetAeComposition("SymbolAnimations_WildWheel_AECompData");
            pAEComp_SymbolAnimations_WildWheels_AECompData = GetAeComposition("SymbolAnimations_WildWheels_AECompData");
            pAEComp_SymbolAnimations_WildWheelSymbol_AECompData = GetAeComposition("SymbolAnimations_WildWheelSymbol_AECompData");
            pAEComp_TheGreatPeggini_Enter_AECompData = GetAeComposition("TheGreatPeggini_Enter_AECompData");
            pAEComp_TheGreatPeggini_Exit_AECompData = GetAeComposition("TheGreatPeggini_Exit_AECompData");
            pAEComp_TheGreatPeggini_Loop_AECompData = GetAeComposition("TheGreatPeggini_Loop_AECompData");
            pAEComp_TransferScreen_AECompData = GetAeComposition("TransferScreen_AECompData");
            pAEComp_ReelLayout_BaseReels_Shadow_AECompData = GetAeComposition("ReelLayout_BaseReels_Shadow_AECompData");
            pAEComp_SymbolAnimations_BonusSymbol_Trigger_AECompData = GetAeComposition("SymbolAnimations_BonusSymbol_Trigger_AECompData");
            // The bonus-trigger composition is the only one set to loop here. The land composition
            // loaded next keeps whatever state the lookup returns.
            pAEComp_SymbolAnimations_BonusSymbol_Trigger_AECompData.SetLoopFlag(true, -1f);
            pAEComp_SymbolAnimations_BonusSymbol_Land_AECompData = GetAeComposition("SymbolAnimations_BonusSymbol_Land_AECompData");
            pAEComp_ReelLayout_FGReels_Shadow_AECompData = GetAeComposition("ReelLayout_FGReels_Shadow_AECompData");

            // Particle Systems:
            pParticle_AllBunniesMustGo_Hearts = GetParticleSystem("AllBunniesMustGo_Hearts");
            pParticle_BigWin_LaserLights = GetParticleSystem("BigWin_LaserLights");
            pParticle_BigWin_Vibrations = GetParticleSystem("BigWin_Vibrations");
            pParticle_CarBoardAnimation = GetParticleSystem("CarBoardAnimation");
            pParticle_CareerLevelUp = GetParticleSystem("CareerLevelUp");
            pParticle_FreeThrow_ReelParticle = GetParticleSystem("FreeThrow_ReelParticle");
            pParticle_PayDayAwardsReelParticles_Bottom = GetParticleSystem("PayDayAwardsReelParticles_Bottom");
            pParticle_PayDayAwardsReelParticles_Left = GetParticleSystem("PayDayAwardsReelParticles_Left");
            pParticle_PayDayAwardsReelParticles_Right = GetParticleSystem("PayDayAwardsReelParticles_Right");
            pParticle_PayDayAwardsReelParticles_Top = GetParticleSystem("PayDayAwardsReelParticles_Top");
            pParticle_TheGreatPeggini_Enter = GetParticleSystem("TheGreatPeggini_Enter");
            pParticle_TheGreatPeggini_Exit = GetParticleSystem("TheGreatPeggini_Exit");
            pParticle_TheGreatPeggini_Loop = GetParticleSystem("TheGreatPeggini_Loop");
            pParticle_TheGreatPeggini_WandEnter = GetParticleSystem("TheGreatPeggini_WandEnter");
            pParticle_TheGreatPeggini_WandExit = GetParticleSystem("TheGreatPeggini_WandExit");
            pParticle_TheGreatPeggini_WandLoop = GetParticleSystem("TheGreatPeggini_WandLoop");         
            pParticle_PayDayAwardsReelParticles_Banner = GetParticleSystem("PayDayAwardsReelParticles_Banner");   

            // Samples:
            for (int i = 0; i < samples_Alakazam_Crowd_Reaction.Length; i++)
            {
                // Every sample lookup in this method passes true as the second argument. Names are
                // built from i + 1, so this loop asks for Alakazam_Crowd_Reaction_1 to
                // Alakazam_Crowd_Reaction_5.
                samples_Alakazam_Crowd_Reaction[i] = GetPhantomSample("Alakazam_Crowd_Reaction_" + (i + 1), true);
            }

            for (int i = 0; i < samples_BonusTrigger_.Length; i++)
            {
                samples_BonusTrigger_[i] = GetPhantomSample("BonusTrigger_" + (i + 1), true);
            }

            for (int i = 0; i < samples_Bunnies_Child_Bunny_Enters.Length; i++)
            {
                // No underscore comes before the number here, so the names are
                // Bunnies_Child_Bunny_Enters1 to Bunnies_Child_Bunny_Enters4.
                samples_Bunnies_Child_Bunny_Enters[i] = GetPhantomSample("Bunnies_Child_Bunny_Enters" + (i + 1), true);
            }

            for (int i = 0; i < samples_GOL_ReelSpin_.Length; i++)
            {
                // The array length of 6 gives the names GOL_ReelSpin_1 to GOL_ReelSpin_6.
                samples_GOL_ReelSpin_[i] = GetPhantomSample("GOL_ReelSpin_" + (i + 1), true);
            }

            for (int i = 0; i < samples_Opportunity_Pay_.Length; i++)
            {
                samples_Opportunity_Pay_[i] = GetPhantomSample("Opportunity_Pay_" + (i+1), true);
            }

            for (int i = 0; i < samples_reel_stopa.Length; i++)
            {
                // The number sits inside the name: i = 0 asks for reel_stop1a and i = 6 for
                // reel_stop7a.
                samples_reel_stopa[i] = GetPhantomSample("reel_stop" + (i+1) + "a", true);
            }

            // Single samples are fetched by their field name without the sample_ prefix. The
            // exceptions are noted below.
            sample_Alakazam_Bangups = GetPhantomSample("Alakazam_Bangups", true);
            sample_Alakazam_Bangups_End = GetPhantomSample("Alakazam_Bangups_End", true);
            sample_Alakazam_BG_Music = GetPhantomSample("Alakazam_BG_Music", true);
            sample_Alakazam_Crowd_Clap_Appear_Disappear = GetPhantomSample("Alakazam_Crowd_Clap_Appear_Disappear", true);
            sample_Alakazam_Magic_Wand_Shake = GetPhantomSample("Alakazam_Magic_Wand_Shake", true);
            sample_Alakazam_Smoke_Appear_Disappear = GetPhantomSample("Alakazam_Smoke_Appear_Disappear", true);
            sample_anticipation2 = GetPhantomSample("anticipation2", true);
            sample_Basketball_Music_End = GetPhantomSample("Basketball_Music_End", true);
            sample_Basketball_Music_Loop = GetPhantomSample("Basketball_Music_Loop", true);
            sample_BonusTriggered = GetPhantomSample("BonusTriggered", true);
            sample_Break_Time_Whistle = GetPhantomSample("Break_Time_Whistle", true);
            sample_Bunnies_BG_Music_3 = GetPhantomSample("Bunnies_BG_Music_3", true);
            sample_Bunnies_Bunnies_Exit = GetPhantomSample("Bunnies_Bunnies_Exit", true);
            sample_Bunnies_First_Heart_2 = GetPhantomSample("Bunnies_First_Heart_2", true);
            sample_Bunnies_Making_Bunnies = GetPhantomSample("Bunnies_Making_Bunnies", true);
            sample_Bunnies_Multiplier_2 = GetPhantomSample("Bunnies_Multiplier_2", true);
            sample_Bunnies_Parent_Bunny_Enters = GetPhantomSample("Bunnies_Parent_Bunny_Enters", true);
            sample_Bunnies_Peg_Enters = GetPhantomSample("Bunnies_Peg_Enters", true);
            sample_Bunnies_Peg_Faints = GetPhantomSample("Bunnies_Peg_Faints", true);
            sample_Bunnies_Peg_Question_Mark = GetPhantomSample("Bunnies_Peg_Question_Mark", true);
            sample_car_brake = GetPhantomSample("car_brake", true);
            sample_car_pull_away = GetPhantomSample("car_pull_away", true);
            sample_career_day_bangup = GetPhantomSample("career_day_bangup", true);
            sample_career_day_bangup_end_C = GetPhantomSample("career_day_bangup_end_C", true);
            sample_career_day_bg_music = GetPhantomSample("career_day_bg_music", true);
            sample_career_day_bg_music_end = GetPhantomSample("career_day_bg_music_end", true);
            sample_career_day_bonus_level_bangups = GetPhantomSample("career_day_bonus_level_bangups", true);
            sample_career_day_bonus_level_snare = GetPhantomSample("career_day_bonus_level_snare", true);
            sample_career_day_bonus_level_snare_end = GetPhantomSample("career_day_bonus_level_snare_end", true);
            sample_career_day_first_pick = GetPhantomSample("career_day_first_pick", true);
            sample_career_day_second_pick = GetPhantomSample("career_day_second_pick", true);
            sample_career_day_second_pick_special_C = GetPhantomSample("career_day_second_pick_special_C", true);
            sample_career_day_third_pick_C = GetPhantomSample("career_day_third_pick_C", true);
            sample_Credit_Exit = GetPhantomSample("Credit_Exit", true);
            sample_Credit_Flip = GetPhantomSample("Credit_Flip", true);
            sample_Crowd = GetPhantomSample("Crowd", true);
            sample_Dribble = GetPhantomSample("Dribble", true);
            // Both entrance fields load "Entrance" through two separate calls.
            sample_Entrance_Hoop = GetPhantomSample("Entrance", true);
            sample_Entrance_Player = GetPhantomSample("Entrance", true);
            sample_GOI_GameIntro = GetPhantomSample("GOI_GameIntro", true);
            sample_GOL_Basegame_Bangups_End_C = GetPhantomSample("GOL_Basegame_Bangups_End_C", true);
            sample_GOL_Basegame_Bangups_Loop = GetPhantomSample("GOL_Basegame_Bangups_Loop", true);
            sample_GOL_Big_Win = GetPhantomSample("GOL_Big_Win", true);
            sample_GOL_Bonus_Bangups = GetPhantomSample("GOL_Bonus_Bangups", true);
            sample_GOL_Bonus_Music = GetPhantomSample("GOL_Bonus_Music", true);
            sample_GOL_Top_Box_Horn = GetPhantomSample("GOL_Top_Box_Horn", true);
            sample_Move_Shoot = GetPhantomSample("Move_Shoot", true);
            sample_Opportunity_Cash_Register = GetPhantomSample("Opportunity_Cash_Register", true);
            sample_Opportunity_Landing_Hit = GetPhantomSample("Opportunity_Landing_Hit", true);
            sample_Opportunity_Letter_Ascend_1 = GetPhantomSample("Opportunity_Letter_Ascend_1", true);
            sample_Opportunity_Sparkle_Animation_2 = GetPhantomSample("Opportunity_Sparkle_Animation_2", true);
            sample_Reels5_2Basket = GetPhantomSample("Reels5_2Basket", true);
            sample_Reels5_2Miss = GetPhantomSample("Reels5_2Miss", true);
            // Literal indexes 0 to 4 fill the five-slot roll arrays, each with its own lookup of
            // the same name. They depend on the field initializers giving both arrays length 5.
            samples_Hoop_RollIn[0] = GetPhantomSample("Roll_In", true);
            samples_Hoop_RollIn[1] = GetPhantomSample("Roll_In", true);
            samples_Hoop_RollIn[2] = GetPhantomSample("Roll_In", true);
            samples_Hoop_RollIn[3] = GetPhantomSample("Roll_In", true);
            samples_Hoop_RollIn[4] = GetPhantomSample("Roll_In", true);
            samples_Hoop_RollOut[0] = GetPhantomSample("Roll_Out", true);
            samples_Hoop_RollOut[1] = GetPhantomSample("Roll_Out", true);
            samples_Hoop_RollOut[2] = GetPhantomSample("Roll_Out", true);
            samples_Hoop_RollOut[3] = GetPhantomSample("Roll_Out", true);
            samples_Hoop_RollOut[4] = GetPhantomSample("Roll_Out", true);
            sample_Shoot = GetPhantomSample("Shoot", true);
            sample_Spin = GetPhantomSample("Spin", true);
            sample_Upgrade_Ambience = GetPhantomSample("Upgrade_Ambience", true);
            sample_Upgrade_Anticipation_DrumRoll_Start = GetPhantomSample("Upgrade_Anticipation_DrumRoll_Start", true);
            sample_Upgrade_Anticipation_DrumRoll_Stop = GetPhantomSample("Upgrade_Anticipation_DrumRoll_Stop", true);
            sample_Upgrade_Anticipation_Xylophone = GetPhantomSample("Upgrade_Anticipation_Xylophone", true);
            sample_Upgrade_Flipboard = GetPhantomSample("Upgrade_Flipboard", true);
            sample_Upgrade_Peg_Disappears = GetPhantomSample("Upgrade_Peg_Disappears", true);
            sample_Upgrade_Stamp = GetPhantomSample("Upgrade_Stamp", true);
            sample_Upgrade_Stamp_Last = GetPhantomSample("Upgrade_Stamp_Last", true);
            sample_Upgrade_Ticket_Appear = GetPhantomSample("Upgrade_Ticket_Appear", true);
            sample_Wheel_Background_Music = GetPhantomSample("Wheel_Background_Music", true);
            sample_Wheel_Spin = GetPhantomSample("Wheel_Spin", true);
            sample_Career_Change_BG_Music = GetPhantomSample("Career_Change_BG_Music", true);
            // The two menu fields drop "Career_" from their sample names.
            // sample_Change_Menu_Pop_Up loads Career_Change_Menu_Pop_Up, and
            // sample_Change_Menu_Select loads Career_Change_Menu_Select.
            sample_Change_Menu_Pop_Up = GetPhantomSample("Career_Change_Menu_Pop_Up", true);
            sample_Change_Menu_Select = GetPhantomSample("Career_Change_Menu_Select", true);
        }
#endregion
    }
}
