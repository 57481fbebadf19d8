using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Reuses meshes between renderables. A released mesh (from a finalizer, off the main thread)
	/// only goes on a list; FreeReleasedMeshes then clears and pools it on the main thread.
	/// </summary>
	public static class MeshCache
	{
		private static readonly Stack<Mesh> s_FreeMeshes = new Stack<Mesh>();
		private static readonly List<Mesh> s_ReleasedMeshes = new List<Mesh>();
		private static readonly List<Mesh> s_AllMeshes = new List<Mesh>();

		public static Mesh AllocMesh()
		{
			lock (s_FreeMeshes)
			{
				if (s_FreeMeshes.Count > 0)
				{
					return s_FreeMeshes.Pop();
				}
				Mesh mesh = new Mesh();
				s_AllMeshes.Add(mesh);
				return mesh;
			}
		}

		/// <summary>
		/// Marks a mesh as unused; safe from any thread.
		/// </summary>
		public static void ReleaseMesh(Mesh mesh)
		{
			if (mesh == null)
			{
				return;
			}
			lock (s_ReleasedMeshes)
			{
				s_ReleasedMeshes.Add(mesh);
			}
		}

		/// <summary>
		/// Clears a mesh and puts it back in the pool now.
		/// </summary>
		public static void FreeMesh(Mesh mesh)
		{
			if (mesh == null)
			{
				return;
			}
			mesh.Clear();
			lock (s_FreeMeshes)
			{
				if (!s_FreeMeshes.Contains(mesh))
				{
					s_FreeMeshes.Push(mesh);
				}
			}
		}

		public static void FreeReleasedMeshes()
		{
			List<Mesh> released;
			lock (s_ReleasedMeshes)
			{
				released = new List<Mesh>(s_ReleasedMeshes);
				s_ReleasedMeshes.Clear();
			}
			foreach (Mesh mesh in released)
			{
				FreeMesh(mesh);
			}
		}

		/// <summary>
		/// Destroys every mesh the cache made and empties the pool.
		/// </summary>
		public static void FreeAllMeshes()
		{
			lock (s_ReleasedMeshes)
			{
				s_ReleasedMeshes.Clear();
			}
			lock (s_FreeMeshes)
			{
				s_FreeMeshes.Clear();
				foreach (Mesh mesh in s_AllMeshes)
				{
					Object.Destroy(mesh);
				}
				s_AllMeshes.Clear();
			}
		}
	}
}
