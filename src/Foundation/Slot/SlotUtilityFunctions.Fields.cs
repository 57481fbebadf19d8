/*
 * Holds the shared static data of SlotUtilityFunctions: four fixed colours, a zeroed set of layout
 * values, and many lookup tables of payline shapes, colours and offsets. No logic runs here beyond
 * field initialisers. Each shape lists one row number per reel for five reels, and the 3x3
 * mechanical table pads the last two reels with 0. The shape, colour and offset tables for one
 * layout are parallel arrays and work only if their lengths and orders match; the 100-entry shape,
 * colour and offset tables are an example. None of the fields is readonly, so any code in the
 * class can reassign them or overwrite array elements, and every caller then sees the change. The
 * two custom classic fields at the end only alias earlier arrays, so they depend on the textual
 * order of initialisation.
 */
using UnityEngine;
using UnityEngine.UI;

using RENNOTIA.Foundation.Scripting;
using PlayerData;
using States.Classic;

namespace RENNOTIA.Foundation.Slot
{
	public partial class SlotUtilityFunctions
	{
		#region Protected properties
		/// <summary>
		/// A static colour shared by every user of the class. It is not readonly, so assigning a
		/// new value here changes it for all later readers. Its fourth argument is 1, as for every
		/// colour in this file.
		/// </summary>
		protected static PhantomColor scatterPayboxColor = new PhantomColor(0.98f, 0f, 0.482f, 1f);
		/// <summary>
		/// Another shared static colour with fourth argument 1. It is mutable in the same way as
		/// the one above, so any change to it shows up wherever the class reads it.
		/// </summary>
		protected static PhantomColor bonusPayboxColor = new PhantomColor(0.992f, 0.549f, 0f, 1f);
		/// <summary>
		/// Static colour whose first and fourth arguments are near or at 1 and whose middle two are
		/// 0. It is not readonly, so a reassignment persists for the rest of the run and affects
		/// every reader.
		/// </summary>
		protected static PhantomColor dreamWorldOddsColor = new PhantomColor(0.992f, 0f, 0f, 1f);
		/// <summary>
		/// Static colour with a first argument of 0 and a fourth of 1. It is shared and mutable
		/// like the three colours above it, so treat a write to it as a change of global state.
		/// </summary>
		protected static PhantomColor realWorldOddsColor = new PhantomColor(0f, 0.471f, 0.91f, 1f);
		/// <summary>
		/// A point that starts at (0, 0). Any position that adds this offset is unchanged until
		/// something assigns a non-zero point, because adding zero changes nothing.
		/// </summary>
		protected static PhantomPoint symbolOffset = new PhantomPoint(0f, 0f);
		/// <summary>
		/// Starts at -1. No zero-based index into any table in this file can be -1, so this start
		/// value cannot be mistaken for the first entry of a table.
		/// </summary>
		protected static int iUniquePaylineStructureIdentifier = -1;
		/// <summary>
		/// A static int that starts at 0. It is protected and not readonly, so any code in the
		/// class or a subclass can change it, and the change is global.
		/// </summary>
		protected static int CIRQUEduMASQUERADE = 0;
		/// <summary>
		/// Starts at (0, 0), like the other CC-prefixed layout fields. These fields hold no values
		/// of their own until something assigns them, so a position built from them stays at the
		/// origin until then.
		/// </summary>
		protected static PhantomPoint ppCCTopLeftSymbolMid = new PhantomPoint(0f, 0f);
		/// <summary>
		/// Starts at 0. Multiplying a reel index by this value gives 0 for every reel until it is
		/// set, so all reels would share one horizontal position.
		/// </summary>
		protected static float fCCDistanceBetweenReels = 0f;
		/// <summary>
		/// Starts at 0. Until it is assigned, any height or vertical step computed by multiplying
		/// with it is 0.
		/// </summary>
		protected static float fCCSymbolHeight = 0f;
		/// <summary>
		/// Starts at 0. Until it is assigned, any width computed by multiplying with it is 0, just
		/// as for the height above.
		/// </summary>
		protected static float fCCSymbolWidth = 0f;
		/// <summary>
		/// Starts at 0 with the other CC layout sizes. Because the field is static, one assignment
		/// applies to every user of the class, not only to the current layout.
		/// </summary>
		protected static float fCCPayboxHeight = 0f;
		/// <summary>
		/// Starts at 0. The paybox width and height are separate fields, so setting one leaves the
		/// other at its last value.
		/// </summary>
		protected static float fCCPayboxWidth = 0f;
		/// <summary>
		/// Kept as a quotient so that both source numbers stay visible: 416.66666667 / 500 gives
		/// about 0.8333333, which is close to 5/6. This value is not zero at start, unlike the
		/// other CC sizes, and together with the width below its value is fixed until code assigns
		/// it.
		/// </summary>
		protected static float fCCReelPlateHeight = 416.66666667f / 500f;
		/// <summary>
		/// 312.5 / 500 is exactly 0.625, or 5/8. Set against the height above, width / height =
		/// 0.625 / 0.8333 = 0.75, so the two start values keep a 3:4 proportion. Changing only one
		/// of the two breaks that proportion.
		/// </summary>
		protected static float fCCReelPlateWidth = 312.5f / 500f;
		/// <summary>
		/// Starts at 0. A loop that runs from 0 up to this count runs no times until the field is
		/// set.
		/// </summary>
		protected static int iCCRowCount = 0;
		/// <summary>
		/// Starts at 0, like the row count. The shape tables here have five entries per line, so
		/// most of them assume five reels, while the 3x3 mechanical table uses only the first three
		/// and pads with 0.
		/// </summary>
		protected static int iCCReelCount = 0;
		/// <summary>
		/// Starts as a rectangle with all four values at 0. It covers no area until assigned.
		/// </summary>
		protected static PhantomRect rectCCClipRect = new PhantomRect(0f, 0f, 0f, 0f);
		/// <summary>
		/// Starts false. It is static and mutable, so once set it stays set for every later caller
		/// until code clears it again.
		/// </summary>
		protected static bool bUseCustomPaylines = false;
		/// <summary>
		/// For OBDEREL 5x3 GPlus Deluxe games like Slotty Fruity, GBuzz, Locomotion and MonkeyBusiness
		/// </summary>
		protected static PaylineShape[] obderel50Lines5x3GPlusDeluxePaylineShapes = new PaylineShape[] {
			new PaylineShape(2, 2, 2, 2, 2), new PaylineShape(1, 1, 1, 1, 1), new PaylineShape(3, 3, 3, 3, 3),
			new PaylineShape(1, 2, 3, 2, 1), new PaylineShape(3, 2, 1, 2, 3), new PaylineShape(2, 1, 2, 3, 2),
			new PaylineShape(2, 3, 2, 1, 2), new PaylineShape(1, 1, 2, 3, 3), new PaylineShape(3, 3, 2, 1, 1),
			new PaylineShape(1, 2, 1, 2, 1), new PaylineShape(3, 2, 3, 2, 3), new PaylineShape(2, 1, 1, 1, 2),
			new PaylineShape(2, 3, 3, 3, 2), new PaylineShape(1, 2, 2, 2, 1), new PaylineShape(3, 2, 2, 2, 3),
			new PaylineShape(2, 2, 1, 2, 2), new PaylineShape(2, 2, 3, 2, 2), new PaylineShape(2, 1, 2, 1, 2),
			new PaylineShape(2, 3, 2, 3, 2), new PaylineShape(1, 1, 1, 2, 3), new PaylineShape(3, 3, 3, 2, 1),
			new PaylineShape(1, 2, 3, 3, 3), new PaylineShape(3, 2, 1, 1, 1), new PaylineShape(2, 2, 2, 1, 2),
			new PaylineShape(2, 2, 2, 3, 2), new PaylineShape(1, 2, 2, 2, 3), new PaylineShape(3, 2, 2, 2, 1),
			new PaylineShape(3, 3, 2, 1, 2), new PaylineShape(1, 1, 2, 3, 2), new PaylineShape(3, 2, 3, 3, 3),
			new PaylineShape(1, 2, 1, 1, 1), new PaylineShape(1, 2, 3, 2, 2), new PaylineShape(3, 2, 1, 2, 2),
			new PaylineShape(2, 1, 2, 1, 1), new PaylineShape(2, 3, 2, 3, 3), new PaylineShape(1, 2, 2, 2, 2),
			new PaylineShape(3, 2, 2, 2, 2), new PaylineShape(2, 1, 1, 1, 1), new PaylineShape(2, 3, 3, 3, 3), 
			new PaylineShape(2, 2, 2, 2, 1), new PaylineShape(2, 2, 2, 2, 3), new PaylineShape(1, 1, 2, 1, 1),
			new PaylineShape(3, 3, 2, 3, 3), new PaylineShape(1, 1, 1, 2, 1), new PaylineShape(3, 3, 3, 2, 3),
			new PaylineShape(2, 2, 1, 1, 1), new PaylineShape(2, 2, 3, 3, 3), new PaylineShape(1, 1, 2, 2, 1), 
			new PaylineShape(3, 3, 2, 2, 3), new PaylineShape(3, 2, 1, 2, 1)
		};

		/// <summary>
		/// For multiple OBDEREL 5x3 games like Boost Ball and Jurassic Park
		/// </summary>
		protected static PhantomColor[] obderel50Lines5x3GPlusDeluxePaylineColors = new PhantomColor[] {
			new PhantomColor(0.11764706f, 0.39215687f, 0.78431374f, 1f), new PhantomColor(0.19607843f, 0.8235294f, 0.45490196f, 1f), new PhantomColor(0.49019608f, 0.05882353f, 0.7058824f, 1f), new PhantomColor(0.33333334f, 0.78431374f, 0.33333334f, 1f), new PhantomColor(0.019607844f, 0.23529412f, 0.98039216f, 1f), new PhantomColor(0.25490198f, 0.9019608f, 0.25490198f, 1f), new PhantomColor(0.4509804f, 0.98039216f, 0.27450982f, 1f), new PhantomColor(0.84313726f, 0.19607843f, 0.5294118f, 1f), new PhantomColor(0.98039216f, 0.25490198f, 0.25490198f, 1f), new PhantomColor(0.78431374f, 0.9019608f, 0.19607843f, 1f), new PhantomColor(0.43137255f, 0f, 0.98039216f, 1f), new PhantomColor(0.27450982f, 0.78431374f, 0.78431374f, 1f), new PhantomColor(0.6862745f, 0.9019608f, 0.11764706f, 1f), new PhantomColor(0.39215687f, 0.039215688f, 0.98039216f, 1f), new PhantomColor(0.039215688f, 0.15686275f, 0.84313726f, 1f), new PhantomColor(0.1764706f, 0.6666667f, 0.9411765f, 1f), new PhantomColor(1f, 0.7254902f, 0.05882353f, 1f), new PhantomColor(0.9607843f, 0.6666667f, 0.019607844f, 1f), new PhantomColor(0.6862745f, 0.019607844f, 0.60784316f, 1f), new PhantomColor(0.88235295f, 0.11764706f, 0.23529412f, 1f), new PhantomColor(0f, 0f, 1f, 1f), new PhantomColor(0.9607843f, 0.078431375f, 0.43137255f, 1f), new PhantomColor(0.9607843f, 0.5882353f, 0.078431375f, 1f), new PhantomColor(0.43137255f, 0.8627451f, 0.78431374f, 1f), new PhantomColor(0.078431375f, 0.98039216f, 0.54901963f, 1f), new PhantomColor(0.15686275f, 0.9411765f, 0.39215687f, 1f), new PhantomColor(0.6666667f, 0.078431375f, 0.43137255f, 1f), new PhantomColor(0.98039216f, 0.54901963f, 0.1764706f, 1f), new PhantomColor(0.1764706f, 0.8627451f, 0.8235294f, 1f), new PhantomColor(0.98039216f, 0f, 0.23529412f, 1f), new PhantomColor(0.39215687f, 0.78431374f, 0.627451f, 1f), new PhantomColor(0.9411765f, 0.29411766f, 0.09803922f, 1f), 
			new PhantomColor(0.11764706f, 0.74509805f, 0.9607843f, 1f), new PhantomColor(0.039215688f, 0.50980395f, 0.9411765f, 1f), new PhantomColor(0.9019608f, 0.13725491f, 0.19607843f, 1f), new PhantomColor(1f, 0.8235294f, 0.05882353f, 1f), new PhantomColor(0.6666667f, 0f, 0.7058824f, 1f), new PhantomColor(0.98039216f, 0.39215687f, 0f, 1f), new PhantomColor(0f, 0.98039216f, 0.74509805f, 1f), new PhantomColor(1f, 0.5882353f, 0.19607843f, 1f), new PhantomColor(0.27450982f, 1f, 0.4509804f, 1f), new PhantomColor(0.9607843f, 0.33333334f, 0.05882353f, 1f), new PhantomColor(0.039215688f, 0.3137255f, 0.8627451f, 1f), new PhantomColor(0.9019608f, 0.78431374f, 0.11764706f, 1f), new PhantomColor(0.98039216f, 0f, 0.23529412f, 1f), new PhantomColor(0.6666667f, 0.84313726f, 0.5882353f, 1f), new PhantomColor(0.039215688f, 0.88235295f, 1f, 1f), new PhantomColor(1f, 0.4509804f, 0f, 1f), new PhantomColor(0.84313726f, 0.23529412f, 0.23529412f, 1f), new PhantomColor(0.8235294f, 0.92156863f, 0.11764706f, 1f)
		};

