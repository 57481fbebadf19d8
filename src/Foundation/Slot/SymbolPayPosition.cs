/*
 * Stores a reel, row and symbol triple fixed at construction and exposed read-only; Clone returns
 * a new instance with the same three values.
 */
namespace RENNOTIA.Foundation.Slot {
	public class SymbolPayPosition {
		private int _iReel;
		private int _iRow;
		private int _iSymbol;
		
		public SymbolPayPosition(int iReelIn, int iRowIn, int iSymbolIn) {
			_iReel = iReelIn;
			_iRow = iRowIn;
			_iSymbol = iSymbolIn;
		}
		
		public int iReel { get { return _iReel;}}
		public int iRow { get { return _iRow;}}
		public int iSymbol { get { return _iSymbol;}}
		
		public SymbolPayPosition Clone() {
			return new SymbolPayPosition(_iReel, _iRow, _iSymbol);
		}
	}
}
