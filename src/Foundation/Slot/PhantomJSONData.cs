using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation
{
    /// <summary>
    /// The sprite frames of an asset bundle's texture atlases, found by name: a frame named
    /// "root_0012" is frame 12 of "root"; each frame is also found by its whole name (frame -1).
    /// Plain textures count as one frame each.
    /// </summary>
    public class PhantomJSONData : JsonObjectFrameModel
    {
        private readonly PhantomAssetBundle pBundle;
        private readonly Dictionary<string, Dictionary<int, TexturePackerSpriteFrameJSONModel>> pDict_Frames =
            new Dictionary<string, Dictionary<int, TexturePackerSpriteFrameJSONModel>>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> pSet_Textures = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public PhantomJSONData(PhantomAssetBundle bundle)
        {
            pBundle = bundle;
        }

        public void Load(TexturePackerJSONModel model)
        {
            foreach (var frame in model.frames)
            {
                string sName = frame.GetName();
                Add(sName, -1, frame);
                string sRoot;
                int iFrame;
                if (TexturePackerSpriteFrameJSONModel.GetRootNameAndFrameNumber(sName, out sRoot, out iFrame))
                {
                    Add(sRoot, iFrame, frame);
                }
            }
        }

        public void Load(Texture2D texture)
        {
            if (texture != null)
            {
                pSet_Textures.Add(texture.name);
            }
        }

        public override bool ContainsFramesNamed(string sName)
        {
            return pDict_Frames.ContainsKey(sName) || pSet_Textures.Contains(sName);
        }

        /// <summary>
        /// All frames of the given root name, by frame number.
        /// </summary>
        public bool TryGetFramesNamed(string sName, out Dictionary<int, TexturePackerSpriteFrameJSONModel> frames)
        {
            return pDict_Frames.TryGetValue(sName, out frames);
        }

        /// <summary>
        /// The frame with the given name and number (-1: the name is the frame's whole name); a
        /// plain texture of that name gives null. Throws when there is neither.
        /// </summary>
        public TexturePackerSpriteFrameJSONModel GetFrameNamed(string sName, int iFrameNumber = -1)
        {
            Dictionary<int, TexturePackerSpriteFrameJSONModel> frames;
            TexturePackerSpriteFrameJSONModel frame;
            if (pDict_Frames.TryGetValue(sName, out frames) && frames.TryGetValue(iFrameNumber, out frame))
            {
                return frame;
            }
            if (iFrameNumber == -1 && pSet_Textures.Contains(sName))
            {
                return null;
            }
            throw new KeyNotFoundException(string.Format("No frame {0} ({1}) in the JSON data of {2}", sName, iFrameNumber,
                pBundle != null ? pBundle.Filename : "no bundle"));
        }

        private void Add(string sName, int iFrame, TexturePackerSpriteFrameJSONModel frame)
        {
            Dictionary<int, TexturePackerSpriteFrameJSONModel> frames;
            if (!pDict_Frames.TryGetValue(sName, out frames))
            {
                frames = new Dictionary<int, TexturePackerSpriteFrameJSONModel>();
                pDict_Frames.Add(sName, frames);
            }
            frames[iFrame] = frame;
        }
    }
}
