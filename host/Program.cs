// The start: does the engine's part and nothing more. It builds the boot scene as Unity's scene loader would —
// a GameObject holding RENNOTIA.Client.F88.F88ClientInitiator, whose serialized _coroutinePrefab points at the
// CoroutineRunner prefab (Assets/Resources/ScenePrefabs/Coroutines), and the scene's Main Camera — then runs the frame
// loop of the Unity stand-in until Application.Quit or the frame limit given on the command line. What the client logs
// goes to the console (Debug.Log); the host adds one line for each game state the client enters, with the player's
// balance (and in a slot its total bet, and its round while free spins, a bonus or auto-spins play: ", FreeSpin",
// ", Bonus", ", AutoSpin", ", bonus round") as they change, one for each error popup the client shows, one for each other popup that comes up
// ("popup <name> shown") and goes ("popup <name> closed"), one for each lobby view that comes up ("lobby <name> shown",
// e.g. Lobby_1), one each time the login screen waits for the player to choose a login ("login screen shown"), and one
// for each persistent call a button makes ("<Class>.<Method> called on <object>").
//   dotnet run --project host -- [frames] [--guest] [--tap WHAT@FRAME …]
//     frames: default 600, 60 frames a second (of game time and of wall-clock time)
//     --guest: the player taps the login screen's guest button (a tap while no login choice is shown does nothing)
//     --tap WHAT@FRAME: a touch on an object before that frame, delivered as the engine's event system does (pointer
//       down, up, click; see Press). As a player waits for a button to show, a tap whose object is not there yet is
//       made as soon as it is (up to 600 frames past the run's end), and the taps and reads after it, and the run's
//       end, come as many frames later as it waited; "nothing to press" is printed for a tap whose object never came up before the run ended. WHAT is
//       NAME            the active object of that name, or a path Parent/Child (as GameObject.Find takes it),
//                       e.g. BuyButton, TotalBet/Increase, SettingsButton
//       lobby-slot:<id> the lobby's play button of slot <id> (its boost button while an XP boost shows that one instead)
//       spin            the slot's spin button
//     --seed N: seeds the engine's random numbers (UnityEngine.Random, from which a slot draws its spins' seeds), so a run
//       can be repeated; without it they differ from run to run, as in Unity
//     --type WHAT@FRAME=TEXT: types TEXT into the InputField of the active object WHAT before that frame, as a player does
//       (the field takes the text and ends its edit); it waits as a tap does
//     --read WHAT@FRAME: prints the text an object shows before that frame ("host: frame N: WHAT reads TEXT"): the text
//       of the Text component of the active object WHAT (a name or path, as for --tap), or "on"/"off" for a Toggle; it
//       waits as a tap does
//     --touch X,Y@FRAME: a touch at a screen point (pixels from the bottom left, as Input.mousePosition gives them): the
//       engine's input sees the mouse button go down there in that frame and up in the next (what the Phantom games and
//       their bonus rounds read)
//     --hold WHAT@FRAME-FRAME: a finger held on an object (WHAT as for --tap): pointer down at the first frame (it waits
//       as a tap does), pointer up (and the click, as for a tap) at the second
//     cheat:TEXT as a tap's WHAT (a slot's cheats granted by the server, --can-cheat, and turned on with the bottom
//       bar's CheatButton): a touch on the slot's cheat window button of that text, as soon as it shows ("Cheats" opens
//       the window; then e.g. "Start Free Spins" or one of the game's own cheats, "Hide Cheats")
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;

