/*
 * Scores a sequence of symbol ids against a graph of pay nodes. Starting at Root, each symbol
 * picks a child through the current node's symbol-to-pay-id map, so a path of depth k stands for a
 * run of k symbols and each node holds the pay for that run. A graph is built either from a
 * serialized node table (BuildFromBinary, then Build) or from pay-table data (BuildForConversion,
 * which makes one chain per pay id, cross-links categories and trims edges that cannot be
 * followed). ToString writes nodes in the same row order that Build reads, and Trim renumbers
 * nodes so that child references match list positions. Multiplier symbols change a running
 * multiplier as the path is walked, combined according to Type.
 */
namespace RENNOTIA.Foundation.Slot.MathFoundation.PayoutEvaluator
{
	using System;
	using System.Text;
	using System.Collections.Generic;
	using System.IO;

	/// <summary>
	/// Graph of all possible line pays. You can retreive the max pay
	/// value of a reel set by calling GetLinePay.
	/// </summary>
	public class LinePayGraph
	{
		/// <summary>
		/// This delegate is called when a flat multiplier is about to be set.
		/// Defines the rule to be used when "merging" multipliers 
		/// (i.e. the rule to follow to undertake multiple multiplier symbols in the same play).
		/// Currently: Highest wins.
		/// </summary>
		/// <param name="iCurrentMultiplier"> Current multiplier before the set. </param>
		/// <param name="iNewMultiplier"> New multiplier values being set. </param>
		/// <returns></returns>
		public delegate int FlatMultiplierRetentionRule(int iCurrentMultiplier, int iNewMultiplier);

		/// <summary>
		/// Called for Flat multipliers; the constructor sets it to keep the larger value.
		/// </summary>
		private FlatMultiplierRetentionRule flatMultiplierRetentionRule;
		/// <summary>
		/// Holds category rows indexed by pay id, each listing the pay ids that count as that id;
		/// ToString writes them out.
		/// </summary>
		private int[][] _iPayCategories;

		protected const int INVALID_VALUE = -1;

		/// <summary>
		/// The root node of the pay graph.
		/// </summary>
		protected LinePayGraphNode Root { get; set; }

		/// <summary>
		/// List of nodes that make up this pay graph (not including Root).
		/// </summary>
		protected List<LinePayGraphNode> Nodes { get; set; }

		/// <summary>
		/// Lookup table for finding the value of a multiplier symbol id.
		/// </summary>
		protected Dictionary<int, int> MultiplierLookup { get; set; }

		/// <summary>
		/// Type of multiplier this pay graph has. (Flat, Additive, Multiplicative)
		/// </summary>
		protected string Type { get; set; }

		/// <summary>
		/// Instances come only from the static builders. Type starts empty, which matches no
		/// multiplier case, so multipliers are ignored until a type is set.
		/// </summary>
		private LinePayGraph()
		{
			this.flatMultiplierRetentionRule = (iCurrentMultiplier, iNewMultiplier) => RetainHighestFlatMultiplier(iCurrentMultiplier, iNewMultiplier);
			this.Type = string.Empty;
		}

		/// <summary>
		/// Reads a presence flag first and returns null when it is false. Otherwise it reads, in
		/// order, the category table, the multiplier rows, the node rows stored as 16-bit values,
		/// and the multiplier type string; this order must match how the stream was written.
		/// </summary>
		public static LinePayGraph BuildFromBinary(BinaryReader reader)
		{
			if (!reader.ReadBoolean())
			{
				return null;
			}

			int[][] iPayCategories = PhantomBinaryUtil.Read2DIntArrayFromBytes(reader);
			int[][] iMultiplierData = PhantomBinaryUtil.Read2DIntArrayFromBytes(reader);
			int[][] iNodeData = PhantomBinaryUtil.Read2DIntArrayFromInt16(reader);
			string sMultiplierType = reader.ReadString();

			LinePayGraph builtPayGraph = new LinePayGraph();
			builtPayGraph.Build(iPayCategories, iMultiplierData, sMultiplierType, iNodeData);

			return builtPayGraph;
		}

