/*
 * An asset, created from the editor menu, that lists the fields for Redshift events: fields common
 * to all events, event fields, feature fields, and specific fields held in a dictionary. Each
 * field is a string Value with a Static flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Shared.Analytics
{
    [CreateAssetMenu(fileName = "SGRedshiftEventConfiguration", menuName = "RENNOTIA/Redshift/ConfigurationFile")]
    public class SGRedshiftEventConfiguration : ScriptableObject
    {
        public List<StringEventField> commonFields;

        public List<StringEventField> commonEventFields;

        public List<StringEventField> commonFeatureFields;

        [Space]
        public StringRedshiftEventDictionary specificEventFields;
    }

    [Serializable]
    public class SpecificEventFieldsDataModel
    {
        public string callType;

        public List<StringEventField> stringKeyFields;

        public List<StringEventField> eventFields;

        public List<StringEventField> featureFields;
    }
    
    [Serializable]
    public class StringEventField
    {
        public string Value;
        public bool Static;
        
        /// <summary>
        /// Builds new element objects, so editing the copy leaves the source untouched; a null
        /// source gives an empty list.
        /// </summary>
        public static List<StringEventField> GetCopyOfList(List<StringEventField> source)
        {
            List<StringEventField> target = new List<StringEventField>();
			
            if (source != null)
            {
                for (int i = 0; i < source.Count; ++i)
                {
                    target.Add(new StringEventField {Value=source[i].Value,Static=source[i].Static});
                }
            }
			
            return target;
        }
        
        /// <summary>
        /// Two fields are equal when both Value and Static match; null or an object of another type
        /// gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            StringEventField other = obj as StringEventField;
            if (other == null)
                return false;		
            return this.Value == other.Value && this.Static == other.Static;		
        }
    }
  
}
