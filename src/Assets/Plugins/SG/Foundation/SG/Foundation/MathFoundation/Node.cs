using RENNOTIA.Foundation.Slot;
using System.IO;

namespace Assets.Plugins.SG.Foundation.SG.Foundation.MathFoundation
{
  public class Node
  {
    /// <summary>
    /// The enum order gives the type ids; reordering it changes what GetNodeType reports.
    /// </summary>
    public enum NodeTypes
    {
      Node,           // the end of the hydras
      JunctionNode,   // the section where we fork and allow the hydra to trek on a ladder
	    ChoiceNode      // the section where the hydra looks down multiple lanes to determine the result
    }

    public int value;

    public Node()
    {
    }

    public virtual NodeTypes GetNodeType()
    {
      return NodeTypes.Node;
    }

    /// <summary>
    /// Reads only the Int32 value; subclasses read their own data after calling this.
    /// </summary>
    public virtual void Read(BinaryReader reader)
    {
      value = reader.ReadInt32();
    }
  }
}
