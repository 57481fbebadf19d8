/*
 * Reads a choice node from a binary stream: the inherited Int32 value first, then a 2D integer
 * array wrapped in a weight table for picking an ID.
 */
using System.IO;

namespace Assets.Plugins.SG.Foundation.SG.Foundation.MathFoundation
{
  public class ChoiceNode : Node
  {
    public HydraPhantomWeightTable choiceWeights;

    public ChoiceNode()
    {
    }

    public override NodeTypes GetNodeType()
    {
      return NodeTypes.ChoiceNode;
    }

    public override void Read(BinaryReader reader)
    {
      base.Read(reader);
      this.choiceWeights = new HydraPhantomWeightTable(global::RENNOTIA.Foundation.PhantomBinaryUtil.Read2DIntArray(reader));
    }
  }
}
