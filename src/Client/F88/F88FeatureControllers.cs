/*
 * Holds one reference per feature controller or model for the client and disposes them all
 * together. The fields are filled in from outside. Dispose calls each one's Dispose in a fixed
 * order, then clears that field.
 */
using RENNOTIA.Client.F88;
using System;
using RENNOTIA.Client.F88.Jackpots;
using RENNOTIA.Client.F88.SingleMission;
using RENNOTIA.Client.F88.SlotEvents;
using RENNOTIA.Client.F88.Tournaments;
using RENNOTIA.Client.F88.Tutorials;

namespace RENNOTIA.Client.F88
{
	/// <summary>
	/// Controllers for features on the F88Client class
	/// </summary>
	public class F88FeatureControllers : IDisposable
	{
		//Public
		public LayoutController LayoutController;
		public IF88LevelupGiftsModel LevelupGifts;
		public JackpotController Jackpots;
		public SingleMissionController SingleMission;
		public SlotEventsController SlotEvents;
		public TournamentsController Tournaments;
		public SpinTutorialController SpinTutorial;

		//Code
		public F88FeatureControllers()
		{

		}

		/// <summary>
		/// Clean up for this class
		/// </summary>
		public void Dispose()
		{
			// Every field must be assigned before this runs: a null one throws
			// NullReferenceException, and the controllers after it are not disposed.
			LevelupGifts.Dispose ();
			LevelupGifts = null;

			Jackpots.Dispose ();
			Jackpots = null;

			LayoutController.Dispose ();
			LayoutController = null;

			SingleMission.Dispose ();
			SingleMission = null;

			SlotEvents.Dispose ();
			SlotEvents = null;

			Tournaments.Dispose ();
			Tournaments = null;

            SpinTutorial.Dispose();
            SpinTutorial = null;
        }
	}
}
