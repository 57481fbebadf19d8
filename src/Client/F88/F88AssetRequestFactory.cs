/*
 * Builds asset load requests whose asset names are adjusted by an ordered list of conditional
 * suffixes. Each name passes through AddExtensions, which appends a modifier's extension only when
 * its condition holds and the client manifest contains the extended name. The result then becomes
 * an item in an SGAssetServiceLoadRequest.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
using System.Text;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88
{
	public class F88AssetRequestFactory
	{
		readonly List<AssetNameModifier> _modifierList;

		private IF88Client Client { get; set; }

		public SGAssetServiceLoadRequest CreateLoadRequest(string assetName, int instantiateCount = 1, bool autoRelease = false, UnityAction<GameObject, int> callback = null)
		{
			var request = ScriptableObject.CreateInstance<SGAssetServiceLoadRequest>();
			AddItemToRequest(request, assetName, instantiateCount, autoRelease, callback);
			return request;
		}

		public void AddItemToRequest(SGAssetServiceLoadRequest request, string assetName, int instantiateCount = 1, bool autoRelease = false, UnityAction<GameObject, int> callback = null)
		{
			string assetWithModifiers = AddExtensions(assetName);
			request.Add(new SGAssetServiceLoadRequest.Item(assetWithModifiers, true, instantiateCount, autoRelease, callback));
		}

		public string AddExtensions(string basicAssetName)
		{
			var stringBuilder = new StringBuilder(basicAssetName);
			foreach (AssetNameModifier item in _modifierList)
			{
				// The check uses the name built so far, so suffixes stack in list order: with "_a"
				// then "_b", "icon" becomes "icon_a_b" only if "icon_a" and "icon_a_b" both exist.
				var addExtension = item.Condition() && Client.Assets.Manifest.HasClientAsset(stringBuilder + item.Extension);
				if (addExtension)
				{
					stringBuilder.Append(item.Extension);
				}
			}
			return stringBuilder.ToString();
		}

		public F88AssetRequestFactory(IF88Client client, List<AssetNameModifier> assetNameModefiers)
		{
			Client = client;
			_modifierList = assetNameModefiers;
		}

		public struct AssetNameModifier
		{
			public readonly string Extension;

			public readonly Func<bool> Condition;

			public AssetNameModifier(string extension, Func<bool> conditionFunction)
			{
				this.Extension = extension;
				this.Condition = conditionFunction;
			}
		}
	}
}