		/// <summary>
		/// For OBDEREL 5x3 WrapAround game
		/// </summary>
		protected static PhantomColor[] obderel5x3WrapAroundPaylineColors = new PhantomColor[] {
			new PhantomColor(1f, 0f, 0f, 1f), new PhantomColor(0f, 0f, 1f, 1f), new PhantomColor(0f, 0.75f, 0f, 1f), new PhantomColor(1f, 0f, 1f, 1f), new PhantomColor(1f, 1f, 0f, 1f)
		};

		/// <summary>
		/// For OBDEREL Reel Rich Devil
		/// </summary>
		protected static PaylineShape[] obderelReelRichDevilPaylineShapes = new PaylineShape[] {
			new PaylineShape(2, 2, 2, 2, 2), new PaylineShape(1, 1, 1, 1, 1), new PaylineShape(3, 3, 3, 3, 3), 
			new PaylineShape(1, 1, 2, 3, 3), new PaylineShape(3, 3, 2, 1, 1), new PaylineShape(1, 3, 1, 3, 1), 
			new PaylineShape(3, 1, 3, 1, 3), new PaylineShape(2, 1, 3, 1, 2), new PaylineShape(2, 3, 1, 3, 2),
			new PaylineShape(1, 3, 3, 3, 1), new PaylineShape(3, 1, 1, 1, 3), new PaylineShape(1, 2, 3, 2, 1), 
			new PaylineShape(3, 2, 1, 2, 3), new PaylineShape(2, 1, 2, 3, 2), new PaylineShape(2, 3, 2, 1, 2), 
			new PaylineShape(1, 2, 1, 2, 1), new PaylineShape(3, 2, 3, 2, 3), new PaylineShape(2, 1, 1, 1, 2),
			new PaylineShape(2, 3, 3, 3, 2), new PaylineShape(2, 2, 1, 2, 2), new PaylineShape(2, 2, 3, 2, 2),
			new PaylineShape(1, 2, 2, 2, 1), new PaylineShape(3, 2, 2, 2, 3), new PaylineShape(1, 3, 2, 3, 1), 
			new PaylineShape(3, 1, 2, 1, 3)
		};

		/// <summary>
		/// For OBDEREL Deluxe Buffalo Spirit
		/// </summary>
		protected static PaylineShape[] obderelDeluxeBuffaloSpiritPaylineShapes = new PaylineShape[] {
			new PaylineShape(2, 2, 2, 2, 2), new PaylineShape(1, 1, 1, 1, 1), new PaylineShape(3, 3, 3, 3, 3),
			new PaylineShape(1, 2, 3, 2, 1), new PaylineShape(3, 2, 1, 2, 3), new PaylineShape(2, 1, 2, 3, 2),
			new PaylineShape(2, 3, 2, 1, 2), new PaylineShape(1, 1, 2, 3, 3), new PaylineShape(3, 3, 2, 1, 1),
			new PaylineShape(1, 2, 1, 2, 1), new PaylineShape(3, 2, 3, 2, 3), new PaylineShape(2, 1, 1, 1, 2),
			new PaylineShape(2, 3, 3, 3, 2), new PaylineShape(1, 2, 2, 2, 1), new PaylineShape(3, 2, 2, 2, 3),
			new PaylineShape(2, 2, 1, 2, 2), new PaylineShape(2, 2, 3, 2, 2), new PaylineShape(2, 1, 2, 1, 2),
			new PaylineShape(2, 3, 2, 3, 2), new PaylineShape(1, 1, 1, 2, 3), new PaylineShape(3, 3, 3, 2, 1),
			new PaylineShape(1, 2, 3, 3, 3), new PaylineShape(3, 2, 1, 1, 1), new PaylineShape(2, 2, 2, 1, 2),
			new PaylineShape(2, 2, 2, 3, 2), new PaylineShape(1, 2, 2, 2, 3), new PaylineShape(3, 2, 2, 2, 1),
			new PaylineShape(3, 3, 2, 1, 2), new PaylineShape(1, 1, 2, 3, 2), new PaylineShape(3, 2, 3, 3, 3)
		};

		/// <summary>
		/// For OBDEREL DeluxeSeaTales
		/// </summary>
		protected static PaylineShape[] obderelDeluxeSeaTalesPaylineShapes = new PaylineShape[] {
			new PaylineShape(2, 2, 2, 2, 2), new PaylineShape(1, 1, 1, 1, 1), new PaylineShape(3, 3, 3, 3, 3),
			new PaylineShape(1, 2, 3, 2, 1), new PaylineShape(3, 2, 1, 2, 3), new PaylineShape(2, 1, 2, 3, 2),
			new PaylineShape(2, 3, 2, 1, 2), new PaylineShape(1, 1, 2, 3, 3), new PaylineShape(3, 3, 2, 1, 1),
			new PaylineShape(1, 2, 1, 2, 1), new PaylineShape(3, 2, 3, 2, 3), new PaylineShape(2, 1, 1, 1, 2),
			new PaylineShape(2, 3, 3, 3, 2), new PaylineShape(1, 2, 2, 2, 1), new PaylineShape(3, 2, 2, 2, 3),
			new PaylineShape(2, 2, 1, 2, 2), new PaylineShape(2, 2, 3, 2, 2), new PaylineShape(2, 1, 2, 1, 2),
			new PaylineShape(2, 3, 2, 3, 2), new PaylineShape(1, 1, 1, 2, 3), new PaylineShape(3, 3, 3, 2, 1),
			new PaylineShape(1, 2, 3, 3, 3), new PaylineShape(3, 2, 1, 1, 1), new PaylineShape(2, 2, 2, 1, 2),
			new PaylineShape(2, 2, 2, 3, 2), new PaylineShape(1, 2, 2, 2, 3), new PaylineShape(3, 2, 2, 2, 1),
			new PaylineShape(3, 3, 2, 1, 2), new PaylineShape(1, 1, 2, 3, 2), new PaylineShape(3, 2, 3, 3, 3),
			new PaylineShape(1, 2, 1, 1, 1), new PaylineShape(1, 2, 3, 2, 2), new PaylineShape(3, 2, 1, 2, 2),
			new PaylineShape(2, 1, 2, 1, 1), new PaylineShape(2, 3, 2, 3, 3),
			new PaylineShape(1, 2, 2, 2, 2), new PaylineShape(3, 2, 2, 2, 2), new PaylineShape(2, 1, 1, 1, 1), 
			new PaylineShape(2, 3, 3, 3, 3), new PaylineShape(2, 2, 2, 2, 1)
		};

		/// <summary>
		/// For OBDEREL LeprechaunsFortune
		/// </summary>
		protected static PaylineShape[] obderelLeprechaunsFortunePaylineShapes = new PaylineShape[] {
			new PaylineShape(1, 1, 1, 1, 1), new PaylineShape(1, 1, 2, 1, 1), new PaylineShape(1, 2, 2, 2, 1), 
			new PaylineShape(1, 2, 3, 2, 1), new PaylineShape(1, 2, 1, 2, 1), new PaylineShape(1, 1, 1, 2, 1), 
			new PaylineShape(1, 2, 1, 1, 1), new PaylineShape(1, 1, 2, 2, 1), new PaylineShape(1, 2, 2, 1, 1),
			new PaylineShape(1, 1, 3, 1, 1), new PaylineShape(1, 1, 3, 2, 1), new PaylineShape(1, 2, 3, 1, 1),
			new PaylineShape(2, 2, 2, 2, 2), new PaylineShape(2, 2, 3, 2, 2), new PaylineShape(2, 2, 1, 2, 2),
			new PaylineShape(2, 3, 3, 3, 2), new PaylineShape(2, 1, 1, 1, 2), new PaylineShape(2, 3, 2, 3, 2),
			new PaylineShape(2, 1, 2, 1, 2), new PaylineShape(2, 2, 2, 3, 2), new PaylineShape(2, 2, 2, 1, 2),
			new PaylineShape(2, 3, 2, 2, 2), new PaylineShape(2, 1, 2, 2, 2), new PaylineShape(2, 3, 1, 3, 2), 
			new PaylineShape(2, 1, 3, 1, 2), new PaylineShape(3, 3, 3, 3, 3), new PaylineShape(3, 3, 4, 3, 3), 
			new PaylineShape(3, 3, 2, 3, 3), new PaylineShape(3, 4, 4, 4, 3), new PaylineShape(3, 2, 2, 2, 3),
			new PaylineShape(3, 4, 3, 4, 3), new PaylineShape(3, 2, 3, 2, 3), new PaylineShape(3, 3, 3, 4, 3),
			new PaylineShape(3, 3, 3, 2, 3), new PaylineShape(3, 4, 3, 3, 3), new PaylineShape(3, 2, 3, 3, 3),
			new PaylineShape(3, 4, 2, 4, 3), new PaylineShape(3, 2, 4, 2, 3), new PaylineShape(4, 4, 4, 4, 4),
			new PaylineShape(4, 4, 3, 4, 4), new PaylineShape(4, 3, 3, 3, 4), new PaylineShape(4, 3, 2, 3, 4),
			new PaylineShape(4, 3, 4, 3, 4), new PaylineShape(4, 4, 4, 3, 4), new PaylineShape(4, 3, 4, 4, 4),
			new PaylineShape(4, 4, 3, 3, 4), new PaylineShape(4, 3, 3, 4, 4), new PaylineShape(4, 4, 2, 4, 4),
			new PaylineShape(4, 4, 2, 3, 4), new PaylineShape(4, 3, 2, 4, 4)
		};

		/// <summary>
		/// For games with 36 Paylines.
		/// </summary>
		protected static PhantomColor[] phantomHexPaylineColors = new PhantomColor[] {
			new PhantomColor(1f, 0f, 0f, 1f),
			new PhantomColor(1f, 1f, 0f, 1f),
			new PhantomColor(1f, 0.011764706f, 0.5411765f, 1f),
			new PhantomColor(0.003921569f, 0.4f, 0.13333334f, 1f),
			new PhantomColor(0f, 0f, 0.99607843f, 1f),
			new PhantomColor(0.58431375f, 0f, 0.8f, 1f),
			new PhantomColor(0f, 1f, 1f, 1f),
			new PhantomColor(0.9764706f, 0.5882353f, 0f, 1f),
			new PhantomColor(0f, 1f, 0.003921569f, 1f),
			new PhantomColor(0.5686275f, 0.4392157f, 0.06666667f, 1f),
			new PhantomColor(0.43137255f, 0.65882355f, 0.94509804f, 1f),
			new PhantomColor(0.41960785f, 0.20392157f, 0.1254902f, 1f),
			new PhantomColor(0.53333336f, 0.53333336f, 0.53333336f, 1f),
			new PhantomColor(0.38431373f, 0.23529412f, 0.42745098f, 1f),
			new PhantomColor(0.654902f, 0.6392157f, 0.007843138f, 1f),
			new PhantomColor(0.68235296f, 0f, 0f, 1f),
			new PhantomColor(0f, 0.019607844f, 0.5294118f, 1f),
			new PhantomColor(0.42745098f, 0.43529412f, 0.65882355f, 1f),
			new PhantomColor(0f, 0.654902f, 0.627451f, 1f),
			new PhantomColor(1f, 0.92941177f, 0.76862746f, 1f),
			new PhantomColor(0.9137255f, 0.9019608f, 0.5921569f, 1f),
			new PhantomColor(0f, 0.99607843f, 0.70980394f, 1f),
			new PhantomColor(0.9137255f, 0.9019608f, 0.5921569f, 1f),
			new PhantomColor(0.9098039f, 0.5019608f, 0.29411766f, 1f),
			new PhantomColor(1f, 0.20784314f, 0.99215686f, 1f),
			new PhantomColor(1f, 0.78039217f, 0.5647059f, 1f),
			new PhantomColor(0f, 0.7921569f, 0.007843138f, 1f),
			new PhantomColor(0.023529412f, 0.4117647f, 1f, 1f),
			new PhantomColor(1f, 0.54901963f, 0.54901963f, 1f),
			new PhantomColor(0.7254902f, 0.78039217f, 0.9411765f, 1f),
			new PhantomColor(0.5686275f, 0.34117648f, 0.05490196f, 1f),
			new PhantomColor(0.8666667f, 0.54901963f, 0.87058824f, 1f),
			new PhantomColor(0.4117647f, 0.67058825f, 0.41960785f, 1f),
			new PhantomColor(0.6156863f, 0.7647059f, 0.57254905f, 1f),
			new PhantomColor(0.34509805f, 0.36078432f, 0.99215686f, 1f),
			new PhantomColor(0.8235294f, 1f, 0f, 1f),
		};

		/// <summary>
		/// For games with 36 paylines.
		/// </summary>
		protected static PaylineShape[] phantomHexPaylineShapes = new PaylineShape[] {
			new PaylineShape(2, 2, 1, 2, 2), new PaylineShape(4, 5, 5, 5, 4), new PaylineShape(2, 3, 3, 3, 2), 
			new PaylineShape(4, 4, 3, 4, 4), new PaylineShape(3, 4, 4, 4, 3), new PaylineShape(3, 3, 2, 3, 3), 
			new PaylineShape(2, 2, 2, 2, 2), new PaylineShape(4, 5, 4, 5, 4), new PaylineShape(2, 3, 2, 3, 2), 
			new PaylineShape(4, 4, 4, 4, 4), new PaylineShape(3, 4, 3, 4, 3), new PaylineShape(3, 3, 3, 3, 3), 
			new PaylineShape(2, 2, 2, 3, 3), new PaylineShape(4, 5, 4, 4, 3), new PaylineShape(3, 4, 3, 3, 2), 
			new PaylineShape(3, 3, 3, 4, 4), new PaylineShape(2, 3, 2, 3, 3), new PaylineShape(4, 4, 4, 4, 3),
			new PaylineShape(3, 3, 3, 3, 2), new PaylineShape(3, 4, 3, 4, 4), new PaylineShape(2, 3, 2, 2, 2), 
			new PaylineShape(4, 4, 4, 5, 4), new PaylineShape(3, 3, 2, 3, 2), new PaylineShape(3, 4, 4, 4, 4), 
			new PaylineShape(2, 3, 3, 4, 3), new PaylineShape(4, 4, 3, 3, 3),
			new PaylineShape(3, 3, 2, 2, 2), new PaylineShape(3, 4, 4, 5, 4), new PaylineShape(4, 4, 3, 4, 3), 
			new PaylineShape(2, 3, 3, 3, 3), new PaylineShape(2, 2, 2, 3, 2),  new PaylineShape(4, 5, 4, 4, 4), 
			new PaylineShape(3, 3, 3, 4, 3), new PaylineShape(3, 4, 3, 3, 3),  new PaylineShape(4, 4, 3, 3, 2), 
			new PaylineShape(2, 3, 3, 4, 4)
		};

