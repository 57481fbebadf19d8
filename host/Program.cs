// The start: does the engine's part and nothing more. It builds the boot scene as Unity's scene loader would —
// a GameObject holding RENNOTIA.Client.F88.F88ClientInitiator, whose serialized _coroutinePrefab points at the
// CoroutineRunner prefab (Assets/Resources/ScenePrefabs/Coroutines) — then runs the frame loop of the Unity
// stand-in until Application.Quit or the frame limit given on the command line. What the client logs goes to the
// console (Debug.Log); the host adds one line for each game state the client enters, with the player's balance, and
// one for each error popup the client shows.
//   dotnet run --project host -- [frames] [--guest]
//     frames: default 600, 60 frames a second (of game time and of wall-clock time)
//     --guest: the player taps the login screen's guest button (a tap while no login choice is shown does nothing)
//     --tap WHAT@FRAME: a press delivered before that frame as the engine's event system would (see Tap):
//       lobby-slot:<id>   the lobby's play button of slot <id>;  spin   the slot's spin button
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;

static class Program
{
	static int Main(string[] args)
	{
		int frames = 600;
		bool guest = false;
		List<KeyValuePair<int, string>> taps = new List<KeyValuePair<int, string>>();
		for (int i = 0; i < args.Length; i++)
		{
			string arg = args[i];
			if (arg == "--guest")
				guest = true;
			else if (arg == "--tap" && i + 1 < args.Length)
				taps.Add(new KeyValuePair<int, string>(int.Parse(args[++i].Split('@')[1]), args[i].Split('@')[0]));
			else
				frames = int.Parse(arg);
		}
		// The scene names its scripts by type, as a scene file does.
		Type initiatorType = Type.GetType("RENNOTIA.Client.F88.F88ClientInitiator, Game", true);
		GameObject coroutinePrefab = Resources.Load<GameObject>("ScenePrefabs/Coroutines");
		GameObject boot = new GameObject("F88ClientInitiator");
		boot.SetActive(false);
		Component initiator = boot.AddComponent(initiatorType);
		initiatorType.GetField("_coroutinePrefab", BindingFlags.Instance | BindingFlags.NonPublic)
			.SetValue(initiator, coroutinePrefab.GetComponent("CoroutineRunner"));
		boot.SetActive(true);
		// The scene's main camera, as a Unity scene has one (the client's screen effects read Camera.main).
		GameObject mainCamera = new GameObject("Main Camera");
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();

		Type clientType = Type.GetType("RENNOTIA.Client.F88Client, Game", true);
		Type loadingScreenType = Type.GetType("RENNOTIA.Client.F88.F88ClientLoadingScreen, Game", true);
		Type errorPopupType = Type.GetType("RENNOTIA.Client.F88.F88ErrorPopup, Game", true);
		string shownState = null;
		string shownPopup = null;
		int ran = 0;
		// Frames are paced at the frame rate, so the game's clock (its request timeouts) keeps step with the server.
		System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		while (ran < frames && !Application.QuitRequested)
		{
			bool pressed = false;
			foreach (KeyValuePair<int, string> tap in taps)
				if (tap.Key == ran)
				{
					Tap(tap.Value);
					pressed = true;
				}
			// Unity's Input sees a tap too: the pointer is down for the frame of the tap and up the next.
			Input.SetMouseButton(0, pressed);
			UnityEngine.Engine.RunFrame();
			ran++;
			int ahead = (int)(ran * UnityEngine.Engine.FrameDuration * 1000 - clock.ElapsedMilliseconds);
			if (ahead > 0)
				System.Threading.Thread.Sleep(ahead);
			string state = DescribeState(clientType);
			if (state != null && state != shownState)
			{
				shownState = state;
				Console.WriteLine("host: frame {0}: {1}", ran, state);
			}
			string popup = DescribeErrorPopup(errorPopupType);
			if (popup != shownPopup)
			{
				shownPopup = popup;
				if (popup != null)
					Console.WriteLine("host: frame {0}: error popup shown: {1}", ran, popup);
			}
			if (guest)
			{
				Component screen = (Component)UnityEngine.Object.FindObjectOfType(loadingScreenType);
				if (screen != null)
					loadingScreenType.GetMethod("OnGuestButtonClicked").Invoke(screen, null);
			}
		}
		Console.WriteLine("host: ran {0} frames{1}", ran, Application.QuitRequested ? ", the game quit" : "");
		return 0;
	}

