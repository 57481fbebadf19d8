/*
 * Contracts for the lock-it bonus: a controller that ends it; visuals fed the added cells, all
 * cells and a clumping report, with Update, Draw and an IsCompleted check; and clumping,
 * grid-source and subscription roles.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink
{
	public interface IBonusController
    {
        void EndBonus();
    }

	public interface ILockitBonusVisuals
    {
        void Reset();
        void AddNewLockits( List<CellContainer> addedCells, List<CellContainer> allCells, ClumpingReport initialClumpingReport );
        void Update();
        void Draw();
        bool IsCompleted();
    }

	public interface IClumpingBehavior
    {
		ClumpingReport ClumpCells( List< CellContainer > cells );
	}

    public interface ILockitGridSource
    {
		List< CellContainer > GetNewCells( List< CellContainer > currentCells );
	}

	public interface INotificationSubscriber
    {
		void Subscribe();
		void Unsubscribe();
	}
}
