/*
 * Represents one step of a pay path. A node knows its pay id, the pay for reaching it, its
 * children keyed by pay id, and a map that turns a symbol id into the pay id to follow next.
 * Parents counts incoming edges so LinePayGraph.Trim can drop nodes nothing points to, and the
 * JSON helpers produce the map and node rows that LinePayGraph writes.
 */
namespace RENNOTIA.Foundation.Slot.MathFoundation.PayoutEvaluator
{
	using System.Collections.Generic;
	using System.Text;

	public class LinePayGraphNode
	{
		protected const int INVALID_VALUE = -1;

		/// <summary>
		/// iPayIdMap holds flat pairs [symbolId, payId, ...]. An odd length throws out of range,
		/// and a repeated symbol id throws from Dictionary.Add.
		/// </summary>
		public LinePayGraphNode(int iNodeID, int iSymbolPayID, int iPay, int[] iPayIdMap, HashSet<int> iCountsAsThis)
		{
			this.NodeId = iNodeID;
			this.SymbolPayId = iSymbolPayID;
			this.Pay = iPay;
			this.Parents = 0;

			this.PayIdMap = new Dictionary<int, int>();

			int index = 0;

			while (index < iPayIdMap.Length)
			{
				int symbol = iPayIdMap[index++];
				int mappedPayValue = iPayIdMap[index++];

				this.PayIdMap.Add(symbol, mappedPayValue);
			}

			this.CountsAsThisMap = iCountsAsThis;
			this.Children = new Dictionary<int, LinePayGraphNode>();
		}

		public int NodeId { get; set; }

		public int SymbolPayId { get; protected set; }

		public int Pay { get; set; }

		public int Parents { get; set; }

		protected Dictionary<int, LinePayGraphNode> Children { get; set; }

		protected Dictionary<int, int> PayIdMap { get; set; }

		protected HashSet<int> CountsAsThisMap { get; set; }

		/// <summary>
		/// Children are keyed by the child's pay id, so a node has at most one child per pay id and
		/// adding a second throws.
		/// </summary>
		public virtual void AddChild(LinePayGraphNode node)
		{
			if (this.Children.ContainsKey(node.SymbolPayId))
			{
				throw new System.Exception("Node " + node.NodeId + " with pay ID " + node.SymbolPayId + " already exists as child for node " + this.NodeId);
			}

			node.Parents++;
			this.Children.Add(node.SymbolPayId, node);
		}

		public virtual LinePayGraphNode GetChildByPayId(int iPayId)
		{
			LinePayGraphNode o = null;
			this.Children.TryGetValue(iPayId, out o);
			return o;
		}

		/// <summary>
		/// Maps the symbol to a pay id and returns the child with that id. Failing that, if the pay
		/// id is in this node's counts-as set, it follows the child for the node's own pay id: a
		/// node for id 3 with counts-as {3, 9}, given a symbol mapped to 9 and no child 9, returns
		/// child 3. An unmapped symbol, or a leaf whose map was trimmed to null, returns null.
		/// </summary>
		public virtual LinePayGraphNode GetChildBySymbolId(int iSymbolId)
		{
			int symbolPayId = INVALID_VALUE;
			LinePayGraphNode node = null;

			if (this.PayIdMap != null && this.PayIdMap.TryGetValue(iSymbolId, out symbolPayId) && !this.Children.TryGetValue(symbolPayId, out node))
			{
				if (this.CountsAsThisMap != null && this.CountsAsThisMap.Contains(symbolPayId))
				{
					symbolPayId = this.SymbolPayId;
				}

				this.Children.TryGetValue(symbolPayId, out node);
			}

			return node;
		}

		/// <summary>
		/// Keeps only children that GetChildBySymbolId can reach, meaning the own-id child and
		/// those whose key appears as a value in PayIdMap, and each removed child loses one parent.
		/// A node left without children also releases its map and counts-as set.
		/// </summary>
		public virtual void Trim()
		{
			List<int> keys = new List<int>(this.Children.Keys);

			foreach (int foreignKey in keys)
			{
				if (foreignKey == this.SymbolPayId)
				{
					continue;
				}

				bool foreignKeyUsed = false;

				foreach (KeyValuePair<int, int> pair in this.PayIdMap)
				{
					if (pair.Value == foreignKey)
					{
						foreignKeyUsed = true;
						break;
					}
				}

				if (!foreignKeyUsed)
				{
					LinePayGraphNode child = this.Children[foreignKey];
					child.Parents--;
					this.Children.Remove(foreignKey);
				}
			}

			if (this.Children.Count == 0)
			{
				this.PayIdMap = null;
				this.CountsAsThisMap = null;
			}
		}

		public virtual string PayIdMapToJSONString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("[");

			int count = 0;

			if (this.PayIdMap != null)
			{
				foreach (KeyValuePair<int, int> pair in this.PayIdMap)
				{
					sb.Append(pair.Key + "," + pair.Value);

					if (count++ != this.PayIdMap.Keys.Count - 1)
					{
						sb.Append(",");
					}
				}
			}

			sb.Append("]");

			return sb.ToString();
		}

		/// <summary>
		/// Writes [nodeId, payId, pay, childIds...], the column order that Build reads.
		/// </summary>
		public virtual string NodeToJSONString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(string.Format("[{0},{1},{2}", this.NodeId, this.SymbolPayId, this.Pay));

			foreach (LinePayGraphNode child in this.Children.Values)
			{
				sb.Append("," + child.NodeId);
			}

			sb.Append("]");

			return sb.ToString();
		}

		public override string ToString()
		{
			return this.PayIdMapToJSONString() + ", " + this.NodeToJSONString();
		}

		public virtual void NullData()
		{
			this.Children = null;
			this.PayIdMap = null;
			this.CountsAsThisMap = null;
		}
	}
}