		/// <summary>
		/// For games with 25 Paylines.
		/// </summary>
		protected static float[] unity5x3PaylineOffsets = new float[] {
			0f, 0f, 0f, -0.1f, 0.1f, -0.05f, 0.05f, -0.05f, 0.05f, -0.075f, 0.075f, -0.075f, 0.075f, 0.075f, -0.075f,
			0.025f, -0.025f, -0.025f, 0.025f, 0.05f, -0.05f, 0.1f, -0.1f, -0.025f, -0.025f
		};

		/// <summary>
		/// For games with 25 Paylines.
		/// </summary>
		protected static PhantomColor[] unity5x3PaylineColors = new PhantomColor[] {
			new PhantomColor(1f, 0f, 0f, 1f), 
			new PhantomColor(1f, 1f, 0f, 1f),
			new PhantomColor(1f, 0.173f, 1f, 1f), 
			new PhantomColor(0.149f, 0.518f, 0.102f, 1f),
			new PhantomColor(0.196f, 0.071f, 0.996f, 1f),            
			new PhantomColor(0.588f, 0f, 0.698f, 1f), 
			new PhantomColor(0f, 1f, 1f, 1f),
			new PhantomColor(1f, 0.682f, 0f, 1f), 
			new PhantomColor(0f, 1f, 0f, 1f), 
			new PhantomColor(0.831f, 0.62f, 0.094f, 1f),
			new PhantomColor(0.467f, 0.718f, 1f, 1f), 
			new PhantomColor(1f, 0.533f, 0.325f, 1f), 
			new PhantomColor(0.788f, 0.788f, 0.788f, 1f),
			new PhantomColor(0.91f, 0.604f, 1f, 1f), 
			new PhantomColor(0.749f, 0.686f, 0f, 1f), 
			new PhantomColor(0.576f, 0f, 0f, 1f), 
			new PhantomColor(0f, 0.043f, 0.871f, 1f),
			new PhantomColor(0.631f, 0.651f, 0.976f, 1f), 
			new PhantomColor(0f, 0.996f, 0.957f, 1f), 
			new PhantomColor(0.886f, 0.757f, 0.49f, 1f),
			new PhantomColor(0f, 1f, 0.498f, 1f), 
			new PhantomColor(0f, 0.98f, 0.498f, 1f), 
			new PhantomColor(0.898f, 0.875f, 0.529f, 1f), 
			new PhantomColor(0.91f, 0.502f, 0.294f, 1f), 
			new PhantomColor(0.996f, 0.208f, 0.988f, 1f)
		};

		/// <summary>
		/// For games with 25 Paylines.
		/// </summary>
		protected static PaylineShape[] unity5x3PaylineShapes = new PaylineShape[] {
			new PaylineShape(2, 2, 2, 2, 2), new PaylineShape(1, 1, 1, 1, 1), new PaylineShape(3, 3, 3, 3, 3),
			new PaylineShape(1, 2, 3, 2, 1), new PaylineShape(3, 2, 1, 2, 3), new PaylineShape(1, 1, 2, 3, 3),
			new PaylineShape(3, 3, 2, 1, 1), new PaylineShape(2, 1, 2, 3, 2), new PaylineShape(2, 3, 2, 1, 2),
			new PaylineShape(1, 1, 2, 1, 1), new PaylineShape(3, 3, 2, 3, 3), new PaylineShape(2, 1, 1, 1, 2),
			new PaylineShape(2, 3, 3, 3, 2), new PaylineShape(1, 2, 2, 2, 1), new PaylineShape(3, 2, 2, 2, 3),
			new PaylineShape(1, 3, 1, 3, 1), new PaylineShape(3, 1, 3, 1, 3), new PaylineShape(2, 2, 1, 2, 2),
			new PaylineShape(2, 2, 3, 2, 2), new PaylineShape(1, 2, 1, 2, 1), new PaylineShape(3, 2, 3, 2, 3),
			new PaylineShape(1, 3, 3, 3, 1), new PaylineShape(3, 1, 1, 1, 3), new PaylineShape(2, 2, 2, 1, 1),
			new PaylineShape(2, 2, 2, 3, 3)
		};

		/// <summary>
		/// For games with 40 Paylines in a 5x4 format.
		/// </summary>
		public static PhantomColor[] unity5x4PaylineColors = new PhantomColor[] {
			new PhantomColor(1f, 0f, 0f, 1f), 
			new PhantomColor(1f, 1f, 0f, 1f),
			new PhantomColor(1f, 0.173f, 1f, 1f), 
			new PhantomColor(0.149f, 0.518f, 0.102f, 1f),
			new PhantomColor(0.196f, 0.071f, 0.996f, 1f),            
			new PhantomColor(0.588f, 0f, 0.698f, 1f), 
			new PhantomColor(0f, 1f, 1f, 1f),
			new PhantomColor(1f, 0.682f, 0f, 1f), 
			new PhantomColor(0f, 1f, 0f, 1f), 
			new PhantomColor(0.831f, 0.62f, 0.094f, 1f),
			new PhantomColor(0.467f, 0.718f, 1f, 1f), 
			new PhantomColor(1f, 0.533f, 0.325f, 1f), 
			new PhantomColor(0.788f, 0.788f, 0.788f, 1f),
			new PhantomColor(0.91f, 0.604f, 1f, 1f), 
			new PhantomColor(0.749f, 0.686f, 0f, 1f), 
			new PhantomColor(0.576f, 0f, 0f, 1f), 
			new PhantomColor(0f, 0.043f, 0.871f, 1f),
			new PhantomColor(0.631f, 0.651f, 0.976f, 1f), 
			new PhantomColor(0f, 0.996f, 0.957f, 1f), 
			new PhantomColor(0.886f, 0.757f, 0.49f, 1f),
			new PhantomColor(0f, 1f, 0.498f, 1f), 
			new PhantomColor(0f, 0.98f, 0.498f, 1f), 
			new PhantomColor(0.898f, 0.875f, 0.529f, 1f), 
			new PhantomColor(0.91f, 0.502f, 0.294f, 1f), 
			new PhantomColor(0.996f, 0.208f, 0.988f, 1f),
			new PhantomColor(1f, 0.78039217f, 0.5647059f, 1f), 
			new PhantomColor(0f, 0.7921569f, 0.007843138f, 1f), 
			new PhantomColor(0.023529412f, 0.4117647f, 1f, 1f), 
			new PhantomColor(1f, 0.54901963f, 0.54901963f, 1f), 
			new PhantomColor(0.7254902f, 0.78039217f, 0.9411765f, 1f),
			new PhantomColor(0.5686275f, 0.34117648f, 0.05490196f, 1f), 
			new PhantomColor(0.8666667f, 0.54901963f, 0.87058824f, 1f), 
			new PhantomColor(0.4117647f, 0.67058825f, 0.41960785f, 1f), 
			new PhantomColor(0.6156863f, 0.7647059f, 0.57254905f, 1f),
			new PhantomColor(0.8235294f, 1f, 0f, 1f), 
			new PhantomColor(0.34509805f, 0.36078432f, 0.99215686f, 1f), 
			new PhantomColor(1f, 0.98039216f, 0.47058824f, 1f), 
			new PhantomColor(0.57254905f, 0.5647059f, 0.34117648f, 1f), 
			new PhantomColor(1f, 0.34509805f, 0.37254903f, 1f), 
			new PhantomColor(0.6666667f, 0.67058825f, 0.49803922f, 1f) 
		};

		/// <summary>
		/// For games with 40 Paylines.
		/// </summary>
		public static PaylineShape[] unity5x4PaylineShapes = new PaylineShape[] {
			new PaylineShape(2, 2, 2, 2, 2),
			new PaylineShape(3, 3, 3, 3, 3),
			new PaylineShape(1, 1, 1, 1, 1),
			new PaylineShape(4, 4, 4, 4, 4),
			new PaylineShape(2, 3, 4, 3, 2),
			new PaylineShape(3, 2, 1, 2, 3),
			new PaylineShape(1, 2, 3, 2, 1),
			new PaylineShape(4, 3, 2, 3, 4),
			new PaylineShape(2, 1, 2, 1, 2),
			new PaylineShape(3, 4, 3, 4, 3),
			new PaylineShape(1, 4, 1, 4, 1),
			new PaylineShape(4, 1, 4, 1, 4),
			new PaylineShape(2, 1, 2, 3, 2),
			new PaylineShape(3, 4, 3, 2, 3),
			new PaylineShape(1, 2, 3, 4, 4),
			new PaylineShape(4, 3, 2, 1, 1),
			new PaylineShape(2, 3, 2, 1, 2),
			new PaylineShape(3, 2, 3, 4, 3),
			new PaylineShape(1, 1, 4, 1, 1),
			new PaylineShape(4, 4, 1, 4, 4),
			new PaylineShape(2, 2, 1, 2, 2),
			new PaylineShape(3, 3, 4, 3, 3),
			new PaylineShape(1, 4, 4, 2, 1),
			new PaylineShape(4, 1, 1, 3, 4),
			new PaylineShape(2, 4, 2, 4, 2),
			new PaylineShape(3, 1, 3, 1, 3),
			new PaylineShape(1, 2, 4, 2, 1),
			new PaylineShape(4, 3, 1, 3, 4),
			new PaylineShape(2, 2, 4, 2, 2),
			new PaylineShape(3, 3, 1, 3, 3),
			new PaylineShape(1, 3, 3, 3, 1),
			new PaylineShape(4, 2, 2, 2, 4),
			new PaylineShape(2, 1, 4, 1, 2),
			new PaylineShape(3, 4, 1, 4, 3),
			new PaylineShape(1, 1, 2, 4, 4),
			new PaylineShape(4, 4, 3, 1, 1),
			new PaylineShape(2, 3, 1, 3, 2),
			new PaylineShape(3, 2, 4, 2, 3),
			new PaylineShape(1, 4, 2, 4, 1),
			new PaylineShape(4, 1, 3, 1, 4)
		};
		
		/// <summary>
		/// For games with 60 Paylines in a 5x4 format.
		/// </summary>
		public static PaylineShape[] obderelMoneyBurstPaylineShapes = new PaylineShape[] {
			new PaylineShape(2, 2, 1, 1, 1),
			new PaylineShape(2, 2, 1, 1, 2),
			new PaylineShape(2, 2, 1, 2, 1),
			new PaylineShape(2, 2, 1, 2, 3),
			new PaylineShape(2, 2, 2, 1, 1),
			new PaylineShape(2, 2, 2, 1, 2),
			new PaylineShape(2, 2, 2, 2, 2),
			new PaylineShape(2, 2, 2, 3, 2),
			new PaylineShape(2, 2, 3, 2, 1),
			new PaylineShape(2, 2, 3, 3, 3),
			new PaylineShape(2, 2, 3, 4, 3),
			new PaylineShape(2, 2, 3, 4, 4),
			new PaylineShape(2, 2, 4, 3, 4),
			new PaylineShape(2, 2, 4, 3, 2),
			new PaylineShape(2, 2, 4, 4, 4),
			new PaylineShape(2, 3, 1, 1, 1),
			new PaylineShape(2, 3, 1, 2, 1),
			new PaylineShape(2, 3, 1, 2, 3),
			new PaylineShape(2, 3, 2, 1, 1),
			new PaylineShape(2, 3, 2, 1, 2),
			new PaylineShape(2, 3, 2, 2, 3),
			new PaylineShape(2, 3, 2, 3, 4),
			new PaylineShape(2, 3, 3, 2, 1),
			new PaylineShape(2, 3, 3, 3, 2),
			new PaylineShape(2, 3, 3, 4, 3),
			new PaylineShape(2, 3, 3, 4, 4),
			new PaylineShape(2, 3, 4, 3, 2),
			new PaylineShape(2, 3, 4, 3, 4),
			new PaylineShape(2, 3, 4, 4, 3),
			new PaylineShape(2, 3, 4, 4, 4),
			new PaylineShape(3, 2, 1, 1, 1),
			new PaylineShape(3, 2, 1, 1, 2),
			new PaylineShape(3, 2, 1, 2, 1),
			new PaylineShape(3, 2, 1, 2, 3),
			new PaylineShape(3, 2, 2, 1, 1),
			new PaylineShape(3, 2, 2, 1, 2),
			new PaylineShape(3, 2, 2, 2, 3),
			new PaylineShape(3, 2, 2, 3, 4),
			new PaylineShape(3, 2, 3, 2, 1),
			new PaylineShape(3, 2, 3, 3, 2),
			new PaylineShape(3, 2, 3, 4, 3),
			new PaylineShape(3, 2, 3, 4, 4),
			new PaylineShape(3, 2, 4, 3, 2),
			new PaylineShape(3, 2, 4, 3, 4),
			new PaylineShape(3, 2, 4, 4, 4),
			new PaylineShape(3, 3, 1, 1, 1),
			new PaylineShape(3, 3, 1, 2, 1),
			new PaylineShape(3, 3, 1, 2, 3),
			new PaylineShape(3, 3, 2, 3, 4),
			new PaylineShape(3, 3, 2, 2, 2),
			new PaylineShape(3, 3, 2, 1, 2),
			new PaylineShape(3, 3, 2, 1, 1),
			new PaylineShape(3, 3, 3, 2, 3),
			new PaylineShape(3, 3, 3, 3, 3),
			new PaylineShape(3, 3, 3, 4, 3),
			new PaylineShape(3, 3, 3, 4, 4),
			new PaylineShape(3, 3, 4, 3, 4),
			new PaylineShape(3, 3, 4, 3, 2),
			new PaylineShape(3, 3, 4, 4, 3),
			new PaylineShape(3, 3, 4, 4, 4)
		};