static class Program
{
	static int Main(string[] args)
	{
		int frames = 600;
		bool guest = false;
		// Taps, reads and typing in the order of their frames (those of one frame in the order given).
		List<KeyValuePair<int, string>> actions = new List<KeyValuePair<int, string>>();
		for (int i = 0; i < args.Length; i++)
		{
			string arg = args[i];
			if (arg == "--guest")
				guest = true;
			else if (arg == "--tap" && i + 1 < args.Length)
				actions.Add(new KeyValuePair<int, string>(int.Parse(args[++i].Split('@')[1]), args[i].Split('@')[0]));
			else if (arg == "--seed" && i + 1 < args.Length)
				UnityEngine.Random.InitState(int.Parse(args[++i]));
			else if (arg == "--hold" && i + 1 < args.Length)
			{
				// WHAT@DOWN-UP: the pointer goes down at DOWN and up at UP.
				string what = args[++i].Substring(0, args[i].LastIndexOf('@'));
				string[] downUp = args[i].Substring(what.Length + 1).Split('-');
				actions.Add(new KeyValuePair<int, string>(int.Parse(downUp[0]), "hold:" + what));
				actions.Add(new KeyValuePair<int, string>(int.Parse(downUp[1]), "release:" + what));
			}
			else if (arg == "--touch" && i + 1 < args.Length)
				actions.Add(new KeyValuePair<int, string>(int.Parse(args[++i].Split('@')[1]), "touch:" + args[i].Split('@')[0]));
			else if (arg == "--read" && i + 1 < args.Length)
				actions.Add(new KeyValuePair<int, string>(int.Parse(args[++i].Split('@')[1]), "read:" + args[i].Split('@')[0]));
			else if (arg == "--type" && i + 1 < args.Length)
			{
				// WHAT@FRAME=TEXT: the text may hold '@' and '='; WHAT and FRAME don't.
				string what = args[++i].Substring(0, args[i].IndexOf('@'));
				string rest = args[i].Substring(what.Length + 1);
				actions.Add(new KeyValuePair<int, string>(int.Parse(rest.Substring(0, rest.IndexOf('='))), "type:" + what + "=" + rest.Substring(rest.IndexOf('=') + 1)));
			}
			else
				frames = int.Parse(arg);
		}
		actions = actions.OrderBy(action => action.Key).ToList();
		// A button's persistent calls (its onClick saved with the prefab) are printed as they are made.
		UnityEngine.Engine.PersistentCallMade = (target, method) =>
			Console.WriteLine("host: frame {0}: {1} called on {2}", Time.frameCount, method, target.name);
		// The scene names its scripts by type, as a scene file does.
		Type initiatorType = Type.GetType("RENNOTIA.Client.F88.F88ClientInitiator, Game", true);
		GameObject coroutinePrefab = Resources.Load<GameObject>("ScenePrefabs/Coroutines");
		GameObject boot = new GameObject("F88ClientInitiator");
		boot.SetActive(false);
		Component initiator = boot.AddComponent(initiatorType);
		initiatorType.GetField("_coroutinePrefab", BindingFlags.Instance | BindingFlags.NonPublic)
			.SetValue(initiator, coroutinePrefab.GetComponent("CoroutineRunner"));
		boot.SetActive(true);
		// The scene's camera, as a new scene has one: orthographic, tagged MainCamera.
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();

		Type clientType = Type.GetType("RENNOTIA.Client.F88Client, Game", true);
		Type loadingScreenType = Type.GetType("RENNOTIA.Client.F88.F88ClientLoadingScreen, Game", true);
		Type errorPopupType = Type.GetType("RENNOTIA.Client.F88.F88ErrorPopup, Game", true);
		Type basePopupType = Type.GetType("RENNOTIA.Client.F88.F88BasePopupController, Game", true);
		Type lobbyViewType = Type.GetType("RENNOTIA.Client.F88.F88LobbyViewController, Game", true);
		string shownState = null;
		string shownLobby = null;
		string shownPopup = null;
		bool shownChoice = false;
		HashSet<string> shownPopups = new HashSet<string>();
		int ran = 0;
		// Frames are paced at the frame rate, so the game's clock (its request timeouts) keeps step with the server.
		System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		// A player waits for what they mean to touch: a due tap, read or typing waits until its object is there (the run
		// goes on for it up to MAX_WAIT frames past its end), and those after it, and the run's end, come as many frames
		// later as it waited.
		const int MAX_WAIT = 600;
		int late = 0;
		while ((ran < frames + late || (actions.Count > 0 && actions[0].Key + late <= ran && ran < frames + late + MAX_WAIT)) && !Application.QuitRequested)
		{
			while (actions.Count > 0 && actions[0].Key + late <= ran && Act(actions[0].Value))
			{
				late = ran - actions[0].Key;
				actions.RemoveAt(0);
			}
			UnityEngine.Engine.RunFrame();
			// A touch lasts one frame: the button goes up for the next.
			Input.SetMouseButton(0, false);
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
			List<string> popups = ShownPopups(basePopupType);
			foreach (string name in popups)
				if (shownPopups.Add(name))
					Console.WriteLine("host: frame {0}: popup {1} shown", ran, name);
			foreach (string name in new List<string>(shownPopups))
				if (!popups.Contains(name))
					Console.WriteLine("host: frame {0}: popup {1} closed", ran, name);
			shownPopups.IntersectWith(popups);
			Component lobbyView = (Component)UnityEngine.Object.FindObjectOfType(lobbyViewType);
			string lobby = lobbyView != null ? lobbyView.name.Replace("(Clone)", "") : null;
			if (lobby != shownLobby)
			{
				shownLobby = lobby;
				if (lobby != null)
					Console.WriteLine("host: frame {0}: lobby {1} shown", ran, lobby);
			}
			Component screen = (Component)UnityEngine.Object.FindObjectOfType(loadingScreenType);
			// The login choice waits for the player while the login screen's guest button has a listener.
			bool choice = screen != null && loadingScreenType.GetField("OnGuestConnectClicked", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen) != null;
			if (choice && !shownChoice)
				Console.WriteLine("host: frame {0}: login screen shown", ran);
			shownChoice = choice;
			// The login screen's Login buttons show in its Login state, once it offers the choice (the stand-in's Animator
			// switches no objects on): until then a tap doesn't find them.
			s_HiddenLogin = screen != null && !choice ? screen.transform.Find("Login") : null;
			if (guest && screen != null)
				loadingScreenType.GetMethod("OnGuestButtonClicked").Invoke(screen, null);
		}
		foreach (KeyValuePair<int, string> action in actions)
			if (action.Value.StartsWith("read:"))
				Console.WriteLine("host: read {0}@{1}: no such text", action.Value.Substring(5), action.Key);
			else if (action.Value.StartsWith("type:"))
				Console.WriteLine("host: type {0}@{1}: no such input field", action.Value.Substring(5, action.Value.IndexOf('=') - 5), action.Key);
			else if (!action.Value.StartsWith("release:"))
				Console.WriteLine("host: tap {0}@{1}: nothing to press", action.Value, action.Key);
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
		string text = string.Format("state {0}, player {1} balance {2}", state.GetType().Name, id, credits);
		if (state.GetType().Name == "SlotGameState")
		{
			object slot = Property(Property(client, "Slots"), "Interface");
			if (slot != null && (bool)Property(slot, "Enabled"))
			{
				text += ", total bet " + Property(slot, "TotalBet");
				// The slot's round while it is not the base game's (FreeSpin, Bonus), auto-spins, and a bonus the game started.
				string round = Property(slot, "State").ToString();
				if (round == "FreeSpin" || round == "Bonus" || round == "AutoSpin")
					text += ", " + round;
				if (true.Equals(Property(Property(client, "Slots"), "IsBonusRound")))
					text += ", bonus round";
			}
		}
		return text;
	}

