using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using RENNOTIA;
using RENNOTIA.Client;
using RENNOTIA.Client.F88;
using RENNOTIA.Client.F88.Controllers;
using RENNOTIA.Foundation.Slot;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The jobs from the start, "configuration → guest login → lobby" and on to a slot and its spin: the boot scene as the host builds it, the frame loop of the
	/// Unity stand-in, the real client against the game server stand-in (started on a free loopback port), the
	/// project's Assets/Resources copied beside a config that points at it.
	/// </summary>
	[Collection("Resources")]
	public class StartToLobbyTests : IDisposable
	{
		private readonly global::GameServer.StandInServer m_Server;
		private readonly string m_PreviousRoot;
		private readonly string m_PreviousDataPath;
		private readonly string m_Base;

		public StartToLobbyTests()
		{
			m_Server = global::GameServer.StandInServer.Start(0);
			m_Base = Path.Combine(Path.GetTempPath(), "starttolobby_" + Guid.NewGuid().ToString("N"));
			string root = Path.Combine(m_Base, "Assets", "Resources");
			HostRun.CopyResources(root, m_Server.Url);
			m_PreviousRoot = Resources.RootPath;
			Resources.RootPath = root;
			// A fresh install: no player prefs, so the login screen offers its choice.
			m_PreviousDataPath = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
			Environment.SetEnvironmentVariable("UNITY_DATA_PATH", Path.Combine(m_Base, "run"));
			PlayerPrefs.Reload();
			UnityEngine.Engine.Reset();
			// The game's clock follows the wall clock, as the server's answers do.
			UnityEngine.Engine.UseRealTime = true;
		}

		public void Dispose()
		{
			UnityEngine.Engine.UseRealTime = false;
			UnityEngine.Engine.Reset();
			Resources.RootPath = m_PreviousRoot;
			Environment.SetEnvironmentVariable("UNITY_DATA_PATH", m_PreviousDataPath);
			PlayerPrefs.Reload();
			m_Server.Dispose();
			try
			{
				Directory.Delete(m_Base, true);
			}
			catch (IOException)
			{
			}
		}

		/// <summary>
		/// From the start to the lobby, where a new player's daily bonus popup is claimed, then "lobby → slot → spin": the
		/// lobby's play button of slot 1, then the slot screen's spin button, each pressed through its own pointer handlers;
		/// the level the spin gains comes up as the LevelUp popup, stepped through to its end; the server's balance moves
		/// by the bet, the win the game's pays evaluated and the credits of a level gained, and the client shows it. (One
		/// test: a process makes one client.)
		/// </summary>
		[Fact]
		public void GuestLoginReachesTheLobby_ThenTheSlotButtonOpensTheSlot_AndItsSpinButtonSpins()
		{
			StartToLobby();

			Assert.IsType<LobbyGameState>(F88Client.Instance.GetCurrentState());
			global::GameServer.Player player = m_Server.State.FindById(F88Client.Instance.F88Player.ID);
			Assert.NotNull(player);
			Assert.Equal(player.Credits, F88Client.Instance.F88Player.Credits.ValueLong);

			// A new player's daily bonus comes up first and is claimed.
			PointerEventData pointer = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left };
			RunFrames(() => UnityEngine.Object.FindObjectOfType<F88DailyBonusViewController>() != null);
			ExecuteEvents.Execute(GameObject.Find("ClaimButton"), pointer, ExecuteEvents.pointerClickHandler);
			RunFrames(() => UnityEngine.Object.FindObjectOfType<F88DailyBonusViewController>() == null && F88Client.Instance.F88Player.Credits.ValueLong == player.Credits);

			long credits = player.Credits;
			int level = player.Level;
			BindingFlags all = BindingFlags.Instance | BindingFlags.NonPublic;
			PropertyInfo slotData = typeof(BaseSlotGateViewController).GetProperty("SlotData", all);
			BaseSlotGateViewController gate = null;
			RunFrames(() => (gate = Array.Find(UnityEngine.Object.FindObjectsOfType<BaseSlotGateViewController>(),
				g => slotData.GetValue(g) != null && ((ISlotData)slotData.GetValue(g)).ID == 1)) != null);
			F88SlotButtonViewController play = (F88SlotButtonViewController)typeof(BaseSlotGateViewController).GetProperty("EnterSlotButton", all).GetValue(gate);
			ExecuteEvents.Execute(play.ButtonComponent.gameObject, pointer, ExecuteEvents.pointerClickHandler);

			SpinButtonViewController spin = null;
			RunFrames(() => F88Client.Instance.Slots.Interface.Enabled && (spin = UnityEngine.Object.FindObjectOfType<SpinButtonViewController>()) != null);
			SGSlotGameInterface slot = F88Client.Instance.Slots.Interface;
			long paid = 0;
			slot.OnPayout.AddListener(payout => paid += payout.Credits);
			ExecuteEvents.Execute(spin.gameObject, pointer, ExecuteEvents.pointerDownHandler);
			ExecuteEvents.Execute(spin.gameObject, pointer, ExecuteEvents.pointerUpHandler);
			// The spin's level gained (its experience passes level 1) comes up as the LevelUp popup, stepped through to its
			// end; the spin ends once it is closed.
			RunFrames(() => player.TotalLifetimeSpins > 0 && GameObject.Find("LevelUpPopup/Level") != null && GameObject.Find("LevelUpPopup/Level").GetComponent<UnityEngine.UI.Text>().text.Length > 0);
			ExecuteEvents.Execute(GameObject.Find("ContinueButton"), pointer, ExecuteEvents.pointerClickHandler);
			ExecuteEvents.Execute(GameObject.Find("ContinueButton"), pointer, ExecuteEvents.pointerClickHandler);
			RunFrames(() => slot.SpinState == SGSlotGameSpinState.Idle);

			Assert.True(slot.TotalBet > 0);
			Assert.Equal(credits - slot.TotalBet + paid + (player.Level - level) * global::GameServer.GameEndpoints.LEVEL_UP_CREDITS, player.Credits);
			RunFrames(() => F88Client.Instance.F88Player.Credits.ValueLong == player.Credits);
		}

		private void StartToLobby()
		{
			GameObject boot = new GameObject("F88ClientInitiator");
			boot.SetActive(false);
			F88ClientInitiator initiator = boot.AddComponent<F88ClientInitiator>();
			typeof(F88ClientInitiator).GetField("_coroutinePrefab", BindingFlags.Instance | BindingFlags.NonPublic)
				.SetValue(initiator, Resources.Load<GameObject>("ScenePrefabs/Coroutines").GetComponent<CoroutineRunner>());
			boot.SetActive(true);

			// Frames run until the lobby state is entered (the server answers over HTTP, so in wall-clock time); the
			// player taps the guest button of the login screen.
			RunFrames(() =>
			{
				if (InLobby())
				{
					return true;
				}
				if (F88Client.Instance != null && F88Client.Instance.LoadingScreen != null)
				{
					F88Client.Instance.LoadingScreen.OnGuestButtonClicked();
				}
				return false;
			});
		}

		// Frames (in wall-clock time, as the server answers) until the condition holds, at most two minutes (the tests that
		// run the host beside it share a slow machine's cores).
		private static void RunFrames(Func<bool> done)
		{
			Stopwatch clock = Stopwatch.StartNew();
			while (!done())
			{
				Assert.True(clock.Elapsed < TimeSpan.FromMinutes(2), "timed out");
				UnityEngine.Engine.RunFrame();
				Thread.Sleep(1);
			}
		}

		private static bool InLobby()
		{
			if (F88Client.Instance == null)
			{
				return false;
			}
			IF88BaseState<eGameState> state;
			try
			{
				state = F88Client.Instance.GetCurrentState();
			}
			catch (NullReferenceException)
			{
				return false;
			}
			return state is LobbyGameState;
		}
	}
}
