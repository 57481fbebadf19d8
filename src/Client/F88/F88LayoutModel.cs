/*
 * Keeps placed widgets grouped by screen side, with each side's list sorted for display. AddWidget
 * and RemoveWidget look up the widget's ObjectName in the Layout config, and that config decides
 * both the side and the priority. Layout must therefore be assigned before either method is
 * called. After every change the side's list is rebuilt in order of Priority, then
 * DateTimePriority, and LayoutObjects is the dictionary a view reads to place widgets in that
 * order.
 */
namespace RENNOTIA.Client.F88
{
    // System
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class F88LayoutModel : IF88LayoutModel
    {
        // --- Public properties ---
        public IF88Client Client { get; private set; }

        /// <summary>
        /// Holds one list per side, created lazily when the first widget for that side is added, so
        /// sides never used have no key at all.
        /// </summary>
        public Dictionary<eLayoutSide, List<F88PrioritizedWidget>> LayoutObjects { get; private set; }

        public F88LayoutConfig Layout { get; set; }

        // --- Constructors ---
        public F88LayoutModel(IF88Client client)
        {
            Client = client;
            LayoutObjects = new Dictionary<eLayoutSide, List<F88PrioritizedWidget>>();
        }

        // --- Public Functions ---
        public void AddWidget(F88PrioritizedWidget widgetToAdd)
        {
            if (widgetToAdd == null)
            {
                return;
            }

            F88LayoutConfigObject widgetConfig = GetObjectConfig(widgetToAdd.ObjectName);
            if (widgetConfig == null)
            {
                return;
            }

            // The config priority replaces whatever Priority the widget carried, so ordering is
            // decided by config rather than by the widget.
            widgetToAdd.Priority = widgetConfig.Priority;

            // Populate model obj to corresponding dictionary
            if (!LayoutObjects.ContainsKey(widgetConfig.Side))
            {
                LayoutObjects.Add(widgetConfig.Side, new List<F88PrioritizedWidget>());
            }

            LayoutObjects[widgetConfig.Side].Add(widgetToAdd);

            // Re-sorting stores a new list instance, so a reference held to the previous list no
            // longer reflects the model.
            LayoutObjects[widgetConfig.Side] = OrderWidgets(LayoutObjects[widgetConfig.Side]);
        }

        public void RemoveWidget(F88PrioritizedWidget widgetToRemove)
        {
            if (widgetToRemove == null)
            {
                return;
            }

            F88LayoutConfigObject widgetConfig = GetObjectConfig(widgetToRemove.ObjectName);
            if (widgetConfig == null)
            {
                return;
            }

            // Removing a widget that is not in the side's list is a no-op.
            if (!LayoutObjects[widgetConfig.Side].Contains(widgetToRemove))
            {
                return;
            }

            LayoutObjects[widgetConfig.Side].Remove(widgetToRemove);

            LayoutObjects[widgetConfig.Side] = OrderWidgets(LayoutObjects[widgetConfig.Side]);
        }

        // --- Private or Protected Helpers ---
        private List<F88PrioritizedWidget> OrderWidgets(List<F88PrioritizedWidget> listToOrder)
        {
            // Lower Priority comes first, and ties are broken by the earlier DateTimePriority. For
            // example, priorities 2, 1, 1, where the second 1 is stamped earlier than the first,
            // come out as the earlier 1, the later 1, then 2.
            return (listToOrder
                .OrderBy((F88PrioritizedWidget w) => w.Priority)
                .ThenBy((F88PrioritizedWidget w) => w.DateTimePriority)
                .ToList());
        }

        /// <summary>
        /// Searches the Left, Right, Bottom, then Top config lists with a case-insensitive name
        /// match and returns the first hit, so a name listed on two sides resolves to the earlier
        /// side in that order. It writes the found side into the config object's Side field, which
        /// callers then use as the dictionary key. Returns null when no side lists the name.
        /// </summary>
        private F88LayoutConfigObject GetObjectConfig(string name)
        {
            F88LayoutConfigObject widgetConfig;

            //Check LEFT side
            widgetConfig = Layout.LeftBarConfig.FirstOrDefault((F88LayoutConfigObject o) => o.ObjectName.ToLower().Equals(name.ToLower()));
            if (widgetConfig != null)
            {
                widgetConfig.Side = eLayoutSide.Left;
                return widgetConfig;
            }

            //Check RIGHT side
            widgetConfig = Layout.RightBarConfig.FirstOrDefault((F88LayoutConfigObject o) => o.ObjectName.ToLower().Equals(name.ToLower()));
            if (widgetConfig != null)
            {
                widgetConfig.Side = eLayoutSide.Right;
                return widgetConfig;
            }

            //Check BOTTOM side
            widgetConfig = Layout.BottomBarConfig.FirstOrDefault((F88LayoutConfigObject o) => o.ObjectName.ToLower().Equals(name.ToLower()));
            if (widgetConfig != null)
            {
                widgetConfig.Side = eLayoutSide.Bottom;
                return widgetConfig;
            }

            //Check TOP side
            widgetConfig = Layout.TopBarConfig.FirstOrDefault((F88LayoutConfigObject o) => o.ObjectName.ToLower().Equals(name.ToLower()));
            if (widgetConfig != null)
            {
                widgetConfig.Side = eLayoutSide.Top;
                return widgetConfig;
            }

            return null;
        }
    }
}
