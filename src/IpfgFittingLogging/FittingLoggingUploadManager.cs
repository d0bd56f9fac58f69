/*
 * Moves FLog file sets out of the log folders in one of three ways: deleting them, zipping them
 * for export, or zipping them and queueing a BITS upload after registering each set's header with
 * a web service. TransferData expands each header path to its whole file set through
 * FLogFileTools.GetFileSetFilenames, rewrites each header with a sender ID, compresses the files
 * into one archive and deletes the originals. A protocol line goes to Trace for each Delete,
 * Export and Send. For Send, the BITS checks run before any header is rewritten, so a failing
 * check throws with no file changed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppFramework.Utils.CommonTools;
using ZalleRo.AppServices.ServiceAccess;
using ZalleRo.AppServices.ServiceAccess.FLogServices.UploadRegistrationService;
using ZalleRo.AppServices.ServiceAccess.ChinookServices.DiscoveryService;
using System.ServiceProcess;

namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging {
	internal class FittingLoggingUploadManager {
		public static void TransferData(TransferOperation op, string[] headerNames, string zipFileName) {
			List<string> destFiles = new List<string>();
			foreach(string header in headerNames) {
				// A header such as "ab_Header.xml" becomes the pattern "ab*" in its own folder, so
				// the header itself is part of the collected set.
				destFiles.AddRange(FLogFileTools.GetFileSetFilenames(header));
			}

			// Files are removed without zipping, and a failing File.Delete throws out of the loop,
			// unlike the guarded deletes further down.
			if(op == TransferOperation.Delete) {
				foreach(string filename in destFiles) {
					File.Delete(filename);
				}

				ProtocolUserAction(GuiConfig.DataTransferIdentityCode, op.ToString(), "", headerNames);
			} else {
				DiscoveryEntityType serviceInfo = null;
				UploadRegistrationService regService = null;

				if(op == TransferOperation.Send) {
					if(ProductInfo.WindowsMainVersion == WindowsMainVersion.Vista) {
						// On Vista a BITS version below 1.5 stops the transfer with a localized
						// ChinookBaseException.
						if(CommonTools.DllVersion.GetBITSVersion() < 1.5d) {
							string msg = GuiStrings.GetString("BITS.IncorrectVersion") + "\n" + GuiStrings.GetString("BITS.IncorrectVersionHint");
							throw new ChinookBaseException(msg);
						}
					}

					//	Check if 'BITS' service is running
					ServiceController bitsStatusService = new ServiceController("BITS");
					if(bitsStatusService.Status != ServiceControllerStatus.Running) {
						string msg = GuiStrings.GetString("BITS.ServiceNotRunning") + "\n" + GuiStrings.GetString("BITS.ServiceNotRunningHint");
						throw new ChinookBaseException(msg);
					}

					// Make sure that BITS was initialized
					BitsToolsFLog.GetJobsWithServiceCheck();

					WebServiceLayerHelper wsHelper = WebUtils.GetWebServiceLayerHelper();
					// serviceInfo and regService are only assigned for Send, and the later uses of
					// serviceInfo.Url are also limited to Send.
					serviceInfo = wsHelper.GetServiceInfo("FileUploadBITS", "1.0");
					regService = wsHelper.UploadRegistrationReference("1.0");
				}

				FileSetHeaderManager headerManager = new FileSetHeaderManager();

				// Each header is rewritten before zipping, so the archive holds the updated
				// SenderID and the emptied Temp. A failure on one header is traced and the loop
				// goes on with the next.
				foreach(string headerName in headerNames) {
					try {
						headerManager.Read(headerName);
						FileSetHeader head = headerManager.FileSetHeader;
						head.SenderID = GetSenderID();
						head.Temp = "";

						headerManager.Write(headerName);

						if(op == TransferOperation.Send && regService != null) {
							RegisterHeader(head, regService);
						}

					} catch(Exception e) {
						Trace.Write(e.Message, "Error");
					}
				}

				// Send compresses at level 3 instead of the default of 5.
				int compressionLevel = 5;
				if(op == TransferOperation.Send) {
					compressionLevel = 3;
				}

				Compression.Zip(destFiles.ToArray(), zipFileName, ".zip", false, compressionLevel);

				if(op == TransferOperation.Export) {
					ProtocolUserAction(GuiConfig.DataTransferIdentityCode, op.ToString(), "", headerNames);
				}

				// Originals are deleted only after the archive is written; a file that cannot be
				// deleted is logged and skipped.
				foreach(string filename in destFiles) {
					try {
						File.Delete(filename);           
					} catch(Exception e) {
						ExceptionMsgBuilder.LogExceptionMessage("Could not delete " + filename, e);
					}
				}

				if(op == TransferOperation.Send) {

					// The job is created from the finished zip, and all BITS jobs are resumed only
					// after the protocol line is written.
					BitsToolsFLog.CreateJob(serviceInfo.Url, serviceInfo.Username, serviceInfo.Password, zipFileName);

					ProtocolUserAction(GuiConfig.DataTransferIdentityCode, op.ToString(), serviceInfo.Url, headerNames);

					BitsToolsFLog.ResumeAllJobs();
				}
			}
		}

		/// <summary>
		/// Registers the set's file name to get an upload key, sends the header fields as
		/// name/value parameters under that key, then marks the upload SUCCESS. Errors are traced
		/// and not rethrown, so one failed registration does not stop the transfer.
		/// </summary>
		private static void RegisterHeader(FileSetHeader head, UploadRegistrationService uploadRegService) {
			try {
				// Register UploadRegistration
				int uploadKey = uploadRegService.RegisterUpload(head.SetFileName);
				
				// FileSetHeader as UploadParameters
				List<UploadParameterEntityType> upkEntities = new List<UploadParameterEntityType>();
				upkEntities.Add(new UploadParameterEntityType("AppContainerType", head.AppContainerType));
				upkEntities.Add(new UploadParameterEntityType("AppName", head.AppName));
				upkEntities.Add(new UploadParameterEntityType("AppVersion", head.AppVersion));
				upkEntities.Add(new UploadParameterEntityType("Country", head.Country));
				upkEntities.Add(new UploadParameterEntityType("IpfgLanguage", head.IpfgLanguage));
				upkEntities.Add(new UploadParameterEntityType("OperatingSystem", head.OperatingSystem));
				upkEntities.Add(new UploadParameterEntityType("PatientNumber", head.PatientNumber));
				upkEntities.Add(new UploadParameterEntityType("PersonalDataKey", head.PersonalDataKey));
				upkEntities.Add(new UploadParameterEntityType("SenderID", head.SenderID));
				upkEntities.Add(new UploadParameterEntityType("SessionID", head.SessionID));
				upkEntities.Add(new UploadParameterEntityType("UniqueSystemID", head.UniqueSystemID));
				upkEntities.Add(new UploadParameterEntityType("AppInstallationID", head.AppInstallationID));
				upkEntities.Add(new UploadParameterEntityType("WorkflowStatus", head.WorkflowStatus));
				upkEntities.Add(new UploadParameterEntityType("ActiveAssessmentSet", head.ActiveAssessmentSet));
				// The time is sent as the long date and long time strings joined by a space, both
				// in the current culture's format.
				upkEntities.Add(new UploadParameterEntityType("StartDateTimeOfLog", head.StartDateTimeOfLog.ToLongDateString() + " " + head.StartDateTimeOfLog.ToLongTimeString()));
				upkEntities.Add(new UploadParameterEntityType("EndDateTimeOfLog", head.EndDateTimeOfLog.ToLongDateString() + " " + head.EndDateTimeOfLog.ToLongTimeString()));
				upkEntities.Add(new UploadParameterEntityType("HiLeft", head.HiLeft));
				upkEntities.Add(new UploadParameterEntityType("HiRight", head.HiRight));

				uploadRegService.RegisterUploadParameters(uploadKey, upkEntities.ToArray());

				uploadRegService.UpdateUploadStatus(uploadKey, "SUCCESS");
				
			} catch(Exception e) {
				Trace.Write(e.Message, "Error");
			}
		}

		/// <summary>
		/// Builds a line such as "Sender=X Action=Send URL=u Files=a b ", with a trailing space
		/// after the last file. The Files part is left out when the array is null or empty.
		/// </summary>
		public static void ProtocolUserAction(string senderId, string transferAction, string url, string[] transferredHeaderInfo) {
			string msg;

			msg = "Sender=" + senderId;
			msg += " Action=" + transferAction;
			msg += " URL=" + url;

			if(transferredHeaderInfo != null && transferredHeaderInfo.Length > 0) {
				msg += " Files=";
				foreach(string hfile in transferredHeaderInfo) {
					msg += hfile + " ";
				}
			}
			
			Trace.WriteLine(msg, "FLogTransferProtocol");
		}

		public static string GetSenderID() {
			string id = GuiConfig.DataTransferIdentityCode;
			// Only an empty code triggers the fallback, giving for example "CC_City_Company" from
			// the country, office city and company settings.
			if(id == "") {
				string country = ChinookConfig.GetValue(ChinookConfigurationConst.ChinookCountry, "");
				string city = GuiConfig.OfficeCity;
				string company = GuiConfig.CompanyName;
				id = country + "_" + city + "_" + company;
			}

			return id;
		}
	}
}
