/*
 * Pairs a player with a social type; only the constructor or subclasses set the player, but
 * SocialType stays publicly writable.
 */
namespace RENNOTIA.Client.F88
{
    public class F88SocialUpdateEvent
    {
        public IF88BasePlayer SocialPlayerInfoData { get; protected set; }
        public F88FacebookService.SocialTypeEnum SocialType;
        
        public F88SocialUpdateEvent(IF88BasePlayer data, F88FacebookService.SocialTypeEnum socialType)
        {
            this.SocialPlayerInfoData = data;
            this.SocialType = socialType;
        }
    }
}