	// "state LobbyGameState, player 12 balance 250000" once the client and its state machine exist, else null.
	static string DescribeState(Type clientType)
	{
		object client = clientType.GetProperty("Instance").GetValue(null);
		if (client == null)
			return null;
		object state;
		try
		{
			state = client.GetType().GetMethod("GetCurrentState").Invoke(client, null);
		}
		catch (TargetInvocationException)
		{
			return null;
		}
		if (state == null)
			return null;
		object player = client.GetType().GetProperty("F88Player").GetValue(client);
		object id = player != null ? player.GetType().GetProperty("ID").GetValue(player) : null;
		object credits = player != null ? player.GetType().GetProperty("Credits").GetValue(player) : null;
		if (credits != null)
			credits = credits.GetType().GetProperty("Value").GetValue(credits);
		return string.Format("state {0}, player {1} balance {2}", state.GetType().Name, id, credits);
	}

	// "Error ID: 1 - Oh No! We're experiencing …" while the client's error popup is shown, else null.
	static string DescribeErrorPopup(Type errorPopupType)
	{
		Component popup = (Component)UnityEngine.Object.FindObjectOfType(errorPopupType);
		if (popup == null || !popup.gameObject.activeInHierarchy)
			return null;
		BindingFlags all = BindingFlags.Instance | BindingFlags.NonPublic;
		string text = "";
		foreach (string field in new[] { "_errorCode", "_title", "_message" })
		{
			UnityEngine.UI.Text label = errorPopupType.GetField(field, all).GetValue(popup) as UnityEngine.UI.Text;
			text += (text.Length > 0 ? " - " : "") + (label != null ? label.text : "").Replace("\n", " ");
		}
		return text;
	}

	/// <summary>
	/// Presses what the tap names on the objects of the scene, through the components' own pointer handlers.
	/// </summary>
	static void Tap(string what)
	{
		BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		PointerEventData pointer = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left };
		if (what.StartsWith("lobby-slot:"))
		{
			int id = int.Parse(what.Substring("lobby-slot:".Length));
			Type gateType = Type.GetType("RENNOTIA.Client.F88.Controllers.BaseSlotGateViewController, Game", true);
			foreach (UnityEngine.Object gate in UnityEngine.Object.FindObjectsOfType(gateType))
			{
				object slotData = gateType.GetProperty("SlotData", all).GetValue(gate);
				if (slotData != null && (int)slotData.GetType().GetProperty("ID").GetValue(slotData) == id)
				{
					Component enter = (Component)gateType.GetProperty("EnterSlotButton", all).GetValue(gate);
					Component button = (Component)enter.GetType().GetProperty("ButtonComponent").GetValue(enter);
					Console.WriteLine("host: tap {0} at frame {1}", what, Time.frameCount);
					ExecuteEvents.Execute(button.gameObject, pointer, ExecuteEvents.pointerClickHandler);
					return;
				}
			}
		}
		else if (what == "spin")
		{
			Type spinType = Type.GetType("RENNOTIA.Client.F88.SpinButtonViewController, Game", true);
			Component spin = (Component)UnityEngine.Object.FindObjectOfType(spinType);
			if (spin != null)
			{
				Console.WriteLine("host: tap {0} at frame {1}", what, Time.frameCount);
				pointer.pressPosition = pointer.position;
				ExecuteEvents.Execute(spin.gameObject, pointer, ExecuteEvents.pointerDownHandler);
				ExecuteEvents.Execute(spin.gameObject, pointer, ExecuteEvents.pointerUpHandler);
				return;
			}
		}
		Console.WriteLine("host: tap {0} at frame {1}: nothing to press", what, Time.frameCount);
	}
}
