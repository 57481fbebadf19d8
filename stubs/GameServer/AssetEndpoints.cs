// Stand-in of the game's server: the asset server (CDN) the client's asset services download from — the client
// and slot manifests (clientManifest, slotsManifest of the game settings) and their bundles and loose files, built
// from the stand-in's folder www/:
//   www/client/<bundle>/…  and  www/slots/<bundle>/…   one bundle per folder: the Unity stand-in's AssetBundle
//                                                       archive (a zip laid out as Assets/Resources), served as
//                                                       "<bundle>~<md5 of the archive>";
//   www/slots/<file>                                    a loose file, served as "<file>~<md5>";
//   www/streaming/…                                     the slots' streaming assets, served as they are.
// A manifest is SyneMex.AssetBundles.BundlesManifest (version 3) whose Unity part is an archive holding
// AssetBundleManifest.json; its name carries its md5, so the client's cache (kept by file name) follows changes.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace GameServer
{
	public static class AssetEndpoints
	{
		public const string ROOT = "/assets";
		public const string CLIENT = ROOT + "/client";
		public const string SLOTS = ROOT + "/slots";
		public const string STREAMING = ROOT + "/streaming";

		public static void Map(WebApplication app, ServerState state)
		{
			app.MapGet(CLIENT + "/{file}", (HttpContext ctx, string file) => Serve(ctx, state.Assets.Get(AssetStore.CLIENT, file)));
			app.MapGet(SLOTS + "/{file}", (HttpContext ctx, string file) => Serve(ctx, state.Assets.Get(AssetStore.SLOTS, file)));
			app.MapGet(STREAMING + "/{**path}", (HttpContext ctx, string path) => Serve(ctx, state.Assets.GetStreaming(path)));
		}

		private static Task Serve(HttpContext ctx, byte[] data)
		{
			if (data == null)
			{
				ctx.Response.StatusCode = 404;
				return Task.CompletedTask;
			}
			ctx.Response.ContentType = "application/octet-stream";
			ctx.Response.ContentLength = data.Length;
			return ctx.Response.Body.WriteAsync(data, 0, data.Length);
		}
	}

	public sealed class AssetStore
	{
		public const string CLIENT = "client";
		public const string SLOTS = "slots";
		public const string STREAMING = "streaming";
		private const int MANIFEST_VERSION = 3;
		private static readonly DateTimeOffset ENTRY_TIME = new DateTimeOffset(2000, 1, 1, 0, 0, 0, TimeSpan.Zero);

		private readonly Dictionary<string, byte[]> m_Files = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
		private Built m_Built;

		public sealed class Built
		{
			public string ClientManifestName;
			public string SlotManifestName;
		}

		public AssetStore(string root)
		{
			Root = Path.GetFullPath(root);
		}

		public string Root { get; private set; }

		/// <summary>
		/// www beside the program (copied at build), else stubs/GameServer/www found from the current folder upward.
		/// </summary>
		public static string FindDefaultRoot()
		{
			string beside = Path.Combine(AppContext.BaseDirectory, "www");
			if (Directory.Exists(beside))
			{
				return beside;
			}
			for (DirectoryInfo d = new DirectoryInfo(Directory.GetCurrentDirectory()); d != null; d = d.Parent)
			{
				string candidate = Path.Combine(d.FullName, "stubs", "GameServer", "www");
				if (Directory.Exists(candidate))
				{
					return candidate;
				}
			}
			return beside;
		}

		/// <summary>
		/// Builds both manifests and their files from the folder as it is now.
		/// </summary>
		public Built Build()
		{
			lock (m_Files)
			{
				m_Files.Clear();
				m_Built = new Built
				{
					ClientManifestName = BuildKind(CLIENT, "clientManifest"),
					SlotManifestName = BuildKind(SLOTS, "slotsManifest")
				};
				return m_Built;
			}
		}

		public byte[] Get(string kind, string file)
		{
			lock (m_Files)
			{
				if (m_Built == null)
				{
					Build();
				}
				byte[] data;
				return m_Files.TryGetValue(kind + "/" + file, out data) ? data : null;
			}
		}

		public byte[] GetStreaming(string path)
		{
			string folder = Path.Combine(Root, STREAMING);
			string full = Path.GetFullPath(Path.Combine(folder, path ?? string.Empty));
			if (!full.StartsWith(folder + Path.DirectorySeparatorChar) || !File.Exists(full))
			{
				return null;
			}
			return File.ReadAllBytes(full);
		}

		private string BuildKind(string kind, string manifestPrefix)
		{
			string folder = Path.Combine(Root, kind);
			SortedDictionary<string, string> bundleHashes = new SortedDictionary<string, string>(StringComparer.Ordinal);
			SortedDictionary<string, string> looseFiles = new SortedDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			SortedDictionary<string, long> sizes = new SortedDictionary<string, long>(StringComparer.OrdinalIgnoreCase);
			SortedDictionary<string, List<string>> assetNames = new SortedDictionary<string, List<string>>(StringComparer.Ordinal);

			if (Directory.Exists(folder))
			{
				foreach (string dir in Sorted(Directory.GetDirectories(folder)))
				{
					string name = Path.GetFileName(dir).ToLowerInvariant();
					List<string> names = new List<string>();
					SortedDictionary<string, byte[]> entries = new SortedDictionary<string, byte[]>(StringComparer.Ordinal);
					foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
					{
						if (Path.GetFileName(file).StartsWith("."))
						{
							continue;
						}
						entries[Path.GetRelativePath(dir, file).Replace('\\', '/')] = File.ReadAllBytes(file);
						string bare = Path.GetFileName(file);
						int dot = bare.IndexOf('.');
						names.Add(dot > 0 ? bare.Substring(0, dot) : bare);
					}
					byte[] archive = Zip(entries);
					string hash = ServerState.Md5Bytes(archive);
					m_Files[kind + "/" + name + "~" + hash] = archive;
					bundleHashes[name] = hash;
					sizes[name] = archive.Length;
					assetNames[name] = names;
				}
				foreach (string file in Sorted(Directory.GetFiles(folder)))
				{
					string name = Path.GetFileName(file);
					if (name.StartsWith("."))
					{
						continue;
					}
					byte[] data = File.ReadAllBytes(file);
					string download = name + "~" + ServerState.Md5Bytes(data);
					m_Files[kind + "/" + download] = data;
					looseFiles[name] = download;
					sizes[name] = data.Length;
				}
			}

			JsonObject bundles = new JsonObject();
			foreach (KeyValuePair<string, string> b in bundleHashes)
			{
				bundles[b.Key] = new JsonObject { ["hash"] = b.Value, ["dependencies"] = new JsonArray() };
			}
			SortedDictionary<string, byte[]> unity = new SortedDictionary<string, byte[]>(StringComparer.Ordinal);
			unity["AssetBundleManifest.json"] = Encoding.UTF8.GetBytes(new JsonObject { ["bundles"] = bundles }.ToJsonString());
			byte[] unityManifest = Zip(unity);

			MemoryStream stream = new MemoryStream();
			using (BinaryWriter writer = new BinaryWriter(stream, Encoding.UTF8, true))
			{
				writer.Write(MANIFEST_VERSION);
				writer.Write(unityManifest.Length);
				writer.Write(unityManifest);
				writer.Write(looseFiles.Count);
				foreach (KeyValuePair<string, string> kv in looseFiles)
				{
					writer.Write(kv.Key);
					writer.Write(kv.Value);
				}
				writer.Write(sizes.Count);
				foreach (KeyValuePair<string, long> kv in sizes)
				{
					writer.Write(kv.Key);
					writer.Write(kv.Value);
				}
				writer.Write(assetNames.Count);
				foreach (KeyValuePair<string, List<string>> kv in assetNames)
				{
					writer.Write(kv.Key);
					writer.Write(kv.Value.Count);
					foreach (string n in kv.Value)
					{
						writer.Write(n);
					}
				}
			}
			byte[] manifest = stream.ToArray();
			string manifestName = manifestPrefix + "~" + ServerState.Md5Bytes(manifest);
			m_Files[kind + "/" + manifestName] = manifest;
			return manifestName;
		}

		private static string[] Sorted(string[] paths)
		{
			Array.Sort(paths, StringComparer.Ordinal);
			return paths;
		}

		/// <summary>
		/// A zip of the entries in name order with a fixed time, so the same content gives the same bytes (and md5).
		/// </summary>
		private static byte[] Zip(SortedDictionary<string, byte[]> entries)
		{
			MemoryStream stream = new MemoryStream();
			using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
			{
				foreach (KeyValuePair<string, byte[]> e in entries)
				{
					ZipArchiveEntry entry = zip.CreateEntry(e.Key, CompressionLevel.Optimal);
					entry.LastWriteTime = ENTRY_TIME;
					using (Stream s = entry.Open())
					{
						s.Write(e.Value, 0, e.Value.Length);
					}
				}
			}
			return stream.ToArray();
		}
	}
}
