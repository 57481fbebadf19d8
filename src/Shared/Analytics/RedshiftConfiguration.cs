/*
 * Stores the Redshift connection settings; a ScriptableObject wrapper lets them be kept as an
 * asset.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Shared.Analytics
{
    [Serializable]
    public class RedshiftConfiguration
    {
        public string RedshiftIdentityPoolId;
        public string RedshiftCognitoRegion;
        public string RedshiftKinesisRegion;
        public string RedshiftDeliveryStreamName;

        public RedshiftConfiguration(string poolID, string regionName, string streamAddress)
        {
            // The region prefixes the pool id, and the same region fills both region fields:
            // region "eu-west-1" with pool "abc" gives "eu-west-1:abc".
            RedshiftIdentityPoolId = string.Format("{0}:{1}", regionName, poolID);
            RedshiftCognitoRegion = RedshiftKinesisRegion = regionName;
            RedshiftDeliveryStreamName = streamAddress;
        }
    }

    public class RedshiftConfigurationSO:ScriptableObject
    {
       public RedshiftConfiguration RedshiftConfiguration;
    }
}
