using System;
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Interpreter;

namespace RENNOTIA.Foundation.Slot
{
	//***************************************************************************
	/// \class HydraSymbol
	/// \brief The HydraSymbol is the basis for a symbol in a slot game. 
	/// In addition to having a symbol index, rank, pay, and am optional animation, 
	/// the symbol has the following features:
	/// - symbols may have an overlay sprite that renders/animates on top of the
	/// specified slot symbol. Overlay Sprites may be persistent or not. If a symbol
	/// is persistent, then the overlay animation is intended to animate all the time. Traditionally,
	/// this was used for the SmashedBlocks sprite atop the Symbol10, which animated symbol 10 up and down 
	///  constantly. If a sprite animation is NOT persistent, then the overlay animation will only 
	/// animate after the primary animation of the symbol has played.
	/// - symbols may have AECompositions that are instantiated, positioned, and played in parallel with the symbol animation
	///  in order to achieve pseudo 3D animation effects.
	/// - symbols may have particles that are emitted when they are hit. Particles are defined by a pool of AssetPools that 
	/// define the various particles that are available for rendering. These AssetPools in turn are controlled by a class
	 /// derived from ISlotParticleType, which controls how particles are spawned, according to the user's chosen parameters.
	/// Alternatively, particles may be spawned in a burst and settle in a non-uniform distribution around the center of the symbol
	/// to achieve glitter effects. This mode of particle creation is called LooseParticleParameters. When a symbol has LooseParticleParameters,
	/// it has its own pool of particles that create a unique look for the symbol and all of its clones, shared across all 3 particle layers,
	/// before, during, and after the symbol.
	/// - symbols may be updated independently of when they display, allowing for interpolation of their position.
	/// 
	/// 
	/// HydraSymbols may be cloned on two levels. The first level of cloning occurs cheaply into a pool that may be recalled when 
	/// animation has completed. The second level of cloning occurs by creating a completely new symbol to mirror the original, which
	/// may get costly if animation occurs for a lot of reels for a lot of symbols. HydraSymbols that do not have outside influences on 
	/// their animations may prevent expensive cloning by negotiating for their pools to be emptied of cloned symbols when their animation
	/// is no longer needed. (See signalPoolEmpty in MultiplexSlotReel)\n
	//***************************************************************************
	public partial class HydraSymbol
	{
		/// <summary>
		/// Current implementation detail, the HydraSymbol is the owner of its SymbolAnimation
		/// </summary>
		private SymbolAnimation _symbolAnim_SymbolAnimation = new SymbolAnimation();

		/// <summary>
		/// Allows for the instatiation of HydraSymbols without the need to re-allocate proper animation.
		/// </summary>
		protected Stack<HydraSymbol> pHydraSymbolPool = new Stack<HydraSymbol>();
		/// <summary>
		/// Reference to the HydraSymbol's AnimatingComposition.
		/// </summary>
		protected AnimatingComposition pAnimation
		{
			get
			{
				return _symbolAnim_SymbolAnimation.Animation;
			}
			set
			{
				_symbolAnim_SymbolAnimation.Animation = value;
			}
		}

		/// <summary>
		/// The HydraSymbol's width
		/// </summary>
		protected float fSymbolWidth
		{
			get
			{
				return _symbolAnim_SymbolAnimation.SymbolWidth;
			}
			set
			{
				_symbolAnim_SymbolAnimation.SymbolWidth = value;
			}
		}
		/// <summary>
		/// The HydraSymbol's height
		/// </summary>
		protected float fSymbolHeight
		{
			get
			{
				return _symbolAnim_SymbolAnimation.SymbolHeight;
			}
			set
			{
				_symbolAnim_SymbolAnimation.SymbolHeight = value;
			}
		}

		/// <summary>
		/// A HydraSymbol's Mid-position, used by the AnimatingComposition for rendering.
		/// </summary>
		protected PhantomPoint midPosition
		{
			get
			{
				return _symbolAnim_SymbolAnimation.MidPosition;
			}
			set
			{
				_symbolAnim_SymbolAnimation.MidPosition = value;
			}
		}

		/// <summary>
		/// A List of PhantomSprite's that are being used to animate a HydraSymbol.
		/// </summary>
		protected PhantomArrayList<PhantomSprite> pListSprites_AECompAsSymbolAnimation
		{
			get
			{
				// Each read points the wrapper at the list currently held by the SymbolAnimation.
				// After SetSymbolAnimation swaps the data, callers get the new list, and the same
				// wrapper object is returned every time.
				_pListSprites_AECompAsSymbolAnimation.SetInternalListInstance(_symbolAnim_SymbolAnimation.AECompAsSymbolAnimation);
				return _pListSprites_AECompAsSymbolAnimation;
			}
		}
		private PhantomArrayList<PhantomSprite> _pListSprites_AECompAsSymbolAnimation = new PhantomArrayList<PhantomSprite>();

		/// <summary>
		/// A List of PhantomPoints that may be used to position and animate  HydraSymbol.
		/// </summary>
		protected PhantomArrayList<PhantomPoint> pListPoints_AECompOffsets
		{
			get
			{
				_pListPoints_AECompOffsets.SetInternalListInstance(_symbolAnim_SymbolAnimation.AECompOffsets);
				return _pListPoints_AECompOffsets;
			}
		}
		private PhantomArrayList<PhantomPoint> _pListPoints_AECompOffsets = new PhantomArrayList<PhantomPoint>();

		/// <summary>
		/// Reference to a <c>PhantomArrayList</c> of <c>PhantomSprite</c> used as overlay animations for HydraSymbol.
		/// </summary>
		protected PhantomArrayList<PhantomSprite> pList_OverlayAnimations
		{
			get
			{
				_pList_OverlayAnimations.SetInternalListInstance(_symbolAnim_SymbolAnimation.OverlayAnimations);
				return _pList_OverlayAnimations;
			}
		}
		private PhantomArrayList<PhantomSprite> _pList_OverlayAnimations = new PhantomArrayList<PhantomSprite>();

		/// <summary>
		/// Reference to a <c>PhantomArrayList</c> of <c>PhantomSprite</c> that are persistent overlay animations for HydraSymbol.
		/// </summary>
		protected PhantomArrayList<PhantomSprite> pList_PersistentOverlayAnimations
		{
			get
			{
				_pList_PersistentOverlayAnimations.SetInternalListInstance(_symbolAnim_SymbolAnimation.PersistentOverlayAnimations);
				return _pList_PersistentOverlayAnimations;
			}
		}
		private PhantomArrayList<PhantomSprite> _pList_PersistentOverlayAnimations = new PhantomArrayList<PhantomSprite>();

		/// <summary>
		/// A PhantomSprite refernce which control the HydraSymbol's RenderTransform with respect to paytable/windup reelsets/congruent repeats of symbols. 
		/// </summary>
		public PhantomSprite pSprite_Controller
		{
			get
			{
				return _symbolAnim_SymbolAnimation.Sprite_Controller;
			}
			set
			{
				_symbolAnim_SymbolAnimation.Sprite_Controller = value;
			}
		}

		/// <summary>
		/// The duraction of HydraSymbol's animation.
		/// </summary>
		protected float fAnimationDuration
		{
			get
			{
				return _symbolAnim_SymbolAnimation.AnimationDuration;
			}
			set
			{
				_symbolAnim_SymbolAnimation.AnimationDuration = value;
			}
		}

		/// <summary>
		/// Does the HydraSymbol render above or below wins and other reserved areas of the slot game.
		/// </summary>
		protected bool bRendersOnSecondLayer
		{
			get
			{
				return _symbolAnim_SymbolAnimation.RenderOnSecondLayer;
			}
			set
			{
				_symbolAnim_SymbolAnimation.RenderOnSecondLayer = value;
			}
		}

		/// <summary>
		/// Does HydraSymbol animate below the winning line layer.
		/// </summary>
		protected bool bAnimatesOnSecondLayer
		{
			get
			{
				return _symbolAnim_SymbolAnimation.AnimateOnSecondLayer;
			}
			set
			{
				_symbolAnim_SymbolAnimation.AnimateOnSecondLayer = value;
			}
		}

		/// <summary>
		/// Does the HydraSymbol animate only once per spin.
		/// </summary>
		protected bool bAnimateOnce
		{
			get
			{
				return _symbolAnim_SymbolAnimation.AnimateOnce;
			}
			set
			{
				_symbolAnim_SymbolAnimation.AnimateOnce = value;
			}
		}

		/// <summary>
		/// Has the HydraSymbol animated at least once this spin.
		/// </summary>
		protected bool bHasAnimated
		{
			get
			{
				return _symbolAnim_SymbolAnimation.HasAnimated;
			}
			set
			{
				_symbolAnim_SymbolAnimation.HasAnimated = value;
			}
		}

		/// <summary>
		/// Is the current symbol animating
		/// </summary>
		protected bool bIsAnimating
		{
			get
			{
				return _symbolAnim_SymbolAnimation.IsAnimating;
			}
			set
			{
				_symbolAnim_SymbolAnimation.IsAnimating = value;
			}
		}
		
		/// <summary>
		/// Can this symbol animate.
		/// </summary>
		protected bool bAnimationEnabled
		{
			get
			{
				return _symbolAnim_SymbolAnimation.AnimationEnabled;
			}
			set
			{
				_symbolAnim_SymbolAnimation.AnimationEnabled = value;
			}
		}