	// The value of a property, as the most derived class that declares it gives it (some hide a base's); null on null.
	static object Property(object o, string name)
	{
		for (Type t = o != null ? o.GetType() : null; t != null; t = t.BaseType)
		{
			PropertyInfo p = t.GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
			if (p != null)
				return p.GetValue(o);
		}
		return null;
	}

	// The names of the popups up now: the active objects of the client's popup controllers, without "(Clone)".
	static List<string> ShownPopups(Type basePopupType)
	{
		List<string> names = new List<string>();
		foreach (UnityEngine.Object popup in UnityEngine.Object.FindObjectsOfType(basePopupType))
			names.Add(popup.name.Replace("(Clone)", ""));
		return names;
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
	/// Presses what the tap names: an object by name or path, a slot gate's play button, or the spin button; a hold
	/// ("hold:WHAT") only puts the pointer down on it.
	/// </summary>
	static bool Tap(string what)
	{
		bool hold = what.StartsWith("hold:");
		if (hold)
			what = what.Substring("hold:".Length);
		BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		GameObject target = null;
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
					if (!enter.gameObject.activeInHierarchy)
						enter = (Component)gateType.GetField("_boostButton", all).GetValue(gate);
					target = ((Component)enter.GetType().GetProperty("ButtonComponent").GetValue(enter)).gameObject;
					if (!target.activeInHierarchy)
						target = null;
				}
			}
		}
		else if (what.StartsWith("touch:"))
		{
			string[] point = what.Substring("touch:".Length).Split(',');
			Touch(new Vector3(float.Parse(point[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(point[1], System.Globalization.CultureInfo.InvariantCulture), 0f));
			Console.WriteLine("host: touch {0} at frame {1}", what.Substring("touch:".Length), Time.frameCount);
			return true;
		}
		else if (what.StartsWith("cheat:"))
		{
			Vector3? point = CheatButtonPoint(what.Substring("cheat:".Length));
			if (point == null)
				return false;
			Touch(point.Value);
			Console.WriteLine("host: tap {0} at frame {1} (touch {2:0},{3:0})", what, Time.frameCount, point.Value.x, point.Value.y);
			return true;
		}
		else if (what == "spin")
		{
			Component spin = (Component)UnityEngine.Object.FindObjectOfType(Type.GetType("RENNOTIA.Client.F88.SpinButtonViewController, Game", true));
			target = spin != null ? spin.gameObject : null;
		}
		else
		{
			target = GameObject.Find(what);
		}
		if (target != null && s_HiddenLogin != null && target.transform.IsChildOf(s_HiddenLogin))
			target = null;
		if (!Shown(target))
			return false;
		Console.WriteLine("host: {0} {1} at frame {2}", hold ? "hold" : "tap", what, Time.frameCount);
		if (hold)
			s_Held = PointerDown(target);
		else
			PointerUp(PointerDown(target));
		return true;
	}

	// The pointer a hold keeps down until its release.
	static PointerEventData s_Held;

	static GameObject s_Shown;
	static Transform s_HiddenLogin;

	/// <summary>
	/// A player touches or reads what the screen has shown: an object that came up since the last frame (its Start not
	/// run yet) is there for the next.
	/// </summary>
	static bool Shown(GameObject target)
	{
		if (target != null && target == s_Shown)
			return true;
		s_Shown = target;
		return false;
	}

	/// <summary>
	/// Makes a due tap, read ("read:WHAT") or typing ("type:WHAT=TEXT") if its object is there.
	/// </summary>
	static bool Act(string action)
	{
		if (action.StartsWith("read:"))
			return Read(action.Substring(5));
		if (action.StartsWith("release:"))
		{
			Console.WriteLine("host: release {0} at frame {1}", action.Substring(8), Time.frameCount);
			PointerUp(s_Held);
			return true;
		}
		if (action.StartsWith("type:"))
			return TypeText(action.Substring(5, action.IndexOf('=') - 5), action.Substring(action.IndexOf('=') + 1));
		return Tap(action);
	}

	/// <summary>
	/// The mouse button goes down at the point for the coming frame (and up after it, see the frame loop).
	/// </summary>
	static void Touch(Vector3 point)
	{
		Input.SetMousePosition(point);
		Input.SetMouseButton(0, true);
	}

	/// <summary>
	/// The screen point of the middle of the running slot's cheat button of that text, while the cheat window shows
	/// it, else null: the button's rectangle is taken from the window, and the Phantom coordinates the window reads in
	/// its region (the game's cheat subregion) are mapped back to the screen (that mapping is linear in each axis).
	/// </summary>
	static Vector3? CheatButtonPoint(string text)
	{
		BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		Type gameType = typeof(RENNOTIA.Foundation.Slot.Hydra.HydraReelSlotGame);
		object game = UnityEngine.Object.FindObjectOfType(gameType);
		object window = game != null ? gameType.GetField("pCheatWindow", all).GetValue(game) : null;
		if (window == null || !RENNOTIA.Foundation.Slot.PhantomGame.CONFIG_IsCheatingEnabled)
			return null;
		System.Collections.IEnumerable shown = (System.Collections.IEnumerable)window.GetType().GetMethod("GetShownButtons", all).Invoke(window, null);
		foreach (object pair in shown)
		{
			object button = pair.GetType().GetProperty("Key").GetValue(pair);
			if ((string)button.GetType().GetField("sText").GetValue(button) != text)
				continue;
			RENNOTIA.Foundation.PhantomPoint middle = ((RENNOTIA.Foundation.PhantomRect)pair.GetType().GetProperty("Value").GetValue(pair)).Center();
			RENNOTIA.Foundation.PhantomRect before = RENNOTIA.Foundation.DrawUtils.GetUnscaledDrawRegionRect();
			Vector3 mouse = Input.mousePosition;
			RENNOTIA.Foundation.DrawUtils.SetDrawRegion((RENNOTIA.Foundation.PhantomRect)gameType.GetField("pRect_CheatSubregion", all).GetValue(game));
			Input.SetMousePosition(new Vector3(0f, 0f, 0f));
			RENNOTIA.Foundation.PhantomPoint origin = RENNOTIA.Foundation.PhantomUtil.GetCurrentMouseCoord();
			Input.SetMousePosition(new Vector3(Screen.width, Screen.height, 0f));
			RENNOTIA.Foundation.PhantomPoint corner = RENNOTIA.Foundation.PhantomUtil.GetCurrentMouseCoord();
			Input.SetMousePosition(mouse);
			RENNOTIA.Foundation.DrawUtils.SetDrawRegion(before);
			return new Vector3((middle.x - origin.x) / (corner.x - origin.x) * Screen.width, (middle.y - origin.y) / (corner.y - origin.y) * Screen.height, 0f);
		}
		return null;
	}

	/// <summary>
	/// Prints the text of the named object's Text component, or whether its Toggle is on.
	/// </summary>
	static bool Read(string what)
	{
		GameObject target = GameObject.Find(what);
		if (!Shown(target))
			return false;
		UnityEngine.UI.Text label = target != null ? target.GetComponent<UnityEngine.UI.Text>() : null;
		UnityEngine.UI.Toggle toggle = target != null ? target.GetComponent<UnityEngine.UI.Toggle>() : null;
		if (label != null)
			Console.WriteLine("host: frame {0}: {1} reads {2}", Time.frameCount, what, label.text.Replace("\n", " "));
		else if (toggle != null)
			Console.WriteLine("host: frame {0}: {1} reads {2}", Time.frameCount, what, toggle.isOn ? "on" : "off");
		return label != null || toggle != null;
	}

	/// <summary>
	/// Types the text into the named object's InputField as a player does: the field is focused, takes the text and
	/// ends its edit (onValueChanged, then onEndEdit).
	/// </summary>
	static bool TypeText(string what, string text)
	{
		GameObject target = GameObject.Find(what);
		UnityEngine.UI.InputField field = target != null ? target.GetComponent<UnityEngine.UI.InputField>() : null;
		if (field == null || !Shown(target))
			return false;
		Console.WriteLine("host: type {0} at frame {1}: {2}", what, Time.frameCount, text);
		field.ActivateInputField();
		field.text = text;
		field.DeactivateInputField();
		return true;
	}

	/// <summary>
	/// A touch on the object, as the engine's input module delivers one: pointer down to the first object upward that
	/// takes it (PointerDown), later pointer up to that object, then a click when it is also the first upward that takes
	/// clicks (PointerUp).
	/// </summary>
	static PointerEventData PointerDown(GameObject target)
	{
		PointerEventData pointer = new PointerEventData(EventSystem.current)
		{
			button = PointerEventData.InputButton.Left,
			eligibleForClick = true,
			clickCount = 1,
			clickTime = Time.unscaledTime,
			rawPointerPress = target,
			pointerPressRaycast = new RaycastResult { gameObject = target },
			pointerCurrentRaycast = new RaycastResult { gameObject = target }
		};
		pointer.pointerPress = ExecuteEvents.ExecuteHierarchy(target, pointer, ExecuteEvents.pointerDownHandler) ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(target);
		return pointer;
	}

	static void PointerUp(PointerEventData pointer)
	{
		GameObject click = ExecuteEvents.GetEventHandler<IPointerClickHandler>(pointer.rawPointerPress);
		ExecuteEvents.Execute(pointer.pointerPress, pointer, ExecuteEvents.pointerUpHandler);
		if (pointer.pointerPress != null && pointer.pointerPress == click && pointer.eligibleForClick)
			ExecuteEvents.Execute(click, pointer, ExecuteEvents.pointerClickHandler);
	}
}