		/// <summary>
		/// For games with 40 Paylines in a 5x4 format.
		/// </summary>
		public static float[] unity5x4PaylineOffsets = new float[] {
			-0.052083332f, -0.052083332f, -0.052083332f, -0.052083332f, -0.026041668f, -0.026041668f, -0.026041668f,
			-0.026041668f, 0.0f, 0.0f, 0.0f, 0.0f, 0.026041668f, 0.026041668f, 0.026041668f, 0.026041668f, 0.052083332f, 
			0.052083332f, 0.052083332f, 0.052083332f, -0.065104164f, -0.065104164f, -0.065104164f, -0.065104164f, 
			-0.0390625f, -0.0390625f, -0.0390625f, -0.0390625f, -0.013020833f, -0.013020833f, -0.013020833f, -0.013020833f, 
			0.013020833f, 0.013020833f, 0.013020833f, 0.013020833f, 0.0390625f, 0.0390625f, 0.0390625f, 0.0390625f
		};

		/// <summary>
		/// For games with 40 Paylines in a 5x3 format.
		/// </summary>
		public static PaylineShape[] obderel40LinePaylineShapes = new PaylineShape[] {
			new PaylineShape(2, 2, 2, 2, 2), new PaylineShape(1, 1, 1, 1, 1), new PaylineShape(3, 3, 3, 3, 3), 
			new PaylineShape(1, 2, 3, 2, 1), new PaylineShape(3, 2, 1, 2, 3), new PaylineShape(2, 1, 2, 3, 2), 
			new PaylineShape(2, 3, 2, 1, 2), new PaylineShape(1, 1, 2, 3, 3), new PaylineShape(3, 3, 2, 1, 1), 
			new PaylineShape(1, 2, 1, 2, 1), new PaylineShape(3, 2, 3, 2, 3), new PaylineShape(2, 1, 1, 1, 2), 
			new PaylineShape(2, 3, 3, 3, 2), new PaylineShape(1, 2, 2, 2, 1), new PaylineShape(3, 2, 2, 2, 3), 
			new PaylineShape(2, 2, 1, 2, 2), new PaylineShape(2, 2, 3, 2, 2), new PaylineShape(1, 3, 1, 3, 1), 
			new PaylineShape(3, 1, 3, 1, 3), new PaylineShape(3, 1, 2, 1, 3), new PaylineShape(1, 3, 2, 3, 1), 
			new PaylineShape(1, 3, 3, 3, 1), new PaylineShape(3, 1, 1, 1, 3), new PaylineShape(2, 1, 3, 1, 2), 
			new PaylineShape(2, 3, 1, 3, 2), new PaylineShape(1, 1, 3, 1, 1), new PaylineShape(3, 3, 1, 3, 3), 
			new PaylineShape(2, 1, 2, 1, 2), new PaylineShape(2, 3, 2, 3, 2), new PaylineShape(3, 3, 3, 2, 1), 
			new PaylineShape(1, 1, 1, 2, 3), new PaylineShape(3, 2, 1, 1, 1), new PaylineShape(1, 2, 3, 3, 3), 
			new PaylineShape(2, 2, 2, 1, 2), new PaylineShape(2, 2, 2, 3, 2), new PaylineShape(2, 1, 2, 2, 2), 
			new PaylineShape(2, 3, 2, 2, 2), new PaylineShape(3, 2, 2, 2, 1), new PaylineShape(1, 2, 2, 2, 3), 
			new PaylineShape(2, 3, 3, 2, 1)
		};

		/// <summary>
		/// For games with 30 Paylines in a 5x3 format.
		/// </summary>
		public static PaylineShape[] obderel30LineSpinStreakPaylineShapes = new PaylineShape[] {
			new PaylineShape(2, 2, 2, 2, 2), new PaylineShape(1, 1, 1, 1, 1), new PaylineShape(3, 3, 3, 3, 3), 
			new PaylineShape(1, 1, 2, 3, 3), new PaylineShape(3, 3, 2, 1, 1), new PaylineShape(2, 1, 2, 3, 2), 
			new PaylineShape(2, 3, 2, 1, 2), new PaylineShape(2, 1, 3, 1, 2), new PaylineShape(2, 3, 1, 3, 2), 
			new PaylineShape(1, 3, 3, 3, 1), new PaylineShape(3, 1, 1, 1, 3), new PaylineShape(1, 2, 3, 2, 1), 
			new PaylineShape(3, 2, 1, 2, 3), new PaylineShape(1, 3, 1, 3, 1), new PaylineShape(3, 1, 3, 1, 3), 
			new PaylineShape(1, 2, 1, 2, 1), new PaylineShape(3, 2, 3, 2, 3), new PaylineShape(2, 1, 1, 1, 2), 
			new PaylineShape(2, 3, 3, 3, 2), new PaylineShape(2, 2, 1, 2, 2), new PaylineShape(2, 2, 3, 2, 2), 
			new PaylineShape(1, 2, 2, 2, 1), new PaylineShape(3, 2, 2, 2, 3), new PaylineShape(3, 1, 2, 1, 3), 
			new PaylineShape(1, 3, 2, 3, 1), new PaylineShape(1, 1, 3, 1, 1), new PaylineShape(3, 3, 1, 3, 3), 
			new PaylineShape(2, 1, 2, 1, 2), new PaylineShape(2, 3, 2, 3, 2), new PaylineShape(3, 3, 3, 2, 1)
		};

		/// <summary>
		/// For games with 20 Paylines.
		/// </summary>
		public static PhantomColor[] obderel20LinePaylineColors = new PhantomColor[] {
			new PhantomColor(0.8745098f, 0.90588236f, 0f, 1f), 
			new PhantomColor(0.93333334f, 0.37254903f, 0f, 1f), 
			new PhantomColor(0f, 0.6666667f, 0.078431375f, 1f), 
			new PhantomColor(0.8392157f, 0f, 0f, 1f), 
			new PhantomColor(0f, 0.6509804f, 0.61960787f, 1f), 
			new PhantomColor(0.09019608f, 0.8980392f, 0f, 1f), 
			new PhantomColor(0.90588236f, 0.64705884f, 0f, 1f), 
			new PhantomColor(0.80784315f, 0.13333334f, 0f, 1f), 
			new PhantomColor(0f, 0.6431373f, 0.42352942f, 1f), 
			new PhantomColor(0f, 0.3254902f, 0.81960785f, 1f), 
			new PhantomColor(0.7764706f, 0f, 0.53333336f, 1f), 
			new PhantomColor(0.34117648f, 0f, 0.9137255f, 1f), 
			new PhantomColor(0.60784316f, 0f, 0.91764706f, 1f), 
			new PhantomColor(0f, 0f, 0.972549f, 1f), 
			new PhantomColor(0.7372549f, 0f, 0.7372549f, 1f), 
			new PhantomColor(0.19607843f, 0f, 0.9411765f, 1f), 
			new PhantomColor(0.91764706f, 0f, 0.9490196f, 1f), 
			new PhantomColor(0f, 0.5058824f, 0.7764706f, 1f), 
			new PhantomColor(0.8f, 0f, 0.28235295f, 1f), 
			new PhantomColor(0.53333336f, 0.8392157f, 0f, 1f)
		};

		/// <summary>
		/// Holds 20 colours with no summary of its own. Colours repeat: zero-based indices 2 and 19
		/// hold the same green, and 10 and 17 the same pink. A colour alone therefore does not
		/// identify a line here. Several of these values also appear in
		/// obderel40LinePaylineColors.
		/// </summary>
		public static PhantomColor[] obderel20LineCascadePaylineColors = new PhantomColor[] {
			new PhantomColor(0.99607843f, 0.972549f, 0.011764706f, 1f), 
			new PhantomColor(0.9843137f, 0.5529412f, 0f, 1f), 
			new PhantomColor(0.53333336f, 0.9882353f, 0.22745098f, 1f), 
			new PhantomColor(0.8666667f, 0.13333334f, 0.08235294f, 1f), 
			new PhantomColor(0.33333334f, 0.9764706f, 0.95686275f, 1f), 
			new PhantomColor(0.11372549f, 0.84705883f, 0.003921569f, 1f), 
			new PhantomColor(0.7882353f, 0.94509804f, 0.32156864f, 1f), 
			new PhantomColor(0.92156863f, 0.48235294f, 0.29803923f, 1f), 
			new PhantomColor(0.32156864f, 0.9490196f, 0.8f, 1f), 
			new PhantomColor(0.2509804f, 0.6901961f, 1f, 1f), 
			new PhantomColor(0.8784314f, 0.2784314f, 0.49411765f, 1f), 
			new PhantomColor(0.3764706f, 0.31764707f, 0.654902f, 1f), 
			new PhantomColor(0.7058824f, 0.3372549f, 0.9490196f, 1f), 
			new PhantomColor(0.33333334f, 0.5254902f, 0.92156863f, 1f), 
			new PhantomColor(0.90588236f, 0.32156864f, 0.76862746f, 1f), 
			new PhantomColor(0.5372549f, 0.54901963f, 0.9372549f, 1f), 
			new PhantomColor(0.8117647f, 0.34509805f, 0.8235294f, 1f), 
			new PhantomColor(0.8784314f, 0.2784314f, 0.49411765f, 1f), 
			new PhantomColor(0.24705882f, 0.6901961f, 1f, 1f), 
			new PhantomColor(0.53333336f, 0.9882353f, 0.22745098f, 1f)
		};

		/// <summary>
		/// For OBDEREL SJP Retail games.
		/// </summary>
		public static PhantomColor[] obderelSJPRetailPaylineColors = new PhantomColor[] {
			new PhantomColor(0.98039216f, 0.90588236f, 0.05490196f, 1f), 
			new PhantomColor(0.9882353f, 0.41960785f, 0f, 1f), 
			new PhantomColor(0.11372549f, 0.84705883f, 0.003921569f, 1f), 
			new PhantomColor(0.8666667f, 0.13333334f, 0.08235294f, 1f), 
			new PhantomColor(0.011764706f, 0.88235295f, 0.72156864f, 1f), 
			new PhantomColor(0.5647059f, 0.99607843f, 0.03529412f, 1f), 
			new PhantomColor(0.972549f, 0.8117647f, 0f, 1f), 
			new PhantomColor(0.92156863f, 0.34117648f, 0f, 1f), 
			new PhantomColor(0.011764706f, 0.9137255f, 0.5529412f, 1f), 
			new PhantomColor(0.03137255f, 0.7294118f, 0.8745098f, 1f), 
			new PhantomColor(0.80784315f, 0.14901961f, 0.6039216f, 1f), 
			new PhantomColor(0.5372549f, 0.07450981f, 0.99215686f, 1f), 
			new PhantomColor(0.84705883f, 0.003921569f, 0.9411765f, 1f), 
			new PhantomColor(0f, 0.2901961f, 0.60784316f, 1f), 
			new PhantomColor(0.8039216f, 0.1254902f, 0.79607844f, 1f), 
			new PhantomColor(0.6862745f, 0.05882353f, 0.99215686f, 1f), 
			new PhantomColor(0.83137256f, 0.12156863f, 0.7294118f, 1f), 
			new PhantomColor(0.011764706f, 0.9137255f, 0.93333334f, 1f), 
			new PhantomColor(0.81960785f, 0.12941177f, 0.43529412f, 1f), 
			new PhantomColor(0.6901961f, 1f, 0.03529412f, 1f)
		};

		/// <summary>
		/// For games with 30 Paylines.
		/// </summary>
		public static PhantomColor[] obderel30LinePaylineColors = new PhantomColor[] {
			new PhantomColor(0.9764706f, 0.62352943f, 0.02745098f, 1f), new PhantomColor(0.92156863f, 0.34117648f, 0f, 1f), new PhantomColor(0.98039216f, 0.90588236f, 0.05490196f, 1f), 
			new PhantomColor(1f, 0.06666667f, 0.06666667f, 1f), new PhantomColor(0.99607843f, 0.972549f, 0.011764706f, 1f), new PhantomColor(0.99607843f, 0.48235294f, 0f, 1f), 
			new PhantomColor(0.99607843f, 0.78431374f, 0.15686275f, 1f), new PhantomColor(0.8666667f, 0.13333334f, 0.08235294f, 1f), new PhantomColor(0.8352941f, 0.88235295f, 0.02745098f, 1f), 
			new PhantomColor(0.67058825f, 0.011764706f, 0f, 1f), new PhantomColor(0.76862746f, 0.98039216f, 0.03529412f, 1f), new PhantomColor(0.9843137f, 0.5529412f, 0f, 1f), 
			new PhantomColor(0.9882353f, 0.68235296f, 0f, 1f), new PhantomColor(0.9882353f, 0.41960785f, 0f, 1f), new PhantomColor(0.972549f, 0.8117647f, 0f, 1f), 
			new PhantomColor(0.011764706f, 0.9137255f, 0.93333334f, 1f), new PhantomColor(0.6862745f, 0.05882353f, 0.99215686f, 1f), new PhantomColor(0.6901961f, 1f, 0.03529412f, 1f), 
			new PhantomColor(0.81960785f, 0.12941177f, 0.43529412f, 1f), new PhantomColor(0.80784315f, 0.14901961f, 0.6039216f, 1f), new PhantomColor(0.5647059f, 0.99607843f, 0.03529412f, 1f), 
			new PhantomColor(0.11372549f, 0.84705883f, 0.003921569f, 1f), new PhantomColor(0.8039216f, 0.1254902f, 0.79607844f, 1f), new PhantomColor(0.03137255f, 0.7294118f, 0.8745098f, 1f), 
			new PhantomColor(0f, 0.2901961f, 0.60784316f, 1f), new PhantomColor(0.3647059f, 1f, 0.5686275f, 1f), new PhantomColor(0.84705883f, 0.003921569f, 0.9411765f, 1f), 
			new PhantomColor(0.011764706f, 0.88235295f, 0.72156864f, 1f), new PhantomColor(0.5372549f, 0.07450981f, 0.99215686f, 1f), new PhantomColor(0.011764706f, 0.9137255f, 0.5529412f, 1f)
		};