		public SlotSymbolPosition SymbolPosition
		{ 
			get
			{
				return _symbolAnim_SymbolAnimation.SlotSymbolPosition;
			}
			set
			{
				_symbolAnim_SymbolAnimation.SlotSymbolPosition = value;
			}
		}
		/// <summary>
		/// HydraSymbol index.
		/// </summary>
		protected int iSymbolIndex = -1;
		/// <summary>
		/// Is HydraSymbol a wild symbol.
		/// </summary>
		protected bool bSymbolIsWild;
		/// <summary>
		/// Does wild count as this symbol for wins.
		/// </summary>
		protected bool bWildCountsForThisSymbol = true;
		/// <summary>
		/// Can this symbol be adjusted based on paytable/reelset logic
		/// </summary>
		protected bool bSymbolUsesMultiplierWithMaxPay = true;
		/// <summary>
		/// Is this symbol a scatter symbol
		/// </summary>
		protected bool bIsScatterSymbol;
		/// <summary>
		/// If this symbol is a scatter symbol, can it be swapped while on a reel.
		/// </summary>
		protected bool bIsSymbolReplaceable = true;
		/// <summary>
		/// Can this symbol be adjusted based on reelset logic
		/// </summary>
		protected bool bSymbolIsAdjustable = true;
		/// <summary>
		/// Is this symbol a bonus symbol.
		/// </summary>
		protected bool bIsBonusSymbol;
		/// <summary>
		/// List of payouts for this symbol.
		/// </summary>
		protected int[] iSymbolPay;
		/// <summary>
		/// Length of a symbol pay table: one pay per symbol count, 1 to 5 of a kind.
		/// </summary>
		public const int NUM_SYMBOL_PAY_ARRAY_SPOTS = 5;
		/// <summary>
		/// List wild specific payouts for this symbol.
		/// </summary>
		protected int[] iWildOnlySymbolPay;
		/// <summary>
		/// List any symbol payouts  for this symbol.
		/// </summary>
		protected int[] iAnySymbolPay;
		/// <summary>
		/// List of symbols that count as this symbol.
		/// </summary>
		protected PhantomArrayList<int> pListAnyPaySymbols = new PhantomArrayList<int>();
		/// <summary>
		/// List of symbols that count as pieces of this symbol.
		/// </summary>
		protected PhantomArrayList<int> pList_TallSymbolPieces = new PhantomArrayList<int>();
		/// <summary>
		/// HydraSymbol multiplier for any payout.
		/// </summary>
		protected int iPaylineMultiplier = 1;
		/// <summary>
		/// Do payline multipliers stack.
		/// </summary>
		protected bool bPaylineMultiplierCumulative = true;
		/// <summary>
		/// Is the payline multipler an addition or multiplication.
		/// </summary>
		protected bool bMultiplierIsMultiplicative = true;
		/// <summary>
		/// HydraSymbol multiplier that exclusively applies to wild symbols.
		/// </summary>
		protected int iWildOnlyMultiplier = 1;
		/// <summary>
		/// Should HydraSymbol multiplier for wilds stack with other multipliers.
		/// </summary>
		protected bool bWildOnlyMultiplierIsCumulative = true;
		/// <summary>
		/// Does a scatter symbol need to be adjacent.
		/// </summary>
		protected bool bScattersMustBeAdjacent;
		/// <summary>
		/// if scatter, only allow one type of symbol per reel to count.
		/// </summary>
		protected bool bOneScatterPerReel;
		/// <summary>
		/// The HydraSymbol's rank used for the maxpay symbol logic.
		/// </summary>
		protected int iSymbolRank = -1;
		/// <summary>
		/// The HydraSymbol's any pay rank used for any pay rank logic.
		/// </summary>
		protected int iAnyPaySymbolRank = -1;
		/// <summary>
		/// The winning symbol sound, should be played when symbol makes a win, system may choose to play an override sound to control sample overlap.
		/// </summary>
		protected PhantomSample pSample_WinningSymbol;
		/// <summary>
		/// Does the HydraSymbol's fade level get set by the reelset when rendering.
		/// </summary>
		protected bool bReelSetAlsoControlsFadeLevel;
		/// <summary>
		/// Particles on this layer render before the symbol.
		/// </summary>
		public const int PARTICLE_LAYER_PRE_SYMBOL = 0;
		/// <summary>
		/// Directions around a symbol: the corners first, then the sides (the payline highlighter's order).
		/// </summary>
		public const int DIRECTION_TOP_LEFT = HydraPaylineRendererEnums.HL_CORNER_NW;
		public const int DIRECTION_TOP_RIGHT = HydraPaylineRendererEnums.HL_CORNER_NE;
		public const int DIRECTION_BOTTOM_RIGHT = HydraPaylineRendererEnums.HL_CORNER_SE;
		public const int DIRECTION_BOTTOM_LEFT = HydraPaylineRendererEnums.HL_CORNER_SW;
		public const int DIRECTION_TOP = HydraPaylineRendererEnums.HL_LINE_N;
		public const int DIRECTION_RIGHT = HydraPaylineRendererEnums.HL_LINE_E;
		public const int DIRECTION_BOTTOM = HydraPaylineRendererEnums.HL_LINE_S;
		public const int DIRECTION_LEFT = HydraPaylineRendererEnums.HL_LINE_W;
		/// <summary>
		/// Particles on this layer render after the symbol and before its overlays.
		/// </summary>
		public const int PARTICLE_LAYER_MID_SYMBOL = 1;
		/// <summary>
		/// Particles on this layer render after the symbol and its overlays.
		/// </summary>
		public const int PARTICLE_LAYER_AFTER_SYMBOL = 2;
		/// <summary>
		/// Asset pools dictionary for particles that are rendered on some subset of the following parameters: wins, symbols, above wins and symbols.
		/// </summary>
		private Dictionary<int, List<AssetPool>> particles_ParticlePools;
		/// <summary>
		/// ParticleSprites that have a lifetime of a single animation for HydraSymbol.
		/// </summary>
		private Dictionary<int, List<HydraSprite>> particles_ParticleSprites;
		/// <summary>
		/// Dictionary of PAnimating composotions indexed by WinningLineTypes.
		/// </summary>
		private Dictionary<WinningLineTypes, AnimatingComposition> pDict_LineTypeSymbolAnimationOverrides;

		protected bool bIsSymbolVisible = true;
		protected RenderTransform pRenderTransform = new RenderTransform();
		private HydraActionQueue pHAQ = new HydraActionQueue();
		protected bool bIsSymbolClean = true;
		/// <summary>
		/// HydraSymbol's Metrics, helps with various issues in rendering.
		/// </summary>
		protected SymbolInfo m_pSymbolInfo;
		/// <summary>
		/// The current overrideative animating composition type that is being played, used for tracking purposes.
		/// </summary>
		private WinningLineTypes currentAnimatingOverrideLineType = WinningLineTypes.NONE;

		private readonly RenderTransform transform_SlotRenderable = new RenderTransform();

		/// <summary>
		/// HydraSymbol constructor.
		/// </summary>
		/// <param name="index">Index of symbol in reelset.</param>
		/// <param name="animation">Animating composition backing for this symbol/</param>
		/// <param name="width">Width of symbol.</param>
		/// <param name="height">Height of symbol.</param>
		public HydraSymbol( int index, AnimatingComposition animation, float width, float height )
		{
			iSymbolIndex = index;
			SetAnimatingComposition ( animation );
			fSymbolWidth = width;
			fSymbolHeight = height;
			IsReplaced = false;

			// All three particle layers get an entry up front, because the particle start loop
			// indexes layers 0 to 2 directly.
			particles_ParticlePools = new Dictionary<int, List<AssetPool>>();
			particles_ParticlePools.Add( PARTICLE_LAYER_PRE_SYMBOL, new List<AssetPool>() );
			particles_ParticlePools.Add( PARTICLE_LAYER_MID_SYMBOL, new List<AssetPool>() );
			particles_ParticlePools.Add( PARTICLE_LAYER_AFTER_SYMBOL, new List<AssetPool>() );

			particles_ParticleSprites = new Dictionary<int, List<HydraSprite>>();
			particles_ParticleSprites.Add( PARTICLE_LAYER_PRE_SYMBOL, new List<HydraSprite>() );
			particles_ParticleSprites.Add( PARTICLE_LAYER_MID_SYMBOL, new List<HydraSprite>() );
			particles_ParticleSprites.Add( PARTICLE_LAYER_AFTER_SYMBOL, new List<HydraSprite>() );

			// keep lots of things in the data holder
			_symbolAnim_SymbolAnimation.LineTypeSymbolAnimationOverrides = new Dictionary<WinningLineTypes, AnimatingComposition>();
			_symbolAnim_SymbolAnimation.SymbolAnimationOverride = new PhantomSprite();

			//... but not this, this forces a peculiar relationship between
			//Data holder and art holder
			m_pSymbolInfo = SymbolInfo.CreateTemp( this.iSymbolIndex, fSymbolWidth, fSymbolHeight ) ;
		}

		public bool IsReplaced
		{
			get;
			private set;
		}

		/// <summary>
		/// Read/Write only access to the particle asset pool dictionary.
		/// </summary>
		public Dictionary<int, List<AssetPool>> ParticlePoolDictionary
		{
			get
			{
				return particles_ParticlePools;
			}
			set
			{
				particles_ParticlePools = value;
			}
		}

		protected WinningLineTypes CurrentAnimatingOverrideLineType
		{
			get
			{
				return currentAnimatingOverrideLineType;
			}
			set
			{
				currentAnimatingOverrideLineType = value;
			}
		}
		public SymbolInfo pSymbolInfo { get { return m_pSymbolInfo ; } }

		private RENNOTIA.Foundation.Slot.Interpreter.SymbolInterpreter _symbolInterpreter;
		public RENNOTIA.Foundation.Slot.Interpreter.SymbolInterpreter Interpreter 
		{
			get
			{
				// The interpreter is created lazily, keyed by the symbol index at the time of
				// first access.
				if( _symbolInterpreter == null )
				{
					_symbolInterpreter = new SymbolInterpreter( iSymbolIndex );
				}
				return _symbolInterpreter;
			}

			set
			{
				_symbolInterpreter = value;
			}
		}



		/// <summary>
		/// Interpret a game server response
		/// </summary>
		public virtual void InterpretFrames( List<Frame> frames, InterpreterSymbolData interpreterSymbolData, List<InterpreterBonusData> interpreterBonusData ) 
		{
			this.Interpreter.SetRelevantBonusData( interpreterBonusData );
			this.Interpreter.InterpretFrames( frames, interpreterSymbolData );

			// Symbol flags and size are written back only when data was given, and they are
			// written after the interpreter has run on it.
			if( interpreterSymbolData != null )
			{
				interpreterSymbolData.IsWild = SymbolIsWild();
				interpreterSymbolData.CanBeReplaced = this.bIsSymbolReplaceable;
				interpreterSymbolData.IsBonusSymbol = this.IsBonusSymbol();
				interpreterSymbolData.SetSize( GetSymbolWidth(), GetSymbolHeight() );
			}
		}