		/// <summary>
		/// Node rows come in pairs. Row 0 is the root's flat pay id map and row 1 the root node;
		/// after that, each node has a map row followed by a node row [nodeId, payId, pay,
		/// childIndex...], and an empty map row means the node shares the root's map. Nodes are
		/// created in one pass and children linked in a second, because a child index, which is a
		/// position in Nodes, can point to a node not yet created.
		/// </summary>
		protected virtual void Build(int[][] iPayCategories, int[][] MultiplierData, string sMultiplierType, int[][] iNodeData)
		{
			this._iPayCategories = iPayCategories;

			int currentIndex = 0;

			if (MultiplierData != null)
			{
				this.Type = sMultiplierType;

				this.MultiplierLookup = new Dictionary<int, int>();

				// Row 0 of the multiplier data is skipped, and each later row is [symbolId,
				// multiplierValue]. A repeated symbol id throws from Dictionary.Add.
				for (int index = 1; index < MultiplierData.Length; index++)
				{
					this.MultiplierLookup.Add(MultiplierData[index][0], MultiplierData[index][1]);
				}
			}

			int[] iRootPayIdMap = iNodeData[currentIndex++];
			this.Root = new LinePayGraphNode(iNodeData[currentIndex][0], iNodeData[currentIndex][1], iNodeData[currentIndex][2], iRootPayIdMap, null);
			currentIndex++;

			this.Nodes = new List<LinePayGraphNode>((iNodeData.Length - 1) / 2);

			for (; currentIndex < iNodeData.Length; currentIndex++)
			{
				int[] iPayIdMap = null;

				// Copies the map row; for an empty row the loop never runs and the map stays null.
				for (int inner = 0; inner < iNodeData[currentIndex].Length; inner++)
				{
					if (iPayIdMap == null)
					{
						iPayIdMap = new int[iNodeData[currentIndex].Length];
					}

					iPayIdMap[inner] = iNodeData[currentIndex][inner];
				}

				if (iPayIdMap == null)
				{
					iPayIdMap = iRootPayIdMap;
				}

				currentIndex++;

				var countsAsSymbolsHashSet = new HashSet<int>();

				// The counts-as set is the category row for this node's pay id, so a pay id
				// outside the category table throws.
				foreach (int category in iPayCategories[iNodeData[currentIndex][1]])
				{
					countsAsSymbolsHashSet.Add(category);
				}

				this.Nodes.Add(new LinePayGraphNode(iNodeData[currentIndex][0], iNodeData[currentIndex][1], iNodeData[currentIndex][2], iPayIdMap, countsAsSymbolsHashSet));
			}

			currentIndex = 1;

			// The root's node row is row 1, and its child references start at column 3, after id,
			// pay id and pay.
			for (int child = 3; child < iNodeData[currentIndex].Length; child++)
			{
				this.Root.AddChild(this.Nodes[iNodeData[currentIndex][child]]);
			}

			currentIndex += 2;
			int index2 = 0;

			// Node i's node row sits at 3 + 2*i, so stepping by two walks the node rows in list
			// order.
			for (; currentIndex < iNodeData.Length; currentIndex += 2)
			{
				for (int child = 3; child < iNodeData[currentIndex].Length; child++)
				{
					this.Nodes[index2].AddChild(this.Nodes[iNodeData[currentIndex][child]]);
				}

				index2++;
			}
		}

		/// <summary>
		/// Builds from pay tables rather than serialized nodes, giving the root -1 for id, pay id
		/// and pay, plus the global pay map. The order matters: chains must exist before
		/// LinkPayCategories can join them, and Trim runs last so it sees every link.
		/// </summary>
		public static LinePayGraph BuildForConversion(LinePayGraphBuildData buildData)
		{
			LinePayGraph linePayGraph = new LinePayGraph();

			linePayGraph.Type = buildData.Type;
			linePayGraph.MultiplierLookup = buildData.Multipliers;
			linePayGraph._iPayCategories = buildData.PayCategories;
			linePayGraph.Root = new LinePayGraphNode(INVALID_VALUE, INVALID_VALUE, INVALID_VALUE, buildData.GlobalPayMap, null);
			linePayGraph.Nodes = new List<LinePayGraphNode>();

			linePayGraph.BuildNodesFromPayTable(buildData);
			linePayGraph.LinkPayCategories(buildData);
			linePayGraph.Trim();

			return linePayGraph;
		}

