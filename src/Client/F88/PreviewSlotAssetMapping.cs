/*
 * Asset manifest entry holding a preview slot's popup, icon, episode and loading-screen sprites,
 * plus its left and right promo texts.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
	public class PreviewSlotAssetMapping : SGAssetManifestScriptableObject
	{	        
        public Sprite PopupImage;
        //---
        public Sprite IconImage;
        //---
        public Sprite EpisodeImage;
        public Sprite EpisodeIcon;
        public Sprite LoadingScreenImage;
		//---
		public string LeftPromoText;
		public string RightPromoText;
	}
}