		public virtual void SetUpPostSpinResults( InterpreterSymbolData interpreterSymbolData )
		{
			if( interpreterSymbolData != null )
			{
				interpreterSymbolData.SymbolID = GetIndex();
				interpreterSymbolData.IsWild = SymbolIsWild();
				interpreterSymbolData.IsBonusSymbol = this.IsBonusSymbol();
				interpreterSymbolData.SetSize( GetSymbolWidth(), GetSymbolHeight());
			}
		}

		/// <summary>
		/// Determine whether or not the fade behaviour of this symbol should be controlled by reelset.
		/// </summary>
		/// <param name="option">If set to <c>true</c> option.</param>
		public void SetReelSetAlsoControlsFadeLevel( bool option )
		{
			bReelSetAlsoControlsFadeLevel = option;
		}
		/// <summary>
		/// Sets the basic symbol payouts 1-5.
		/// </summary>
		/// <param name="symbolPay">Symbol pay.</param>
		public void SetSymbolPay( int[] symbolPay  )
		{
			iSymbolPay = symbolPay;
		}
		/// <summary>
		/// Gets the symbol pay array, used for multipliers
		/// </summary>
		/// <returns>The symbol pay array.</returns>
		public int[] GetSymbolPayArray()
		{
			return iSymbolPay;
		}
		/// <summary>
		/// Gets the symbol pay by payline pay index.
		/// </summary>
		/// <returns>The symbol pay.</returns>
		/// <param name="count">Payline Symbol count.</param>
		public int GetSymbolPay( int count )
		{
			// Count is one-based. A count of 0 or above the array length pays 0, and so 3 symbols
			// read index 2. A negative count is not guarded, and a null array throws.
			if( count == 0 || count > iSymbolPay.Length )
				return 0;

			return iSymbolPay [ count - 1 ];
		}
		/// <summary>
		/// Sets the wild symbol pay for this symbol.
		/// </summary>
		/// <param name="symbolPay">Symbol pay.</param>
		public void SetWildOnlySymbolPay( int[] symbolPay  )
		{
			iWildOnlySymbolPay = symbolPay;
		}
		/// <summary>
		/// Gets the wild or symbol pay by payline count parameter.
		/// </summary>
		/// <returns>The wild symbol pay.</returns>
		/// <param name="count">Payline Symbol count.</param>
		public int GetWildOnlySymbolPay( int count )
		{
			// With no wild-only table set, this falls back to the normal pay table for the same
			// count.
			if( iWildOnlySymbolPay != null )
			{
				if( count == 0 || count > iWildOnlySymbolPay.Length )
					return 0;

				return iWildOnlySymbolPay [ count - 1 ];
			}
			else
				return GetSymbolPay( count );
		}
		/// <summary>
		/// Sets the any symbol pay for Paylines with this symbol.
		/// </summary>
		/// <param name="anySymbolPay">Symbol pay.</param>
		public void SetAnySymbolPay( int[] anySymbolPay )
		{
			iAnySymbolPay = anySymbolPay;
		}
		/// <summary>
		/// Gets the any symbol pay for a paylines with the given any pay count index.
		/// </summary>
		/// <returns>The any symbol pay.</returns>
		/// <param name="count">count of symbol on payline including any pay substitutions.</param>
		public int GetAnySymbolPay( int count )
		{
			// With no any-pay table set, this falls back to the normal pay table.
			if( iAnySymbolPay != null )
			{
				if( count == 0 || count > iAnySymbolPay.Length )
					return 0;

				return iAnySymbolPay [ count - 1 ];
			}
			else
				return GetSymbolPay( count );
		}
		/// <summary>
		/// Tells symbol wether or not to render above the lines or below?
		/// </summary>
		/// <param name="rendersOnSecondLayer">If set to <c>true</c> renders on second layer.</param>
		/// <param name="animatesOnSecondLayer">If set to <c>true</c> animates on second layer.</param>
		public void SetRenderBehavior ( bool rendersOnSecondLayer, bool animatesOnSecondLayer = false )
		{
			bRendersOnSecondLayer = rendersOnSecondLayer;
			bAnimatesOnSecondLayer = animatesOnSecondLayer;
		}
		/// <summary>
		/// Will cause HydraSymbol to animate on screen only once.
		/// </summary>
		public void SetToAnimateOnce()
		{
			bAnimateOnce = true;
		}
		/// <summary>
		/// Will reset the HydraSymbol to allow more animations this spin.
		/// </summary>
		public void ResetAnimateOnce()
		{
			bHasAnimated = false;
		}
		/// <summary>
		/// Sets a duration for the HydraSymbol's animation.
		/// </summary>
		/// <param name="fDuration">F duration.</param>
		public void SetAnimationDuration( float fDuration )
		{
			fAnimationDuration = fDuration;
		}
		/// <summary>
		/// Set the wild behaviour on this symbol.
		/// </summary>
		/// <param name="symbolIsWild">If set to <c>true</c> symbol is wild.</param>
		/// <param name="wildCountsAsThisSymbol">If set to <c>true</c> wild counts as this symbol.</param>
		public void SetWildBehavior( bool symbolIsWild, bool wildCountsAsThisSymbol = true )
		{
			bSymbolIsWild = symbolIsWild;
			bWildCountsForThisSymbol = wildCountsAsThisSymbol;
		}

		public void SetReplaceable( bool IsSymbolReplaceable )
		{
			bIsSymbolReplaceable = IsSymbolReplaceable;
		}
		/// <summary>
		/// Gets the symbols index.
		/// </summary>
		/// <returns>The index.</returns>
		public int GetIndex()
		{
			return iSymbolIndex;
		}
		/// <summary>
		/// Gets the current symbols animating composition.
		/// </summary>
		/// <returns>The animating composition.</returns>
		public AnimatingComposition GetAnimatingComposition()
		{
			return pAnimation;
		}

		/// <summary>
		/// Sets the animating composition for this symbol.
		/// </summary>
		/// <param name="animation">Animation.</param>
		public void SetAnimatingComposition( AnimatingComposition animation )
		{
			// A null animation leaves the current composition and duration unchanged.
			if( animation != null )
			{
				// The symbol keeps its own clone, so animating it does not advance the caller's
				// composition. The duration is held to at least 1500, so a composition that
				// reports 400 gets 1500.
				pAnimation = animation.Clone();
				fAnimationDuration = System.Math.Max ( pAnimation.GetAnimationDuration( -1,-1,-1 ), 1500.0f );
			}
		}
		/// <summary>
		/// Sets an AEComposition to accompany the symbol's animation.
		/// </summary>
		/// <param name="aeComp">Ae composition.</param>
		public virtual void SetAECompAsSymbolAnimation( AnimatingAEComposition aeComp )
		{
			SetAECompAsSymbolAnimationWithOffset( aeComp, new PhantomPoint( 0.0f, 0.0f ) );
		}
		/// <summary>
		/// Sets additional AEComposition to be played with each symbol animation.
		/// </summary>
		/// <param name="aeComp">Ae composition.</param>
		/// <param name="pPoint_Offset">PhantomPoint offset on (x,y) coordinate.</param>
		public virtual void SetAECompAsSymbolAnimationWithOffset( AnimatingAEComposition aeComp, PhantomPoint pPoint_Offset )
		{
			PhantomSprite symbolSprite_AEComp = new PhantomSprite();
			// Every AE composition is stored as a clone, so that each symbol plays its own
			// instance.
			symbolSprite_AEComp.CreateFromAnimatingAEComposition( aeComp.Clone() );
			pListSprites_AECompAsSymbolAnimation.Add( symbolSprite_AEComp );
			pListPoints_AECompOffsets.Add( pPoint_Offset );
			// Adding an AE composition can only lengthen the symbol's duration. For example, a
			// 2000 composition on a symbol with 1500 gives 2000.
			fAnimationDuration = System.Math.Max ( aeComp.GetAnimationDuration( -1,-1,-1 ), fAnimationDuration );
		}
		/// <summary>
		/// Gets a reference to the list of AE atop the symbol animation.
		/// </summary>
		/// <returns>PhantomArray list of Sprites with playing AnimatingAEComps.</returns>
		public virtual PhantomArrayList<PhantomSprite> GetAECompSymbolAnimations()
		{
			return pListSprites_AECompAsSymbolAnimation;
		}
		/// <summary>
		/// Clears the list of AE comps as symbol animations and their offsets.
		/// </summary>
		public void ClearListOfAECompsAsSymbolsAnimations ()
		{
			pListSprites_AECompAsSymbolAnimation.Clear ();
			pListPoints_AECompOffsets.Clear ();
		}
		/// <summary>
		/// Gets the symbols width.
		/// </summary>
		/// <returns>The symbol width.</returns>
		public float GetSymbolWidth()
		{
			return fSymbolWidth;
		}
		/// <summary>
		/// Gets the symbols height.
		/// </summary>
		/// <returns>The symbol height.</returns>
		public float GetSymbolHeight()
		{
			return fSymbolHeight;
		}
		/// <summary>
		/// Does this symbol render on second layer.
		/// </summary>
		/// <returns><c>true</c>, if symbol renders on second layer was done, <c>false</c> otherwise.</returns>
		public bool DoesSymbolRenderOnSecondLayer()
		{
			return bRendersOnSecondLayer;
		}
		/// <summary>
		/// Does this symbol animate on second layer.
		/// </summary>
		/// <returns><c>true</c>, if symbol animates on second layer was done, <c>false</c> otherwise.</returns>
		public bool DoesSymbolAnimateOnSecondLayer()
		{
			return bAnimatesOnSecondLayer;
		}
		/// <summary>
		/// Determines wheter or not this symbol is a wild symbol
		/// </summary>
		/// <returns><c>true</c>, is wild.</returns>
		public bool SymbolIsWild()
		{
			return bSymbolIsWild;
		}
		/// <summary>
		/// Determines wether or not wildss stand in for this symbol in a win.
		/// </summary>
		/// <returns><c>true</c>, if counts as this was wilded, <c>false</c> otherwise.</returns>
		public bool WildsCountAsThis()
		{
			return bWildCountsForThisSymbol;
		}
		/// <summary>
		/// Adds a symbol index that this symbol can also count as.
		/// </summary>
		/// <param name="symbolIndex">Symbol index.</param>
		public void AddAnyPaySymbol( int symbolIndex )
		{
			pListAnyPaySymbols.Add( symbolIndex );
		}
		/// <summary>
		/// Determines if one symbol can count as the other.
		/// </summary>
		/// <returns><c>true</c>, if counts as symbol was symbolled, <c>false</c> otherwise.</returns>
		/// <param name="symbolToCheck">Symbol to check.</param>
		public bool SymbolCountsAsSymbol( int symbolToCheck )
		{
			// The check against this symbol's own index sits inside the loop. With an empty
			// any-pay list the method returns false, even when symbolToCheck is this symbol's own
			// index.
			for ( int i = 0; i < pListAnyPaySymbols.Size(); ++i )
			{
				if ( symbolToCheck == pListAnyPaySymbols [ i ] || symbolToCheck == iSymbolIndex )
					return true;
			}

			return false;
		}
		/// <summary>
		/// Adds to tall symbol piece.
		/// </summary>
		/// <param name="symbolIndex">Symbol index.</param>
		public void AddTallSymbolPiece( int symbolIndex )
		{
			pList_TallSymbolPieces.Add( symbolIndex );
		}
		/// <summary>
		/// Determines if symbol is tall symbol.
		/// </summary>
		/// <returns><c>true</c>, if symbol is tall symbol was symboled, <c>false</c> otherwise.</returns>
		/// <param name="symbolToCheck">Symbol to check.</param>
		public bool SymbolIsTallSymbol( int symbolToCheck )
		{
			// As with the any-pay check, an empty tall-piece list returns false even for this
			// symbol's own index.
			for ( int i = 0; i < pList_TallSymbolPieces.Size(); ++i )
			{
				if ( symbolToCheck == pList_TallSymbolPieces.At( i ) || symbolToCheck == iSymbolIndex  )
					return true;
			}

			return false;
		}
		/// <summary>
		/// Determines if this symbol can have a payline with <c>HydraSymbol</c> symbol
		/// </summary>
		/// <returns><c>true</c>, if with was payed, <c>false</c> otherwise.</returns>
		/// <param name="symbol">Symbol.</param>
		public bool DoesPayWith( HydraSymbol symbol )
		{
			// The pairing is tested in both directions: tall pieces, any-pay membership and wild
			// substitution can each come from either symbol.
			int symbolIndex = symbol.GetIndex();
			if ( GetIndex() == symbolIndex || 
				SymbolIsTallSymbol ( symbolIndex ) || symbol.SymbolIsTallSymbol (GetIndex()) ||
				SymbolCountsAsSymbol ( symbolIndex ) || symbol.SymbolCountsAsSymbol( GetIndex() ) ||
				( WildsCountAsThis() && symbol.SymbolIsWild() ) || ( symbol.WildsCountAsThis() && SymbolIsWild() ) )
				return true;

			return false;
		}