		/// <summary>
		/// For games with 40 Paylines.
		/// </summary>
		public static PhantomColor[] obderel40LinePaylineColors = new PhantomColor[] {
			new PhantomColor(0.32156864f, 0.9490196f, 0.8f, 1f), new PhantomColor(0.99607843f, 1f, 0.22745098f, 1f), new PhantomColor(0.5372549f, 0.54901963f, 0.9372549f, 1f), 
			new PhantomColor(0.89411765f, 0.7294118f, 0.3137255f, 1f), new PhantomColor(0.33333334f, 0.9764706f, 0.95686275f, 1f), new PhantomColor(0.92156863f, 0.8156863f, 0.32941177f, 1f), 
			new PhantomColor(0.9490196f, 0.84313726f, 0.29803923f, 1f), new PhantomColor(0.90588236f, 0.32156864f, 0.76862746f, 1f), new PhantomColor(0.7411765f, 0.22745098f, 0.5019608f, 1f), 
			new PhantomColor(0.9137255f, 0.54901963f, 0.22745098f, 1f), new PhantomColor(0.8117647f, 0.34509805f, 0.8235294f, 1f), new PhantomColor(0.53333336f, 0.9882353f, 0.22745098f, 1f), 
			new PhantomColor(1f, 0.7176471f, 0.32156864f, 1f), new PhantomColor(0.3019608f, 0.24313726f, 0.5803922f, 1f), new PhantomColor(0.24705882f, 0.6901961f, 1f, 1f), 
			new PhantomColor(0.43529412f, 0.9490196f, 0.6431373f, 1f), new PhantomColor(0.85490197f, 0.39607844f, 0.3019608f, 1f), new PhantomColor(0.9529412f, 0.47843137f, 0.3529412f, 1f), 
			new PhantomColor(0.7058824f, 0.3372549f, 0.9490196f, 1f), new PhantomColor(0.8156863f, 0.3529412f, 0.827451f, 1f), new PhantomColor(0.33333334f, 0.5254902f, 0.92156863f, 1f), 
			new PhantomColor(0.68235296f, 0.32156864f, 0.6627451f, 1f), new PhantomColor(0.81960785f, 0.34901962f, 0.45882353f, 1f), new PhantomColor(0.3882353f, 0.9098039f, 0.16862746f, 1f), 
			new PhantomColor(0.5176471f, 0.7607843f, 0.50980395f, 1f), new PhantomColor(0.972549f, 0.99215686f, 0.27450982f, 1f), new PhantomColor(0.76862746f, 0.34509805f, 0.91764706f, 1f), 
			new PhantomColor(0.8784314f, 0.2784314f, 0.49411765f, 1f), new PhantomColor(0.2784314f, 0.9411765f, 0.36078432f, 1f), new PhantomColor(0.9490196f, 0.3372549f, 0.93333334f, 1f), 
			new PhantomColor(0.7882353f, 0.94509804f, 0.32156864f, 1f), new PhantomColor(0.9254902f, 0.33333334f, 0.5803922f, 1f), new PhantomColor(0.29803923f, 0.94509804f, 0.5176471f, 1f), 
			new PhantomColor(0.50980395f, 0.6392157f, 0.40784314f, 1f), new PhantomColor(0.8156863f, 0.32156864f, 0.61960787f, 1f), new PhantomColor(0.92156863f, 0.48235294f, 0.29803923f, 1f), 
			new PhantomColor(0.26666668f, 0.7019608f, 0.2627451f, 1f), new PhantomColor(0.9098039f, 0.22745098f, 0.3764706f, 1f), new PhantomColor(0.36078432f, 0.9411765f, 0.3529412f, 1f), 
			new PhantomColor(0.9411765f, 0.35686275f, 0.3372549f, 1f)
		};

		/// <summary>
		/// For games with 30 Paylines and 5x3 format that support spin streaks.
		/// </summary>
		public static PhantomColor[] obderel30LinePaylineColorsSpinStreak = new PhantomColor[] {
			new PhantomColor(1f, 0.6666667f, 0.07450981f, 1f), new PhantomColor(0.99607843f, 0.38039216f, 0.10980392f, 1f), new PhantomColor(0.9882353f, 0.93333334f, 0.09803922f, 1f), 
			new PhantomColor(0.84705883f, 0.050980393f, 0f, 1f), new PhantomColor(0.8666667f, 0.8980392f, 0.11372549f, 1f), new PhantomColor(0.9372549f, 0.42352942f, 0f, 1f), 
			new PhantomColor(1f, 0.8117647f, 0.03137255f, 1f), new PhantomColor(0.14117648f, 0.8235294f, 0.8627451f, 1f), new PhantomColor(0.13333334f, 0.41568628f, 0.9137255f, 1f), 
			new PhantomColor(0.34117648f, 0.9882353f, 0.023529412f, 1f), new PhantomColor(1f, 0.16470589f, 1f, 1f), new PhantomColor(0.99607843f, 0f, 0f, 1f), 
			new PhantomColor(1f, 0.972549f, 0.03529412f, 1f), new PhantomColor(0.7019608f, 1f, 0f, 1f), new PhantomColor(0.98039216f, 0.023529412f, 0.74509805f, 1f), 
			new PhantomColor(0.6431373f, 0f, 0.011764706f, 1f), new PhantomColor(0.827451f, 0.89411765f, 0.101960786f, 1f), new PhantomColor(0.89411765f, 0.4509804f, 0.07450981f, 1f), 
			new PhantomColor(0.9647059f, 0.78039217f, 0.19215687f, 1f), new PhantomColor(0.32156864f, 1f, 0.99215686f, 1f), new PhantomColor(0.64705884f, 0.03529412f, 0.9411765f, 1f), 
			new PhantomColor(0.8901961f, 0.34509805f, 0.011764706f, 1f), new PhantomColor(1f, 0.8666667f, 0.06666667f, 1f), new PhantomColor(0.9411765f, 0f, 0.6392157f, 1f), 
			new PhantomColor(0.49411765f, 1f, 0.007843138f, 1f), new PhantomColor(0.56078434f, 0.9490196f, 0.043137256f, 1f), new PhantomColor(0.90588236f, 0.17254902f, 1f, 1f), 
			new PhantomColor(0.07058824f, 0.9137255f, 0.8509804f, 1f), new PhantomColor(0.54509807f, 0.03529412f, 1f, 1f), new PhantomColor(0.28627452f, 0.8235294f, 0.5882353f, 1f)
		};

		/// <summary>
		/// OBDEREL 40 line games that use the old 5x3 format
		/// </summary>
		public static PhantomColor[] obderelGPlusDeluxe40LinePaylineColors = new PhantomColor[] {
			new PhantomColor(0.19215687f, 0.5568628f, 1f, 1f), new PhantomColor(0.1254902f, 1f, 0.12156863f, 1f), new PhantomColor(0.5058824f, 0f, 0.9764706f, 1f), 
			new PhantomColor(0.38039216f, 1f, 0.09019608f, 1f), new PhantomColor(0f, 0.3529412f, 1f, 1f), new PhantomColor(0.2784314f, 1f, 0.17254902f, 1f), 
			new PhantomColor(0.5058824f, 0.99607843f, 0.09019608f, 1f), new PhantomColor(0.84313726f, 0.023529412f, 0.9019608f, 1f), new PhantomColor(0.972549f, 0.29803923f, 0.23529412f, 1f), 
			new PhantomColor(0.8980392f, 0.99215686f, 0.27058825f, 1f), new PhantomColor(0.34901962f, 0.21568628f, 0.81960785f, 1f), new PhantomColor(0f, 1f, 0.88235295f, 1f), 
			new PhantomColor(0.6666667f, 0.972549f, 0.08627451f, 1f), new PhantomColor(0.40392157f, 0.0627451f, 0.972549f, 1f), new PhantomColor(0.05882353f, 0.2784314f, 0.9843137f, 1f), 
			new PhantomColor(0.25490198f, 0.8f, 1f, 1f), new PhantomColor(1f, 0.8392157f, 0.1764706f, 1f), new PhantomColor(1f, 0.7176471f, 0.07058824f, 1f), 
			new PhantomColor(0.64705884f, 0.12156863f, 0.92156863f, 1f), new PhantomColor(0.9254902f, 0.101960786f, 0.47058824f, 1f), new PhantomColor(0.08627451f, 0.13333334f, 0.98039216f, 1f), 
			new PhantomColor(0.85882354f, 0.1882353f, 0.76862746f, 1f), new PhantomColor(1f, 0.53333336f, 0f, 1f), new PhantomColor(0.17254902f, 0.99607843f, 0.6f, 1f), 
			new PhantomColor(0.11764706f, 1f, 0.16470589f, 1f), new PhantomColor(0.1254902f, 1f, 0.08235294f, 1f), new PhantomColor(0.7372549f, 0.17254902f, 0.91764706f, 1f), 
			new PhantomColor(1f, 0.18039216f, 0.21568628f, 1f), new PhantomColor(0.05882353f, 1f, 0.7490196f, 1f), new PhantomColor(0.8784314f, 0.17254902f, 0.62352943f, 1f), 
			new PhantomColor(0.21960784f, 1f, 0.23137255f, 1f), new PhantomColor(1f, 0.16470589f, 0.14901961f, 1f), new PhantomColor(0f, 0.9411765f, 0.9607843f, 1f), 
			new PhantomColor(0.1764706f, 0.6313726f, 1f, 1f), new PhantomColor(0.9254902f, 0.21568628f, 0.41960785f, 1f), new PhantomColor(0.98039216f, 0.9764706f, 0f, 1f), 
			new PhantomColor(0.62352943f, 0.12941177f, 0.972549f, 1f), new PhantomColor(1f, 0.27058825f, 0.29803923f, 1f), new PhantomColor(0f, 1f, 0.49019608f, 1f), new PhantomColor(1f, 0.4f, 0.19607843f, 1f)
		};

		/// <summary>
		/// OBDEREL games that use a 3x3 mechanical reel
		/// </summary>
		public static PaylineShape[] obderel3x3MechanicalPaylineShapes = new PaylineShape[]
		{
			new PaylineShape(2, 2, 2, 0, 0),
			new PaylineShape(1, 1, 1, 0, 0), 
			new PaylineShape(3, 3, 3, 0, 0),
			new PaylineShape(1, 2, 3, 0, 0),
			new PaylineShape(3, 2, 1, 0, 0),
			new PaylineShape(1, 2, 1, 0, 0),
			new PaylineShape(3, 2, 3, 0, 0),
			new PaylineShape(2, 1, 2, 0, 0),
			new PaylineShape(2, 3, 2, 0, 0)
		};
		
		/// <summary>
		/// Holds 50 shapes over rows 1 to 4, grouped by starting row: indices 0–11 start on row 1,
		/// 12–24 on row 2, 25–37 on row 3 and 38–49 on row 4. It holds the same shapes as
		/// obderelLeprechaunsFortunePaylineShapes in the same order except for zero-based entries
		/// 32 and 33. Here they are (3,3,3,2,3) then (3,3,3,4,3); that table has them the other way
		/// round. The two are therefore not interchangeable where a line number indexes them. Its
		/// colours are obderelOrion50LinePaylineColors, which also has 50 entries.
		/// </summary>
		public static PaylineShape[] obderel50LineOrionPaylineShapes = new PaylineShape[] 
		{
			new PaylineShape(1, 1, 1, 1, 1), new PaylineShape(1, 1, 2, 1, 1), new PaylineShape(1, 2, 2, 2, 1), 
			new PaylineShape(1, 2, 3, 2, 1), new PaylineShape(1, 2, 1, 2, 1), new PaylineShape(1, 1, 1, 2, 1), 
			new PaylineShape(1, 2, 1, 1, 1), new PaylineShape(1, 1, 2, 2, 1), new PaylineShape(1, 2, 2, 1, 1),
			new PaylineShape(1, 1, 3, 1, 1), new PaylineShape(1, 1, 3, 2, 1), new PaylineShape(1, 2, 3, 1, 1),
			new PaylineShape(2, 2, 2, 2, 2), new PaylineShape(2, 2, 3, 2, 2), new PaylineShape(2, 2, 1, 2, 2),
			new PaylineShape(2, 3, 3, 3, 2), new PaylineShape(2, 1, 1, 1, 2), new PaylineShape(2, 3, 2, 3, 2),
			new PaylineShape(2, 1, 2, 1, 2), new PaylineShape(2, 2, 2, 3, 2), new PaylineShape(2, 2, 2, 1, 2),
			new PaylineShape(2, 3, 2, 2, 2), new PaylineShape(2, 1, 2, 2, 2), new PaylineShape(2, 3, 1, 3, 2), 
			new PaylineShape(2, 1, 3, 1, 2), new PaylineShape(3, 3, 3, 3, 3), new PaylineShape(3, 3, 4, 3, 3), 
			new PaylineShape(3, 3, 2, 3, 3), new PaylineShape(3, 4, 4, 4, 3), new PaylineShape(3, 2, 2, 2, 3),
			new PaylineShape(3, 4, 3, 4, 3), new PaylineShape(3, 2, 3, 2, 3), new PaylineShape(3, 3, 3, 2, 3),
			new PaylineShape(3, 3, 3, 4, 3), new PaylineShape(3, 4, 3, 3, 3), new PaylineShape(3, 2, 3, 3, 3),
			new PaylineShape(3, 4, 2, 4, 3), new PaylineShape(3, 2, 4, 2, 3), new PaylineShape(4, 4, 4, 4, 4),
			new PaylineShape(4, 4, 3, 4, 4), new PaylineShape(4, 3, 3, 3, 4), new PaylineShape(4, 3, 2, 3, 4),
			new PaylineShape(4, 3, 4, 3, 4), new PaylineShape(4, 4, 4, 3, 4), new PaylineShape(4, 3, 4, 4, 4),
			new PaylineShape(4, 4, 3, 3, 4), new PaylineShape(4, 3, 3, 4, 4), new PaylineShape(4, 4, 2, 4, 4),
			new PaylineShape(4, 4, 2, 3, 4), new PaylineShape(4, 3, 2, 4, 4)
		};
		