		/// <summary>
		/// Returns Max pay from the pay graph given a symbol list.
		/// </summary>
		/// <param name="iSymbolsInLine">List of symbol ids.</param>
		/// <returns>The maximum line pay given the input symbol list.</returns>
		public virtual LinePayData GetLinePay(List<int> iSymbolsInLine)
		{
			if (this.Root == null)
			{
				throw new InvalidOperationException("LinePayGraph objects must be built before use");
			}

			// Walks the path one symbol at a time and keeps the node with the best pay times
			// running multiplier. The first node with a positive pay is taken outright; after
			// that, a node replaces the best when its product is equal or greater, so ties favor
			// the longer run. Example: a pay of 5 at three symbols and 20 at four, with multiplier
			// 1, gives pay 20 and pathLength 3.
			LinePayGraphNode maxPayNode = null;
			LinePayGraphNode currentNode = this.Root;
			int pathLength = -1;
			int globalMultiplier = 1;
			int maxGlobalMultiplier = 1;

			for (int currSymbol = 0; currSymbol < iSymbolsInLine.Count; currSymbol++)
			{
				int currentSymbolId = iSymbolsInLine[currSymbol];
				int multiplierValue;
				LinePayGraphNode nextNode = currentNode.GetChildBySymbolId(currentSymbolId);

				// The multiplier is updated before checking whether the chain continues. The
				// symbol that ends the chain never reaches the comparison, though, so its
				// multiplier does not affect the result. An unknown Type, Custom included, leaves
				// the multiplier unchanged.
				if (this.MultiplierLookup != null && this.MultiplierLookup.TryGetValue(currentSymbolId, out multiplierValue))
				{
					switch (this.Type)
					{
						case PayGraphMultiplierType.MULTIPLIER_MULTIPLICATIVE:
							globalMultiplier *= multiplierValue;
							break;

						case PayGraphMultiplierType.MULTIPLIER_ADDITIVE:
							globalMultiplier += multiplierValue;
							break;

						case PayGraphMultiplierType.MULTIPLIER_FLAT:
							globalMultiplier = this.flatMultiplierRetentionRule(globalMultiplier, multiplierValue);
							break;

						default:
							break;
					}
				}

				if (nextNode == null)
				{
					break;
				}
				else if ((maxPayNode == null && nextNode.Pay > 0) || (maxPayNode != null && (nextNode.Pay * globalMultiplier) >= (maxPayNode.Pay * maxGlobalMultiplier)))
				{
					//When a symbol wil have greater or equal value to the current max
					maxPayNode = nextNode;
					pathLength = currSymbol;
					maxGlobalMultiplier = globalMultiplier;
				}

				currentNode = nextNode;
			}

			// No node with a positive pay was reached, so there is no win.
			if (pathLength == INVALID_VALUE)
			{
				return null;
			}

			List<int> currentPayingSymbols = new List<int>();

			for (int index = 0; index <= pathLength; index++)
			{
				int symbolId = iSymbolsInLine[index];
				currentPayingSymbols.Add(symbolId);
			}

			// Pay is the node's raw value, and the multiplier is returned separately, as it stood
			// when that node was chosen.
			return new LinePayData(maxPayNode.Pay, maxGlobalMultiplier, currentPayingSymbols);
		}

		/// <summary>
		/// Creates a JSON string of the LinePayGraph
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			if (this.Root == null)
			{
				throw new InvalidOperationException("LinePayGraph objects must be built before use");
			}

			// Writes JSON-like text: the categories, then the multiplier type and pairs when
			// present, then the root map and root node, followed by each node's map and node row
			// in list order.
			var sb = new StringBuilder();
			string tab = "    ";

			string categoriesBeginString = "\"LinePayGraph\" :\n{\n" + tab + "\"Categories\" :\n" + tab + "[\n";
			string simpleLinePayGraphBeginString = tab + "],\n" + tab + "\"MultiplierData\" :\n" + tab + "{\n";
			string simpleLinePayGraphEndString = tab + "},\n" + tab + "\"Nodes\" :\n" + tab + "[\n";
			string nodesBeginString = tab + "],\n" + tab + "\"Nodes\" :\n" + tab + "[\n";
			string nodesEndString = tab + "]\n}\n";

			sb.Append(categoriesBeginString);

			for (int i = 0; i < this._iPayCategories.Length; i++)
			{
				sb.Append(tab + tab + "[");

				for (int j = 0; j < this._iPayCategories[i].Length; j++)
				{
					sb.Append(this._iPayCategories[i][j]);

					if (j != this._iPayCategories[i].Length - 1)
					{
						sb.Append(",");
					}
				}

				sb.Append("]");

				if (i != this._iPayCategories.Length - 1)
				{
					sb.Append(",");
				}

				sb.Append("\n");
			}

