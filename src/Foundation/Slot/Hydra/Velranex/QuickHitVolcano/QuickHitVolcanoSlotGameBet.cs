namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitVolcano
{
    public partial class QuickHitVolcanoSlotGame
    {
        /// <summary>
        /// The number the lines bet times the line bet is divided by to give the total bet (lines
        /// per bet).
        /// </summary>
        public int GetTotalBetDivisor()
        {
            return (int)m_iLinesPerBet;
        }
    }
}
