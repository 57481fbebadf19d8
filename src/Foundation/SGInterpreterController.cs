/*
 * Runs a slot game's interpreter without a player, on a worker thread, to measure payback over
 * many spins. OnLoadComplete seeds the per-bonus tallies from BonusIDs and starts Simulate.
 * Simulate spins repeatedly, drains the interpreter's frames through InterpretFrames, and updates
 * running totals and a summary string. OnGUI paints those totals over a black screen. When the
 * thread ends, because SpinCount ran out or OnDestroy zeroed it, Update or OnDestroy writes the
 * final summary to a text file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using RENNOTIA.Foundation.Slot;
using Interpreter = RENNOTIA.Foundation.Slot.Interpreter;
using UnityEngine;

namespace RENNOTIA.Foundation
{
	public abstract class SGInterpreterController<T> : SGSlotGameController<T> where T : SlotGame
	{
		private int _iTotalSpins;
		private long _lTotalCreditsBet;
		protected long _lTotalCreditsWon;
		private long _lTotalBet;
		private float _fPaybackPercentage;
		
		protected GUIStyle _GUI_TextStyle;
		
        private string _szBonusOutput;
		private string _szStartTime;
		
		/// <summary>
		/// Maps a frame type ID to the summed pay of frames of that type; its keys come from the
		/// BonusIDs keys.
		/// </summary>
		protected Dictionary<int, long> FrameWinAmounts;
		/// <summary>
		/// Maps a bonus ID to how many times that bonus triggered; key 0 is overwritten with the
		/// spin count on every spin.
		/// </summary>
		protected Dictionary<int, int> FrameTriggers;
		/// <summary>
		/// Pairs of frame type ID and bonus ID, filled by subclasses before OnLoadComplete; they
		/// decide which frames and bonuses are tallied.
		/// </summary>
		protected Dictionary<int, int> BonusIDs;
		
		private Thread _thread_Simulation;

		/// <summary>
		/// Spins still to run; the worker decrements it atomically and stops once it drops below
		/// zero.
		/// </summary>
		public long SpinCount;

		protected SGInterpreterController()
		{
		}

		protected override void Awake ()
		{
			base.Awake ();
			
			Slot.IsCasinoDrivenBonusEnabled = false;
            Slot.IsPostSpinDataEnabled = false;
			Slot.SubmitSpinEarly = false;
			
			_iTotalSpins = 0;
			_lTotalCreditsBet = 0;
			_lTotalCreditsWon = 0;
			
			_GUI_TextStyle = new GUIStyle();
			_GUI_TextStyle.fontSize = 32;
			_GUI_TextStyle.fontStyle = FontStyle.Bold;
			_GUI_TextStyle.normal.textColor = Color.white;
			_GUI_TextStyle.stretchWidth = true;
			_GUI_TextStyle.stretchHeight = true;
			
			FrameWinAmounts = new Dictionary<int, long>();
			FrameTriggers = new Dictionary<int, int>();
			BonusIDs = new Dictionary<int, int>();
			
			// Created here but started only in OnLoadComplete, so Simulate does not run before the
			// bet and tallies are set up.
			_thread_Simulation = new Thread(new ThreadStart(Simulate));

			SpinCount = 10000000L;
		}
		
		protected override void Start ()
		{
			base.Start ();
			Application.runInBackground = true;
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();

			// Setting the remaining count to zero makes the worker's next decrement return -1,
			// which ends its loop after the current spin.
			Interlocked.Exchange(ref SpinCount, 0);

			// Busy-waits for the worker to finish, so the file below is written after the last
			// spin completes.
			while(_thread_Simulation.IsAlive)
			{}
		
			CreateSystemFiles();
		}

		public override void OnLoadComplete ()
		{
			base.OnLoadComplete ();
			// Totals are taken at a line bet of one, so every bet and win tally is in line-bet
			// units.
			_lTotalBet = Slot.GetTotalBetAmountGivenLineBet(1);
			
			Interpreter.BetPerLine = 1;
			
			foreach(KeyValuePair<int, int> kvp in BonusIDs)
			{
				// InterpretFrames only counts keys seeded here; a bonus ID repeated among the
				// values makes Add throw.
				FrameWinAmounts.Add(kvp.Key, 0);
				FrameTriggers.Add(kvp.Value, 0);
			}
			
			// The timestamp goes into both output file names, so each run gets its own files.
			_szStartTime = DateTime.Now.ToString("MM-dd-yyyy_HH-mm-ss-tt");
			_thread_Simulation.Start();
		}
		
		private void CreateSystemFiles()
		{
			// Strips every character outside letters, digits and underscore so the game name can
			// be part of a file name.
			string gameName = Regex.Replace(Slot.SlotInfo.Name, "[^a-zA-Z0-9_]", string.Empty);
			string gameIDStr = Slot.SlotInfo.ID.ToString();
			
			// Output goes under the app's persistent data folder, in Simulation and then a folder
			// named after the game ID.
			string docsPath = Application.persistentDataPath + Path.DirectorySeparatorChar + "Simulation" + Path.DirectorySeparatorChar + gameIDStr + Path.DirectorySeparatorChar;
			
			String docsCrashPath = docsPath + gameName + "CrashFilePlay_" + _szStartTime + ".txt";
			String docsInterpreterPath = docsPath + gameName + "InterpreterResults_" + _szStartTime + ".txt";
			
			if(!Directory.Exists(docsPath))
			{
				Directory.CreateDirectory(docsPath);
			}

			string basePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + "Simulation" + Path.DirectorySeparatorChar + gameIDStr + Path.DirectorySeparatorChar;

			if(!Directory.Exists(basePath))
			{
				Directory.CreateDirectory(basePath);
			}
			
			try
			{
                // An earlier file of the same name is replaced rather than appended to.
                if (File.Exists(docsInterpreterPath))
                {
                    File.Delete(docsInterpreterPath);
                }

                using (FileStream ba = File.Create(docsInterpreterPath))
                {
                    byte[] info = new UTF8Encoding(true).GetBytes(GetSpinPayouts(true));
                    ba.Write(info, 0, info.Length);
                }
			}
			catch (Exception ex)
			{
				// A failure is kept in PlayingException, and its message and stack trace are
				// appended to the crash file beside the results.
				PlayingException = ex;
				File.AppendAllText(docsCrashPath, PlayingException.Message + Environment.NewLine + PlayingException.StackTrace);
			}
		}
		
		public void OnGUI() 
		{
			var blackTexture = Texture2D.blackTexture;
			// Covers the whole screen in black so the label drawn next stays readable.
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), blackTexture);
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height), String.Format("Spins: {0}\nPayback %: {1}\n{2}/{3}\n", _iTotalSpins, _fPaybackPercentage, _lTotalCreditsWon, _lTotalCreditsBet) + _szBonusOutput, _GUI_TextStyle);
        }

		protected override void Update ()
		{
			base.Update ();
			if(Interpreter != null)
			{
				// Interpreter is set to null after writing, so this path writes the file once per
				// finished simulation.
				if(!_thread_Simulation.IsAlive)
				{
					CreateSystemFiles();
					Interpreter = null;
				}
			}
		}

		private string GetSpinPayouts(bool bPrintToFile = false)
		{
			StringBuilder output = new StringBuilder();
			
			if(bPrintToFile)
			{
				output.AppendFormat("Spin results after {0} spins are:\n", _iTotalSpins);
				output.Append("{");
				output.AppendFormat("Spins: {0} Payback %: {1} {2}/{3}", _iTotalSpins, _fPaybackPercentage, _lTotalCreditsWon, _lTotalCreditsBet);
				output.AppendLine("}");
			}
			
			foreach(KeyValuePair<int, long> kvp in FrameWinAmounts)
			{
				int frameType = kvp.Key;
				// In file mode, entries mapped to bonus ID 0 are skipped, since that FrameTriggers
				// slot holds the spin count.
				if(bPrintToFile && BonusIDs[frameType] == 0)
				{
					continue;
				}
				
				// Share of all credits bet that this frame type returned: 2500 won over 1,000,000
				// bet gives 0.25. Before the first spin the bet total is zero, and float division
				// yields NaN or infinity.
				float stakePercent = (float)kvp.Value / (float)_lTotalCreditsBet * 100.00f;
				// The file keeps full float precision, while the on-screen text rounds to two
				// decimals.
				string strStakePercentage = bPrintToFile ? stakePercent.ToString() : stakePercent.ToString("0.00");
				
				output.Append("{");
				
				if(bPrintToFile)
				{
					output.Append("\t");
				}
				
				// The trigger count is looked up through the bonus ID, not the frame type.
				output.AppendFormat("Bonus Rounds({0}): {1} Bound Win Amount: {2} Bonus Value: {3}%", BonusIDs[frameType], FrameTriggers[BonusIDs[frameType]], kvp.Value, strStakePercentage);
				output.Append("}");
                output.AppendLine();
			}
			
			return output.ToString();
		}
		
		private void Simulate()
		{
			// Decrement-then-test runs exactly the initial SpinCount spins unless OnDestroy zeroes
			// the count first.
			while(Interlocked.Decrement(ref SpinCount) >= 0)
			{
				_lTotalCreditsBet += _lTotalBet;
				_iTotalSpins++;
				
				// Stores the spin count as bonus 0's trigger count, so it prints as that entry's
				// trigger total.
				FrameTriggers[0] = _iTotalSpins;
				
				Interpreter.SetFrameSequence(false, false);
				
				// One spin can yield several batches of frames; batches are interpreted until the
				// interpreter reports it is done.
				while(Interpreter.IsInterpreting())
				{
					InterpretFrames(Interpreter.GetNextFrames());
				}
				
				_lTotalCreditsWon += Interpreter.TotalWinAmount;
				
				// Rebuilt on every spin for OnGUI to display.
				_szBonusOutput = GetSpinPayouts();
				
				// Clearing frame data and spin variables prepares the interpreter for the next
				// SetFrameSequence call.
				Interpreter.ClearFrameSequenceData(true);
				Interpreter.ResetSpinBasedVariables(false);
				
				// Example: 960,000 won over 1,000,000 bet gives 96.
				_fPaybackPercentage = (float)_lTotalCreditsWon / (float)_lTotalCreditsBet * 100.00f;
			}
		}

		protected virtual void InterpretFrames(List<Frame> frames) {
			// A fresh spin data object per batch collects only the bonuses these frames trigger.
			Interpreter.InterpreterSpinData spinData = new Interpreter.InterpreterSpinData();
			Interpreter.InterpretFrames(frames, spinData);
			
			foreach(Frame frame in frames)
			{
				// Frames whose type was not seeded from BonusIDs add nothing.
				if(FrameWinAmounts.ContainsKey(frame.FrameTypeId))
				{
					FrameWinAmounts[frame.FrameTypeId] += frame.TotalPay;
				}
			}
			
			foreach(Interpreter.InterpreterBonusData bonus in spinData.BonusData)
			{
				// Bonuses not seeded from the BonusIDs values are ignored.
				if(FrameTriggers.ContainsKey(bonus.BonusID))
				{
					FrameTriggers[bonus.BonusID]++;
				}
			}
		}
		
	}
}
