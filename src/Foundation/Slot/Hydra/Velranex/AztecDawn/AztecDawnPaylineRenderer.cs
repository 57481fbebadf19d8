using System.Collections.Generic;
using System;
using RENNOTIA.Phantom;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AztecDawn
{
/// <summary>
/// Draws winning paylines in three layers (before symbols, with symbols, after symbols). Every
/// per-cell array is indexed by the cell's position in the winning symbol list.
/// </summary>
internal class AztecDawnPaylineRenderer : HydraPaylineRendererHD
{
#region LAYER TYPE CONST
	// When indicing into the payline sprite arrays, use these layer constants
	public const int PRE_RENDER = 0;
	public const int RENDER = 1;
	public const int POST_RENDER = 2;
	public const int RENDER_LAYERS  = 3;
#endregion

#region VARS
	// Payline sprites. We have a list of sprite arrays. The list is indiced by the render type.
	// Each one of the payline sprite arrays is a parallel array to the _paySymbols_Winning
	// array
	private List<PhantomSprite[]>[] _sprites_Payline;
	// The winning symbols in the payline
	private PhantomArrayList<HydraSymbol> _symbols_Winning;
	// The payline animations that we are using
	private Dictionary<int, AnimatingAEComposition[]> _aeComps_Payline; 
	// The amount of time for the payline cycle
	private float fCycleInterval = 250.0F;
	// The amount of payline effects to create
	private int _iPaylineLength;
	// Optimization so that we don't call new for each cell
	private RenderTransform _renderTransform_Current;
	// Optimization so that we don't call new for each paylien
	private RenderTransform _renderTransform_TransformForUpdate;
#endregion

#region INIT
	public AztecDawnPaylineRenderer(AnimatingAEComposition[] aeComp_Animations, int iPaylineLength) : base(null, null)
	{
		_symbols_Winning = null;
		// Finalize the paylines we are using.
		SetPaylineLength(iPaylineLength);
		// Create a new render transform that will handle the rendering
		_renderTransform_Current = new RenderTransform();

		// Initialize the list of payline sprite arrays.
		_sprites_Payline = new List<PhantomSprite[]>[RENDER_LAYERS];
		for(int i = 0; i < _sprites_Payline.Length; i ++)
		{
			_sprites_Payline[i] = new List<PhantomSprite[]>();
		}

		// Load all of the payline animations and set the cycle interval
		_aeComps_Payline = new Dictionary<int, AnimatingAEComposition[]>();
		if(aeComp_Animations != null)
		{
			for(int i = 0; i < aeComp_Animations.Length; i ++)
			{
				if(aeComp_Animations[i] != null)
				{
					// The cycle interval is at least 250 and at least twice the longest symbol
					// animation; for example, a 400 duration gives a cycle of 800.
					fCycleInterval = Math.Max(fCycleInterval, aeComp_Animations[i].GetAnimationDuration(-1,-1,-1) * 2);

					// Add the comp for this symbol if it doesn't exist and add the corresponding animating ae composition
					_aeComps_Payline.Add(i, new AnimatingAEComposition[iPaylineLength]);
					for(int j = 0; j < iPaylineLength; j++) {
						_aeComps_Payline[i][j] = aeComp_Animations[i].Clone();
					}
				}
			}
		}
	}
#endregion

#region RENDERING
	// Set the render transform to a copy
	public void SetRenderTransform(RenderTransform renderTransform)
	{
		renderTransform.CopyTo(_renderTransform_Current);
		// Alpha is forced to 1 so the payline sprites stay fully opaque whatever the caller's fade
		// level is.
		_renderTransform_Current.color.a = 1.0F;
		UpdateRenderTransform();
	}
#endregion
	
#region PAYLINES
	// The length of the payline
	public void SetPaylineLength(int iLength)
	{
		_iPaylineLength = iLength;
	}

	// Create a new payline sprite layer. For most games, the effectively
	// the payline will be only a single sprite layer. We need layering control 
	// to accomplish some visual effects.
	public void AddRenderLayerSprite(PhantomSprite sprite_ToAdd, int iRenderLayer)
	{
		// Uses the current payline length, so SetPaylineLength must run before the sprites are
		// added; there must be at least as many cells as there are winning symbols.
		PhantomSprite[] sprite_NewArray = new PhantomSprite[_iPaylineLength];
		for(int i = 0; i < _iPaylineLength; i ++)
		{
			// Make sure that each one gets a new clone added
			sprite_NewArray[i] = sprite_ToAdd.Clone();
		}

		// Add the list of payline sprites
		_sprites_Payline[iRenderLayer].Add(sprite_NewArray);
	}
	
	// Get the total amount of time for the payline cycle
	public virtual float GetPaylineCycleInterval()
	{
		return fCycleInterval;
	}

	// Reset only resets what the payline renderer cares about.
	public override void Reset()
	{
		base.Reset();
		// Reset the rendering of the payline
		if(_symbols_Winning != null)
		{
			int i, j, k;
			AnimatingAEComposition[] aeComp = null;
			// Stop the payline for the specific symbol we have if we started it.
			for(k = 0; k < _symbols_Winning.Count; k ++)
			{
				if(_aeComps_Payline.TryGetValue(_symbols_Winning[k].GetIndex(), out aeComp) ) {
					// The composition and the symbol are paired by list position k, just as they
					// were when the animation started.
					if(aeComp[k].IsAnimating()) {
						aeComp[k].StopAnimating();
					}
					// Fade back on the symbol if we hid it.
					_symbols_Winning[k].SetVisibility(true);
				}
			}

			// Stop all other payline animations.
			for(i = 0; i < _sprites_Payline.Length; i ++)
			{
				for(j = 0; j < _sprites_Payline[i].Count; j ++)
				{
					for(k = 0; k < _sprites_Payline[i][j].Length; k ++)
					{
						_sprites_Payline[i][j][k].StopAnimation();
					}
				}
			}
			// Clearing the list marks the payline as inactive; Update and the render methods check
			// for this null.
			_symbols_Winning = null;
		}
	}
	
	// Create the payline composition
	public override void CreatePayline(WinningLineInfo payline)
	{
		base.CreatePayline(payline);
		// Set the winning symbol list that we have
		_symbols_Winning = payline.GetPayingSymbolsInPayline();
		// Start the animation for the payline 
		StartPaylineAnimations();
	}

	// Update the payline state
	public override void Update()
	{
		base.Update();
		// Check the null variable to see if the payline is inactive, and if it is, don't update
		if(_symbols_Winning == null) {
			return;
		}

		// Update all of the payline animations that we have.
		AnimatingAEComposition[] aeComp = null;
		for(int i = 0; i < _symbols_Winning.Count; i ++) {
			if(_aeComps_Payline.TryGetValue(_symbols_Winning[i].GetIndex(), out aeComp)) {
				aeComp[i].Update();
			}
		}
		// Update the payline animations
		UpdatePaylineLayers();

	}
#endregion

#region PRIVATE PAYLINE HELPERS
	// Start the payline animations
	private void StartPaylineAnimations()
	{
		int j, i, k;
		PhantomSprite sprite_PaylineAnimation = null;
		AnimatingAEComposition[] aeComp = null;	
		for(i = 0; i < _symbols_Winning.Count; i ++) {
			// Symbols that have a payline composition and are visible are hidden, and the
			// composition plays in their place. Invisible symbols and those without a composition
			// get the layered sprite effect instead.
			if(_aeComps_Payline.TryGetValue(_symbols_Winning[i].GetIndex(), out aeComp) && _symbols_Winning[i].GetRenderTransform().color.a > 0.0F) {
				if(!aeComp[i].IsAnimating()) {
					_symbols_Winning[i].SetVisibility(false);
					aeComp[i].StartAnimating();
				}
			} else {
				// Otherwise, set up the animations for all of tht payline layers
				for(k = 0; k < RENDER_LAYERS; k++)
				{
					for(j = 0; j < _sprites_Payline[k].Count; j ++)
					{
						sprite_PaylineAnimation = _sprites_Payline[k][j][i];
						sprite_PaylineAnimation.SetMidPosition(_symbols_Winning[i].GetMidPosition());
						// Stopping before starting makes the animation restart from its first
						// frame even if it was already running.
						sprite_PaylineAnimation.StopAnimation();
						sprite_PaylineAnimation.StartAnimation();
					}
				}
			}
		}
	}

	// If we have a new render transform, update it here
	private void UpdateRenderTransform()
	{
		{
			int j;
				for(int k = 0; k < RENDER_LAYERS; k++)
				{
					for(j = 0; j < _sprites_Payline[k].Count; j ++)
					{
						for(int i = 0; i < _iPaylineLength; i ++)
						{
							_sprites_Payline[k][j][i].SetRenderTransform(_renderTransform_Current);
						}
					}
				}
		}
	}

	// Update the payline layers
	private void UpdatePaylineLayers()
	{
		if(_symbols_Winning == null) {
			return;
		}
		
		{
		int j, i;
			for(int k = 0; k < RENDER_LAYERS; k++)
			{
				for(j = 0; j < _sprites_Payline[k].Count; j ++)
				{
					for(i = 0; i < _symbols_Winning.Count; i ++)
					{
						_sprites_Payline[k][j][i].Update();
					}
				}
			}
		}
	}

	//Render the payline
	private void RenderPaylineLayer(int iRenderLayer)
	{
		// If we dont draw anything in this layer, dont draw entire list
		if(_sprites_Payline[iRenderLayer].Count <= 0 || _symbols_Winning == null) {
			return;
		}

		for(int j = 0; j < _sprites_Payline[iRenderLayer].Count; j ++)
		{
			for(int i = 0; i < _symbols_Winning.Count; i ++)
			{
				_sprites_Payline[iRenderLayer][j][i].Draw();
			}
		}
	}
#endregion

#region DRAWING
	public override void RenderPreSymbolsLayer()
	{
		base.RenderPreSymbolsLayer();
		
		RenderPaylineLayer(PRE_RENDER);
	}

	public void Render()
	{
		base.Draw();
		if(_symbols_Winning == null) {
			return;
		}
		AnimatingAEComposition[] aeComp = null;
		for(int i = 0; i < _symbols_Winning.Count; i ++) {
			if(_aeComps_Payline.TryGetValue(_symbols_Winning[i].GetIndex(), out aeComp)) {
				// Each composition is drawn with its symbol's transform, so it follows that
				// symbol's position and fade.
				_renderTransform_TransformForUpdate = _symbols_Winning[i].GetRenderTransform();
				aeComp[i].Draw(
					_symbols_Winning[i].GetMidPosition().x, 
					_symbols_Winning[i].GetMidPosition().y, 
					_renderTransform_TransformForUpdate
				);
			}
		}
		RenderPaylineLayer(RENDER);
	}
	
	public virtual void RenderPostSymbolsLayers()
	{
		RenderPaylineLayer(POST_RENDER);
	}
#endregion
}
}