			if (this.MultiplierLookup != null)
			{
				sb.Append(simpleLinePayGraphBeginString);
				sb.Append(tab + tab + "\"Type\": \"" + this.Type + "\",\n");

				int iMaxCount = this.MultiplierLookup.Count;
				int iCounter = 0;

				sb.Append(tab + tab + "\"Multipliers\" :\n");
				sb.Append(tab + tab + "[\n");

				foreach (KeyValuePair<int, int> pair in this.MultiplierLookup)
				{
					sb.Append(tab + tab + tab + "[" + pair.Key + "," + pair.Value + "]");

					if (iCounter != iMaxCount - 1)
					{
						sb.Append(",");
					}

					sb.Append("\n");
					iCounter++;
				}

				sb.Append(tab + tab + "]\n");
				sb.Append(simpleLinePayGraphEndString);
			}
			else
			{
				sb.Append(nodesBeginString);
			}

			string rootMap = this.Root.PayIdMapToJSONString();
			sb.Append(tab + tab + rootMap + ", " + this.Root.NodeToJSONString() + ",\n");

			for (int i = 0; i < this.Nodes.Count; i++)
			{
				sb.Append(tab + tab);

				string currentMap = this.Nodes[i].PayIdMapToJSONString();

				// A map equal to the root's is written as an empty array, which Build turns back
				// into the root map. Maps that Trim nulled on leaf nodes also print as [], and on
				// reload they take the root map, which has no effect because those nodes have no
				// children.
				if (currentMap.Equals(rootMap))
				{
					currentMap = "[]";
				}

				sb.Append(currentMap + ", " + this.Nodes[i].NodeToJSONString());

				if (i != this.Nodes.Count - 1)
				{
					sb.Append(",");
				}

				sb.Append("\n");
			}

			sb.Append(nodesEndString);

			return sb.ToString();
		}

		/// <summary>
		/// Returns the max pay graph node given a symbol list.
		/// </summary>
		/// <param name="iSymbolsInLine">List of symbol ids.</param>
		/// <param name="maxPayNode">Output variable to contain the node that pay graph node that has the max graph.</param>
		/// <returns>The paths length for the symbol chain. -1 if it was invalid.</returns>
		protected virtual int GetMaxPayGraphNode(List<int> iSymbolsInLine, out LinePayGraphNode maxPayNode)
		{
			// Does the same walk as GetLinePay, except that a later node must beat the best
			// product strictly, so ties keep the shorter run. Returns the zero-based index of the
			// last paying symbol, or -1 with maxPayNode null when nothing pays.
			LinePayGraphNode currentNode = this.Root;
			maxPayNode = null;
			int pathLength = -1;
			int maxGlobalMultiplier = 1;
			int globalMultiplier = 1;

			for (int currSymbol = 0; currSymbol < iSymbolsInLine.Count; currSymbol++)
			{
				int currentSymbolId = iSymbolsInLine[currSymbol];
				int multiplierValue;
				LinePayGraphNode nextNode = currentNode.GetChildBySymbolId(currentSymbolId);

				if (this.MultiplierLookup != null && this.MultiplierLookup.TryGetValue(currentSymbolId, out multiplierValue))
				{
					switch (this.Type)
					{
						case PayGraphMultiplierType.MULTIPLIER_MULTIPLICATIVE:
							globalMultiplier *= multiplierValue;
							break;

						case PayGraphMultiplierType.MULTIPLIER_ADDITIVE:
							globalMultiplier += multiplierValue;
							break;

						case PayGraphMultiplierType.MULTIPLIER_FLAT:
							globalMultiplier = this.flatMultiplierRetentionRule(globalMultiplier, multiplierValue);
							break;

						default:
							break;
					}
				}

				if (nextNode == null)
				{
					break;
				}
				else if ((maxPayNode == null && nextNode.Pay > 0) || (maxPayNode != null && (nextNode.Pay * globalMultiplier) > (maxPayNode.Pay * maxGlobalMultiplier)))
				{
					//When a symbol wil have greater value than the current max
					maxPayNode = nextNode;
					pathLength = currSymbol;
					maxGlobalMultiplier = globalMultiplier;
				}

				currentNode = nextNode;
			}

			return pathLength;
		}

