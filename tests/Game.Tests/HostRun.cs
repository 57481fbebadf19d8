using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;

namespace Game.Tests
{
	/// <summary>
	/// The program run from its start for a job test, as the README's start commands run it: the server stand-in
	/// started in this process on a free port (a test may read and set Server.State), the project's Assets/Resources
	/// copied to the run's own folder with a config pointing at that server, and the built host (Host.dll, built beside
	/// the tests) run as a child process in a fresh data folder, so the player is a fresh guest. Each run has its own
	/// server, port and folders: runs may go in parallel. A second Run of the same HostRun keeps the player's saved data;
	/// RunIn another folder is another player (a fresh guest) of the same server, and may run beside it.
	/// <code>
	///     using (HostRun run = new HostRun())
	///     {
	///         List&lt;string&gt; output = run.Run(900, "--guest", "--tap", "BuyButton@300");
	///         Assert.Contains(output, line => line.EndsWith(": BuyButtonViewController.HandleBuyButtonClicked called on BuyButton"));
	///     }
	/// </code>
	/// </summary>
	public sealed class HostRun : IDisposable
	{
		private readonly string m_Base;

		public HostRun()
		{
			Server = global::GameServer.StandInServer.Start(0);
			m_Base = Path.Combine(Path.GetTempPath(), "hostrun_" + Guid.NewGuid().ToString("N"));
			CopyResources(Path.Combine(m_Base, "Resources"), Server.Url);
		}

		public global::GameServer.StandInServer Server { get; private set; }

		/// <summary>Called with each line the host prints as it prints it, so a test may act meanwhile (stop the server …).</summary>
		public Action<string> OnLine { get; set; }

		/// <summary>
		/// Runs the host for the frames given (60 a second) with its other arguments (--guest, --tap WHAT@FRAME …) and
		/// returns what it printed, a line each (its own "host:" lines and the client's log).
		/// </summary>
		public List<string> Run(int frames, params string[] args)
		{
			return RunIn("run", frames, args);
		}

		/// <summary>Run with the working and data folder given (under the run's own folder): each folder keeps its own player.</summary>
		public List<string> RunIn(string folder, int frames, params string[] args)
		{
			string run = Path.Combine(m_Base, folder);
			Directory.CreateDirectory(run);
			ProcessStartInfo start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
			{
				WorkingDirectory = run,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
				UseShellExecute = false
			};
			start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Host.dll"));
			start.ArgumentList.Add(frames.ToString());
			foreach (string arg in args)
			{
				start.ArgumentList.Add(arg);
			}
			start.Environment["UNITY_RESOURCES"] = Path.Combine(m_Base, "Resources");
			start.Environment["UNITY_DATA_PATH"] = Path.Combine(run, "data");
			List<string> lines = new List<string>();
			using (Process host = new Process { StartInfo = start })
			{
				DataReceivedEventHandler add = (sender, e) =>
				{
					if (e.Data != null)
					{
						lock (lines)
						{
							lines.Add(e.Data);
						}
						OnLine?.Invoke(e.Data);
					}
				};
				host.OutputDataReceived += add;
				host.ErrorDataReceived += add;
				host.Start();
				host.BeginOutputReadLine();
				host.BeginErrorReadLine();
				// Frames are paced at 60 a second; a minute more for the start and a slow machine.
				if (!host.WaitForExit(frames * 1000 / 60 + 60000))
				{
					host.Kill(true);
					throw new TimeoutException("the host did not end: " + string.Join("\n", lines));
				}
				host.WaitForExit();
			}
			return lines;
		}

		/// <summary>Stops the server stand-in: connections to its port are refused.</summary>
		public void StopServer()
		{
			Server.Dispose();
		}

		/// <summary>Starts the server stand-in again on its port with its players, as a server restarted.</summary>
		public void StartServer()
		{
			Server = global::GameServer.StandInServer.Start(new Uri(Server.Url).Port, Server.State);
		}

		public void Dispose()
		{
			Server.Dispose();
			try
			{
				Directory.Delete(m_Base, true);
			}
			catch (IOException)
			{
			}
		}

		/// <summary>
		/// The project's Assets/Resources copied to the folder given, with the config pointing at the server's URL.
		/// </summary>
		public static void CopyResources(string to, string serverUrl)
		{
			CopyFolder(FindProjectResources(), to);
			WriteConfig(to, serverUrl);
		}

		/// <summary>
		/// Assets/Resources/Configuration/InitialConfig.txt under the folder given, pointing at the server's URL.
		/// </summary>
		public static void WriteConfig(string resources, string serverUrl)
		{
			Directory.CreateDirectory(Path.Combine(resources, "Configuration"));
			File.WriteAllText(Path.Combine(resources, "Configuration", "InitialConfig.txt"),
				"[Startup]\nuniqueId=test\nversion=1.0.0\nbuild=1\n[Server]\nUrl=" + serverUrl +
				"\nServerPurchaseKey=" + global::GameServer.ServerState.DEFAULT_PURCHASE_KEY + "\n[Adjust]\nEnvironment=Sandbox\n");
		}

		// The project's Assets/Resources, found upward from this source file (the build may be elsewhere).
		private static string FindProjectResources([CallerFilePath] string sourceFile = "")
		{
			for (DirectoryInfo d = new DirectoryInfo(Path.GetDirectoryName(sourceFile)); d != null; d = d.Parent)
			{
				string candidate = Path.Combine(d.FullName, "Assets", "Resources");
				if (Directory.Exists(candidate))
				{
					return candidate;
				}
			}
			throw new DirectoryNotFoundException("Assets/Resources");
		}

		private static void CopyFolder(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string file in Directory.GetFiles(from))
			{
				File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
			}
			foreach (string dir in Directory.GetDirectories(from))
			{
				CopyFolder(dir, Path.Combine(to, Path.GetFileName(dir)));
			}
		}
	}
}
