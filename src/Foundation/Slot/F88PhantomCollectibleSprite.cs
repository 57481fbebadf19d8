using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A F88 specific sprite that can be drawn my the PhantomRenderer.
	/// This only needs to be existing in a symbols list.  
	/// In the editor each symbol can have its own copy.
	/// 
	/// The editor version of this class should not be pickled.
	/// </summary>
	public class F88PhantomCollectibleSprite : MonoBehaviour, ISlotRenderable {
		
		[SerializeField]
		private Sprite mySprite;

		[SerializeField]
		private bool sizeRelToSymbol = false;

		[SerializeField]
		private SpriteAlignment symbolPivot;
		
		[SerializeField]
		private Vector2 symbolPivotCustom = new Vector2(0, 0);
		private static readonly Vector2[] pivotLocations;

		static F88PhantomCollectibleSprite() {
			pivotLocations = new Vector2[] {
				new Vector2(0, 0),
				new Vector2(-.5f, -.5f),
				new Vector2(0, -.5f),
				new Vector2(.5f, -.5f),
				new Vector2(-.5f, 0),
				new Vector2(.5f, 0),
				new Vector2(-.5f, .5f),
				new Vector2(0, .5f),
				new Vector2(.5f, .5f)
			};
		}

		[HideInInspector]
		public SymbolInfo symbolInfo;

		private PhantomTexture phantomDrawable;
		private Vector2 spritePivot;

		private Vector3 lastWorldPos;
		private Vector3 lastScale;

		/// <summary>
		/// Requires mySprite to be assigned. The sprite size is converted to world units and then
		/// to a fraction of the default screen size.
		/// </summary>
		private void Awake() 
		{
			//Grab the texture into a somewhat normalized screen dimook
			var textureSize = new Vector2(mySprite.textureRect.width, mySprite.textureRect.height);
			textureSize /= mySprite.pixelsPerUnit;

			var screenSize = DrawUtils.GetGameRenderer().DefaultScreenSize;
			var normalizedSpriteSize = new Vector2(textureSize.x / screenSize.x, textureSize.y / screenSize.y);

			//Since the texture rectangle is relative to the bottom left, the cropping is weird
			var rect = mySprite.textureRect;
			var texWidth = mySprite.texture.width;
			var texHeight = mySprite.texture.height;
			// Unity texture rects start at the bottom left, while PhantomRect crops from the top.
			// For a texture of height 100 with a rect at y = 10 and height 20, the crop starts at
			// y = 70.
			var rectY = texHeight - (rect.y + rect.height);

			var normalizeCrop = new PhantomRect(rect.x / texWidth, rectY / texHeight, rect.width / texWidth, rect.height / texHeight);

			phantomDrawable = new PhantomTexture(mySprite.texture, normalizeCrop, 0, 0, normalizedSpriteSize.x, normalizedSpriteSize.y);
			// The pivot is expressed as the bounds center divided by the extents, roughly in the
			// range -1 to 1. X is negated to match the renderer's convention.
			spritePivot = (Vector2) mySprite.bounds.center;
			spritePivot.x /= mySprite.bounds.extents.x;
			spritePivot.y /= mySprite.bounds.extents.y;
			spritePivot.x *= -1;
		}

		public void OnReelStateChanged(ReelStates iReelState) {}

		#region ISlotRenderable
		public Vector3 GetLastDrawnScreenPosition()
		{
			return DrawUtils.GetGameRenderer().WorldToScreenPoint(lastWorldPos);
		}

		public void Draw(float xMid, float yMid, RenderTransform renderTrans)
		{
			renderTrans.color = phantomDrawable.color;
			renderTrans.usePivot = true;
			renderTrans.pivot.x = spritePivot.x;
			renderTrans.pivot.y = spritePivot.y;

			// The offsets are in symbol units, scaled by the render scale and the symbol size. For
			// example, 0.5 × width places the sprite on the symbol's right edge.
			var xOffset = symbolPivotCustom.x * renderTrans.xScale * renderTrans.globalScale * symbolInfo.width;
			var yOffset = symbolPivotCustom.y * renderTrans.yScale * renderTrans.globalScale * symbolInfo.height;

			// The offsets use the scale from before this multiplication, so sizing relative to the
			// symbol does not enlarge them.
			if (sizeRelToSymbol) 
			{
				renderTrans.globalScale *= symbolInfo.height;
			}

			phantomDrawable.DrawMid(xMid + xOffset, yMid + yOffset, renderTrans);

			//Update our world position
			var drawnPosition = new Vector2(xMid + xOffset, yMid + yOffset);
			// The drawn position and scale are cached for GetLastDrawnScreenPosition and
			// GetPreviousScale.
			phantomDrawable.GetWorldPositionAndScaleInCurrentDrawRegion(drawnPosition, renderTrans, ref lastWorldPos, ref lastScale);
		}

		public Vector3 GetPreviousScale()
		{
			return lastScale;
		}
		#endregion

		#region Offset Alignment

		private void OnValidate() {
			if (symbolPivot != SpriteAlignment.Custom) 
			{
				// The table index follows the SpriteAlignment enum order, so reordering
				// pivotLocations changes the presets. A Custom setting keeps the value entered by
				// hand.
				symbolPivotCustom = pivotLocations[(int) symbolPivot];
			}
		}

		#endregion

	}
}
