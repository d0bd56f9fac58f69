/*
 * Checks that a file-set header written to a temporary file is read back by a fresh manager, whose
 * patient GUID joins the written installation ID and patient number.
 */
using System.IO;
using Xunit;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class FittingLoggingHeaderTests
	{
		[Fact]
		public void HeaderWrittenToFileIsReadBackByAnotherManager()
		{
			string file = Path.GetTempFileName();
			try
			{
				FileSetHeaderManager writer = new FileSetHeaderManager();
				writer.FileSetHeader.AppInstallationID = "A1";
				writer.FileSetHeader.PatientNumber = "42";
				writer.Write(file);

				// A separate instance is used so the GUID can only come from the file, not from
				// state held by the writer.
				FileSetHeaderManager reader = new FileSetHeaderManager();
				reader.Read(file);

				Assert.Equal("A1_42", reader.FileSetHeader.PatientGUID);
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
