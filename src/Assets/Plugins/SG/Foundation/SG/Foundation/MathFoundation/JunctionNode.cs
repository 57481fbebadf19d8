/*
 * Reads a junction node: the base Int32 value, an Int16 fork count, that many forks, then a weight
 * table.
 */
using System.IO;

namespace Assets.Plugins.SG.Foundation.SG.Foundation.MathFoundation
{
    public class JunctionNode : Node
    {
        public Fork[] forkArray;
        public HydraPhantomWeightTable forkWeights;

        public JunctionNode()
        {
        }

        public override NodeTypes GetNodeType()
        {
            return NodeTypes.JunctionNode;
        }

        public override void Read(BinaryReader reader)
        {
            base.Read(reader);

            short forkArrayLen = reader.ReadInt16();

            // A count of short.MinValue marks no forks and leaves forkArray null; the weight table
            // is still read after it so the stream stays aligned.
            if (forkArrayLen != short.MinValue)
            {
                this.forkArray = new Fork[(int)forkArrayLen];

                for (int iIdx = 0; iIdx < forkArrayLen; iIdx++)
                {
                    var newFork = new Fork();
                    newFork.Read(reader);
                    this.forkArray[iIdx] = newFork;
                }
            }
            this.forkWeights = new HydraPhantomWeightTable(global::RENNOTIA.Foundation.PhantomBinaryUtil.Read2DIntArray(reader));
        }
    }
}