		/// <summary>
		/// Sets the is scatter symbol.
		/// </summary>
		/// <param name="isScatter">Is scatter.</param>
		public void SetIsScatterSymbol( bool isScatter )
		{
			bIsScatterSymbol = isScatter;
		}
		/// <summary>
		/// Sets the is bonus symbol.
		/// </summary>
		/// <param name="isBonus">Is bonus.</param>
		public void SetIsBonusSymbol( bool isBonus )
		{
			bIsBonusSymbol = isBonus;
		}
		/// <summary>
		/// Determines if symbol is scatter symbol
		/// </summary>
		/// <returns><c>true</c>, if scatter symbol was ised, <c>false</c> otherwise.</returns>
		public bool IsScatterSymbol()
		{
			return bIsScatterSymbol;
		}
		/// <summary>
		/// Determines if symbol is bonus symbol
		/// </summary>
		/// <returns><c>true</c>, if bonus symbol was ised, <c>false</c> otherwise.</returns>
		public bool IsBonusSymbol()
		{
			return bIsBonusSymbol;
		}

		/// <summary>
		/// Tells the HydraSymbol whether or not it can be adjusted (i.e. wilded) based on reelset and  paytable logic.
		/// </summary>
		/// <param name="isAdjustable">If set to <c>true</c>, this HydraSymbol can be adjusted/wilded based on reelset and paytable logic.</param>
		public void SetIsAdjustable( bool isAdjustable )
		{
			bSymbolIsAdjustable = isAdjustable;
		}

		/// <summary>
		/// Returns whether or not this HydraSymbol can be adjusted based on reelset and paytable logic.
		/// </summary>
		public bool IsAdjustableSymbol()
		{
			return bSymbolIsAdjustable;
		}

		/// <summary>
		/// Sets up the multiplier options for wins on the payline.
		/// </summary>
		/// <param name="paylineMultiplier">Payline multiplier.</param>
		/// <param name="isCumulative">If set to <c>true</c> is cumulative.</param>
		public void SetPaylineMultiplierBehavior( int paylineMultiplier, bool isCumulative )
		{
			iPaylineMultiplier = paylineMultiplier;
			bPaylineMultiplierCumulative = isCumulative;
		}
		/// <summary>
		/// Sets additive multiplier behaviour for payline multipliers.
		/// </summary>
		public void SetMultiplierBehaviorAdditive()
		{
			bMultiplierIsMultiplicative = false;
		}
		/// <summary>
		/// Gets the payline multiplier if there is one (by default will be 1).
		/// </summary>
		/// <returns>The payline multiplier.</returns>
		public int GetPaylineMultiplier()
		{
			return iPaylineMultiplier;
		}
		/// <summary>
		/// Determines if the payline multiplier should be applied cumulatively to win with other multipliers.
		/// </summary>
		/// <returns><c>true</c> payline multiplier is cumulative.</returns>
		public bool PaylineMultiplierIsCumulative()
		{
			return bPaylineMultiplierCumulative;
		}
		/// <summary>
		/// Determines if all multipliers for this payline are multiplicative or additive. Defaults to true.
		/// </summary>
		/// <returns><c>true</c> multiplier is multiplicative.</returns>
		public bool MultiplierIsMultiplicative()
		{
			return bMultiplierIsMultiplicative;
		}
		/// <summary>
		/// Determines if the multiplier should be applied cumulatively to win with other wild only multipliers.
		/// </summary>
		/// <param name="wildOnlyMultiplier">Wild only multiplier.</param>
		/// <param name="isCumulative">If set to <c>true</c> is cumulative.</param>
		public void SetWildOnlyMultiplierBehavior( int wildOnlyMultiplier, bool isCumulative )
		{
			iWildOnlyMultiplier = wildOnlyMultiplier;
			bWildOnlyMultiplierIsCumulative = isCumulative;
		}
		/// <summary>
		/// Gets the wild only multiplier.
		/// </summary>
		/// <returns>The wild only multiplier.</returns>
		public int GetWildOnlyMultiplier()
		{
			return iWildOnlyMultiplier;
		}
		/// <summary>
		/// Determines whether or not multiple multipliers should stack for wild only wins.
		/// </summary>
		/// <returns><c>true</c>wild only multiplier is cumulative.</returns>
		public bool WildMultiplierIsCumulative()
		{
			return bWildOnlyMultiplierIsCumulative;
		}
		/// <summary>
		/// Sets the behavior for the scatter paylines.
		/// </summary>
		/// <param name="bScattersAdjacent">If set to <c>true</c> b scatters adjacent.</param>
		public void SetScattersMustBeAdjacentBehavior( bool bScattersAdjacent )
		{
			bScattersMustBeAdjacent = bScattersAdjacent;
		}
		/// <summary>
		/// Determines whether scatter payouts for this symbol must be adjacent on the reels.
		/// </summary>
		/// <returns><c>true</c>, if pay must be adjacent was scattered, <c>false</c> otherwise.</returns>
		public bool ScatterPayMustBeAdjacent()
		{
			return bScattersMustBeAdjacent;
		}
		/// <summary>
		/// Sets whether or not only one symbol per reel is counted for a scatter Win.
		/// </summary>
		/// <param name="bOnePerReel">If set to <c>true</c> one per reel.</param>
		public void SetScatterCountingBehavior( bool bOnePerReel )
		{
			bOneScatterPerReel = bOnePerReel;
		}
		/// <summary>
		/// Determines wether or not only one symbol from a given reel is counted for a scatter Win.
		/// </summary>
		/// <returns><c>true</c>, if per reel was counted, <c>false</c> otherwise.</returns>
		public bool CountOneScatterPerReel()
		{
			return bOneScatterPerReel;
		}
		/// <summary>
		/// Sets the rank for this symbol. This is used for determining which rank symbol should replace other symbols in a win.
		/// </summary>
		/// <param name="newRank">New rank.</param>
		public void SetSymbolRank( int newRank )
		{
			iSymbolRank = newRank;
		}
		/// <summary>
		/// Gets the symbol rank.
		/// </summary>
		/// <returns>The symbol rank.</returns>
		public int GetSymbolRank()
		{
			return iSymbolRank;
		}
		/// <summary>
		/// Sets the any pay rank for this symbol. This is used for determining which rank wild symbols should be replaced with when payling out.
		/// </summary>
		/// <param name="newRank">New rank.</param>
		public void SetAnyPaySymbolRank( int newRank )
		{
			iAnyPaySymbolRank = newRank;
		}
		/// <summary>
		/// Gets the any pay symbol rank.
		/// </summary>
		/// <returns>The any pay symbol rank.</returns>
		public int GetAnyPaySymbolRank()
		{
			return iAnyPaySymbolRank;
		}

