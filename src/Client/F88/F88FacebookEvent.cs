/*
 * Message types for the Facebook flow. Four are empty ScriptableObjects that signal by type alone.
 * Two are plain classes that carry the social zone type, and the success message can also carry a
 * list of ids.
 */
using UnityEngine;
using Facebook.Unity;
using RENNOTIA.Client;




namespace RENNOTIA.Client.F88
{
    public class F88FacebookMergeEvent : ScriptableObject
    {
    }

    public class F88FacebookSignInEvent : ScriptableObject
    {
    }    

    public class F88FacebookCancelSignInEvent : ScriptableObject
    {
    }

    public class F88FacebookPermissionsAllowed : ScriptableObject
    {
    }

    public class F88FacebookOnFailEvent
    {
        public F88FacebookService.SocialTypeEnum SocialZoneType;
        public F88FacebookOnFailEvent(F88FacebookService.SocialTypeEnum socialZoneType)
        {
            SocialZoneType = socialZoneType;
        }
    }

    public class F88FacebookOnSuccessEvent
    {
        public F88FacebookService.SocialTypeEnum SocialZoneType;
        public string[] IdList;
        /// <summary>
        /// idList defaults to null, so a success event built without ids has a null IdList, not an
        /// empty array.
        /// </summary>
        public F88FacebookOnSuccessEvent(F88FacebookService.SocialTypeEnum socialZoneType, string[] idList=null)
        {
            IdList = idList;
            SocialZoneType = socialZoneType;
        }
    }
}
