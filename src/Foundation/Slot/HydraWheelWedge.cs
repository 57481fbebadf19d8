namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// One wedge of a wheel: the arc it covers (degrees, start to end, going up; an arc may wrap
    /// past 360), its id and the prize value written on it.
    /// </summary>
    public class HydraWheelWedge
    {
        private readonly float fStartDegree;
        private readonly float fEndDegree;
        private readonly int iUniqueID;
        private readonly int iValue;

        public HydraWheelWedge(float fStartDegree, float fEndDegree, int iWedgeID, int iValue = 0)
        {
            this.fStartDegree = fStartDegree;
            this.fEndDegree = fEndDegree;
            this.iUniqueID = iWedgeID;
            this.iValue = iValue;
        }

        public int GetUniqueID()
        {
            return iUniqueID;
        }

        public int GetValue()
        {
            return iValue;
        }

        public float GetStartDegree()
        {
            return fStartDegree;
        }

        public float GetEndDegree()
        {
            return fEndDegree;
        }

        public float GetCenterDegree()
        {
            return Wrap(fStartDegree + Span() * 0.5f);
        }

        /// <summary>
        /// Whether the degree (any value; taken modulo 360) lies in this wedge, start included, end excluded.
        /// </summary>
        public bool IsInZone(float fDegree)
        {
            return Wrap(fDegree - fStartDegree) < Span();
        }

        private float Span()
        {
            float fSpan = fEndDegree - fStartDegree;
            return fSpan <= 0f ? fSpan + 360f : fSpan;
        }

        private static float Wrap(float fDegree)
        {
            fDegree %= 360f;
            return fDegree < 0f ? fDegree + 360f : fDegree;
        }
    }
}
