// Stand-in for Gorgon's packed file systems (see Gorgon.cs). The packed file is a zip archive; a
// path such as \images\gui\cursor.png is its entry images/gui/cursor.png.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace GorgonLibrary.FileSystems
{
	public class FileSystemProvider
	{
		/// <summary>Registers the provider that the plug-in at this path holds.</summary>
		public static void Load(string path)
		{
			FileSystemProviderCache.Providers["Gorgon.BZip2FileSystem"] = new FileSystemProvider();
		}
	}

	public static class FileSystemProviderCache
	{
		public static readonly Dictionary<string, FileSystemProvider> Providers = new Dictionary<string, FileSystemProvider>();
	}

	public class FileSystem
	{
		ZipArchive archive;

		public static FileSystem Create(string name, FileSystemProvider provider)
		{
			return new FileSystem();
		}

		public void AssignRoot(string path)
		{
			archive = new ZipArchive(File.OpenRead(path), ZipArchiveMode.Read);
		}

		/// <summary>Reads one file; the game loads from worker threads, so reads take turns.</summary>
		internal byte[] ReadFile(string path)
		{
			string entryName = path.Replace('\\', '/').TrimStart('/');
			lock (this)
			{
				ZipArchiveEntry entry = archive.GetEntry(entryName);
				if (entry == null)
					throw new FileNotFoundException("The packed file system has no " + path + ".", path);
				using (Stream stream = entry.Open())
				using (MemoryStream copy = new MemoryStream())
				{
					stream.CopyTo(copy);
					return copy.ToArray();
				}
			}
		}
	}
}
