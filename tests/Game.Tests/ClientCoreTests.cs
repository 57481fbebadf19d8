/*
 * Tests for the client's core pieces. They cover the SGBroadcaster's delivery order, removal and
 * cancel; INIParser section reads; how SGServerService builds a request URL and reports a non-ok
 * answer; SGRecordConverter output; the SGSlotGameLoadRequest factory; F88Player copies; and the
 * request-items controller's retry. Tests that read configuration run inside a ResourcesFolder,
 * which points Resources.RootPath at a fresh temporary folder and restores the previous root on
 * dispose. The nested classes give each test the objects it needs, with events filled in and the
 * network answered in-process.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using RENNOTIA.Client;
using RENNOTIA.Client.F88;
using SyneMex.Utils;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The client's core: the message bus, the INI configuration, and the server requests.
	/// </summary>
	[Collection("Resources")]
	public class ClientCoreTests
	{
		[Fact]
		public void Broadcaster_CallsLowerPriorityFirst_NewestFirstOfEqual_AndMatchesBaseTypes()
		{
			SGBroadcaster broadcaster = new SGBroadcaster();
			List<string> calls = new List<string>();
			// Receivers run in ascending priority number, and of equal priorities the newest runs
			// first. An Add<object> receiver also gets string broadcasts, while an Add<int>
			// receiver does not.
			broadcaster.Add<string>(s => calls.Add("last " + s), uint.MaxValue);
			broadcaster.Add<string>(s => calls.Add("newer " + s), uint.MaxValue);
			broadcaster.Add<string>(s => calls.Add("first " + s), 1);
			broadcaster.Add<object>(o => calls.Add("object " + o), 5);
			broadcaster.Add<int>(i => calls.Add("int"), 0);

			Assert.True(broadcaster.Broadcast("x"));

			// Traced order: "first" at priority 1, "object" at 5, then the two at uint.MaxValue
			// with "newer" ahead of "last". The int receiver never appears.
			Assert.Equal(new[] { "first x", "object x", "newer x", "last x" }, calls);
		}

		[Fact]
		public void Broadcaster_Remove_StopsDelivery()
		{
			SGBroadcaster broadcaster = new SGBroadcaster();
			int kept = 0;
			int removed = 0;
			// The delegate is kept in a variable because Remove has to be given the same delegate
			// instance that was added; an identical lambda written again would be a different
			// instance.
			UnityAction<string> toRemove = s => removed++;
			broadcaster.Add<string>(s => kept++);
			broadcaster.Add<string>(toRemove);

			broadcaster.Broadcast("a");
			broadcaster.Remove<string>(toRemove);
			broadcaster.Broadcast("b");

			// "kept" ran on both broadcasts, while "removed" ran only on "a" because it was
			// removed before "b".
			Assert.Equal(2, kept);
			Assert.Equal(1, removed);
		}

		[Fact]
		public void Broadcaster_Cancel_StopsLaterReceivers_ForThatBroadcastOnly()
		{
			SGBroadcaster broadcaster = new SGBroadcaster();
			List<string> calls = new List<string>();
			bool popupOpen = true;
			broadcaster.Add<string>(s =>
			{
				calls.Add("popup");
				if (popupOpen)
				{
					// Cancel from inside a receiver stops every receiver still to come in this
					// broadcast, and Broadcast then returns false.
					broadcaster.Cancel(s);
				}
			}, 10);
			broadcaster.Add<string>(s => calls.Add("lobby"), uint.MaxValue);

			Assert.False(broadcaster.Broadcast("back"));
			Assert.Equal(new[] { "popup" }, calls);

			calls.Clear();
			// The cancel does not carry over: with the popup closed, the same message reaches
			// "lobby" and Broadcast returns true.
			popupOpen = false;
			Assert.True(broadcaster.Broadcast("back"));
			Assert.Equal(new[] { "popup", "lobby" }, calls);
		}

		[Fact]
		public void INIParser_ReadsOneSection()
		{
			using (ResourcesFolder folder = new ResourcesFolder())
			{
				// The text mixes ";" and "#" comment lines, a blank line and spaces around "=".
				// The last value contains "=", so the key must end at the first "=" only.
				folder.Write("Test/Parser.txt",
					"; comment\n[Startup]\nversion = 1.2.3\nbuild=45\n\n[Server]\nUrl=http://127.0.0.1:8080/api\n# another comment\nServerPurchaseKey=abc=def\n");

				Dictionary<string, string> startup = INIParser.GetSectionValues("Test/Parser", "Startup");
				Dictionary<string, string> server = INIParser.GetSectionValues("Test/Parser", "Server");

				Assert.Equal(2, startup.Count);
				Assert.Equal("1.2.3", startup["version"]);
				Assert.Equal("45", startup["build"]);
				Assert.Equal("http://127.0.0.1:8080/api", server["Url"]);
				Assert.Equal("abc=def", server["ServerPurchaseKey"]);
				// An absent section gives an empty dictionary rather than null or an exception.
				Assert.Empty(INIParser.GetSectionValues("Test/Parser", "Missing"));
			}
		}

		[Fact]
		public void ServerRequest_Url_IsEndPointWithFieldsFilledIn()
		{
			using (ResourcesFolder folder = new ResourcesFolder())
			{
				// The SGClient constructor reads the server URL from
				// Configuration/InitialConfig.txt, so that file must exist before the client is
				// made.
				folder.WriteServerConfig("http://127.0.0.1:8080");
				SGClient client = new SGClient(null, new SGJsonSerializationService(), null, null, null, null, null);
				TestServerService server = new TestServerService(client);
				UserRequest request = ScriptableObject.CreateInstance<UserRequest>();

				// The URL is the configured base plus EndPoint, with "{id}" replaced by the "id"
				// property (7). The other fields, "bet=250", go into the query along with the
				// "platform" and "cache_defeat" pairs the service adds.
				string url = server.GetUrl(request);

				Assert.StartsWith("http://127.0.0.1:8080/user/7?", url);
				string[] query = url.Substring(url.IndexOf('?') + 1).Split('&');
				// A field filling a placeholder is not repeated in the query; the others are.
				Assert.DoesNotContain(query, pair => pair.StartsWith("id="));
				Assert.Contains("bet=250", query);
				Assert.Contains(query, pair => pair.StartsWith("platform="));
				Assert.Contains(query, pair => pair.StartsWith("cache_defeat="));
			}
		}

		[Fact]
		public void ServerRequest_NotOkStatus_IsRaisedAsServerError()
		{
			using (ResourcesFolder folder = new ResourcesFolder())
			{
				folder.WriteServerConfig("http://127.0.0.1:8080");
				// The body's "status" is not ok, and its "reason" should become the error text.
				FakeWWW www = new FakeWWW("{\"status\":\"error\",\"reason\":\"bad_session\"}");
				SGClient client = new SGClient(null, new SGJsonSerializationService(), null, null, null, null, www);
				TestServerService server = new TestServerService(client);
				UserRequest request = ScriptableObject.CreateInstance<UserRequest>();
				Exception raised = null;
				bool completed = false;
				request.OnException.AddListener(e => raised = e);
				request.OnComplete.AddListener(() => completed = true);

				IEnumerator run = server.Run(request);
				// The coroutine is stepped by hand instead of by an engine loop. The 100-step cap
				// keeps a request that never ends from hanging the test.
				for (int frame = 0; frame < 100 && run.MoveNext(); frame++)
				{
				}

				// On a server error only OnException fires: OnComplete stays silent and Response
				// is left null.
				Assert.False(completed);
				Assert.Null(request.Response);
				SGServerErrorException error = Assert.IsType<SGServerErrorException>(raised);
				Assert.Equal("bad_session", error.Error.Error);
				Assert.StartsWith("http://127.0.0.1:8080/user/7?", www.LastUrl);
			}
		}

		[Fact]
		public void RecordConverter_RecordAsPropertyValue_IsFollowedByTheNextProperty()
		{
			RENNOTIA.SGRecordConverter converter = new RENNOTIA.SGRecordConverter();
			TestRecord record = converter.Add(new TestRecord());

			// The check is that serialization carries on after the record, so "After" still
			// follows it as a sibling property.
			string json = JsonConvert.SerializeObject(new { Record = record, After = 2 }, converter);

			Assert.Equal("{\"Record\":{\"Value\":1},\"After\":2}", json);
		}

		[Fact]
		public void SlotGameLoadRequest_CreateInstance_MakesTheGivenTypeWithItsIdAndSimulation()
		{
			LoadRequest request = SGSlotGameLoadRequest.CreateInstance<LoadRequest>(7, true);

			Assert.Equal(7, request.ID);
			Assert.True(request.Simulation);
		}

		[Fact]
		public void PlayerCopy_CreditsSetInPlace_ReachTheCopysListeners_AndLeaveTheOriginal()
		{
			F88Player player = new F88Player();
			// With tokens 5 and token_decimal_shift 2, the test expects credits of 500, and 700
			// for tokens 7.
			JsonConvert.PopulateObject("{\"bankroll\":{\"tokens\":5,\"pennies\":0,\"token_decimal_shift\":2}}", player);
			// The copy gets its own OnCreditChanged, so the listener added next hears only changes
			// made to the copy.
			F88Player copy = new F88Player(player);
			long heard = -1;
			copy.OnCreditChanged.AddListener(credits => heard = credits.ValueLong);

			JsonConvert.PopulateObject("{\"bankroll\":{\"tokens\":7,\"pennies\":0,\"token_decimal_shift\":2}}", copy);

			Assert.Equal(700, heard);
			Assert.Equal(700, copy.Credits.ValueLong);
			Assert.Equal(500, player.Credits.ValueLong);
		}

		/// <summary>
		/// A retry from the last successful item passes over the item that finished and runs the one that failed
		/// again; the run completes once it does.
		/// </summary>
		[Fact]
		public void RequestItems_RetryFromLastSuccessfulItem_RunsTheFailedItemAgain()
		{
			// BaseClient's constructor replaces the static SGClient.BaseInstance. The previous one
			// is saved here and put back in finally so later tests see it unchanged.
			UnityEngine.Engine.Reset();
			ISGClient previous = SGClient.BaseInstance;
			BaseClient client = new BaseClient();
			try
			{
				Job first = ScriptableObject.CreateInstance<Job>();
				Job second = ScriptableObject.CreateInstance<Job>();
				List<Job> runs = new List<Job>();
				// The second item fails the first time it runs (the connection is down), then finishes.
				client.Add<Job>(job =>
				{
					runs.Add(job);
					if (job == second && runs.Count == 2)
					{
						job.OnException.Invoke(new Exception("offline"));
					}
					else
					{
						job.OnComplete.Invoke();
					}
				});
				Jobs controller = new GameObject("Jobs").AddComponent<Jobs>();
				controller.AddRequest(Item(first));
				controller.AddRequest(Item(second));
				bool completed = false;
				controller.OnComplete.AddListener(() => completed = true);

				controller.Trigger();
				// Five frames are enough for the first item to complete and the second to fail.
				// The run must not be complete at that point.
				for (int frame = 0; frame < 5; frame++)
				{
					UnityEngine.Engine.RunFrame();
				}
				Assert.False(completed);
				// Retrying starts after the last finished item, so only "second" runs again and
				// "first" is not repeated.
				controller.RetryFromLastSuccessfulItem();
				for (int frame = 0; frame < 5; frame++)
				{
					UnityEngine.Engine.RunFrame();
				}

				Assert.Equal(new[] { first, second, second }, runs);
				Assert.True(completed);
				Assert.Null(second.Exception);
				Assert.Equal(1f, controller.Progress);
			}
			finally
			{
				BaseClient.SetBaseInstance(previous);
			}
		}

		/// <summary>An item of weight 1 with its item events, as the Inspector makes it.</summary>
		private static SGAsyncRequestItem Item(UnityEngine.Object request)
		{
			SGAsyncRequestItem item = new SGAsyncRequestItem(request);
			// Each private instance field is filled: ints become 1 (the weight) and every other
			// field gets a new instance from its parameterless constructor. A field type without
			// one would make Activator throw.
			foreach (System.Reflection.FieldInfo field in typeof(SGAsyncRequestItem).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
			{
				field.SetValue(item, field.FieldType == typeof(int) ? (object)1 : Activator.CreateInstance(field.FieldType));
			}
			return item;
		}

		public class Job : SGAsyncRequest
		{
			public Job()
			{
				// OnEnable is called from the constructor so whatever it sets up is ready as soon
				// as CreateInstance returns the job.
				OnEnable();
			}
		}

		/// <summary>The controller with the events the Inspector makes, keeping the device's sleep as it is.</summary>
		public class Jobs : SGAsyncRequestItemsController
		{
			protected override void Awake()
			{
				// The lists and events are assigned before base.Awake runs, since nothing else
				// would create them outside the Inspector. KeepDeviceAwake is false so the
				// device's sleep setting is left alone.
				RequestItems = new List<SGAsyncRequestItem>();
				KeepDeviceAwake = false;
				ResetExceptionControllerEvent = new UnityEvent();
				OnStarted = new UnityEvent();
				OnProgress = new ProgressEvent();
				OnError = new ErrorEvent();
				OnComplete = new UnityEvent();
				base.Awake();
			}
		}

		/// <summary>The client the controller broadcasts its requests to (SGClient.BaseInstance).</summary>
		private class BaseClient : SGClient
		{
			public BaseClient() : base(null, null, null, null, null, null, null)
			{
				// Constructing a BaseClient makes it the global instance at once, which is the
				// client the Jobs controller broadcasts to.
				BaseInstance = this;
			}

			public static void SetBaseInstance(ISGClient client)
			{
				BaseInstance = client;
			}
		}

		public class TestRecord : RENNOTIA.SGRecord
		{
			public int Value = 1;
		}

		public class LoadRequest : SGSlotGameLoadRequest
		{
			/// <summary>
			/// Zero and null are enough here, because the factory test reads only ID and
			/// Simulation.
			/// </summary>
			public override long Credits { get { return 0; } }
			public override long DefaultBet { get { return 0; } }
			public override long[] BetAmounts { get { return null; } }
		}

		/// <summary>
		/// With OptIn, only the [JsonProperty] members (id and bet) are request fields, so no other
		/// property leaks into the query.
		/// </summary>
		[JsonObject(MemberSerialization.OptIn)]
		public class UserRequest : SGServerRequest<SGServerResponse>
		{
			public UserRequest()
			{
				// "{id}" is filled from the "id" property when the URL is built, and that field is
				// then left out of the query.
				EndPoint = "/user/{id}";
			}

			[JsonProperty("id")]
			public int Id
			{
				get { return 7; }
			}

			[JsonProperty("bet")]
			public long Bet
			{
				get { return 250; }
			}
		}

		private class TestServerService : SGServerService
		{
			public TestServerService(ISGClient client) : base(client)
			{
			}

			public IEnumerator Run(ISGServerRequest request)
			{
				// This exposes the protected coroutine so a test can step it directly.
				return DoHandleServerRequest(request);
			}
		}

		/// <summary>
		/// Answers every call at once with the same body.
		/// </summary>
		private class FakeWWW : ISGWWWService, IDisposable
		{
			private readonly string m_body;

			public FakeWWW(string body)
			{
				m_body = body;
			}

			public string LastUrl { get; private set; }

			/// <summary>
			/// Send records the URL and calls onComplete at once with the body's UTF-8 bytes. It
			/// never calls onProgress or onError, and it returns itself as the disposable handle.
			/// </summary>
			public IDisposable Send(string url, byte[] postBytes, Dictionary<string, string> headers, UnityAction<byte[]> onComplete, UnityAction<float> onProgress, UnityAction<Exception> onError)
			{
				LastUrl = url;
				onComplete(Encoding.UTF8.GetBytes(m_body));
				return this;
			}

			public void Dispose()
			{
			}
		}

		/// <summary>
		/// A temporary Assets/Resources folder that Resources reads from while it is in use.
		/// </summary>
		private sealed class ResourcesFolder : IDisposable
		{
			private readonly string m_previousRoot;
			private readonly string m_base;

			public ResourcesFolder()
			{
				m_previousRoot = Resources.RootPath;
				// A GUID in the folder name gives each instance its own directory. Files are
				// written under <base>/Assets/Resources.
				m_base = Path.Combine(Path.GetTempPath(), "clientcore_" + Guid.NewGuid().ToString("N"));
				Root = Path.Combine(m_base, "Assets", "Resources");
				Directory.CreateDirectory(Root);
				Resources.RootPath = Root;
			}

			public string Root { get; private set; }

			public void Write(string relativePath, string text)
			{
				string path = Path.Combine(Root, relativePath);
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.WriteAllText(path, text);
			}

			public void WriteServerConfig(string url)
			{
				// This writes a minimal [Server] section with the given Url and a purchase key,
				// which is what the SGClient constructor reads.
				Write("Configuration/InitialConfig.txt", "[Server]\nUrl=" + url + "\nServerPurchaseKey=key\n");
			}

			public void Dispose()
			{
				// The old root is restored before the delete, so a failed delete still leaves
				// Resources pointing where it was. An IOException during cleanup is ignored rather
				// than failing the test.
				Resources.RootPath = m_previousRoot;
				try
				{
					Directory.Delete(m_base, true);
				}
				catch (IOException)
				{
				}
			}
		}
	}
}
