/*
 * Forwards per-id commands to the games in the game, held in a dictionary supplied by the caller.
 * Update, winnings and payline clearing act on every entry, while the other calls look up one id.
 * An unknown id makes the dictionary lookup throw KeyNotFoundException. The dictionary is kept by
 * reference, so entries the caller adds later are included.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Runs a slot's games in the game, each under its id: spins, updates, draws and pays them.
    /// </summary>
    public class GameInGameManager
    {
        private readonly Dictionary<int, NewGameInGame> pDict_GameInGames;

        public GameInGameManager(Dictionary<int, NewGameInGame> gameInGames)
        {
            pDict_GameInGames = gameInGames;
        }

        /// <summary>
        /// Shows and activates (or hides) a game in the game; activation waits until the given time (ms).
        /// </summary>
        public void ActivateGIG(bool bActivate, int iGigID, float fTime)
        {
            NewGameInGame gig = pDict_GameInGames[iGigID];
            if (bActivate)
            {
                // Activation is only queued for the given time, but deactivation happens at once
                // by disabling the reel set and fading out.
                gig.QueueActivation(fTime);
            }
            else
            {
                gig.ReelSetForGameInGame.SetIsActive(false);
                gig.FadeGameInGame(false);
            }
        }

        public void RepositionGIGAroundCenter(int iGigID, PhantomPoint center)
        {
            pDict_GameInGames[iGigID].RepositionWithCenter(center);
        }

        public void SpinSpecificGameInGame(int iGigID)
        {
            NewGameInGame gig = pDict_GameInGames[iGigID];
            // Every game in the game is spun with the same argument of 1000.
            gig.Spin(1000f);
        }

        public void Update()
        {
            foreach (NewGameInGame gig in pDict_GameInGames.Values)
            {
                // Every game in the game is updated, whether or not it is active.
                gig.UpdateReelSetOwnedByGameInGame();
            }
        }

        public void DrawSpecificGameInGame(int iGigID)
        {
            pDict_GameInGames[iGigID].RenderReelSetOwnedByGameInGame();
        }

        /// <summary>
        /// The symbols of a game in the game, by reel then row.
        /// </summary>
        public HydraSymbol[][] GetSymbolsFromSpecificGameInGame(int iGigID)
        {
            HydraReelSet reelSet = pDict_GameInGames[iGigID].ReelSetForGameInGame;
            // Jagged array: each reel gets its own row count, so reels may differ in length.
            HydraSymbol[][] symbols = new HydraSymbol[reelSet.GetNumberOfReels()][];
            for (int iReel = 0; iReel < symbols.Length; iReel++)
            {
                symbols[iReel] = new HydraSymbol[reelSet.GetNumberOfVisibleRowsForReel(iReel)];
                for (int iRow = 0; iRow < symbols[iReel].Length; iRow++)
                {
                    symbols[iReel][iRow] = reelSet.GetHydraSymbolImage(iReel, iRow);
                }
            }
            return symbols;
        }

        public long GetWinningsFromSpecificGameInGame(int iGigID)
        {
            // Calls CalculateAndGetWinnings on each request, so the winnings are worked out again
            // every time.
            return pDict_GameInGames[iGigID].CalculateAndGetWinnings();
        }

        public long GetWinningsFromAllGameInGames()
        {
            // The sum is kept in a long; for example, two games paying 150 and 40 give 190.
            long lTotal = 0;
            foreach (NewGameInGame gig in pDict_GameInGames.Values)
            {
                lTotal += gig.CalculateAndGetWinnings();
            }
            return lTotal;
        }

        public void ClearPaylinesOnAllGameInGames()
        {
            foreach (NewGameInGame gig in pDict_GameInGames.Values)
            {
                gig.ClearWinningLines();
            }
        }
    }
}