		/// <summary>
		/// Sets the winning symbol sound for when this symbol makes a win.
		/// </summary>
		/// <param name="pWinningSound">P winning sound.</param>
		public void SetWinningSound( PhantomSample pWinningSound )
		{
			pSample_WinningSymbol = pWinningSound;
		}
		/// <summary>
		/// Gets the winning symbol sound.
		/// </summary>
		/// <returns>The winning symbol sound.</returns>
		public PhantomSample GetWinningSymbolSound()
		{
			return pSample_WinningSymbol;
		}
		/// <summary>
		/// Sets the mid position of the symbol.
		/// </summary>
		/// <param name="pMidPoint">P mid point.</param>
		public virtual void SetMidPosition( PhantomPoint pMidPoint )
		{
			midPosition = pMidPoint;
			SetMidPositionOnPersistentOverlaySprites();
			SetMidPositionOnOverlaySprites();
		}
		/// <summary>
		/// Gets the mid position of the symbol.
		/// </summary>
		/// <returns>The mid position.</returns>
		public PhantomPoint GetMidPosition ()
		{
			return midPosition;
		}
		/// <summary>
		/// Creates a <c>PhantomRect</c>, that is the physicl rectangle of the symbol on the screen.
		/// </summary>
		/// <returns>The physical rectangle at current position.</returns>
		public PhantomRect GetRectAtCurrentPosition ()
		{
			return PhantomUtil.CreateRectFromCenterCoord ( GetMidPosition (), GetSymbolWidth(), GetSymbolHeight() );
		}
		/// <summary>
		/// Clone this symbol  cheaply for making multiple instances of the symbol. Uses the symbol pool.
		/// </summary>
		public HydraSymbol Clone( bool getFreshClone = false )
		{
			// A pooled instance is used only if one is available and a fresh clone was not
			// requested. Only the cheap state is copied into it, because the overlays, the AE
			// comps and the overrides it holds come from its earlier use as a clone of the same
			// family.
			if ( !getFreshClone && pHydraSymbolPool.Count > 0 )
			{
				HydraSymbol symbol = pHydraSymbolPool.Pop ();
				CopyInto_Cheap ( symbol );
				return symbol;
			}
			else
			{
				// With the pool empty or a fresh clone requested, a new instance gets both the
				// cheap copy and the expensive copy. The expensive copy creates its own overlay
				// sprites, AE comps and line-type overrides.
				HydraSymbol result = this.GetNewInstaceOfSymbolForCloning();
				CopyInto_Cheap ( result );
				CopyInto_Expensive ( result );
				return result;
			}
		}

		public HydraSymbol Copy( HydraSymbol symbol_CopyFrom , bool bExpensiveCopy = true )
		{
			// Copy takes the animation reference and the size directly, before CopyInto_Cheap
			// runs. As a result the reference check in CopyInto_Cheap matches and the animation is
			// not cloned again.
			iSymbolIndex = symbol_CopyFrom.iSymbolIndex;
			pAnimation = symbol_CopyFrom.pAnimation;
			fSymbolWidth = symbol_CopyFrom.fSymbolWidth;
			fSymbolHeight = symbol_CopyFrom.fSymbolHeight;

			// The copy runs from the source into this object, so any overridden CopyInto_Cheap and
			// CopyInto_Expensive are the source's versions.
			symbol_CopyFrom.CopyInto_Cheap( this );

			if ( bExpensiveCopy )
				symbol_CopyFrom.CopyInto_Expensive( this );
			

			return this;
		}
			

		/// <summary>
		/// Returns the appropriate HydraSymbol for HydraSymbol cloning. Useful for sub-classes where we might be able to return a significantly cheaper instance of the class.
		/// </summary>
		/// <returns>The new instace of symbol used for cloning.</returns>
		protected virtual HydraSymbol GetNewInstaceOfSymbolForCloning()
		{
			// The constructor clones the animation, so a fresh instance never shares the
			// AnimatingComposition with its source.
			return new HydraSymbol( this.iSymbolIndex, pAnimation, fSymbolWidth, fSymbolHeight );
		}
		/// <summary>
		/// Cloning paradigm for pushing specific HydraSymbol state from one HydraSymbol to a new one. Used when pool of cached clones is depleted.
		/// </summary>
		/// <param name="newSymbol">New symbol.</param>
		protected virtual void CopyInto_Expensive ( HydraSymbol newSymbol )
		{
			// Each of these copies adds to the target's lists and does not replace them. It is
			// meant for new instances, which start with empty lists.
			this.CloneOverlayPersistentSpriteList( newSymbol );
			this.CloneOverlaySpriteList( newSymbol );
			this.CloneAnimationOverrides ( newSymbol );

			// Null entries are skipped. Because of that, the target's sprite and offset lists can
			// end up shorter than the source's.
			for ( int i = 0; i < pListSprites_AECompAsSymbolAnimation.Size (); ++i )
			{
				PhantomSprite sprite = pListSprites_AECompAsSymbolAnimation.At ( i );
				if ( sprite != null )
					newSymbol.SetAECompAsSymbolAnimationWithOffset ( sprite.GetAnimatingAEComp(), pListPoints_AECompOffsets.At ( i ) );
			}
		}
		/// <summary>
		/// State sharing for creating new HydraSymbols.
		/// </summary>
		/// <param name="pNewSymbol">P new symbol.</param>
		protected virtual void CopyInto_Cheap ( HydraSymbol pNewSymbol )
		{
			// The animation is re-cloned only when the reference differs. This avoids a clone on
			// every reuse from the pool.
			if ( pNewSymbol.pAnimation != pAnimation )
				pNewSymbol.SetAnimatingComposition( pAnimation );

			pNewSymbol.bRendersOnSecondLayer = bRendersOnSecondLayer;
			pNewSymbol.bAnimatesOnSecondLayer = bAnimatesOnSecondLayer;
			pNewSymbol.bSymbolIsWild = bSymbolIsWild;
			pNewSymbol.bSymbolIsAdjustable = bSymbolIsAdjustable;
			pNewSymbol.bWildCountsForThisSymbol = bWildCountsForThisSymbol;
			pNewSymbol.bIsScatterSymbol = bIsScatterSymbol;
			pNewSymbol.bIsBonusSymbol = bIsBonusSymbol;

			// symbol pays
			pNewSymbol.iSymbolPay = iSymbolPay;
			pNewSymbol.iWildOnlySymbolPay = iWildOnlySymbolPay;
			pNewSymbol.iAnySymbolPay = iAnySymbolPay;

			// any pay symbols
			pNewSymbol.pListAnyPaySymbols = pListAnyPaySymbols;

			// tall symbols list
			pNewSymbol.pList_TallSymbolPieces = pList_TallSymbolPieces;

			// multipliers
			pNewSymbol.iPaylineMultiplier = iPaylineMultiplier;
			pNewSymbol.bPaylineMultiplierCumulative = bPaylineMultiplierCumulative;
			pNewSymbol.bMultiplierIsMultiplicative = bMultiplierIsMultiplicative;
			pNewSymbol.iWildOnlyMultiplier = iWildOnlyMultiplier;
			pNewSymbol.bWildOnlyMultiplierIsCumulative = bWildOnlyMultiplierIsCumulative;

			// scatter options
			pNewSymbol.bScattersMustBeAdjacent = bScattersMustBeAdjacent;
			pNewSymbol.bOneScatterPerReel = bOneScatterPerReel;

			// symbol rankings
			pNewSymbol.iSymbolRank = iSymbolRank;
			pNewSymbol.iAnyPaySymbolRank = iAnyPaySymbolRank;

			// winning symbol sound
			pNewSymbol.pSample_WinningSymbol = pSample_WinningSymbol;
		
			// SetMidPosition is used here, not a field assignment, so that the overlay sprites
			// move with the symbol.
			pNewSymbol.SetMidPosition ( midPosition );
			pNewSymbol.bAnimateOnce = bAnimateOnce;
			// A clone always starts able to animate, even when the source has already played its
			// animate-once animation.
			pNewSymbol.bHasAnimated = false; 

			pNewSymbol.bSymbolUsesMultiplierWithMaxPay = bSymbolUsesMultiplierWithMaxPay;
			pNewSymbol.bAnimationEnabled = bAnimationEnabled;
			pNewSymbol.fAnimationDuration = fAnimationDuration;
			pNewSymbol.bIsSymbolVisible = bIsSymbolVisible;
			pNewSymbol.bReelSetAlsoControlsFadeLevel = bReelSetAlsoControlsFadeLevel;

			// The particle pool dictionary is shared by reference, not copied, so all clones draw
			// particles from the same AssetPools. Each symbol still keeps its own list of live
			// particle sprites.
			pNewSymbol.ParticlePoolDictionary = this.ParticlePoolDictionary;

			// Every clone shares the source's pool stack, so a clone released with ReleaseToPool
			// goes back into the pool that Clone pops from.
			pNewSymbol.pHydraSymbolPool = pHydraSymbolPool;
		}
		/// <summary>
		/// Starts the symbol animation.
		/// </summary>
		/// <param name="lineType">What kind of line is this symbol animating in?</param> 
		/// <param name="bIgnoreAnimationEnabled">If set to <c>true</c> b ignore animation enabled.</param>
		public virtual void StartAnimation(WinningLineTypes lineType = WinningLineTypes.NORMAL_PAYLINE, bool bIgnoreAnimationEnabled = false )
		{
			float currentTimeInMS = PhantomUtil.PhantomGetTimeMS();
			// bIgnoreAnimationEnabled lets a caller force an animation on a symbol that has
			// animation disabled.
			if ( bAnimationEnabled || bIgnoreAnimationEnabled )
			{
				// bIsAnimating is set even when an animate-once symbol has already played and
				// nothing new starts this time.
				bIsAnimating = true;
				if ( !bHasAnimated )
				{
					// The played flag is set before starting. A second StartAnimation call then
					// starts nothing until ResetAnimateOnce, or a reuse through the pool, clears
					// it.
					if ( bAnimateOnce )
						bHasAnimated = true;

					// When an override exists for the line type, it is the only thing started: the
					// base animation and the AE comps are not. Particles and overlays start in
					// both cases.
					if ( _symbolAnim_SymbolAnimation.LineTypeSymbolAnimationOverrides.ContainsKey(lineType) )
					{
						currentAnimatingOverrideLineType = lineType;
						// The override sprite is rebuilt from the stored composition on every
						// start, so the stored composition itself is what plays.
						_symbolAnim_SymbolAnimation.SymbolAnimationOverride.CreateFromAnimatingComposition( _symbolAnim_SymbolAnimation.LineTypeSymbolAnimationOverrides[ lineType ] );
						_symbolAnim_SymbolAnimation.SymbolAnimationOverride.StartAnimation();
					}
					else
					{
						if ( pAnimation != null )
							pAnimation.StartAnimating();
						
						for ( int i = 0; i < pListSprites_AECompAsSymbolAnimation.Size (); ++i )
						{
							PhantomSprite ael = pListSprites_AECompAsSymbolAnimation.At ( i );
							if ( ael != null )
								ael.QueueStartAnimation ( currentTimeInMS );
						}
					}

					StartAnimatingParticles();
					StartAnimatingOverlaySprites();
				}
			}
		}
		/// <summary>
		/// Stops the symbol animation.
		/// </summary>
		public virtual void StopAnimation()
		{
			float currentTimeInMS = PhantomUtil.PhantomGetTimeMS();
			bIsAnimating = false;

			// The override is stopped only if one was started, and the type goes back to NONE so
			// that Draw returns to the base animation.
			if ( currentAnimatingOverrideLineType != WinningLineTypes.NONE )
			{
				_symbolAnim_SymbolAnimation.SymbolAnimationOverride.StopAnimation();
				currentAnimatingOverrideLineType = WinningLineTypes.NONE;
			}

			if ( pAnimation != null )
				pAnimation.StopAnimating();
			
			for ( int i = 0; i < pListSprites_AECompAsSymbolAnimation.Size (); ++i )
			{
				PhantomSprite ael = pListSprites_AECompAsSymbolAnimation.At ( i );
				if ( ael != null )
					ael.QueueStopAnimation ( currentTimeInMS );
			}
			// Particle sprites live for one animation only. They are destroyed here, and
			// StartAnimation creates new ones from the pools.
			ReleaseParticleSprites();
			StopAnimatingOverlaySprites();
		}
		/// <summary>
		/// Determines whether AE comps as symbol animation are animating.
		/// </summary>
		/// <returns><c>true</c> if AESs the comps symbol animations animating; otherwise, <c>false</c>.</returns>
		public bool AECompSymbolAnimationsAreAnimating ()
		{
			int i = 0;
			bool result = false;
			for ( i = 0; i < pListSprites_AECompAsSymbolAnimation.Size (); ++i )
			{
				if ( pListSprites_AECompAsSymbolAnimation.At ( i ).ActionsComplete () == false )
				{
					result = true;
					break;
				}
			}

			return result;
		}
		/// <summary>
		/// Returns owned reference to cumulative render transform.
		/// </summary>
		/// <returns>The render transform.</returns>
		public RenderTransform GetRenderTransform ()
		{
			return pRenderTransform;
		}
		/// <summary>
		/// Generic Hydra actions that can be queued e.g. HydraMove.
		/// </summary>
		/// <param name="pAction">P action.</param>
		public void AddHydraActionToQueue( HydraAction pAction )
		{
			pHAQ.AddAction( pAction );
		}
		/// <summary>
		/// Ends all hydra actions.
		/// </summary>
		public void EndAllActions()
		{
			pHAQ.EndAllActions( this );
		}
		/// <summary>
		/// Update the symbol and any AE comps that are animating with it, while managing time.
		/// </summary>
		public void Update()
		{
			pHAQ.Update ( this );
			_symbolAnim_SymbolAnimation.SymbolAnimationOverride.Update ();
		}

