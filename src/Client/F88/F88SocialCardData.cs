/*
 * Holds one lobby social card's id, type and optional player, copying the player's Facebook id,
 * first name and profile image at construction. A view controller sets OnClaimAction later, and
 * SafeInvokeClaim passes a claimed amount on to it.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{
    /// <summary>
    /// The data to populate the cards when displayed on the LOBBY SCREEN
    /// </summary>
    public class F88SocialCardData
    {
        public string CardID;
        public F88SocialCardType Type;
        public F88BasePlayer Player;
        public string PlayerID;
        public string PlayerName;
        public Texture PlayerImage;
        public UnityAction<long> OnClaimAction;

        public F88SocialCardData(string cardID, F88SocialCardType type, F88BasePlayer player = null)
        {
            CardID = cardID;
            Type = type;
            Player = player;
            // Without a player, PlayerID, PlayerName and PlayerImage stay null.
            if (Player != null)
            {
                PlayerID = Player.FacebookId;
                PlayerName = Player.FirstName;
                PlayerImage = Player.ProfileImage;
            }
        }

        public void SafeInvokeClaim(long amount)
        {
            // A card with no hook bound, such as one just unbound by Reset, ignores the claim.
            if(OnClaimAction != null)
            {
                OnClaimAction.Invoke(amount);
            }
        }
    }
}
