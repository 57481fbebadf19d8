/*
 * Tracks locked cells as clumps of adjacent cells built around one main clump. The first
 * AddNewCells seeds the main clump through the initial clumping behavior. Later calls grow it with
 * every adjacent container and build a preview list that merges clones of the current and added
 * clumps without touching the live ones. ConsolidateAndCleanEmptyCellContainers then commits the
 * added clumps into currentCells and clears the pending ones, and Reset empties everything for a
 * new round.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink
{
	public class LockitGrid
	{
		private List<CellContainer> currentCells;                // All of the current clumped cells.
		private List<CellContainer> addedCells; // The most recently added cells in our last call to AddNewCells().
		/// <summary>
		/// Null until AddNewCells runs. After a seeding call it is the same list object as
		/// currentCells; after later calls it is a separate list built from clones.
		/// </summary>
		private List<CellContainer> consolidatedCurrentAndAddedCells;

		private CellContainer mainClump;
		private ICellAdjacencyTest cellAdjacencyTest;

		private IClumpingBehavior initialClumpingBehavior;


		private ClumpingReport initialClumpReport;

		public delegate void InitialLockitClumpReport(ClumpingReport report);
		public InitialLockitClumpReport initialClumpingReportFunc = null;

		public LockitGrid(ICellAdjacencyTest test, IClumpingBehavior initialClump)
		{
			cellAdjacencyTest = test;
			currentCells = new List<CellContainer>();
			addedCells = new List<CellContainer>();
			mainClump = new CellContainer(cellAdjacencyTest);

			initialClumpingBehavior = initialClump;
		}
		
		public List<CellContainer> CurrentCells {
			get {
				return currentCells;
			}
		}

		public List<CellContainer> ConsolidatedCurrentAndAddedCells {
			get {
				return consolidatedCurrentAndAddedCells;
			}
		}
		
		public List<CellContainer> AddedCells {
			get {
				return addedCells;
			}
		}
		
		public CellContainer MainClump {
			get {
				return mainClump;
			}
		}

		public ClumpingReport InitialClumpReport {
			get {
				return initialClumpReport;
			}
		}
		
		public void Reset()
		{
			currentCells.Clear();

			addedCells.Clear();

			mainClump.Clear();

			consolidatedCurrentAndAddedCells = null;
		}

		public void AddNewCells(List<CellContainer> newCells)
		{
			// Cleared on every call, so it only holds a report when this call is the one that
			// seeds the main clump.
			initialClumpReport = null;

			if(mainClump.IsEmpty())
			{
				initialClumpReport = initialClumpingBehavior.ClumpCells(newCells);

				if(false == initialClumpReport.ClumpFailed)
				{
					mainClump.CombineWith(initialClumpReport.ResultContainer);
					mainClump.Sort();

					// addedCells gets a clone while currentCells holds the live mainClump, so
					// later merges into mainClump act on currentCells' entry and not on the
					// reported addition.
					addedCells.Add(mainClump.Clone());
					currentCells.Add(mainClump);


					consolidatedCurrentAndAddedCells = currentCells;
				}

				else
				{
					PhantomLog.Error("Your initial clump was deemed to be empty by your clumping behavior!");
				}
			}

			else
			{

				// The caller's list is kept by reference, so the Clear in
				// ConsolidateAndCleanEmptyCellContainers empties that same list.
				addedCells = newCells;

				foreach (CellContainer container in addedCells) {
					if (mainClump.IsAdjacentToAContainer(container)) {
						mainClump.CombineWith(container);
					}
				}
				
				foreach (CellContainer container in currentCells) {
					if (mainClump.IsAdjacentToAContainer(container)) {
						mainClump.Consume(container);
					}
				}
				
				// Removes any containers left empty by the merges above before the preview is
				// built.
				CleanEmptyCellContainersFromList(currentCells);

				// Built from clones, so this preview merge leaves currentCells and addedCells as
				// they are until the commit step.
				consolidatedCurrentAndAddedCells = ConsolidatePreliminaryCellContainers();

				CleanEmptyCellContainersFromList(consolidatedCurrentAndAddedCells);
			}
		}

		private List<CellContainer> ConsolidatePreliminaryCellContainers()
		{
			List<CellContainer> cloneCurrent = new List<CellContainer>();
			List<CellContainer> cloneAdded = new List<CellContainer>();

			int i;

			for(i = 0; i < currentCells.Count; i++)
			{
				cloneCurrent.Add(currentCells[i].Clone());
			}

			for(i = 0; i < addedCells.Count; i++)
			{
				cloneAdded.Add(addedCells[i].Clone());
			}

			return Consolidate(cloneAdded, cloneCurrent);
		}
		
		public static void CleanEmptyCellContainersFromList(List<CellContainer> containers)
		{
			// Walks backwards so RemoveAt never shifts an unvisited entry; with [A, empty, empty],
			// index 2 and then index 1 are removed without skipping.
			for (int i = containers.Count - 1; i > -1 ; i--) {
				if (containers[i].IsEmpty()) {
					containers.RemoveAt(i);
				}
			}
		}
		
		public bool HasNewCells()
		{
			return addedCells.Count != 0;
		}
		
		/// <summary>
		/// Appends the non-empty new containers to cellsWeAlreadyHave, then merges every equal or
		/// adjacent pair. It mutates and returns that same list, so the result aliases the second
		/// argument.
		/// </summary>
		private List<CellContainer> Consolidate(List<CellContainer> cellsJustAdded, List<CellContainer> cellsWeAlreadyHave)
		{
			foreach (CellContainer cellContainerFromeEvent in cellsJustAdded) {
				if (!cellContainerFromeEvent.IsEmpty()) {
					cellsWeAlreadyHave.Add(cellContainerFromeEvent);
				}
			}
			
			for (int i = 0; i < cellsWeAlreadyHave.Count; i++) {
				for (int j = 0; j < cellsWeAlreadyHave.Count; j++) {
					if (i != j) {
						if (cellsWeAlreadyHave[i].Equals(cellsWeAlreadyHave[j]) ||
						    cellsWeAlreadyHave[i].IsAdjacentToAContainer(cellsWeAlreadyHave[j])) {
							// We are combining the containers, which means having one container consume another.
							// The mainClump itself must never be consumed, so if the container that would be
							// consumed is the mainClump, we swap the order. The result is equivelent.
							if (ReferenceEquals(cellsWeAlreadyHave[j], mainClump)) {
								cellsWeAlreadyHave[j].Consume(cellsWeAlreadyHave[i]);
							} else {
								cellsWeAlreadyHave[i].Consume(cellsWeAlreadyHave[j]);
							}
						}
					}
				}
			}
			
			return cellsWeAlreadyHave;
		}
		
		public void ConsolidateAndCleanEmptyCellContainers()
		{
			// Commit step: pending containers join currentCells in place and merge with their
			// neighbours, making the AddNewCells preview the live state.
			currentCells = Consolidate(addedCells, currentCells);

			CleanEmptyCellContainersFromList(currentCells);

			addedCells.Clear();

			// Drops the seeding report so it is not read as belonging to a later round.
			initialClumpReport = null;
		}
	}
}