		/// <summary>
		/// Draw the HydraSymbol to the current canvas.
		/// </summary>
		/// <param name="trans">Trans.</param>
		public virtual void Draw ( RenderTransform trans = null )
		{
			// Update runs before the fade level is read, so the queued actions and the override
			// animation for this frame are applied first. The controller update then refreshes the
			// reelset fade level that is read just below.
			Update();
			pSprite_Controller.Update(); // get updated reelset fade level

			if ( trans != null )
			{
				// The incoming transform is copied into this symbol's own RenderTransform. This
				// keeps a snapshot that overlay rendering and GetRenderTransform read later in the
				// frame.
				trans.CopyTo( pRenderTransform );

				// When the reelset also controls fade, trans is switched to the owned copy before
				// alpha is changed. The caller's transform is left as it was, and the reelset fade
				// multiplies the caller's alpha: 0.5 * 0.8 gives 0.4.
				if ( bReelSetAlsoControlsFadeLevel )
				{
					trans = pRenderTransform;
					trans.color.a *= pSprite_Controller.GetFadeLevel();
				}
				else
				{
					// On this path the fade level replaces alpha outright, and the write goes to
					// the caller's transform object, not the copy. The owned copy keeps the
					// caller's alpha from before this write.
					trans.color.a = pSprite_Controller.GetFadeLevel();
				}
			}

			if ( pAnimation != null )
				pAnimation.Update();

			// Each AE composition is placed at midPosition plus its offset, with the offset scaled
			// by the transform. For example, offset (10, 0) with xScale 2 and globalScale 1.5
			// moves the composition 30 units right. With no transform the offset is applied
			// unscaled.
			for ( int i = 0; i < pListSprites_AECompAsSymbolAnimation.Size (); ++i )
			{
				PhantomSprite aelSprite = pListSprites_AECompAsSymbolAnimation.At ( i );
				// The offsets list is read by the same index as the sprites list, so the two lists
				// must stay the same length and in the same order.
				// SetAECompAsSymbolAnimationWithOffset and ClearListOfAECompsAsSymbolsAnimations
				// keep them paired.
				PhantomPoint pOffset = pListPoints_AECompOffsets [ i ];
				float compX = midPosition.x;
				float compY = midPosition.y;

				float xScaleCombined = 1.0f;
				float yScaleCombined = 1.0f;
				if ( aelSprite != null )
				{
					if ( trans != null )
					{
						xScaleCombined *= trans.xScale * trans.globalScale;
						yScaleCombined *= trans.yScale * trans.globalScale;
					}

					compX += pOffset.x * xScaleCombined;
					compY += pOffset.y * yScaleCombined;

					aelSprite.SetMidPosition ( new PhantomPoint ( compX, compY ) );
					aelSprite.SetRenderTransform ( trans );

					aelSprite.Update ();					
				}
			}

			// The drawing order is fixed: pre-symbol particles, the symbol or its line-type
			// override, the AE comps, mid particles, the persistent overlays, the normal overlays,
			// after-symbol particles, and last the slot renderable. Reordering these changes what
			// is drawn on top.
			if ( bIsSymbolVisible )
			{
				// before
				RenderParticleSprites( PARTICLE_LAYER_PRE_SYMBOL );

				// Render Target Symbols animation if we need it
				bool bUsingSymbolAnimationOverride = false;
				// A line-type override replaces both the base animation and the AE comps for as
				// long as it is active. StopAnimation resets the override type to NONE.
				if ( currentAnimatingOverrideLineType != WinningLineTypes.NONE )
				{
					bUsingSymbolAnimationOverride = true;
					// The override is drawn before its mid position is set, so a position change
					// takes effect on the next frame.
					_symbolAnim_SymbolAnimation.SymbolAnimationOverride.Draw ();
					_symbolAnim_SymbolAnimation.SymbolAnimationOverride.SetMidPosition ( midPosition );
				}
				else if ( pAnimation != null )
					pAnimation.DrawMid ( midPosition, trans );

				// Render Any AE Comps and other subsidiary sprites. These are 
				// only rendered if we're not on a Symbol Bordered line (In Case of a Symbol Border Line Animation Override)
				if ( false == bUsingSymbolAnimationOverride )
				{
					for ( int i = 0; i < pListSprites_AECompAsSymbolAnimation.Size (); ++i )
					{
						PhantomSprite aelSprite = pListSprites_AECompAsSymbolAnimation.At ( i );
						if ( aelSprite != null )
							aelSprite.Draw ();
					}
				}

				// during
				RenderParticleSprites( PARTICLE_LAYER_MID_SYMBOL );

				// animate overlays after the symbol plays
				RenderOverlayPersistentAnimationSprites ();
				RenderOverlayAnimationSprites ();

				// after
				RenderParticleSprites( PARTICLE_LAYER_AFTER_SYMBOL );

				// The slot renderable receives its own copy of the transform. When trans is null,
				// it reuses whatever that copy held from the last non-null call.
				if ( trans != null )
				{
					trans.CopyTo( this.transform_SlotRenderable );
				}

				m_pSymbolInfo.slotRenderable.Draw( midPosition.x, midPosition.y, this.transform_SlotRenderable );
			}
		}
		/// <summary>
		/// Gets a boolean whether or not the symbol should be drawn.
		/// </summary>
		/// <returns>The visibility.</returns>
		public bool GetVisibility()
		{
			return bIsSymbolVisible;
		}
		/// <summary>
		/// Sets the symbol's ability to draw itself to the screen.
		/// </summary>
		/// <param name="bIsVisible">If set to <c>true</c> is visible.</param>
		public void SetVisibility( bool bIsVisible )
		{
			bIsSymbolVisible = bIsVisible;
		}
		/// <summary>
		/// Sets the symbols behavior when the game try to use its multiplier when there is a max payout.
		/// </summary>
		/// <param name="bUseMultiplier">If set to <c>true</c> b use multiplier.</param>
		public void SetUsesMultiplierWithMaxPay( bool bUseMultiplier )
		{
			bSymbolUsesMultiplierWithMaxPay = bUseMultiplier;
		}
		/// <summary>
		/// Gets whether or not this HydraSymbol uses a multiplier during a max payout.
		/// </summary>
		/// <returns><c>true</c>, if uses multiplier with max pay, <c>false</c> otherwise.</returns>
		public bool GetUsesMultiplierWithMaxPay()
		{
			return bSymbolUsesMultiplierWithMaxPay;
		}
		/// <summary>
		/// Sets option for HydraSymbol animation.
		/// </summary>
		/// <param name="bEnableAnimation">If set to <c>true</c> b enable animation.</param>
		public void SetAnimationEnabled( bool bEnableAnimation )
		{
			bAnimationEnabled = bEnableAnimation;
		}
		/// <summary>
		/// Gets a boolean whether or not this HydraSymbol should be animate.
		/// </summary>
		/// <returns><c>true</c>, if animation enabled was gotten, <c>false</c> otherwise.</returns>
		public bool GetAnimationEnabled()
		{
			return bAnimationEnabled;
		}
		/// <summary>
		/// Gets the animation duration.
		/// </summary>
		/// <returns>The animation duration.</returns>
		public float GetAnimationDuration()
		{
			return fAnimationDuration;
		}
		/// <summary>
		/// Adds a PhantomSprite which holds an overlay animation.
		/// </summary>
		/// <param name="pSprite">P sprite.</param>
		public void AddOverlayAnimationSprite( PhantomSprite pSprite )
		{
			pList_OverlayAnimations.Add ( pSprite );
		}
		/// <summary>
		/// Adds a PhantomSprite which holds an overlay animation that happens persistently.
		/// </summary>
		/// <param name="pSprite">P sprite.</param>
		public void AddOverlayPersistentAnimationSprite( PhantomSprite pSprite )
		{
			pList_PersistentOverlayAnimations.Add ( pSprite );
		}
		/// <summary>
		/// Clears the overlay animation sprites.
		/// </summary>
		public void ClearOverlayAnimationSprites()
		{
			pList_OverlayAnimations.Clear ();
		}
		/// <summary>
		/// Clears the overlay persistent animation sprites.
		/// </summary>
		public void ClearOverlayPersistentAnimationSprites ()
		{
			pList_PersistentOverlayAnimations.Clear ();
		}
		/// <summary>
		/// Gets a reference to the list of overlay sprites.
		/// </summary>
		/// <returns>The overlay animation sprites.</returns>
		public PhantomArrayList<PhantomSprite> GetOverlayAnimationSprites()
		{
			return pList_OverlayAnimations;
		}
		/// <summary>
		/// Gets the overlay persistent animation sprites.
		/// </summary>
		/// <returns>The overlay persistent animation sprites.</returns>
		public PhantomArrayList<PhantomSprite> GetOverlayPersistentAnimationSprites ()
		{
			return pList_PersistentOverlayAnimations;
		}
		/// <summary>
		/// Renders the overlay animation PhantomSprites.
		/// </summary>
		protected void RenderOverlayAnimationSprites()
		{
			// render overlay
			for ( int i = 0; i < pList_OverlayAnimations.Size (); ++i )
			{
				RenderTransform origTrans, combinedTrans;
				PhantomSprite overlaySprite = pList_OverlayAnimations.At ( i );
				origTrans = overlaySprite.GetRenderTransform ();

				combinedTrans = new RenderTransform ();
				// The overlay transform is built fresh each frame from the overlay's own values
				// times the symbol's owned transform. Multiplying rotate means that a zero on
				// either side gives no rotation.
				combinedTrans.xScale = origTrans.xScale * GetRenderTransform ().xScale;
				combinedTrans.yScale = origTrans.yScale * GetRenderTransform ().yScale;
				combinedTrans.globalScale = origTrans.globalScale * GetRenderTransform ().globalScale;
				// Only scale, alpha and rotate are combined, and the other RenderTransform fields
				// keep their defaults. The combined transform is used only for tile maps.
				combinedTrans.color.a = origTrans.color.a * GetRenderTransform ().color.a;
				combinedTrans.rotate = origTrans.rotate * GetRenderTransform ().rotate;

				overlaySprite.Update ();

				AnimatingComposition pA = overlaySprite.GetAnimatingComposition ();
				if ( pA is AnimatingTileMap )
					(( pA as AnimatingTileMap )).DrawMid ( this.midPosition, combinedTrans );
				else
					overlaySprite.Draw ();
			}
		}

