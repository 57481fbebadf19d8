/*
 * Holds payline layouts: PaylineConfigData returns the arrays of its definition object directly,
 * and PaylineConfiguration has subclasses fill shapes and colours from its constructor.
 */
using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot
{
	public class PaylineConfigData
	{
		private PaylineConfigDataDef def;
		
		public PaylineConfigData(PaylineConfigDataDef def)
		{
			this.def = def;
		}
		
		public int[][] GetPaylineShapes()
		{
			return def.paylines;
		}
		
		public PhantomColor[] GetPaylineColors()
		{
			return def.paylineColors;
		}
		
		public int[] GetPayWindowOffset()
		{
			return def.payWindowOffset;
		}
		
        public int[] GetPayWindowSize()
		{
			return def.payWindowSize;
		}
		
		public int[][][] GetPayWindowPatterns()
		{
			return def.payWindowPatterns;
		}
		
	}
	
	public abstract class PaylineConfiguration
	{
		protected abstract void SetPaylineShapes();
		
		protected abstract void SetPaylineColors();
			
		protected int[][] paylines = new int[0][];
		
		protected PhantomColor[] paylineColors = new PhantomColor[0];
		
	    public PaylineConfiguration()
		{
			// Runs the abstract setters during base construction, before any subclass constructor
			// body. The empty-array defaults keep the getters from returning null if a setter
			// assigns nothing.
			SetPaylineShapes();
			SetPaylineColors();
		}		
		
		public virtual int[][] GetPaylineShapes()
		{
			return paylines;
		}
		
		public virtual PhantomColor[] GetPaylineColors()
		{
			return paylineColors;
		}
	}
}
