using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The Unity stand-in's rules the jobs rest on: message order and coroutine waits over frames,
	/// Instantiate as a deep copy, and Resources.Load of a prefab description.
	/// </summary>
	[Collection("Resources")]
	public class UnityStandInTests
	{
		/// <summary>
		/// Writes down every message it gets; destroys its object in Update when asked.
		/// </summary>
		public class Recorder : MonoBehaviour
		{
			public static List<string> Log = new List<string>();
			public bool destroyInUpdate;

			void Awake() { Log.Add("Awake"); }
			void OnEnable() { Log.Add("OnEnable"); }
			void Start() { Log.Add("Start"); }
			void Update()
			{
				Log.Add("Update");
				if (destroyInUpdate)
				{
					Destroy(gameObject);
				}
			}
			void LateUpdate() { Log.Add("LateUpdate"); }
			void OnDisable() { Log.Add("OnDisable"); }
			void OnDestroy() { Log.Add("OnDestroy"); }
		}

		/// <summary>
		/// Coroutines that write down the frame each step runs in.
		/// </summary>
		public class Waiter : MonoBehaviour
		{
			public readonly List<string> steps = new List<string>();

			void Step(string name) { steps.Add(name + "@" + Time.frameCount); }

			public IEnumerator Main()
			{
				Step("a0");
				yield return null;
				Step("a1");
				yield return new WaitForSeconds(0.5f);
				Step("a2");
				yield return Nested();
				Step("a3");
				yield return StartCoroutine("Named");
				Step("a4");
			}

			IEnumerator Nested()
			{
				Step("nested");
				yield return null;
			}

			IEnumerator Named()
			{
				Step("named");
				yield return new WaitForSeconds(0.25f);
			}
		}

		public class Marker : MonoBehaviour
		{
			public int value;
		}

		public class Holder : MonoBehaviour
		{
			public int count;
			[SerializeField] private string label;
			private int notSerialized;
			public Transform child;
			public Marker marker;
			public GameObject outside;

			public string Label { get { return label; } set { label = value; } }
			public int NotSerialized { get { return notSerialized; } set { notSerialized = value; } }
		}

		[Fact]
		public void Messages_RunInUnityOrderOverFrames_AndDestroyHappensAtTheEndOfTheFrame()
		{
			UnityEngine.Engine.Reset();
			Recorder.Log = new List<string>();
			GameObject go = new GameObject("Recorder");
			Recorder recorder = go.AddComponent<Recorder>();
			Assert.Equal(new[] { "Awake", "OnEnable" }, Recorder.Log);

			UnityEngine.Engine.RunFrame();
			UnityEngine.Engine.RunFrame();
			Assert.Equal(new[] { "Awake", "OnEnable", "Start", "Update", "LateUpdate", "Update", "LateUpdate" }, Recorder.Log);

			Recorder.Log.Clear();
			recorder.destroyInUpdate = true;
			UnityEngine.Engine.RunFrame();
			Assert.Equal(new[] { "Update", "LateUpdate", "OnDisable", "OnDestroy" }, Recorder.Log);
			Assert.True(recorder == null);
			Assert.True(go == null);

			UnityEngine.Engine.RunFrame();
			Assert.Equal(4, Recorder.Log.Count);
		}

		[Fact]
		public void Coroutines_WaitForNullSecondsNestedAndNamedCoroutinesOverFrames()
		{
			UnityEngine.Engine.Reset();
			float previous = UnityEngine.Engine.FrameDuration;
			UnityEngine.Engine.FrameDuration = 0.25f;
			try
			{
				Waiter waiter = new GameObject("Waiter").AddComponent<Waiter>();
				waiter.StartCoroutine(waiter.Main());
				for (int i = 0; i < 8; i++)
				{
					UnityEngine.Engine.RunFrame();
				}

				// Frame 1 is at 0 s, frame 3 at 0.5 s, frame 5 at 1 s; a coroutine that waits on a
				// named coroutine goes on in the frame that one ends.
				Assert.Equal(new[] { "a0@0", "a1@1", "a2@3", "nested@3", "a3@4", "named@4", "a4@5" }, waiter.steps);
			}
			finally
			{
				UnityEngine.Engine.FrameDuration = previous;
			}
		}

		[Fact]
		public void Instantiate_CopiesSerializedFieldsAndChildren_AndRemapsReferencesIntoTheCopy()
		{
			UnityEngine.Engine.Reset();
			GameObject outside = new GameObject("Outside");
			GameObject root = new GameObject("Root");
			GameObject child = new GameObject("Child");
			child.transform.SetParent(root.transform);
			Marker marker = child.AddComponent<Marker>();
			marker.value = 9;
			Holder holder = root.AddComponent<Holder>();
			holder.count = 3;
			holder.Label = "spin";
			holder.NotSerialized = 7;
			holder.child = child.transform;
			holder.marker = marker;
			holder.outside = outside;

			GameObject copy = UnityEngine.Object.Instantiate(root);

			Holder copied = copy.GetComponent<Holder>();
			Assert.NotSame(holder, copied);
			Assert.Equal(3, copied.count);
			Assert.Equal("spin", copied.Label);
			Assert.Equal(0, copied.NotSerialized);
			Assert.Equal(1, copy.transform.childCount);
			Transform copiedChild = copy.transform.GetChild(0);
			Assert.NotSame(child.transform, copiedChild);
			Assert.Same(copiedChild, copied.child);
			Assert.Same(copiedChild.GetComponent<Marker>(), copied.marker);
			Assert.Equal(9, copied.marker.value);
			Assert.Same(outside, copied.outside);
			// The original keeps its own references.
			Assert.Same(child.transform, holder.child);
		}

		[Fact]
		public void ResourcesLoad_ReadsAPrefabDescription_WithFieldsAndAChildReference()
		{
			UnityEngine.Engine.Reset();
			string previousRoot = Resources.RootPath;
			string root = Path.Combine(Path.GetTempPath(), "standin_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(root, "Prefabs"));
			try
			{
				string json = @"{
  ""name"": ""Runner"",
  ""components"": [
    { ""type"": """ + typeof(Holder).FullName + @""",
      ""fields"": { ""count"": 5, ""label"": ""run"", ""child"": { ""ref"": ""Wheel"" }, ""marker"": { ""ref"": ""Wheel"" } } }
  ],
  ""children"": [
    { ""name"": ""Wheel"", ""components"": [ { ""type"": """ + typeof(Marker).FullName + @""", ""fields"": { ""value"": 4 } } ] }
  ]
}";
				File.WriteAllText(Path.Combine(root, "Prefabs", "Runner.prefab.json"), json);
				Resources.RootPath = root;

				Holder holder = Resources.Load<Holder>("Prefabs/Runner");

				Assert.NotNull(holder);
				Assert.Equal("Runner", holder.gameObject.name);
				Assert.Equal(5, holder.count);
				Assert.Equal("run", holder.Label);
				Transform wheel = holder.transform.Find("Wheel");
				Assert.NotNull(wheel);
				Assert.Same(wheel, holder.child);
				Assert.Same(wheel.GetComponent<Marker>(), holder.marker);
				Assert.Equal(4, holder.marker.value);
			}
			finally
			{
				Resources.RootPath = previousRoot;
				Directory.Delete(root, true);
			}
		}
	}
}