        protected void RenderParticleSprites( int iParticleLayer )
        {
			// A layer with no entry is skipped instead of throwing.
			if ( particles_ParticleSprites.ContainsKey(iParticleLayer) )
			{
				for( int i = 0; i < particles_ParticleSprites[iParticleLayer].Count; i++)
				{
					HydraSprite particleSprite = particles_ParticleSprites[iParticleLayer][i];
					particleSprite.Update();
					particleSprite.Draw ();
				}
			}
        }

		/// <summary>
		/// Renders persistent overlay animations.
		/// </summary>
		protected void RenderOverlayPersistentAnimationSprites ()
		{
			for ( int i = 0; i < pList_PersistentOverlayAnimations.Count; ++i )
			{
				PhantomSprite overlaySprite = pList_PersistentOverlayAnimations [ i ];
				overlaySprite.Update ();

				AnimatingComposition pA = overlaySprite.GetAnimatingComposition();
				if ( pA is AnimatingTileMap )
					(( pA as AnimatingTileMap )).DrawMid ( this.midPosition, null );
				else
					overlaySprite.Draw ();
			}
		}

		/// <summary>
		/// Starts the animating overlay sprites.
		/// </summary>
		protected void StartAnimatingOverlaySprites()
		{
			int i;
			float currentTimeInMS = PhantomUtil.PhantomGetTimeMS();
			for ( i = 0; i < pList_OverlayAnimations.Size(); ++i )
				pList_OverlayAnimations.At( i ).QueueStartAnimation( currentTimeInMS );
		}

		protected void StartAnimatingParticles()
		{
			// Particles use HydraTime.Time, while the other start paths in this class use
			// PhantomUtil.PhantomGetTimeMS.
			float currentTimeInMs = HydraTime.Time;
			if ( particles_ParticlePools != null )
			{
				// The loop walks layers 0 to 2 by number. The dictionary must hold all three keys
				// or indexing throws, which is why the constructor adds all three.
				for ( int i = PARTICLE_LAYER_PRE_SYMBOL; i <= PARTICLE_LAYER_AFTER_SYMBOL; i++ )
				{
					List<AssetPool> particlesInIndex = particles_ParticlePools[i];
					for ( int j = 0; j < particlesInIndex.Count; j++ )
					{
						// Each call takes one asset per pool and spawns one sprite at the current
						// mid position. The sprite does not follow later moves.
						HydraSprite particleSprite = PhantomSpriteFactory.CreateSpriteFromIAsset( particles_ParticlePools[i][j].GetAvailableAsset(), midPosition, 1f );
						particleSprite.ActionQueue.AddAction( new HydraSpriteQueueStart( currentTimeInMs ) );
						// The new sprites are added to any that already exist. Only StopAnimation
						// clears this list.
						particles_ParticleSprites[i].Add( particleSprite );
					}
				}
			}
		}

		/// <summary>
		/// Starts the animating persistent overlay sprites.
		/// </summary>
		protected void StartAnimatingPersistentOverlaySprites()
		{
			int i;
			float currentTimeInMS = PhantomUtil.PhantomGetTimeMS();
			for ( i = 0; i < pList_PersistentOverlayAnimations.Count; ++i )
				pList_PersistentOverlayAnimations [i].QueueStartAnimation( currentTimeInMS );
		}
		protected void StopAnimatingOverlaySprites()
		{
			int i;
			float currentTimeInMS = PhantomUtil.PhantomGetTimeMS();
			for ( i = 0; i < pList_OverlayAnimations.Size(); ++i )
				pList_OverlayAnimations.At( i ).QueueStopAnimation( currentTimeInMS );
		}

		/// <summary>
		/// Stops animating persistent overlay sprites.
		/// </summary>
		public void StopAnimatingPersistentOverlaySprites()
		{
			int i;
			float currentTimeInMS = PhantomUtil.PhantomGetTimeMS();
			for ( i = 0; i < pList_PersistentOverlayAnimations.Count; ++i )
				pList_PersistentOverlayAnimations [i].QueueStopAnimation( currentTimeInMS );
		}
		/// <summary>
		/// Sets the mid position on overlay sprites.
		/// </summary>
		protected void SetMidPositionOnOverlaySprites()
		{
			for ( int i = 0; i < pList_OverlayAnimations.Size(); ++i )
				pList_OverlayAnimations.At( i ).SetMidPosition( midPosition );
		}
		/// <summary>
		/// Sets the mid position on persistent overlay sprites.
		/// </summary>
		protected void SetMidPositionOnPersistentOverlaySprites()
		{
			for ( int i = 0; i < pList_PersistentOverlayAnimations.Count; ++i )
				pList_PersistentOverlayAnimations [i].SetMidPosition( midPosition );
		}
		/// <summary>
		/// Marks the HydraSymbol to be always removed by the slot.
		/// </summary>
		public void SetSymbolAsDirty()
		{
			bIsSymbolClean = false;
		}
		/// <summary>
		/// Clone Paradigm: OverlayAnimation sprite cloning helper.
		/// </summary>
		/// <param name="newSymbol">New symbol.</param>
		protected void CloneOverlaySpriteList( HydraSymbol newSymbol )
		{
			for ( int i = 0; i < pList_OverlayAnimations.Size(); ++i )
			{
				PhantomSprite newSprite = CreateCloneOfOverlayAnimationSprite( pList_OverlayAnimations.At( i ) );
				if ( newSprite != null )
					newSymbol.AddOverlayAnimationSprite( newSprite );
			}
		}
		/// <summary>
		/// Clone Paradigm: OverlayPersistentAnimation sprite cloning helper.
		/// </summary>
		/// <param name="newSymbol">New symbol.</param>
		protected void CloneOverlayPersistentSpriteList( HydraSymbol newSymbol )
		{
			for ( int i = 0; i < pList_PersistentOverlayAnimations.Count; ++i )
			{
				PhantomSprite newSprite = CreateCloneOfOverlayAnimationSprite( pList_PersistentOverlayAnimations [i] );
				if ( newSprite != null )
					newSymbol.AddOverlayPersistentAnimationSprite( newSprite );
			}
		}