		/// <summary>
		/// Holds 100 shapes over rows 1 to 4, four per source row. It must stay the same length as
		/// obderel5x4PaylineColors and obderel5x4PaylineOffsets, which both have 100 entries. The
		/// first four are straight lines on rows 1, 4, 2, 3, in that order, not top to bottom. Many
		/// adjacent pairs are vertical mirrors, with row r becoming 5 − r: entries 0 and 1 are
		/// (1,1,1,1,1) and (4,4,4,4,4), and entries 4 and 5 are (1,2,3,2,1) and (4,3,2,3,4). Not
		/// every pair follows this, for example (1,1,2,3,3) and (2,2,3,4,4). Its first 26 entries,
		/// indices 0–25, match obderel50LinesSummerSolsticeePaylineShapes. The last two,
		/// (1,4,4,4,1) and (4,1,1,1,4), jump three rows between neighbouring reels.
		/// </summary>
		public static PaylineShape[] obderel100LinePaylineShapes = new PaylineShape[] 
		{
			new PaylineShape(1, 1, 1, 1, 1), new PaylineShape(4, 4, 4, 4, 4), new PaylineShape(2, 2, 2, 2, 2), new PaylineShape(3, 3, 3, 3, 3), 
			new PaylineShape(1, 2, 3, 2, 1), new PaylineShape(4, 3, 2, 3, 4), new PaylineShape(3, 2, 1, 2, 3), new PaylineShape(2, 3, 4, 3, 2), 
			new PaylineShape(1, 2, 1, 2, 1), new PaylineShape(4, 3, 4, 3, 4), new PaylineShape(2, 1, 2, 1, 2), new PaylineShape(3, 4, 3, 4, 3), 
			new PaylineShape(2, 3, 2, 3, 2), new PaylineShape(3, 2, 3, 2, 3), new PaylineShape(1, 2, 2, 2, 1), new PaylineShape(4, 3, 3, 3, 4), 
			new PaylineShape(2, 1, 1, 1, 2), new PaylineShape(3, 4, 4, 4, 3), new PaylineShape(2, 3, 3, 3, 2), new PaylineShape(3, 2, 2, 2, 3), 
			new PaylineShape(1, 1, 2, 1, 1), new PaylineShape(4, 4, 3, 4, 4), new PaylineShape(2, 2, 1, 2, 2), new PaylineShape(3, 3, 4, 3, 3), 
			new PaylineShape(2, 2, 3, 2, 2), new PaylineShape(3, 3, 2, 3, 3), new PaylineShape(1, 1, 3, 1, 1), new PaylineShape(4, 4, 2, 4, 4), 
			new PaylineShape(3, 3, 1, 3, 3), new PaylineShape(2, 2, 4, 2, 2), new PaylineShape(1, 3, 3, 3, 1), new PaylineShape(4, 2, 2, 2, 4), 
			new PaylineShape(3, 1, 1, 1, 3), new PaylineShape(2, 4, 4, 4, 2), new PaylineShape(2, 1, 3, 1, 2), new PaylineShape(3, 4, 2, 4, 3), 
			new PaylineShape(2, 3, 1, 3, 2), new PaylineShape(3, 2, 4, 2, 3), new PaylineShape(1, 3, 1, 3, 1), new PaylineShape(4, 2, 4, 2, 4), 
			new PaylineShape(3, 1, 3, 1, 3), new PaylineShape(2, 4, 2, 4, 2), new PaylineShape(1, 3, 2, 3, 1), new PaylineShape(4, 2, 3, 2, 4), 
			new PaylineShape(3, 1, 2, 1, 3), new PaylineShape(2, 4, 3, 4, 2), new PaylineShape(1, 1, 2, 3, 4), new PaylineShape(4, 4, 3, 2, 1), 
			new PaylineShape(1, 2, 3, 4, 4), new PaylineShape(4, 3, 2, 1, 1), new PaylineShape(1, 1, 2, 3, 3), new PaylineShape(2, 2, 3, 4, 4), 
			new PaylineShape(3, 3, 2, 1, 1), new PaylineShape(4, 4, 3, 2, 2), new PaylineShape(1, 2, 3, 2, 3), new PaylineShape(2, 3, 4, 3, 4), 
			new PaylineShape(4, 3, 2, 3, 2), new PaylineShape(3, 2, 1, 2, 1), new PaylineShape(3, 2, 3, 2, 1), new PaylineShape(4, 3, 4, 3, 2), 
			new PaylineShape(1, 2, 1, 2, 3), new PaylineShape(2, 3, 2, 3, 4), new PaylineShape(1, 2, 1, 1, 1), new PaylineShape(1, 1, 1, 2, 1), 
			new PaylineShape(2, 1, 2, 2, 2), new PaylineShape(2, 2, 2, 1, 2), new PaylineShape(2, 3, 2, 2, 2), new PaylineShape(2, 2, 2, 3, 2), 
			new PaylineShape(3, 2, 3, 3, 3), new PaylineShape(3, 3, 3, 2, 3), new PaylineShape(3, 4, 3, 3, 3), new PaylineShape(3, 3, 3, 4, 3), 
			new PaylineShape(4, 3, 4, 4, 4), new PaylineShape(4, 4, 4, 3, 4), new PaylineShape(1, 1, 2, 3, 2), new PaylineShape(2, 3, 2, 1, 1), 
			new PaylineShape(2, 2, 3, 4, 3), new PaylineShape(3, 4, 3, 2, 2), new PaylineShape(3, 3, 2, 1, 2), new PaylineShape(2, 1, 2, 3, 3), 
			new PaylineShape(4, 4, 3, 2, 3), new PaylineShape(3, 2, 3, 4, 4), new PaylineShape(1, 2, 2, 2, 3), new PaylineShape(3, 2, 2, 2, 1), 
			new PaylineShape(2, 3, 3, 3, 4), new PaylineShape(4, 3, 3, 3, 2), new PaylineShape(1, 1, 1, 1, 2), new PaylineShape(2, 1, 1, 1, 1), 
			new PaylineShape(2, 2, 2, 2, 3), new PaylineShape(3, 2, 2, 2, 2), new PaylineShape(3, 3, 3, 3, 4), new PaylineShape(4, 3, 3, 3, 3), 
			new PaylineShape(1, 2, 2, 2, 2), new PaylineShape(2, 2, 2, 2, 1), new PaylineShape(2, 3, 3, 3, 3), new PaylineShape(3, 3, 3, 3, 2), 
			new PaylineShape(3, 4, 4, 4, 4), new PaylineShape(4, 4, 4, 4, 3), new PaylineShape(1, 4, 4, 4, 1), new PaylineShape(4, 1, 1, 1, 4)
		};
		
		/// <summary>
		/// Holds 100 colours, one per entry of obderel100LinePaylineShapes and
		/// obderelColossalReelsPaylineShapes. Colours repeat, for example the same red at
		/// zero-based indices 29, 51 and 55. Lines cannot be told apart by colour alone, and
		/// reordering this table changes which colour each line number gets.
		/// </summary>
		public static PhantomColor[] obderel5x4PaylineColors = new PhantomColor[] {
			new PhantomColor(0.7411765f, 0.84313726f, 0.09411765f, 1f), new PhantomColor(1f, 0.38039216f, 0.09411765f, 1f), new PhantomColor(0.0627451f, 0.61960787f, 0.54901963f, 1f),
			new PhantomColor(0.7764706f, 0.28627452f, 0.7764706f, 1f), new PhantomColor(0.90588236f, 1f, 0.0627451f, 1f), new PhantomColor(1f, 0f, 0f, 1f),
			new PhantomColor(1f, 0.28627452f, 1f, 1f), new PhantomColor(0f, 0.5568628f, 0.4509804f, 1f), new PhantomColor(1f, 0.96862745f, 0.3529412f, 1f),
			new PhantomColor(0.87058824f, 0.03137255f, 0f, 1f), new PhantomColor(0.19215687f, 0.9372549f, 0.12941177f, 1f), new PhantomColor(0.4509804f, 0.0627451f, 0.7411765f, 1f),
			new PhantomColor(0.09411765f, 0.90588236f, 0.2901961f, 1f), new PhantomColor(0.0627451f, 0.28627452f, 0.8392157f, 1f), new PhantomColor(1f, 0.96862745f, 0.6117647f, 1f),
			new PhantomColor(0.54901963f, 0.03137255f, 0.12941177f, 1f), new PhantomColor(0f, 0.84313726f, 0.9372549f, 1f), new PhantomColor(0.87058824f, 0.0627451f, 0.70980394f, 1f),
			new PhantomColor(0.12941177f, 0.5254902f, 0.0627451f, 1f), new PhantomColor(0.19215687f, 0.5882353f, 0.87058824f, 1f), new PhantomColor(0.5176471f, 0.5882353f, 0f, 1f),
			new PhantomColor(1f, 0.5568628f, 0.03137255f, 1f), new PhantomColor(0.41960785f, 0.74509805f, 1f, 1f), new PhantomColor(0.6784314f, 0.03137255f, 0.3882353f, 1f),
			new PhantomColor(0.03137255f, 0.84313726f, 0.7411765f, 1f), new PhantomColor(0.64705884f, 1f, 0.09411765f, 1f), new PhantomColor(0.32156864f, 0.03137255f, 0.6117647f, 1f),
			new PhantomColor(0.19215687f, 0.7137255f, 1f, 1f), new PhantomColor(1f, 0.9372549f, 0.32156864f, 1f), new PhantomColor(1f, 0.03137255f, 0.03137255f, 1f),
			new PhantomColor(0.0627451f, 0.03137255f, 0.6117647f, 1f), new PhantomColor(0f, 0f, 0.64705884f, 1f), new PhantomColor(1f, 0.8117647f, 0.03137255f, 1f),
			new PhantomColor(0.90588236f, 0.0627451f, 0.3529412f, 1f), new PhantomColor(0.96862745f, 0.09411765f, 0.70980394f, 1f), new PhantomColor(0.90588236f, 1f, 0.48235294f, 1f),
			new PhantomColor(0.9372549f, 0.15686275f, 0.0627451f, 1f), new PhantomColor(0.09411765f, 1f, 0.3882353f, 1f), new PhantomColor(0.03137255f, 0.03137255f, 0.6784314f, 1f),
			new PhantomColor(0.03137255f, 0.4117647f, 0.12941177f, 1f), new PhantomColor(0.96862745f, 0.5568628f, 0f, 1f), new PhantomColor(0f, 0.8117647f, 0.12941177f, 1f),
			new PhantomColor(0.3882353f, 0.74509805f, 1f, 1f), new PhantomColor(0f, 0.31764707f, 0.6784314f, 1f), new PhantomColor(0.7764706f, 0.25490198f, 0.03137255f, 1f),
			new PhantomColor(1f, 0.5254902f, 0.80784315f, 1f), new PhantomColor(0f, 0.96862745f, 0.96862745f, 1f), new PhantomColor(0.5803922f, 0.03137255f, 0.7764706f, 1f),
			new PhantomColor(0.41960785f, 0.96862745f, 1f, 1f), new PhantomColor(0.8392157f, 0.31764707f, 0.90588236f, 1f), new PhantomColor(0.0627451f, 0.03137255f, 0.6117647f, 1f),
			new PhantomColor(1f, 0.03137255f, 0.03137255f, 1f), new PhantomColor(0.12941177f, 1f, 0.41960785f, 1f), new PhantomColor(0.03137255f, 0.96862745f, 1f, 1f),
			new PhantomColor(0.0627451f, 0.25490198f, 1f, 1f), new PhantomColor(1f, 0.03137255f, 0.03137255f, 1f), new PhantomColor(0.19215687f, 0.7137255f, 1f, 1f),
			new PhantomColor(0.6784314f, 1f, 0.12941177f, 1f), new PhantomColor(0.90588236f, 1f, 0.48235294f, 1f), new PhantomColor(0f, 0.28627452f, 0.64705884f, 1f),
			new PhantomColor(0.2901961f, 0f, 0.5803922f, 1f), new PhantomColor(0.7764706f, 0.25490198f, 0.03137255f, 1f), new PhantomColor(0.3882353f, 0.74509805f, 1f, 1f),
			new PhantomColor(0.5803922f, 0.03137255f, 0.80784315f, 1f), new PhantomColor(0.87058824f, 0.03137255f, 0.32156864f, 1f), new PhantomColor(0.96862745f, 0.09411765f, 0.70980394f, 1f),
			new PhantomColor(0.96862745f, 0.5882353f, 0.03137255f, 1f), new PhantomColor(1f, 0.5254902f, 0.80784315f, 1f), new PhantomColor(1f, 0.96862745f, 0.3882353f, 1f),
			new PhantomColor(0f, 0.8117647f, 0.12941177f, 1f), new PhantomColor(1f, 0.84313726f, 0.09411765f, 1f), new PhantomColor(0.03137255f, 0.4117647f, 0.09411765f, 1f),
			new PhantomColor(0.03137255f, 0.03137255f, 0.6784314f, 1f), new PhantomColor(0.41960785f, 0.96862745f, 1f, 1f), new PhantomColor(0.8392157f, 0.31764707f, 0.90588236f, 1f),
			new PhantomColor(0.90588236f, 1f, 0.0627451f, 1f), new PhantomColor(0.70980394f, 0.09411765f, 1f, 1f), new PhantomColor(0f, 0.5568628f, 0.4509804f, 1f),
			new PhantomColor(0.19215687f, 0.9372549f, 0.12941177f, 1f), new PhantomColor(0.0627451f, 0.28627452f, 0.8392157f, 1f), new PhantomColor(0.16078432f, 0.5568628f, 0.8392157f, 1f),
			new PhantomColor(1f, 0f, 0f, 1f), new PhantomColor(0.41960785f, 0.74509805f, 1f, 1f), new PhantomColor(1f, 0.96862745f, 0.3529412f, 1f),
			new PhantomColor(0.90588236f, 0.03137255f, 0.03137255f, 1f), new PhantomColor(0.19215687f, 0.90588236f, 0.12941177f, 1f), new PhantomColor(0.12941177f, 0.5254902f, 0.0627451f, 1f),
			new PhantomColor(0.7411765f, 0.84313726f, 0.09411765f, 1f), new PhantomColor(1f, 0.28627452f, 1f, 1f), new PhantomColor(0.0627451f, 0.61960787f, 0.54901963f, 1f),
			new PhantomColor(0.96862745f, 0.34901962f, 0.09411765f, 1f), new PhantomColor(0.90588236f, 0.0627451f, 0.7411765f, 1f), new PhantomColor(0f, 0.8117647f, 0.7411765f, 1f),
			new PhantomColor(1f, 1f, 0.64705884f, 1f), new PhantomColor(0.70980394f, 0.09411765f, 0.4509804f, 1f), new PhantomColor(0f, 0.84313726f, 0.9372549f, 1f),
			new PhantomColor(1f, 0.5254902f, 0.03137255f, 1f), new PhantomColor(0.4509804f, 0.0627451f, 0.6784314f, 1f), new PhantomColor(0.54901963f, 0.5882353f, 0.03137255f, 1f),
			new PhantomColor(0.5176471f, 0.03137255f, 0.12941177f, 1f)
		};

