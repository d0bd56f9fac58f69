using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using DevExpress.XtraEditors;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppFramework.Utils.AppEnvironment;
using ZalleRo.AppFramework;
using ZalleRo.AppServices.ServiceAccess;
using ZalleRo.AppServices.ServiceAccess.FLogServices.UploadRegistrationService;
using ZalleRo.AppServices.ServiceAccess.ChinookServices.DiscoveryService;
using ZalleRo.AppFramework.Utils.CommonTools;
using DevExpress.XtraTreeList.Nodes;
using System.ServiceProcess;
using System.Xml.Xsl;


namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging {
	internal class FLogFileTools {
		/// <summary>
		/// The paths below stay null until PrepareFolders runs. GetLogDir and the size helpers
		/// depend on that call having happened.
		/// </summary>
		private static bool _PrepareFolders = false;
		private static string _LogDirRoot;
		private static string _LogDirTmp;
		private static string _LogDirLogged;
		private static string _LogDirUploading;
		private static string _LogDirUploadCancelled;

		public static void PrepareFolders() {
			// The flag is set before any folder is created, so a failed CreateDirectory is not
			// retried on a later call.
			if(!_PrepareFolders) {
				_PrepareFolders = true;

				_LogDirRoot = Path.Combine(ApplicationEnvironment.Instance.LogDirectory, "FLog");
				_LogDirTmp = Path.Combine(_LogDirRoot, "Temp");
				_LogDirLogged = Path.Combine(_LogDirRoot, "Logged");
				_LogDirUploading = Path.Combine(_LogDirRoot, "Uploading");
				_LogDirUploadCancelled = Path.Combine(_LogDirRoot, "UploadCancelled");

				if(!Directory.Exists(_LogDirTmp)) {
					Directory.CreateDirectory(_LogDirTmp);
				}

				if(!Directory.Exists(_LogDirLogged)) {
					Directory.CreateDirectory(_LogDirLogged);
				}

				if(!Directory.Exists(_LogDirUploading)) {
					Directory.CreateDirectory(_LogDirUploading);
				}

				if(!Directory.Exists(_LogDirUploadCancelled)) {
					Directory.CreateDirectory(_LogDirUploadCancelled);
				}
			}
		}

		public static string GetLogDir(FLogStatus status) {
			switch(status) {
				case FLogStatus.Logging:
					return _LogDirTmp;
				case FLogStatus.Logged:
					return _LogDirLogged;
				case FLogStatus.Uploading:
					return _LogDirUploading;
				case FLogStatus.UploadCancelled:
					return _LogDirUploadCancelled;
				default:
					break;
			}

			// An unmapped status falls back to the FLog root folder.
			return _LogDirRoot;
		}

		public static bool HasFilesForUpload() {
			// A null path means PrepareFolders has not run yet. In that case this returns false
			// instead of throwing.
			if(_LogDirLogged == null) {
				return false;
			}

			return (GetLoggedHeaderFiles().Length > 0);
		}

		public static string[] GetLoggedHeaderFiles() {
			return Directory.GetFiles(_LogDirLogged, "*_Header.xml");
		}

		/// <summary>
		/// Triggers an asynchronous operation which deletes the oldest FLog file sets in the 
		/// folder "Logged", which are exceeding that maximum log folder size set in the 
		/// registry.
		/// </summary>
		public static void LimitFolderSize() {
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(LimitFolderSize));
		}

		/// <summary>
		/// This method is done asynchronously in a thread pool thread.
		/// It deletes file sets, running into an empty space when folder exceeds that
		/// maximum folder size which was configured in the registry.
		/// </summary>
		/// <param name="o">Obsolete argument, specified by implemented delegate.</param>
		private static void LimitFolderSize(object o) {
			// The MB value is converted to bytes in long arithmetic. For example, 50 gives
			// 52428800.
			long maxSize = GuiConfig.FittingLoggingMaxLogSizeMB * 1024L * 1024L;

			while(GetLoggedFilesSize() > maxSize) {
				// Each failed deletion ends the loop. Without this, an undeletable set would keep
				// the size above the limit and loop forever.
				if(!DeleteOldestLoggedFileSet()) // stop if delete failed
				{
					break;
				}
			}
		}

		public static long GetLoggedFilesSize() {
			long size = 0;

			DirectoryInfo di = new DirectoryInfo(GetLogDir(FLogStatus.Logged));

			// Enumerate all files in folder "Logged"
			FileInfo[] fi = di.GetFiles();
			// Sums every file in Logged, not just file sets, and does not look into subfolders.
			foreach(FileInfo f in fi) {
				size += f.Length;
			}

			return size;
		}

		private static bool DeleteOldestLoggedFileSet() {
			try {
				// With no headers this is null. The resulting exception turns into false, which
				// stops the trimming loop.
				FileInfo oldestHeaderFile = GetOldestLoggedHeadersFileInfo();

				DeleteFileSet(oldestHeaderFile.FullName);
			} catch {
				return false;
			}

			return true;
		}

		private static FileInfo GetOldestLoggedHeadersFileInfo() {
			// Assemble the searching string.
			string searchFilter = "*_Header.xml";

			// Sort the found files by creation time and return the oldest one.
			DirectoryInfo di = new DirectoryInfo(GetLogDir(FLogStatus.Logged));
			List<FileInfo> allHeaders = new List<FileInfo>(di.GetFiles(searchFilter));

			if(allHeaders.Count == 0) {
				return null;
			}

			// Sorts in ascending order of creation time, so index 0 is the oldest header.
			allHeaders.Sort(
				delegate(FileInfo file1, FileInfo file2) {
					if(file1.CreationTime > file2.CreationTime) {
						return 1;
					} else if(file1.CreationTime == file2.CreationTime) {
						return 0;
					} else {
						return -1;
					}
				}
			);

			return allHeaders[0];
		}

		/// <summary>
		/// Deletion stops at the first file that throws, which can leave a partial set behind.
		/// </summary>
		public static void DeleteFileSet(string headerFileName) {
			string[] all = GetFileSetFilenames(headerFileName);
			
			foreach(string filename in all) {
				File.Delete(filename);
			}
		}

		public static string[] GetFileSetFilenames(string headerFileName) {
			string headerFileNameOnly = Path.GetFileNameWithoutExtension(headerFileName);
			string directory = Path.GetDirectoryName(headerFileName);

			// For example, "abc_Header.xml" becomes the pattern "abc*". That matches the header
			// and every file with the same prefix, including files of another set whose name
			// begins with "abc".
			headerFileNameOnly = headerFileNameOnly.Replace("_Header", "*");

			return Directory.GetFiles(directory, headerFileNameOnly);
		}

	}
}
