/*
 * Serialized list of string keys paired with sprites; nothing here keeps keys unique.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RENNOTIA.Shared.Assets;

namespace RENNOTIA.Client.F88
{
	public class ThemeMapping : SGAssetManifestScriptableObject
	{
		[Serializable]
		public class Pair
		{
			public string Key;
			public Sprite Sprite;
		}

		public List<Pair> Map;
	}
}
