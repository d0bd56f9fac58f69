// Stand-in for a background transfer job: an upload copies its files to the folder that the
// remote name (a file: URL, see the service settings) points to, instead of a server.
using System;
using System.IO;

namespace SharpBits.Base
{
	public class BitsJob
	{
		private readonly object _lock = new object();
		private readonly BitsFiles _files = new BitsFiles();
		private JobState _state = JobState.Suspended;
		private ulong _bytesTransferred;
		private ulong _filesTransferred;

		internal BitsJob(string displayName, JobType jobType, string owner)
		{
			JobId = Guid.NewGuid();
			DisplayName = displayName;
			JobType = jobType;
			Owner = owner;
			JobTimes = new JobTimes(DateTime.Now);
		}

		internal Guid JobId { get; }
		public string DisplayName { get; }
		internal JobType JobType { get; }
		internal string Owner { get; }
		public string Description { get; set; } = string.Empty;
		public JobTimes JobTimes { get; }
		internal BitsCredentials Credentials { get; private set; }
		/// <summary>Null unless the job is in error.</summary>
		public BitsError Error { get; private set; }

		public JobState State
		{
			get { lock (_lock) return _state; }
		}

		public BitsFiles Files
		{
			get
			{
				BitsFiles copy = new BitsFiles();
				lock (_lock)
					copy.AddRange(_files);
				return copy;
			}
		}

		public JobProgress Progress
		{
			get
			{
				lock (_lock)
				{
					ulong total = 0;
					foreach (BitsFile file in _files)
					{
						if (File.Exists(file.LocalName))
							total += (ulong)new FileInfo(file.LocalName).Length;
					}
					if (_state == JobState.Transferred || _state == JobState.Acknowledged)
						total = Math.Max(total, _bytesTransferred);
					return new JobProgress(total, _bytesTransferred, (ulong)_files.Count, _filesTransferred);
				}
			}
		}

		public void AddCredentials(BitsCredentials credentials)
		{
			Credentials = credentials;
		}

		public void AddFile(string remoteName, string localName)
		{
			lock (_lock)
				_files.Add(new BitsFile(remoteName, localName));
		}

		/// <summary>Transfers the files (queued, then transferring) and ends Transferred or Error.</summary>
		public void Resume()
		{
			// Unlike BITS, which queues a resumed job and returns at once while the service
			// transfers in the background, this stub copies every file synchronously on the
			// calling thread before returning.
			BitsFile[] files;
			lock (_lock)
			{
				if (_state == JobState.Transferred || _state == JobState.Acknowledged || _state == JobState.Cancelled)
					return;
				_state = JobState.Transferring;
				Error = null;
				_bytesTransferred = 0;
				_filesTransferred = 0;
				files = _files.ToArray();
			}
			foreach (BitsFile file in files)
			{
				try
				{
					string target = TargetPath(file.RemoteName);
					Directory.CreateDirectory(Path.GetDirectoryName(target));
					File.Copy(file.LocalName, target, true);
					lock (_lock)
					{
						_bytesTransferred += (ulong)new FileInfo(target).Length;
						_filesTransferred++;
					}
				}
				catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is UriFormatException || ex is ArgumentException || ex is NotSupportedException)
				{
					// Where the BITS service may put a job in TransientError and retry, this stub
					// ends the job in Error on the first failed copy.
					lock (_lock)
					{
						_state = JobState.Error;
						Error = new BitsError(ErrorContext.RemoteFile, ex.HResult, ex.Message, file.RemoteName);
					}
					return;
				}
			}
			lock (_lock)
				_state = JobState.Transferred;
		}

		public void Suspend()
		{
			lock (_lock)
			{
				if (_state != JobState.Transferred && _state != JobState.Acknowledged && _state != JobState.Cancelled)
					_state = JobState.Suspended;
			}
		}

		/// <summary>Removes the copies of an unfinished upload and drops the job.</summary>
		public void Cancel()
		{
			lock (_lock)
			{
				if (_state != JobState.Transferred)
				{
					foreach (BitsFile file in _files)
					{
						try
						{
							File.Delete(TargetPath(file.RemoteName));
						}
						catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is UriFormatException || ex is ArgumentException)
						{
						}
					}
				}
				_state = JobState.Cancelled;
			}
		}

		/// <summary>Acknowledges a transferred job; it leaves the queue.</summary>
		public void Complete()
		{
			lock (_lock)
			{
				if (_state == JobState.Transferred)
					_state = JobState.Acknowledged;
			}
		}

		private static string TargetPath(string remoteName)
		{
			Uri uri = new Uri(remoteName);
			if (!uri.IsFile)
				throw new NotSupportedException("Only file: destinations are served here: " + remoteName);
			return uri.LocalPath;
		}
	}
}
