/*
 * Client facade that bundles a broadcaster, a MonoBehaviour coroutine runner, service references
 * and app details behind ISGClient. Broadcast, Add, Remove and Cancel are forwarded to an
 * SGBroadcaster created in either constructor, and the coroutine methods are forwarded to
 * CoroutineRunner. SuspendDeviceSleepTimer counts the callers that need the screen kept awake.
 * Once that count returns to zero, it restores the system sleep setting after a delay.
 */
namespace RENNOTIA.Client
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.Events;
	using SyneMex.Utils;

	public class SGClient : ISGClient, ISGBroadcaster, ISGMonoBehaviour
	{
		protected ISGBroadcaster Broadcaster { get; private set; }

		private const string PLAYERPREFS_LOGIN_METHOD = "PlayerLoginMethod";
		private const string KEY_STARTUP_SECTION = "Startup";
		private const string KEY_UNIQUEID_NAME = "uniqueId";

		public static ISGClient BaseInstance { get; protected set; }

		/// <summary>
		/// This constructor supplies no services. UniqueId comes from the uniqueId key of the
		/// Startup section in the runtime config, and the dictionary indexer throws if that key is
		/// absent.
		/// </summary>
		public SGClient(CoroutineRunner coroutineRunner)
		{
			CoroutineRunner = coroutineRunner;

			Broadcaster = new SGBroadcaster ();
	
			Dictionary<string, string> startUpConfig = INIParser.GetSectionValues(Global.RUNTIME_CONFIG_RESOURCE_PATH, KEY_STARTUP_SECTION);
			UniqueId = startUpConfig[KEY_UNIQUEID_NAME];
		}

		/// <summary>
		/// Every coroutine method goes through CoroutineRunner, so those methods need a runner
		/// passed in here; UniqueId stays null.
		/// </summary>
		public SGClient(Dictionary<string, string> configData, ISGSerializationService serializer, ISGSlotGameService slot, ISGServerService server, ISGAssetService assets, ISGAssetBundleService bundles, ISGWWWService www, MonoBehaviour coroutineRunner = null)
		{
			CoroutineRunner = coroutineRunner;

			Serializer = serializer;
			Slots = slot;
			Server = server;
			Assets = assets;
			AssetBundles = bundles;
			WWW = www;

			Broadcaster = new SGBroadcaster();
		}

		public void Add<T>(UnityAction<T> receiver, uint priority = uint.MaxValue)
		{
			Broadcaster.Add(receiver, priority);
		}

		public bool Broadcast(object args)
		{
			return Broadcaster.Broadcast(args);
		}

		public void Cancel(object args)
		{
			Broadcaster.Cancel(args);
		}

		public void Remove<T>(UnityAction<T> receiver)
		{
			Broadcaster.Remove(receiver);
		}

		public void RemoveAll<T>()
		{
			// Clears only the receivers for T.
			Broadcaster.RemoveAll<T>();
		}

		public void RemoveAll()
		{
			Broadcaster.RemoveAll();
		}

		public string UniqueId { get; private set; }

		public string ProductName { get; protected set; }

		public string BundleIdentifier { get; protected set; }

		public string Version { get; protected set; }

		public int VersionCode
		{
			get
			{
				// Drops the dots and parses the digits, so 1.2.3 gives 123 and 1.10.0 gives 1100;
				// a null or non-numeric Version throws.
				return int.Parse(this.Version.Replace(".", string.Empty));
			}
		}

		public int BuildNumber { get; protected set; }

		public const string EDITOR_DEVICE_SETTINGS_KEY = "RENNOTIA.Editor.Device.Settings";

		public const string EDITOR_ENV_KEY = "RENNOTIA.Editor.SGClient.Environment";
		public const string EDITOR_ASSET_MODE_KEY = "RENNOTIA.Editor.SGClient.AssetMode";

		public const string EDITOR_BRANCH_BUILD_REPOSITORY_KEY = "RENNOTIA.Editor.SGBranchBuildRepositoryKey";
		public const string EDITOR_BRANCH_BUILD_FORK_KEY = "RENNOTIA.Editor.SGBranchBuildForkKey";
		public const string EDITOR_BRANCH_BUILD_BRANCH_KEY = "RENNOTIA.Editor.SGBranchBuildBranchKey";

		
		/// <summary>
		/// Number of outstanding suspend requests, never below 0.
		/// </summary>
		private int m_suspendDeviceSleepTimer;
		[SerializeField] private float ScreenSleepReturnDelay = 15.0f;

		private IEnumerator DelayedEnableOfSleepTimer()
		{
			yield return new WaitForSeconds(ScreenSleepReturnDelay);
			
			// A suspend made during the wait leaves the count above 0, so the screen stays awake.
			if (m_suspendDeviceSleepTimer != 0 || Screen.sleepTimeout == SleepTimeout.SystemSetting)
				yield break;
			
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
		}
		
		/// <summary>
		/// Write-only counter: true adds one and false removes one. Example: true, true, false,
		/// false sets NeverSleep on the first call and counts 1, 2, 1, 0. Only the last call, which
		/// takes the count from 1 to 0, schedules the restore.
		/// </summary>
		public bool SuspendDeviceSleepTimer
		{
			set
			{
				if (value)
				{
					if (m_suspendDeviceSleepTimer == 0)
					{
						if (Screen.sleepTimeout != SleepTimeout.NeverSleep)
						{
							Screen.sleepTimeout = SleepTimeout.NeverSleep;
							CoroutineRunner.StopCoroutine(DelayedEnableOfSleepTimer());
						}
					}
					
					m_suspendDeviceSleepTimer = Mathf.Max(0, m_suspendDeviceSleepTimer + 1);
				}
				else
				{
					if (m_suspendDeviceSleepTimer == 1)
					{
						if (Screen.sleepTimeout == SleepTimeout.NeverSleep)
						{
							CoroutineRunner.StartCoroutine(DelayedEnableOfSleepTimer());
						}
					}
					
					// Clamped so that surplus false calls leave the count at 0.
					m_suspendDeviceSleepTimer = Mathf.Max(0, m_suspendDeviceSleepTimer - 1);
				}
			}
		}

		public ISGSerializationService Serializer { get; protected set; }

		public ISGSlotGameService Slots { get; protected set; }

		public ISGServerService Server { get; protected set; }

		public ISGAssetService Assets { get; protected set; }

		public ISGAssetBundleService AssetBundles { get; protected set; }

		public ISGWWWService WWW { get; protected set; }

		public ISGCrittercismService CrittercismService { get; protected set; }

		protected MonoBehaviour CoroutineRunner { get; private set; }

		public virtual void HandleUnhandledException (Exception ex)
		{
			this.Broadcast(ex);
		}
		
		public Coroutine StartCoroutine(IEnumerator coroutine)
		{
			return CoroutineRunner.StartCoroutine(coroutine);
		}

		public Coroutine StartCoroutine(string coroutine, object value=null)
		{
			return CoroutineRunner.StartCoroutine(coroutine, value);
		}
		
		/// <summary>
		/// Advances every enumerator one step per frame and drops the finished ones; the i-- keeps
		/// the next item from being skipped after RemoveAt. What each enumerator yields is ignored,
		/// so a yielded wait does not delay it.
		/// </summary>
		public IEnumerator ParallelCoroutine(IEnumerable<IEnumerator> coroutines)
		{
			List<IEnumerator> running = new List<IEnumerator>(coroutines);
			while (running.Count > 0)
			{
				for (int i = 0; i < running.Count; i++)
				{
					if (!running[i].MoveNext())
					{
						running.RemoveAt(i);
						i--;
					}
				}
				yield return null;
			}
		}
		
		public void StopAllCoroutines()
		{
			CoroutineRunner.StopAllCoroutines();
		}
		
		public void StopCoroutine(Coroutine coroutine)
		{
			CoroutineRunner.StopCoroutine(coroutine);
		}
		
		public void StopCoroutine(IEnumerator coroutine)
		{
			CoroutineRunner.StopCoroutine(coroutine);
		}

		public void StopCoroutine(string coroutine)
		{
			CoroutineRunner.StopCoroutine(coroutine);
		}
	}
}
