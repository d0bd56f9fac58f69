// Stand-in for the framework's archive helper: zip archives (System.IO.Compression); a password
// protects the whole archive with AES (the same pass phrase opens it).
using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;

namespace ZalleRo.AppFramework.Utils.CommonTools
{
	public static class Compression
	{
		private static readonly byte[] _salt = Encoding.UTF8.GetBytes("ZalleRo.Compression");

		/// <summary>Zips the files into zipFile (the extension is added when missing); level 0..9; includePaths keeps the full paths as entry names.</summary>
		public static void Zip(string[] files, string zipFile, string extension, bool includePaths, int level)
		{
			Zip(files, zipFile, extension, includePaths, level, null);
		}

		public static void Zip(string[] files, string zipFile, string extension, bool includePaths, Compression7ZipCommands.ArchiveFormat format)
		{
			if (format != Compression7ZipCommands.ArchiveFormat.Zip)
				throw new NotSupportedException("Only zip archives are written here");
			Zip(files, zipFile, extension, includePaths, 5, null);
		}

		public static void Zip(string[] files, string zipFile, string extension, bool includePaths, int level, string password)
		{
			if (!string.IsNullOrEmpty(extension) && !zipFile.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
				zipFile += extension;
			CompressionLevel compressionLevel = level <= 0 ? CompressionLevel.NoCompression : (level <= 5 ? CompressionLevel.Fastest : CompressionLevel.Optimal);
			byte[] archive;
			using (MemoryStream ms = new MemoryStream())
			{
				using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
				{
					foreach (string file in files)
					{
						string entryName = includePaths ? file.Replace(':', '_').TrimStart('\\', '/') : Path.GetFileName(file);
						zip.CreateEntryFromFile(file, entryName, compressionLevel);
					}
				}
				archive = ms.ToArray();
			}
			if (!string.IsNullOrEmpty(password))
				archive = Crypt(archive, password, true);
			File.WriteAllBytes(zipFile, archive);
		}

		/// <summary>Extracts the archive into the folder, replacing files of the same name.</summary>
		public static void UnZip(string zipFile, string targetDirectory)
		{
			Directory.CreateDirectory(targetDirectory);
			using (ZipArchive zip = ZipFile.OpenRead(zipFile))
			{
				foreach (ZipArchiveEntry entry in zip.Entries)
				{
					string target = Path.GetFullPath(Path.Combine(targetDirectory, entry.FullName));
					if (!target.StartsWith(Path.GetFullPath(targetDirectory), StringComparison.OrdinalIgnoreCase))
						throw new IOException("Entry outside the target folder: " + entry.FullName);
					if (entry.Name.Length == 0)
					{
						Directory.CreateDirectory(target);
						continue;
					}
					Directory.CreateDirectory(Path.GetDirectoryName(target));
					entry.ExtractToFile(target, true);
				}
			}
		}

		/// <summary>Decompresses gzip data from input into output.</summary>
		public static void Decompress(Stream input, Stream output)
		{
			using (GZipStream gzip = new GZipStream(input, CompressionMode.Decompress, true))
				gzip.CopyTo(output);
		}

		private static byte[] Crypt(byte[] data, string password, bool encrypt)
		{
			using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(password, _salt, 1000))
			using (Aes aes = Aes.Create())
			{
				aes.Key = derive.GetBytes(32);
				aes.IV = derive.GetBytes(16);
				using (ICryptoTransform transform = encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor())
					return transform.TransformFinalBlock(data, 0, data.Length);
			}
		}
	}
}
