/*
 * Player record contract extending the base player and ISGRecord. It covers lifetime spin and
 * purchase totals, max level, last game and lobby IDs, login method, registration source,
 * analytics attributes, profile image data, a new-player flag, and level, progress and XP as
 * property-changed event objects.
 */
using SimpleJSON;
using RENNOTIA.Foundation;
using Facebook.Unity;
using SGS.Tools;

namespace RENNOTIA.Client.F88
{
    public interface IF88Player : IF88BasePlayer, ISGRecord
    {
        uint MaxLevel { get; } 
        long TotalLifetimeSpins { get; }
        int LastGameId { get; }
		int LastLobbyId { get; }
        uint TotalPurchaseCount { get; }
        LoginMethod LoginMethod { get; }
        RegistrationSource RegistrationSource { get; }
        F88PlayerAnalyticsUserAttributes UserAttributes { get; }
        F88FacebookData.FBProfileImageData Me { get; set;}
        SGUIntPropertyChangedEvent Level { get; }
        SGFloatPropertyChangedEvent LevelProgress { get; } 
        SGLongPropertyChangedEvent Xp { get; }
        SGLongPropertyChangedEvent NextLevelXp { get; }
        bool IsNew { get;}
    }   
}