		/// <summary>
		/// Clone Paradigm Helper: Clones the HydraSymbol's animation overrides.
		/// </summary>
		/// <param name="newSymbol">New symbol.</param>
		private void CloneAnimationOverrides( HydraSymbol newSymbol )
		{
			foreach ( WinningLineTypes lineType in _symbolAnim_SymbolAnimation.LineTypeSymbolAnimationOverrides.Keys )
				newSymbol.AddSymbolAnimationOverrideforLineType( lineType, _symbolAnim_SymbolAnimation.LineTypeSymbolAnimationOverrides[ lineType ].Clone() );
		}
		/// <summary>
		/// Creates the clone of an overlay animation sprite
		/// </summary>
		/// <returns>The clone of overlay animation sprite.</returns>
		/// <param name="target">Target.</param>
		private PhantomSprite CreateCloneOfOverlayAnimationSprite( PhantomSprite target )
		{
			if ( target == null || ( target.GetAnimatingComposition() == null && target.GetPhantomTexture() == null ) )
				return null;

			PhantomSprite clone = new PhantomSprite();
			if ( target.GetAnimatingComposition() != null )
			{
				clone.CreateFromAnimatingComposition( target.GetAnimatingComposition().Clone() );
			} 
			else if ( target.GetPhantomTexture() != null )
			{
				clone.CreateFromPhantomTexture( target.GetPhantomTexture() );
			}
			return clone;
		}
		/// <summary>
		/// Determines if the HydraSymbol can pay out without a wild.
		/// </summary>
		/// <returns><c>true</c>, if normal pay was hased, <c>false</c> otherwise.</returns>
		public bool HasNormalPay()
		{
			// Pay entries of zero or less do not count. A null table or an all-zero table means
			// there is no normal pay.
			if ( iSymbolPay != null )
			{
				for ( int i = 0; i < iSymbolPay.Length; ++i )
				{
					if ( iSymbolPay [ i ] > 0 )
						return true;
				}
			}

			return false;
		}
		/// <summary>
		/// Determines if the HydraSymbol can pay out with a wild or not.
		/// </summary>
		/// <returns><c>true</c>, if symbol pay was hased, <c>false</c> otherwise.</returns>
		public bool HasWildOnlyPay()
		{
			// A wild-only table that is all zero still falls through to the normal pay check.
			if ( iWildOnlySymbolPay != null )
			{
				for ( int i = 0; i < iWildOnlySymbolPay.Length; ++i )
				{
					if ( iWildOnlySymbolPay [ i ] > 0 )
						return true;
				}
			}

			return HasNormalPay();
		}
		/// <summary>
		/// Determines if HydraSymbol can pay out with any pay or not.
		/// </summary>
		/// <returns><c>true</c>, if any pay was hased, <c>false</c> otherwise.</returns>
		public bool HasAnyPay()
		{
			// A null or all-zero any-pay table falls back to the normal pay check.
			if ( iAnySymbolPay != null )
			{
				for ( int i = 0; i < iAnySymbolPay.Length; ++i )
				{
					if ( iAnySymbolPay [ i ] > 0 )
						return true;
				}
			}

			return HasNormalPay();
		}
		/// <summary>
		/// Determines if this symbol can be a wild or other symbol indexes count for this symbol
		/// </summary>
		/// <returns><c>true</c>, if pay symbol was ised, <c>false</c> otherwise.</returns>
		public bool IsAnyPaySymbol()
		{
			// This is true only when at least one other index has been added with AddAnyPaySymbol.
			return ( pListAnyPaySymbols.Size() > 0 );
		}

		public void SetPositionOnReelStrip( int iPosID )
		{
			this.iPositionIndex = iPosID;
		}

		/// <summary>
		/// Sets the HydraSymbol's symbol info with additional metric information.
		/// </summary>
		/// <param name="StopID">Stop I.</param>
		/// <param name="SetID">Set I.</param>
		/// <param name="RowID">Row I.</param>
		/// <param name="ReelID">Reel I.</param>
		/// <param name="SubReelID">Sub reel I.</param>
		public void SetupSymbolInfo( int StopID, int SetID, int RowID, int ReelID, int SubReelID = 63 )
		{
			// this is a bit ugly, and shows a failing of the original pSym
			// (i.e. multiple small identical classes contained within a single class)

			// The way we stored pSym stop indices in a SM were BAD! They were stroed by rows
			// and columns I think. Instead, we're going to store the PhyStopIndex in the class
			// called pSym, as an extra parameter.
			this.iPositionIndex = StopID;

			// A symbol built with the constructor already has a temporary SymbolInfo, so Init
			// normally runs here. Create runs only when the field is null.
			if ( m_pSymbolInfo == null )
			{
				// m_pSymbolInfo won't be null when creating clones
				m_pSymbolInfo = SymbolInfo.Create( SetID, ReelID, SubReelID, StopID, RowID, this.iSymbolIndex, this.fSymbolWidth, this.fSymbolHeight );
			}
			else
			{
				m_pSymbolInfo.Init( SetID, ReelID, SubReelID, StopID, RowID, iSymbolIndex, fSymbolWidth, fSymbolHeight );
			}
		}

		/// <summary>
		/// Gets the position index of this symbol on the reel it is on.
		/// </summary>
		public int GetPositionOnReelStrip()
		{
			return iPositionIndex;
		}

		/// <summary>
		/// Implementators should override CopyAnimationState to share state information,
		/// when such behaviour is desired  to not use Clone()
		/// </summary>
		/// <param name="targetSymbol">P target symbol.</param>
		public virtual void CopyAnimationStateInto( HydraSymbol targetSymbol )
		{

			targetSymbol.bHasAnimated = this.bHasAnimated;
			targetSymbol.bIsAnimating = this.bIsAnimating;


			// The target gets a clone of this symbol's animation, so the two do not advance
			// together afterwards. This throws if pAnimation is null.
			targetSymbol.pAnimation = this.pAnimation.Clone();

			CopyAnimationStatesFromSpriteListTo( pListSprites_AECompAsSymbolAnimation, targetSymbol.pListSprites_AECompAsSymbolAnimation );

			CopyAnimationStatesFromSpriteListTo( pList_OverlayAnimations, targetSymbol.pList_OverlayAnimations );

			CopyAnimationStatesFromSpriteListTo( pList_PersistentOverlayAnimations, targetSymbol.pList_PersistentOverlayAnimations);
		}

		private void CopyAnimationStatesFromSpriteListTo(PhantomArrayList<PhantomSprite> from, PhantomArrayList<PhantomSprite> to)
		{
			// When the lengths differ, the target list is rebuilt from clones. Null sources, and
			// sources without an AnimatingComposition, are skipped, so the rebuilt list can still
			// differ in length from the source.
			if (from.Size() != to.Size())
			{
				to.Clear();
				foreach (PhantomSprite fromSprite in from)
				{
					if( fromSprite != null && fromSprite.GetAnimatingComposition() != null)
					{
						PhantomSprite newSpriteClone = new PhantomSprite();
						newSpriteClone.CreateFromAnimatingComposition(fromSprite.GetAnimatingComposition().Clone());
						newSpriteClone.SetMidPosition(fromSprite.GetMidPosition());
						to.Add(newSpriteClone);
					}
				}
			}
			else
			{
				// When the lengths match, the targets are reused by index. Queued actions are
				// cleared and the composition state is copied in. A target that is not an AE
				// composition is treated as a tile map.
				for (int i= 0; i < from.Size(); i++)
				{
					PhantomSprite fromSprite = from.At(i);
					if( fromSprite != null )
					{
						PhantomSprite toSprite = to.At(i);
						AnimatingComposition pAToSpriteClone = toSprite.GetAnimatingComposition();
						toSprite.ClearActionsQueue();
						if (pAToSpriteClone is AnimatingAEComposition)
						{
							(pAToSpriteClone as AnimatingAEComposition).CopyFrom(fromSprite.GetAnimatingAEComp());
						}
						else
						{
							(pAToSpriteClone as AnimatingTileMap).CopyFrom(fromSprite.GetAnimatingTileMap());
						}
					}
				}
			}	
		}


		protected int iPositionIndex = -1;

		/// <summary>
		/// Forces instance to be released to pool.
		/// </summary>
		public void ReleaseToPool()
		{
			// The reel and row are reset to -1, so a released symbol no longer maps to a place on
			// the reels.
			_symbolAnim_SymbolAnimation.SlotSymbolPosition.reel = -1;
			_symbolAnim_SymbolAnimation.SlotSymbolPosition.row = -1;
			this.IsReplaced = false;
			// Only clean symbols go back to the pool. A symbol marked dirty with SetSymbolAsDirty
			// is never pushed, and it is not stopped here either.
			if ( bIsSymbolClean )
			{
				// The symbol is pushed onto the pool before it is stopped and its actions are
				// ended. Nothing pops it between those steps in this method.
				pHydraSymbolPool.Push( this );
				StopAnimation ();
				// Ending the queued actions stops pending moves from running on the symbol once it
				// is reused.
				EndAllActions ();
			}
		}
		/// <summary>
		/// Forces symbol to release all cached symbols to the thunder dome.
		/// </summary>
		public void EmptyPool()
		{
			// Clear empties the shared stack, so the pool is emptied for every clone that shares
			// it, not just this one.
			this.pHydraSymbolPool.Clear();
		}
		/// <summary>
		/// Releases all ParticleSprites back to the HydraSpritePool.
		/// </summary>
		protected void ReleaseParticleSprites()
		{
			// PrepareDestroy is called on every sprite before the list is cleared, so that no live
			// sprite is lost without being released.
			foreach( int key in particles_ParticleSprites.Keys )
			{
				foreach ( HydraSprite sprite in particles_ParticleSprites[key] )
				{
					sprite.PrepareDestroy();
				}
				particles_ParticleSprites[key].Clear();
			}
			
		}

		/// <summary>
		/// Adds the symbol animation override for line type.
		/// </summary>
		/// <param name="lineType">Line type.</param>
		/// <param name="pAnimTileMap">P animation tile map.</param>
		public void AddSymbolAnimationOverrideforLineType( WinningLineTypes lineType, AnimatingComposition pAnimTileMap )
		{
			// Dictionary.Add throws when an override for the same line type already exists.
			_symbolAnim_SymbolAnimation.LineTypeSymbolAnimationOverrides.Add( lineType, pAnimTileMap );
		}
		/// <summary>
		/// Read-only access to this symbols appearance data, via the renderer.
		/// </summary>
		/// <returns>The current animation.</returns>
		public ISymbolAnimation GetCurrentGraphicalInformation()
		{
			return this._symbolAnim_SymbolAnimation;
		}

		/// <summary>
		/// Sets the symbol animation via the symbol's renderer.
		/// </summary>
		/// <param name="newSymbolAnimation">New symbol animation.</param>
		public void SetSymbolAnimation( ISymbolAnimation newSymbolAnimation )
		{
			_symbolAnim_SymbolAnimation.SetSymbolAnimation( newSymbolAnimation );
			// After a swap, IsReplaced stays true until the symbol is released to the pool.
			this.IsReplaced = true;
		}
	}
}