		/// <summary>
		/// For each pay id, meaning each row of PayTable, builds a chain from Root in which the
		/// k-th node (from zero) stands for k+1 of that id and holds PayTable[pos][k]. A node uses
		/// the id's own map from SymbolPayMaps when there is one, and otherwise the global map. A
		/// PayPositions row [pos, k] overrides this with PayPositionsMaps at the same row index.
		/// NodeId is the node's index in Nodes.
		/// </summary>
		protected virtual void BuildNodesFromPayTable(LinePayGraphBuildData buildData)
		{
			for (int pos = 0; pos < buildData.PayTable.Length; pos++)
			{
				LinePayGraphNode currentMaxNode = this.Root;
				var countsAsSymbolsHashSet = new HashSet<int>();
				int[] iPayMap = (buildData.SymbolPayMaps != null && buildData.SymbolPayMaps.ContainsKey(pos)) ? buildData.SymbolPayMaps[pos] : buildData.GlobalPayMap;

				// A pay id beyond the category table gets an empty counts-as set, not null.
				if (pos < buildData.PayCategories.Length)
				{
					for (int category = 0; category < buildData.PayCategories[pos].Length; category++)
					{
						countsAsSymbolsHashSet.Add(buildData.PayCategories[pos][category]);
					}
				}

				for (int payTableValue = 0; payTableValue < buildData.PayTable[pos].Length; payTableValue++)
				{
					int[] map = iPayMap;

					// The first matching override row wins.
					if (buildData.PayPositions != null)
					{
						for (int index = 0; index < buildData.PayPositions.Length; index++)
						{
							if (buildData.PayPositions[index][0] == pos && buildData.PayPositions[index][1] == payTableValue)
							{
								map = buildData.PayPositionsMaps[index];
								break;
							}
						}
					}

					var newNode = new LinePayGraphNode(this.Nodes.Count, pos, buildData.PayTable[pos][payTableValue], map, countsAsSymbolsHashSet);
					currentMaxNode.AddChild(newNode);
					currentMaxNode = newNode;
					this.Nodes.Add(newNode);
				}
			}
		}

		/// <summary>
		/// Lets runs that start with a member symbol continue into a category's chain by making the
		/// member's k-th node a parent of the category's (k+1)-th node. Example: if category 7
		/// lists pay id 0, the path 0, 7 lands on the second node of 7's chain, so it scores as two
		/// 7s. The category's own id in its row is skipped, and linking stops at the end of the
		/// shorter chain.
		/// </summary>
		protected virtual void LinkPayCategories(LinePayGraphBuildData buildData)
		{
			for (int categoryIndex = 0; categoryIndex < buildData.PayCategories.Length; categoryIndex++)
			{
				for (int categorySymbol = 0; categorySymbol < buildData.PayCategories[categoryIndex].Length; categorySymbol++)
				{
					int currentSymbolId = buildData.PayCategories[categoryIndex][categorySymbol];

					if (categoryIndex == currentSymbolId)
					{
						continue;
					}

					LinePayGraphNode currentSymbolNode = this.Root.GetChildByPayId(currentSymbolId);
					LinePayGraphNode categoryNode = this.Root.GetChildByPayId(categoryIndex);

					if (categoryNode != null)
					{
						categoryNode = categoryNode.GetChildByPayId(categoryIndex);
					}

					while (categoryNode != null && currentSymbolNode != null)
					{
						// AddChild throws if the member node already has a child with the
						// category's pay id, so a member listed twice in one category fails here.
						currentSymbolNode.AddChild(categoryNode);
						currentSymbolNode = currentSymbolNode.GetChildByPayId(currentSymbolId);
						categoryNode = categoryNode.GetChildByPayId(categoryIndex);
					}
				}
			}
		}

		/// <summary>
		/// Drops edges that GetChildBySymbolId can never follow, then removes nodes left with no
		/// parents and renumbers the rest.
		/// </summary>
		protected virtual void Trim()
		{
			this.Root.Trim();

			foreach (LinePayGraphNode node in this.Nodes)
			{
				node.Trim();
			}

			// Iterating backward keeps the indices of unvisited nodes valid during RemoveAt. The
			// parent counts of a removed node's children are not lowered in this pass.
			for (int i = this.Nodes.Count - 1; i >= 0; i--)
			{
				if (this.Nodes[i].Parents == 0)
				{
					LinePayGraphNode node = this.Nodes[i];
					node.NullData();
					this.Nodes.RemoveAt(i);
				}
			}

			// ToString prints child references as NodeIds, so NodeId must equal the position in
			// Nodes for Build to resolve them.
			for (int i = 0; i < this.Nodes.Count; i++)
			{
				this.Nodes[i].NodeId = i;
			}
		}

		/// <summary>
		/// Flat mode keeps the largest multiplier seen on the path, so the order of multiplier
		/// symbols does not matter.
		/// </summary>
		private int RetainHighestFlatMultiplier(int iCurrentMultiplier, int iNewMultiplier)
		{
			return Math.Max(iCurrentMultiplier, iNewMultiplier);
		}

	}
}