		/// <summary>
		/// Holds 100 offsets, and its length matches obderel100LinePaylineShapes and
		/// obderel5x4PaylineColors. Every value is a whole multiple of 0.013020833, and each value
		/// repeats in a run of four consecutive entries. The first 40 entries are the same as
		/// unity5x4PaylineOffsets and hold even multiples (-4, -2, 0, 2, 4) and then odd ones (-5,
		/// -3, -1, 1, 3). Entries 40–79 repeat those 40, and the last 20 repeat only the odd block.
		/// For example, index 0 is -4 × 0.013020833 ≈ -0.0520833, and index 20 is -5 × 0.013020833
		/// ≈ -0.0651042. Reordering this table shifts offsets between line numbers.
		/// </summary>
		public static float[] obderel5x4PaylineOffsets = new float[] {
			-0.052083332f,-0.052083332f,-0.052083332f,-0.052083332f,-0.026041668f,-0.026041668f,-0.026041668f,-0.026041668f,0f,0f,0f,0f,0.026041668f,0.026041668f,0.026041668f,
			0.026041668f,0.052083332f,0.052083332f,0.052083332f,0.052083332f,-0.065104164f,-0.065104164f,-0.065104164f,-0.065104164f,-0.0390625f,-0.0390625f,-0.0390625f,
			-0.0390625f,-0.013020833f,-0.013020833f,-0.013020833f,-0.013020833f,0.013020833f,0.013020833f,0.013020833f,0.013020833f,0.0390625f,0.0390625f,0.0390625f,0.0390625f,
			-0.052083332f,-0.052083332f,-0.052083332f,-0.052083332f,-0.026041668f,-0.026041668f,-0.026041668f,-0.026041668f,0f,0f,0f,0f,0.026041668f,0.026041668f,0.026041668f,
			0.026041668f,0.052083332f,0.052083332f,0.052083332f,0.052083332f,-0.065104164f,-0.065104164f,-0.065104164f,-0.065104164f,-0.0390625f,-0.0390625f,-0.0390625f,
			-0.0390625f,-0.013020833f,-0.013020833f,-0.013020833f,-0.013020833f,0.013020833f,0.013020833f,0.013020833f,0.013020833f,0.0390625f,0.0390625f,0.0390625f,0.0390625f,
			-0.065104164f,-0.065104164f,-0.065104164f,-0.065104164f,-0.0390625f,-0.0390625f,-0.0390625f,-0.0390625f,-0.013020833f,-0.013020833f,-0.013020833f,-0.013020833f,
			0.013020833f,0.013020833f,0.013020833f,0.013020833f,0.0390625f,0.0390625f,0.0390625f,0.0390625f
		};

		/// <summary>
		/// Holds 100 shapes reaching row 12, the only table here beyond row 5. Entries at
		/// zero-based indices 0, 4, 8, … never leave rows 1 to 4; the other three of each group of
		/// four move up the taller layout. For example, indices 1–3 are straight lines on rows 1,
		/// 2, 3, and indices 13–15 are straight lines on rows 10, 11, 12. Shapes repeat, such as
		/// (1,1,1,1,1) at indices 0 and 1 and (4,4,4,4,4) at indices 4 and 5. A shape therefore
		/// does not identify a unique line number. Its length matches obderel5x4PaylineColors and
		/// obderel5x4PaylineOffsets.
		/// </summary>
		public static PaylineShape[] obderelColossalReelsPaylineShapes = new PaylineShape[] {
			new PaylineShape(1, 1, 1, 1, 1), new PaylineShape(1, 1, 1, 1, 1), new PaylineShape(2, 2, 2, 2, 2),new PaylineShape(3, 3, 3, 3, 3), new PaylineShape(4, 4, 4, 4, 4), new PaylineShape(4, 4, 4, 4, 4), new PaylineShape(5, 5, 5, 5, 5), new PaylineShape(6, 6, 6, 6, 6), new PaylineShape(2, 2, 2, 2, 2), new PaylineShape(7, 7, 7, 7, 7), new PaylineShape(8, 8, 8, 8, 8), new PaylineShape(9, 9, 9, 9, 9), new PaylineShape(3, 3, 3, 3, 3), new PaylineShape(10, 10, 10, 10, 10), new PaylineShape(11, 11, 11, 11, 11), new PaylineShape(12, 12, 12, 12, 12), new PaylineShape(1, 2, 3, 2, 1), new PaylineShape(1, 2, 3, 2, 1), new PaylineShape(2, 3, 4, 3, 2), new PaylineShape(3, 4, 5, 4, 3),new PaylineShape(4, 3, 2, 3, 4), new PaylineShape(4, 5, 6, 5, 4), new PaylineShape(5, 6, 7, 6, 5), new PaylineShape(6, 7, 8, 7, 6), new PaylineShape(2, 3, 4, 3, 2), new PaylineShape(7, 8, 9, 8, 7), new PaylineShape(8, 9, 10, 9, 8), new PaylineShape(9, 10, 11, 10, 9), new PaylineShape(3, 2, 1, 2, 3), new PaylineShape(10, 11, 12, 11, 10), new PaylineShape(11, 10, 9, 10, 11), new PaylineShape(12, 11, 10, 11, 12), new PaylineShape(1, 2, 1, 2, 1),  new PaylineShape(5, 4, 3, 4, 5), new PaylineShape(6, 5, 4, 5, 6), new PaylineShape(7, 6, 5, 6, 7), new PaylineShape(4, 3, 4, 3, 4), new PaylineShape(8, 7, 6, 7, 8), new PaylineShape(9, 8, 7, 8, 9), new PaylineShape(10, 9, 8, 9, 10), new PaylineShape(2, 1, 2, 1, 2), new PaylineShape(4, 3, 2, 3, 4), new PaylineShape(3, 2, 1, 2, 3), 
			new PaylineShape(1, 2, 1, 2, 1), new PaylineShape(3, 4, 3, 4, 3), new PaylineShape(2, 3, 2, 3, 2), new PaylineShape(3, 4, 3, 4, 3), new PaylineShape(4, 5, 4, 5, 4), new PaylineShape(2, 3, 2, 3, 2), new PaylineShape(5, 6, 5, 6, 5), new PaylineShape(6, 7, 6, 7, 6), new PaylineShape(7, 8, 7, 8, 7), new PaylineShape(3, 2, 3, 2, 3), new PaylineShape(8, 9, 8, 9, 8), new PaylineShape(9, 10, 9, 10, 9), new PaylineShape(10, 11, 10, 11, 10), new PaylineShape(1, 2, 2, 2, 1), new PaylineShape(11, 12, 11, 12, 11), new PaylineShape(12, 11, 12, 11, 12), new PaylineShape(11, 10, 11, 10, 11),new PaylineShape(4, 3, 3, 3, 4), new PaylineShape(10, 9, 10, 9, 10), new PaylineShape(9, 8, 9, 8, 9), new PaylineShape(8, 7, 8, 7, 8), new PaylineShape(2, 1, 1, 1, 2), new PaylineShape(7, 6, 7, 6, 7), new PaylineShape(6, 5, 6, 5, 6), new PaylineShape(5, 4, 5, 4, 5), new PaylineShape(3, 4, 4, 4, 3), new PaylineShape(4, 3, 4, 3, 4), new PaylineShape(3, 2, 3, 2, 3), new PaylineShape(2, 1, 2, 1, 2), new PaylineShape(2, 3, 3, 3, 2), new PaylineShape(1, 2, 2, 2, 1), new PaylineShape(2, 3, 3, 3, 2), new PaylineShape(3, 4, 4, 4, 3), new PaylineShape(3, 2, 2, 2, 3), new PaylineShape(4, 5, 5, 5, 4), new PaylineShape(5, 6, 6, 6, 5), new PaylineShape(6, 7, 7, 7, 6), new PaylineShape(1, 1, 2, 1, 1),new PaylineShape(7, 8, 8, 8, 7), new PaylineShape(8, 9, 9, 9, 8), new PaylineShape(9, 10, 10, 10, 9), new PaylineShape(4, 4, 3, 4, 4), new PaylineShape(10, 11, 11, 11, 10), new PaylineShape(11, 12, 12, 12, 11), new PaylineShape(12, 11, 11, 11, 12), new PaylineShape(2, 2, 1, 2, 2), new PaylineShape(11, 10, 10, 10, 11), new PaylineShape(10, 9, 9, 9, 10), new PaylineShape(9, 8, 8, 8, 9), new PaylineShape(3, 3, 4, 3, 3), new PaylineShape(8, 7, 7, 7, 8), new PaylineShape(7, 6, 6, 6, 7), new PaylineShape(6, 5, 5, 5, 6), new PaylineShape(2, 2, 3, 2, 2), new PaylineShape(5, 4, 4, 4, 5), new PaylineShape(4, 3, 3, 3, 4), new PaylineShape(3, 2, 2, 2, 3)
		};

