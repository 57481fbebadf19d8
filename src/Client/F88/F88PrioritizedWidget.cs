/*
 * Widget base carrying the name used for layout config lookup and the two keys the layout model
 * sorts by, Priority first and DateTimePriority as the tiebreak.
 */
namespace RENNOTIA.Client.F88
{
    //Systems
    using System;

    public class F88PrioritizedWidget : F88MonoBehaviour, IF88PrioritizedWidget
    {
        public string ObjectName { get; set; }

        public int Priority { get; set; }

        public DateTime DateTimePriority { get; set; }

    }
}
