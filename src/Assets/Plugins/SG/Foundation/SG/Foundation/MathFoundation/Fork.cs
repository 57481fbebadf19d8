/*
 * Holds three Int32 values read from a binary stream in fixed order: trail, node, then increment,
 * twelve bytes in all.
 */
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation;
using System.IO;

namespace Assets.Plugins.SG.Foundation.SG.Foundation.MathFoundation
{
  public class Fork
  {
    public int trail;
    public int node;
    public int increment;


    public Fork()
    {
    }

    public void Read(BinaryReader reader)
    {
      this.trail = reader.ReadInt32();
      this.node = reader.ReadInt32();
      this.increment = reader.ReadInt32();
    }
  }
}
