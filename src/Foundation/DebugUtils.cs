/*
 * Steps an integer through a closed range with wraparound, and the symbol variants keep stepping
 * past listed values. The file also formats reel and pay arrays as text and builds a Rect from a
 * center point.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Foundation {
    public static class DebugUtils
    {
        const int MAX_SYMBOL_COUNT = 64;

        /// <summary>
        /// Going below minValue wraps to maxValue and returns true. A value already above maxValue
        /// is clamped to maxValue with no wrap reported. With a range of 0–5, 0 becomes 5 and
        /// returns true, while 9 becomes 5 and returns false.
        /// </summary>
        public static bool Decrement(ref int value, int minValue, int maxValue) {
		    bool wrapped = false;
		    value--;
		    if( value < minValue ) { value = maxValue; wrapped = true;}
		    else if( value > maxValue ) { value = maxValue; }
		    return wrapped;
	    }

	    public static bool DecrementSymbol( ref int symbol, int minValue, int maxValue, params int[] skipSymbols)
	    {
		    bool wrapped = false;

		    wrapped = Decrement( ref symbol, minValue, maxValue);

		    // The |= keeps a wrap that happens during any skipped step, so the caller still sees
		    // it.
		    while( Array.IndexOf( skipSymbols, symbol ) != -1 ) { wrapped |= Decrement( ref symbol, minValue, maxValue); }

            return wrapped;
	    }

        public static bool Increment(ref int value, int minValue, int maxValue) {
            bool wrapped = false;
            value++;
            if (value > maxValue) {
                value = minValue;
                wrapped = true;
            } else if (value < minValue) {
                value = minValue;
            }
            return wrapped;
        }

        public static bool Increment(ref int value, int maxValue) {
            return Increment(ref value, 0, maxValue);
        }

        public static bool IncrementSymbol( ref int symbol, int minValue, int maxValue, params int[] skipSymbols)  {
            bool wrapped = false;

            wrapped = Increment(ref symbol, minValue, maxValue);

            while( Array.IndexOf( skipSymbols, symbol ) != -1 ) {
                wrapped |= Increment(ref symbol, minValue, maxValue);
            }

            return wrapped;
        }
        
        public static String BuildReelString(int reelNumber, int[] slotReel, int optionalPaySymbol) {
            String outputString = "Reel "+ reelNumber + " --> ";
            for( int i = 0; i < slotReel.Length; i++ ) {
                // Positions that hold optionalPaySymbol get a "!" mark, for example "2:7!,  ".
                if(slotReel[i] == optionalPaySymbol) {
                    outputString += i + ":" + slotReel[i] + "!" + ",  ";
                } else {
                    outputString += i + ":" + slotReel[i] + ",  ";
                }

            }

            return outputString;
        }

		public static String BuildSymbol5PaysString(int[,] symbolPays) {
			string outputString = "Symbol 5 Pays --> ";
			// The array needs at least 64 rows and 5 columns, because column 4 of each row is
			// read.
			for (int i = 0; i < MAX_SYMBOL_COUNT; i++) {
				outputString += i + ":" + symbolPays[i, 4].ToString() + ",  ";
			}
			return outputString;
		}

        public static Rect CreateRectFromCenterCoord(float centerX, float centerY, float width, float height) {
            // Converts the center to the top-left corner: a center of (100,50) with a size of
            // 40×20 gives Rect(80,40,40,20).
            return new Rect(centerX - width / 2.0f, centerY - height / 2.0f, width, height);
        }
    }
}
