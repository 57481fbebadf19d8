/*
 * Describes one symbol on a reel: its set, reel, sub-reel, stop, row and symbol ids, its size, and
 * the renderable that draws it. The ids are packed into unsigned keys (SUID, RSUID, SSUID, RRSUID)
 * that the collectables filter and slot info use to look symbols up. SUID and RRSUID are computed
 * when the info is built or re-initialised, SSUID on each read, and RSUID from the upper half of
 * SUID. Instances come from the static factories and can be refilled with Init.
 */
namespace RENNOTIA.Foundation.Slot
{
	public class SymbolInfo
	{
	
		/// <summary>
		/// Each MAX is one below its DUMMY value, so dummy ids sit just past the largest valid id.
		/// </summary>
		public const int MAX_SET_ID = 0xFF-1;
		public const int MAX_REEL_ID = 0x3F-1;
		public const int MAX_SUBREEL_ID = 0x3F-1;
		public const int MAX_SYMBOL_ID = 0xFFFF-1;
		public const int MAX_STOP_ID = 0xFFFF-1;
        public const int MAX_ROW_ID = 0xFF - 1;

		public const int DUMMY_SET_ID = 0xFF;
		public const int DUMMY_REEL_ID = 0x3F;
		public const int DUMMY_SUBREEL_ID = 0x3F;
		public const int DUMMY_SYMBOL_ID = 0xFFFF;
		public const int DUMMY_STOP_ID = 0xFFFF;
        public const int DUMMY_ROW_ID = 0xFF;

		private int m_iSetID;
		private int m_iReelID;
		private int m_iSubReelID;
		private int m_iStopID;
		private int m_iSymbolID;
		private int m_iRow;
		
		private uint m_SUID;
        private uint m_RRSUID;

		private float m_width;
		private float m_height;
		private ISlotRenderable m_slotRenderable;

		private SymbolInfo(int SetID, int ReelID, int SubReelID,int StopID, int RowID, int SymbolID, float Width, float Height)
		{
			m_iSetID = SetID;
			m_iReelID = ReelID;
			m_iSubReelID = SubReelID;
			m_iStopID = StopID;
			m_iSymbolID = SymbolID;
			m_iRow = RowID;
			m_width = Width;
			m_height = Height;

			m_SUID = SymbolInfo.MakeSUID(StopID, SetID, ReelID,SubReelID);
            m_RRSUID = SymbolInfo.MakeRRSUID(SetID,ReelID,RowID);
			m_slotRenderable =  NullSlotRenderable.Instance;
		}
		
		public ISlotRenderable slotRenderable
		{
		    get { return m_slotRenderable;       }
		    set
			{
			    // A null value is swapped for the shared NullSlotRenderable, so slotRenderable is
			    // never null and callers can draw without checking.
			    if (value == null)
				{
				    m_slotRenderable = NullSlotRenderable.Instance;        
			    }
				else
				{
				    m_slotRenderable = value;
				}
			}
		}

		public int iSetID { get { return m_iSetID; } }

		public int iReelID { get { return m_iReelID; } }

		public int iSubReelID { get { return m_iSubReelID; } }

		public int iStopID { get { return m_iStopID; } }

		public int iSymbolID { get { return m_iSymbolID; } }

        public int iRowID { get { return m_iRow; } }
        
		public uint SUID { get { return m_SUID; } }

		public uint SSUID { get { return SymbolInfo.MakeSSUID(m_iSetID,m_iSymbolID); } }

		public float width { get { return m_width; } }

		public float height { get { return m_height; } }

		/// <summary>
		/// Shifting off the 16 stop bits leaves ReelID + (SubReelID &lt;&lt; 4) + (SetID &lt;&lt;
		/// 8), the MakeRSUID layout. For example, set 1, reel 2, sub-reel 0 and stop 5 give SUID
		/// 16908293, and shifting right by 16 gives 258, which equals MakeRSUID(1, 2, 0).
		/// </summary>
		public uint RSUID { get { return (m_SUID >>16); } }

        public uint RRSUID { get { return m_RRSUID; } }

		public static SymbolInfo Create(int SetID, int ReelID, int SubReelID, int StopID, int RowID, int SymbolID, float Width, float Height)
		{
			SymbolInfo info = new SymbolInfo (SetID, ReelID,SubReelID,StopID,RowID, SymbolID, Width, Height);
			return info;
		}

        public static SymbolInfo CreateDummy()
		{
            SymbolInfo info = new SymbolInfo(SymbolInfo.DUMMY_SET_ID, SymbolInfo.DUMMY_REEL_ID, SymbolInfo.DUMMY_SUBREEL_ID, SymbolInfo.DUMMY_STOP_ID, SymbolInfo.DUMMY_ROW_ID, SymbolInfo.DUMMY_SYMBOL_ID, 0, 0);
			return info;
		}

        public static SymbolInfo CreateTemp(int SymbolID, float Width, float Height)
		{
			// Dummy position ids are combined with a real symbol id and size, so the info carries
			// the symbol without a reel position.
			SymbolInfo info = new SymbolInfo (SymbolInfo.DUMMY_SET_ID, SymbolInfo.DUMMY_REEL_ID, SymbolInfo.DUMMY_SUBREEL_ID, SymbolInfo.DUMMY_STOP_ID, SymbolInfo.DUMMY_ROW_ID, SymbolID, Width, Height);
			return info;
		}
				
        public static uint MakeSUID(int StopID, int SetID, int ReelID, int SubReelID = 0)
		{
			return (uint)(StopID + (ReelID << 16) + (SubReelID << 20) + (SetID << 24));
		}

        public static uint MakeRSUID(int SetID, int ReelID, int SubReelID = 0xFF)
		{
			return (uint)(ReelID + (SubReelID << 4) + (SetID << 8));
		}

		public static uint MakeSSUID (int SetID, int SymbolID)
		{
			// The set goes in the upper 16 bits and the symbol in the lower 16. For example, set 1
			// and symbol 7 give 65536+7 = 65543.
			return (uint)((SetID << 16) + SymbolID);
		}

        public static uint MakeRRSUID (int SetID, int ReelID, int RowID)
        {
            // The row takes the low byte, the set the next byte, and the reel starts at bit 16.
            // For example, set 1, reel 2 and row 3 give 3+256+131072 = 131331.
            return (uint)(RowID + (SetID << 8) + (ReelID << 16));
        }

        public void ClearRenderable()
        {
            m_slotRenderable = NullSlotRenderable.Instance;
        }

		/// <summary>
		/// Init rewrites every field the constructor sets, recomputes both stored keys and resets
		/// the renderable, so a refilled instance keeps nothing from its previous symbol.
		/// </summary>
		public void Init(int SetID, int ReelID, int SubReelID,int StopID, int RowID, int SymbolID, float Width, float Height)
		{
			m_iSetID = SetID;
			m_iReelID = ReelID;
			m_iSubReelID = SubReelID;
			m_iStopID = StopID;
			m_iSymbolID = SymbolID;
			m_iRow = RowID;
			m_width = Width;
			m_height = Height;
			m_SUID = SymbolInfo.MakeSUID(StopID, SetID, ReelID,SubReelID);
            m_RRSUID = SymbolInfo.MakeRRSUID(SetID, ReelID, RowID);
            m_slotRenderable = NullSlotRenderable.Instance;
		}

		private static bool IsOutOfBounds(int number, int Max)
		{
			return ((number < 0) || (number > Max));
		}
	}
}
