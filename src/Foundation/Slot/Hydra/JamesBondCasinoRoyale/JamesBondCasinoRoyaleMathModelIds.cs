namespace RENNOTIA.Foundation.Slot.Hydra.JamesBondCasinoRoyale
{
    public partial class JamesBondCasinoRoyaleMathModel : HydraPhantomMathModel
    {
        /// <summary>
        /// Card prizes of the casino bonus hand (the ids of the "CardValue_FS" weight table that
        /// DealHand draws; -1 is the multiplier). A card is the symbol id of the character whose
        /// reel set it unlocks (ReelSetUnlock): 0 the wild unlocks any, 3 the first reel set
        /// (Le Chiffre, Sym_C), 4 the second (Felix, Sym_D) and 1 the third (Bond, Sym_A), the
        /// order in which the card pick'em unlocks them with these prizes.
        /// </summary>
        public const int PRIZE_WILD = JamesBondCasinoRoyaleSlotEnums.SYMBOL_WILD;
        public const int PRIZE_BOND = JamesBondCasinoRoyaleSlotEnums.SYMBOL_C;
        public const int PRIZE_BOND_GIRL = JamesBondCasinoRoyaleSlotEnums.SYMBOL_D;
        public const int PRIZE_VILLIAN = JamesBondCasinoRoyaleSlotEnums.SYMBOL_A;

        /// <summary>
        /// The symbol a card puts on its character's reel set, the same ids as the cards.
        /// </summary>
        public static class SymbolNameID
        {
            public const int Wild = PRIZE_WILD;
            public const int James = PRIZE_BOND;
            public const int Bond_Girl = PRIZE_BOND_GIRL;
            public const int Villain = PRIZE_VILLIAN;
        }

        /// <summary>
        /// Coordinate of the first character's reel set, where the multiplier card flies: the
        /// reel set move point of slot 2 (84 + 2), where the casino bonus puts it.
        /// </summary>
        public const int REEL_SET_ONE_COORD_NUMBER = 86;
    }
}