		/// <summary>
		/// For games with 50 Paylines in a 5x4 format.
		/// </summary>
		public static PhantomColor[] obderelOrion50LinePaylineColors = new PhantomColor[] {
			new PhantomColor(0.7254902f, 0.08235294f, 0.08235294f, 1), new PhantomColor(0.73333335f, 0.21568628f, 0.09411765f, 1),
			new PhantomColor(0.7254902f, 0.30980393f, 0.08235294f, 1), new PhantomColor(0.73333335f, 0.39607844f, 0.09411765f, 1),
			new PhantomColor(0.73333335f, 0.5019608f, 0.09411765f, 1), new PhantomColor(0.73333335f, 0.5647059f, 0.09411765f, 1),
			new PhantomColor(0.73333335f, 0.09803922f, 0.09411765f, 1), new PhantomColor(0.73333335f, 0.21568628f, 0.09411765f, 1),
			new PhantomColor(0.73333335f, 0.32156864f, 0.09411765f, 1), new PhantomColor(0.73333335f, 0.39607844f, 0.09411765f, 1),
			new PhantomColor(0.7254902f, 0.49019608f, 0.08235294f, 1), new PhantomColor(0.73333335f, 0.5647059f, 0.09411765f, 1),
			new PhantomColor(0.73333335f, 0.67058825f, 0.09411765f, 1), new PhantomColor(0.69803923f, 0.7254902f, 0.08235294f, 1),
			new PhantomColor(0.6745098f, 0.73333335f, 0.09411765f, 1), new PhantomColor(0.61960787f, 0.73333335f, 0.09411765f, 1),
			new PhantomColor(0.53333336f, 0.73333335f, 0.09411765f, 1), new PhantomColor(0.4509804f, 0.73333335f, 0.09411765f, 1),
			new PhantomColor(0.73333335f, 0.67058825f, 0.09411765f, 1), new PhantomColor(0.7058824f, 0.73333335f, 0.09411765f, 1),
			new PhantomColor(0.6745098f, 0.73333335f, 0.09411765f, 1), new PhantomColor(0.61960787f, 0.73333335f, 0.09411765f, 1),
			new PhantomColor(0.52156866f, 0.7254902f, 0.08235294f, 1), new PhantomColor(0.4509804f, 0.73333335f, 0.09411765f, 1),
			new PhantomColor(0.2901961f, 0.73333335f, 0.09411765f, 1), new PhantomColor(0.2901961f, 0.73333335f, 0.09411765f, 1),
			new PhantomColor(0.09411765f, 0.73333335f, 0.3019608f, 1), new PhantomColor(0.09411765f, 0.73333335f, 0.48235294f, 1),
			new PhantomColor(0.09411765f, 0.73333335f, 0.6392157f, 1), new PhantomColor(0.09411765f, 0.7137255f, 0.73333335f, 1),
			new PhantomColor(0.09411765f, 0.64705884f, 0.73333335f, 1), new PhantomColor(0.08235294f, 0.5568628f, 0.7254902f, 1),
			new PhantomColor(0.08235294f, 0.7254902f, 0.3019608f, 1), new PhantomColor(0.09411765f, 0.73333335f, 0.48235294f, 1),
			new PhantomColor(0.09411765f, 0.73333335f, 0.6392157f, 1), new PhantomColor(0.08235294f, 0.7019608f, 0.7254902f, 1),
			new PhantomColor(0.09411765f, 0.64705884f, 0.73333335f, 1), new PhantomColor(0.08235294f, 0.5568628f, 0.7254902f, 1),
			new PhantomColor(0.09411765f, 0.46666667f, 0.73333335f, 1), new PhantomColor(0.09411765f, 0.35686275f, 0.73333335f, 1),
			new PhantomColor(0.3764706f, 0, 0.827451f, 1), new PhantomColor(0.5372549f, 0, 0.827451f, 1),
			new PhantomColor(0.6784314f, 0, 0.827451f, 1), new PhantomColor(0.7882353f, 0, 0.827451f, 1),
			new PhantomColor(0.08235294f, 0.44705883f, 0.7254902f, 1), new PhantomColor(0.09411765f, 0.35686275f, 0.73333335f, 1),
			new PhantomColor(0.3764706f, 0, 0.827451f, 1), new PhantomColor(0.5411765f, 0, 0.80784315f, 1),
			new PhantomColor(0.6784314f, 0, 0.827451f, 1), new PhantomColor(0.78039217f, 0, 0.80784315f, 1)
		};

		/// <summary>
		/// Holds 40 shapes using only rows 3 to 5. Each entry is the matching entry of
		/// obderel40LinePaylineShapes with every row raised by 2: (2,2,2,2,2) becomes (4,4,4,4,4),
		/// and (1,2,3,2,1) becomes (3,4,5,4,3). Edits to one table need the same edit, shifted by
		/// 2, in the other to keep them aligned.
		/// </summary>
		public static PaylineShape[] obderelCascade30LinePaylineShapes = new PaylineShape[] {
			new PaylineShape(4, 4, 4, 4, 4), new PaylineShape(3, 3, 3, 3, 3), new PaylineShape(5, 5, 5, 5, 5),
			new PaylineShape(3, 4, 5, 4, 3), new PaylineShape(5, 4, 3, 4, 5), new PaylineShape(4, 3, 4, 5, 4),
			new PaylineShape(4, 5, 4, 3, 4), new PaylineShape(3, 3, 4, 5, 5), new PaylineShape(5, 5, 4, 3, 3),
			new PaylineShape(3, 4, 3, 4, 3), new PaylineShape(5, 4, 5, 4, 5), new PaylineShape(4, 3, 3, 3, 4),
			new PaylineShape(4, 5, 5, 5, 4), new PaylineShape(3, 4, 4, 4, 3), new PaylineShape(5, 4, 4, 4, 5),
			new PaylineShape(4, 4, 3, 4, 4), new PaylineShape(4, 4, 5, 4, 4), new PaylineShape(3, 5, 3, 5, 3),
			new PaylineShape(5, 3, 5, 3, 5), new PaylineShape(5, 3, 4, 3, 5), new PaylineShape(3, 5, 4, 5, 3),
			new PaylineShape(3, 5, 5, 5, 3), new PaylineShape(5, 3, 3, 3, 5), new PaylineShape(4, 3, 5, 3, 4),
			new PaylineShape(4, 5, 3, 5, 4), new PaylineShape(3, 3, 5, 3, 3), new PaylineShape(5, 5, 3, 5, 5),
			new PaylineShape(4, 3, 4, 3, 4), new PaylineShape(4, 5, 4, 5, 4), new PaylineShape(5, 5, 5, 4, 3),
			new PaylineShape(3, 3, 3, 4, 5), new PaylineShape(5, 4, 3, 3, 3), new PaylineShape(3, 4, 5, 5, 5),
			new PaylineShape(4, 4, 4, 3, 4), new PaylineShape(4, 4, 4, 5, 4), new PaylineShape(4, 3, 4, 4, 4),
			new PaylineShape(4, 5, 4, 4, 4), new PaylineShape(5, 4, 4, 4, 3), new PaylineShape(3, 4, 4, 4, 5),
			new PaylineShape(4, 5, 5, 4, 3)
		};

		/// <summary>
		/// For OBDEREL 5x3 50Lines SummerSolsticee PaylineShapes.
		/// </summary>
		protected static PaylineShape[] obderel50LinesSummerSolsticeePaylineShapes = new PaylineShape[]	{
			new PaylineShape(1, 1, 1, 1, 1), new PaylineShape(4, 4, 4, 4, 4), new PaylineShape(2, 2, 2, 2, 2), new PaylineShape(3, 3, 3, 3, 3), 
			new PaylineShape(1, 2, 3, 2, 1), new PaylineShape(4, 3, 2, 3, 4), new PaylineShape(3, 2, 1, 2, 3), new PaylineShape(2, 3, 4, 3, 2), 
			new PaylineShape(1, 2, 1, 2, 1), new PaylineShape(4, 3, 4, 3, 4), new PaylineShape(2, 1, 2, 1, 2), new PaylineShape(3, 4, 3, 4, 3), 
			new PaylineShape(2, 3, 2, 3, 2), new PaylineShape(3, 2, 3, 2, 3), new PaylineShape(1, 2, 2, 2, 1), new PaylineShape(4, 3, 3, 3, 4), 
			new PaylineShape(2, 1, 1, 1, 2), new PaylineShape(3, 4, 4, 4, 3), new PaylineShape(2, 3, 3, 3, 2), new PaylineShape(3, 2, 2, 2, 3), 
			new PaylineShape(1, 1, 2, 1, 1), new PaylineShape(4, 4, 3, 4, 4), new PaylineShape(2, 2, 1, 2, 2), new PaylineShape(3, 3, 4, 3, 3), 
			new PaylineShape(2, 2, 3, 2, 2), new PaylineShape(3, 3, 2, 3, 3), new PaylineShape(1, 1, 1, 2, 3), new PaylineShape(4, 4, 4, 3, 2), 
			new PaylineShape(1, 2, 3, 3, 3), new PaylineShape(4, 3, 2, 2, 2), new PaylineShape(1, 1, 2, 3, 3), new PaylineShape(4, 4, 3, 2, 2), 
			new PaylineShape(2, 2, 3, 4, 4), new PaylineShape(3, 3, 2, 1, 1), new PaylineShape(1, 2, 2, 2, 3), new PaylineShape(4, 3, 3, 3, 2), 
			new PaylineShape(2, 1, 2, 3, 2), new PaylineShape(3, 4, 3, 2, 3), new PaylineShape(1, 2, 1, 1, 1), new PaylineShape(4, 3, 4, 4, 4), 
			new PaylineShape(1, 2, 3, 4, 3), new PaylineShape(4, 3, 2, 1, 2), new PaylineShape(2, 2, 2, 3, 4), new PaylineShape(3, 3, 3, 2, 1), 
			new PaylineShape(2, 3, 3, 3, 4), new PaylineShape(3, 2, 2, 2, 1), new PaylineShape(1, 2, 1, 2, 3), new PaylineShape(4, 3, 4, 3, 2), 
			new PaylineShape(2, 3, 2, 1, 2), new PaylineShape(3, 2, 3, 4, 3)
		};

		/// <summary>
		/// For OBDEREL 5x3 games with 50 Paylines.
		/// </summary>
		protected static PhantomColor[] obderel50LinesSummerSolsticePaylineColors = new PhantomColor[] {
			new PhantomColor(0.14901961f, 0.42352942f, 1f, 1f), new PhantomColor(0.14509805f, 0.9372549f, 0.5882353f, 1f), 
			new PhantomColor(0f, 0.37254903f, 0.85882354f, 1f), new PhantomColor(0f, 0.9098039f, 0.6666667f, 1f), 
			new PhantomColor(0.007843138f, 0.22352941f, 0.8627451f, 1f), new PhantomColor(0.03529412f, 1f, 0.9098039f, 1f), 
			new PhantomColor(0f, 0.9647059f, 0.8980392f, 1f), new PhantomColor(0.050980393f, 0.38039216f, 1f, 1f), 
			new PhantomColor(0.023529412f, 0.03137255f, 0.89411765f, 1f), new PhantomColor(0.2627451f, 1f, 0.85490197f, 1f), 
			new PhantomColor(0.02745098f, 0.5568628f, 1f, 1f), new PhantomColor(0.27058825f, 0.85882354f, 0.8f, 1f), 
			new PhantomColor(0.06666667f, 0.5529412f, 1f, 1f), new PhantomColor(0f, 0.33333334f, 0.7058824f, 1f), 
			new PhantomColor(0.16862746f, 0.79607844f, 1f, 1f), new PhantomColor(0f, 0.77254903f, 0.8784314f, 1f), 
			new PhantomColor(0f, 0.6509804f, 0.8235294f, 1f), new PhantomColor(0f, 0.92941177f, 0.972549f, 1f), 
			new PhantomColor(0f, 0.33333334f, 0.7058824f, 1f), new PhantomColor(0.16862746f, 0.79607844f, 1f, 1f), 
			new PhantomColor(0f, 0.44705883f, 0.9882353f, 1f), new PhantomColor(0f, 0.8039216f, 0.8392157f, 1f), 
			new PhantomColor(0.22352941f, 0.64705884f, 1f, 1f), new PhantomColor(0f, 0.80784315f, 0.87058824f, 1f), 
			new PhantomColor(0f, 0.6392157f, 0.87058824f, 1f), new PhantomColor(0.14509805f, 1f, 0.4392157f, 1f), 
			new PhantomColor(0f, 0.9411765f, 0.7529412f, 1f), new PhantomColor(0.89411765f, 0.90588236f, 0.36078432f, 1f),
			new PhantomColor(0.4862745f, 1f, 0.41960785f, 1f), new PhantomColor(0.039215688f, 1f, 0.24705882f, 1f), 
			new PhantomColor(0.09019608f, 0.8509804f, 0.78039217f, 1f), new PhantomColor(0.8666667f, 0.8352941f, 0.11372549f, 1f), 
			new PhantomColor(0.42352942f, 1f, 0.14509805f, 1f), new PhantomColor(0f, 0.8627451f, 0.48235294f, 1f), 
			new PhantomColor(0.27058825f, 1f, 0.60784316f, 1f), new PhantomColor(0.4392157f, 0.95686275f, 0.61960787f, 1f), 
			new PhantomColor(0.16862746f, 0.9843137f, 0.33333334f, 1f), new PhantomColor(0.49019608f, 0.84705883f, 0.09803922f, 1f), 
			new PhantomColor(0.14117648f, 0.8627451f, 0.56078434f, 1f), new PhantomColor(0.6666667f, 0.91764706f, 0.09803922f, 1f), 
			new PhantomColor(0.28627452f, 0.9411765f, 0.52156866f, 1f), new PhantomColor(0.61960787f, 1f, 0.3019608f, 1f), 
			new PhantomColor(0f, 0.9882353f, 0.9529412f, 1f), new PhantomColor(1f, 0.9490196f, 0.19215687f, 1f), 
			new PhantomColor(0f, 0.85882354f, 0.26666668f, 1f), new PhantomColor(0.32156864f, 0.9490196f, 0.4392157f, 1f), 
			new PhantomColor(0.91764706f, 0.8666667f, 0f, 1f), new PhantomColor(0.5019608f, 0.99215686f, 0.7019608f, 1f), 
			new PhantomColor(1f, 1f, 0.3019608f, 1f), new PhantomColor(0.16862746f, 1f, 0.54509807f, 1f)
		};
		#endregion

		/// <summary>
		/// These two fields hold references to the same array objects as
		/// obderel100LinePaylineShapes and obderel5x4PaylineColors; no copies are made. Writing
		/// an element through either name changes both. C# runs static field initialisers in
		/// textual order within a file, so these must stay below the fields they read, or they will
		/// pick up null. That order is not defined between files of a partial class, so the source
		/// tables must stay in this file.
		/// </summary>
		protected static PaylineShape[] obderelCustomClassicPaylineShapes = obderel100LinePaylineShapes;
		/// <summary>
		/// Pairs the 100 custom classic shapes with the 100 colours of obderel5x4PaylineColors, so
		/// each line index 0–99 has exactly one colour. Replacing either side with a table of a
		/// different length breaks that one-to-one pairing.
		/// </summary>
		protected static PhantomColor[] obderelCustomClassicPaylineColors = obderel5x4PaylineColors;
	}
}
