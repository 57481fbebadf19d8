namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// A symbol position (reel, row) together with the symbol type found there.
    /// </summary>
    public class TypedSymbolPosition : SlotSymbolPosition, IPrize<TypedSymbolPosition>
    {
        public int iType;

        public TypedSymbolPosition(int type, int reel, int row)
            : base(reel, row)
        {
            this.iType = type;
        }

        public new TypedSymbolPosition Clone()
        {
            return new TypedSymbolPosition(iType, reel, row);
        }
    }
}
