using System.Collections.Generic;

namespace RENNOTIA.Foundation
{
    /// <summary>
    /// Moves a row of transformables along the line from a start point towards an end point (a
    /// spinning bar): they are laid out one transformable size apart from the start point, all
    /// move by PixelsPerSecond each Update, and one that has passed the bounds in the direction of
    /// travel is handed back for despawning. A transformable added later is placed one size
    /// behind the last one in the row.
    /// </summary>
    public class TwoPointPositionController : IPositionController
    {
        private PhantomPoint pPoint_Start;
        private PhantomPoint pPoint_Direction;
        private PhantomRect pRect_Bounds;
        private PhantomRect pRect_Transformable;
        private PhantomPoint pPoint_LastOffset;
        private List<ITransformable> list_Transformables = new List<ITransformable>();

        public TwoPointPositionController(PhantomPoint pStart, PhantomPoint pEnd, PhantomRect pBounds, PhantomRect pTransformableRect)
        {
            pPoint_Start = pStart;
            pPoint_Direction = pEnd.Difference(pStart).Normalized();
            pRect_Bounds = pBounds;
            pRect_Transformable = pTransformableRect;
        }

        public PhantomPoint PixelsPerSecond { get; set; }

        /// <summary>
        /// The move of the last Update.
        /// </summary>
        public PhantomPoint LastOffset { get { return pPoint_LastOffset; } }

        public List<ITransformable> ListTransformables { get { return list_Transformables; } }

        public PhantomPoint DistanceTraveledThisFrame()
        {
            return pPoint_LastOffset;
        }

        /// <summary>
        /// The row's first item sits on the start point, the others follow towards the end point.
        /// </summary>
        public void Init(List<ITransformable> list_NewTransformables)
        {
            list_Transformables.Clear();
            float fSpacing = Spacing(pPoint_Direction);
            for (int i = 0; i < list_NewTransformables.Count; i++)
            {
                list_NewTransformables[i].MidPosition = new PhantomPoint(pPoint_Start.x + pPoint_Direction.x * fSpacing * i, pPoint_Start.y + pPoint_Direction.y * fSpacing * i);
                list_Transformables.Add(list_NewTransformables[i]);
            }
            pPoint_LastOffset = new PhantomPoint(0, 0);
        }

        /// <summary>
        /// Placed one size behind the rearmost item (against the direction of travel); with no
        /// items, on the start point.
        /// </summary>
        public void AddTransformable(ITransformable transformable)
        {
            PhantomPoint pTravel = PixelsPerSecond.Normalized();
            if (list_Transformables.Count == 0)
            {
                transformable.MidPosition = pPoint_Start.Clone();
            }
            else
            {
                ITransformable pRearmost = list_Transformables[0];
                for (int i = 1; i < list_Transformables.Count; i++)
                {
                    if (Along(list_Transformables[i].MidPosition, pTravel) < Along(pRearmost.MidPosition, pTravel))
                    {
                        pRearmost = list_Transformables[i];
                    }
                }
                float fSpacing = Spacing(pTravel);
                transformable.MidPosition = new PhantomPoint(pRearmost.MidPosition.x - pTravel.x * fSpacing, pRearmost.MidPosition.y - pTravel.y * fSpacing);
            }
            list_Transformables.Add(transformable);
        }

        /// <summary>
        /// PixelsPerSecond is applied for the time since the last frame (HydraTime.DeltaTime, ms).
        /// </summary>
        public void Update()
        {
            float fSeconds = HydraTime.DeltaTime / 1000.0f;
            pPoint_LastOffset = new PhantomPoint(PixelsPerSecond.x * fSeconds, PixelsPerSecond.y * fSeconds);
            for (int i = 0; i < list_Transformables.Count; i++)
            {
                list_Transformables[i].MidPosition = list_Transformables[i].MidPosition.Add(pPoint_LastOffset);
            }
        }

        /// <summary>
        /// Removes and returns the items that have left the bounds on the side they travel to.
        /// </summary>
        public List<ITransformable> GetTransformablesToDespawn()
        {
            List<ITransformable> list_Despawn = new List<ITransformable>();
            for (int i = list_Transformables.Count - 1; i >= 0; i--)
            {
                if (HasPassedBounds(list_Transformables[i].MidPosition))
                {
                    list_Despawn.Insert(0, list_Transformables[i]);
                    list_Transformables.RemoveAt(i);
                }
            }
            return list_Despawn;
        }

        private bool HasPassedBounds(PhantomPoint p)
        {
            return (PixelsPerSecond.x < 0 && p.x < pRect_Bounds.x)
                || (PixelsPerSecond.x > 0 && p.x > pRect_Bounds.x + pRect_Bounds.w)
                || (PixelsPerSecond.y < 0 && p.y < pRect_Bounds.y)
                || (PixelsPerSecond.y > 0 && p.y > pRect_Bounds.y + pRect_Bounds.h);
        }

        private float Spacing(PhantomPoint pDirection)
        {
            return System.Math.Abs(pDirection.x) * pRect_Transformable.w + System.Math.Abs(pDirection.y) * pRect_Transformable.h;
        }

        private static float Along(PhantomPoint p, PhantomPoint pDirection)
        {
            return p.x * pDirection.x + p.y * pDirection.y;
        }
    }
}
