/*
 * Extracts data files from zip archives (bundled archives or downloaded ones) into the app's data,
 * logos or temp folders, and copies or moves update files from external storage into the data
 * folder. It also maps device language and country codes to locale, region and country values,
 * applies the UI culture, builds the activation object and checks the license. The async
 * extraction and copy methods share one pattern: a state counter starts at 1, each state sets an
 * int error code, and the do-while stops at the first error or once the counter passes NUM_STATES.
 * The error is then logged through LogErrorCode and returned. The methods rely on static state
 * kept elsewhere in the partial class: `_activation`, `_qualaraLogger` and the DataPath, LogosPath
 * and TempPath folders. ValidateLicense creates `_activation` if it is null, but
 * ExtractFromDataFile expects it to be set already.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Fennozo.Globals;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Fennozo.Subscription;
using QUALARA.Fennozo.Subscription.Enums;
using Xamarin.Forms;
using com.fennozo.Gateway;
using com.fennozo.DrasaZo.Models;

namespace QUALARA.Mobile.App.Models
{
    //Functions to manipulate XPlatform Files
    public static partial class QUALARAFunctions
	{
		#region DataExtraction

		/// <summary>
		/// Extracts a data file from the .zip/.obb into the specified folder.
		/// Defaults to the data folder
		/// </summary>
		/// <param name="fileToExtract">File to extract.</param>
		/// <param name="destLocation">Destination location.</param>
		/// <param name="sourceCompressExtension">Source compress extension(.zip-Release/.extzip-Developer).</param>
		public static async Task<int> ExtractFromDataFile(string fileToExtract, QUALARAStorageLocation destLocation = QUALARAStorageLocation.QUALARA_STORAGEFOLDER_DATA, string sourceCompressExtension=".zip")
		{
			// Stays null until state 3 picks the destination folder; it is only used inside that
			// state.
			string outputFile = null;

			// Full path of the archive to open, chosen in state 2 from the app mode and read in
			// state 3.
			var compressedFolderPath = string.Empty;

			// Archive file name in full mode, built from fileToExtract by swapping its extension;
			// it stays empty for any other extension.
			var dataReleaseFile = string.Empty;
			var state = 1;
			var error = (int)QUALARAError.QUALARA_ERROR_NONE;
			// The loop visits states 1 through NUM_STATES, and a state with no case does nothing.
			// For example, a count of 3 gives NUM_STATES 4, so states 1, 2, 3 and 4 run unless an
			// error stops them earlier.
			const int NUM_STATES = (int)MethodStateCount.ExtractFromDataFile + 1; // +1 - counts from 1
			do
			{
				switch(state)
				{
					case 1:
						// Subscription info must be loaded before state 2 reads AppMode, and a
						// failed load ends the loop here with that load's error code.
						error = await _activation.LoadSubscriptionInfo();
						break;
					
					case 2:
						// A successful load can still leave SubscriptionInfo null, so this case
						// gets its own error code.
						if(_activation.SubscriptionInfo == null)
						{
							error = (int)QUALARAError.QUALARA_ERROR_NO_SUBSCRIPTION_INFO;
						}
						else
						{
							switch(_activation.SubscriptionInfo.AppMode)
							{
								case AppMode.APPMODE_QUALARA_DEMO:
									// In demo mode every file comes from the same demo archive;
									// fileToExtract is still the entry name looked up inside it in
									// state 3.
									compressedFolderPath = Path.Combine(DataPath, "demo.obb");
									break;
								case AppMode.APPMODE_QUALARA_FULL:
									// In full mode each file has its own archive, named after the
									// file. For example, "cars.sqlite" with ".zip" becomes
									// "cars.zip". Any other extension leaves dataReleaseFile
									// empty, so the path becomes DataPath itself; File.Exists is
									// false for a directory, so state 3 reports
									// APP_FILE_NOT_FOUND.
									if(fileToExtract.EndsWith(".sqlite", StringComparison.CurrentCultureIgnoreCase))
									{
										dataReleaseFile = fileToExtract.Replace(".sqlite", sourceCompressExtension);
									}
									else if(fileToExtract.EndsWith(".mpf", StringComparison.CurrentCultureIgnoreCase))
									{
										dataReleaseFile = fileToExtract.Replace(".mpf", sourceCompressExtension);
									}
									compressedFolderPath = Path.Combine(DataPath, dataReleaseFile);
									break;
								default:
									// Any other app mode stops the loop before the file system is
									// touched.
									error = (int)QUALARAError.QUALARA_ERROR_INVALID_APP_MODE;
									break;
							}
						}
						break;
					
					case 3:
						// File.Exists also returns false for a null or empty path, so both cases
						// end up with the not-found code.
						if(!File.Exists(compressedFolderPath))
						{
							error = (int)QUALARAError.QUALARA_ERROR_APP_FILE_NOT_FOUND;
						}
						else
						{							
							try
							{
								// The using block disposes the archive after extraction, even when
								// an exception is thrown inside it.
								using(ZipArchive archive = ZipFile.OpenRead(compressedFolderPath))
								{
									_qualaraLogger.Info("Getting entry {0} from {1}", fileToExtract, compressedFolderPath);
									// GetEntry returns null when the name is missing. The next
									// entry.Name access then throws NullReferenceException, which
									// only the general Exception handler catches
									// (EXTRACT_GENERAL_UNEXPECTED).
									var entry = archive.GetEntry(fileToExtract);
									// Only the entry's file name is kept, so any folders inside
									// the archive are flattened. Unknown locations fall back to
									// DataPath, as in GetOutputPathFromDestLocation.
									switch (destLocation) {
										case QUALARAStorageLocation.QUALARA_STORAGEFOLDER_DATA:
											outputFile = Path.Combine (DataPath, entry.Name);
											break;
										case QUALARAStorageLocation.QUALARA_STORAGEFOLDER_LOGOS:
											outputFile = Path.Combine (LogosPath, entry.Name);
											break;
										case QUALARAStorageLocation.QUALARA_STORAGEFOLDER_TEMP:
											outputFile = Path.Combine (TempPath, entry.Name);
											break;
										default:
											outputFile = Path.Combine (DataPath, entry.Name);
											break;
									}
									
									// Passing true overwrites an existing file of the same name in
									// the destination folder.
									entry.ExtractToFile(outputFile, true);
								}
							}
							catch (ArgumentException ae) {
								// Catch order matters here. PathTooLong, DirectoryNotFound and
								// FileNotFound all derive from IOException, and the compiler
								// rejects a handler for a derived type placed after its base, so
								// they must come first. Each exception type maps to its own error
								// code.
								LogException (ae);
								error = (int)QUALARAError.QUALARA_ERROR_EXTRACT_ARGUMENT_EXCEPTION;
							}
							catch (PathTooLongException tle) {
								LogException (tle);
								error = (int)QUALARAError.QUALARA_ERROR_EXTRACT_PATH_TOO_LONG;
							}
							catch (DirectoryNotFoundException dne) {
								LogException (dne);
								error = (int)QUALARAError.QUALARA_ERROR_EXTRACT_DIRECTORY_NOT_FOUND;
							}
							catch (FileNotFoundException fofe) {
								LogException (fofe);
								error = (int)QUALARAError.QUALARA_ERROR_EXTRACT_FILE_NOT_FOUND;
							}
							catch (IOException ioe) {
								LogException (ioe);
								error = (int)QUALARAError.QUALARA_ERROR_EXTRACT_IO_EXCEPTION;
							}
							catch (UnauthorizedAccessException uae) {
								LogException (uae);
								error = (int)QUALARAError.QUALARA_ERROR_EXTRACT_UNAUTHORIZED_ACCESS_EXCEPTION;
							}
							catch(Exception e) {
								LogException (e);
								error = (int)QUALARAError.QUALARA_ERROR_EXTRACT_GENERAL_UNEXPECTED;
							}
						}
						break;
				}
				
			} while(++state <= NUM_STATES && error == (int)QUALARAError.QUALARA_ERROR_NONE);

			// Only failures are logged; callers compare the returned code with QUALARA_ERROR_NONE.
			if(error != (int)QUALARAError.QUALARA_ERROR_NONE)
			{
				LogErrorCode("ExtractFromDataFile", error);
			}
			
			return error;
		}

		/// <summary>
		/// Moves or copies each UpdateFile from its source path (FileName) into DataPath under its
		/// Name. It consumes processList as it goes, so the caller's list holds only unprocessed
		/// items afterwards. progress must not be null because it is reported at once, and it
		/// receives fractions from 0 to 1. On the first failure the files already handled stay in
		/// place, and the rest stay in the list.
		/// </summary>
		internal static async Task<int> GetFilesFromExtStorage(List<UpdateFile> processList, bool removeSource, IProgress<double> progress)
		{
			_qualaraLogger.Info("GetFilesFromExtStorage called");
			progress.Report(0);
			var state = 1;
			var error = (int)QUALARAError.QUALARA_ERROR_NONE;
			// Same state pattern as ExtractFromDataFile; only state 1 has work, and any further
			// states fall through without effect.
			const int NUM_STATES = (int)MethodStateCount.GetFilesFromExtStorage + 1; // +1 - counts from 1
			do
			{
				switch (state)
				{
					case 1:
						// The file I/O runs on a thread-pool thread, and its int result becomes
						// the method's error code.
						error = await Task.Run(() =>
							{
								var err = (int)QUALARAError.QUALARA_ERROR_NONE;
								// The total is captured before any removal so that progress is
								// measured against the original size. With 4 files, the first
								// removal leaves Count 3 and reports (4-3)/4 = 0.25. An empty list
								// skips the loop, so nothing is divided by zero.
								var totalCount = processList.Count;								
								
								try
								{
									while (processList.Count > 0 && err == (int)QUALARAError.QUALARA_ERROR_NONE)
									{
										// The loop always takes the head item and advances only by
										// removing it, so a failed Remove must stop the loop or it
										// would spin on the same item.
										var downloadFile = processList.First();
										var newFileName = Path.Combine(DataPath, downloadFile.Name); //to save in data folder
										// File.Move cannot replace an existing target, so an
										// existing target is overwritten by copying. The source is
										// then deleted when removeSource is set, which gives the
										// same result as a move.
										if (File.Exists (newFileName))
										{
											//Overwrite locally
											File.Copy (downloadFile.FileName, newFileName, true);

											if (removeSource)
											{
												File.Delete (downloadFile.FileName); //remove source file						
											}
										}
										else
										{
											if (removeSource)
											{
												// The target does not exist here, so Move works, and
												// it removes the source in the same step.
												File.Move(downloadFile.FileName, newFileName);
											}
											else
											{
												// Copy without the overwrite flag is enough because
												// the target was just found missing.
												File.Copy(downloadFile.FileName, newFileName);
											}
										}

                                        // Remove matches with the item's Equals; it returns false
                                        // only when the item is no longer in the list.
                                        if (!processList.Remove(downloadFile))
                                        {
                                            err = (int)QUALARAError.QUALARA_ERROR_COPY_DATA_TO_APPDIR;
                                        }
                                        else
                                        {
                                            progress.Report((totalCount - processList.Count) / (double)totalCount);
                                        }
                                    }
								}
								catch (PathTooLongException pte)
								{
									// Every handler yields the same MOVE_EXTSTORAGE_TO_DATA code;
									// they differ only in the exception object passed to the
									// logger.
									_qualaraLogger.Error ("Failed to move extStorage file");
									err = (int)QUALARAError.QUALARA_ERROR_MOVE_EXTSTORAGE_TO_DATA;
									_qualaraLogger.Error (pte, pte.Message);
								}
								catch (FileNotFoundException fofe)
								{
									_qualaraLogger.Error ("Failed to move extStorage file");
									err = (int)QUALARAError.QUALARA_ERROR_MOVE_EXTSTORAGE_TO_DATA;
									_qualaraLogger.Error (fofe, fofe.Message);
								}
								catch (DirectoryNotFoundException dne)
								{
									_qualaraLogger.Error ("Failed to move extStorage file");
									err = (int)QUALARAError.QUALARA_ERROR_MOVE_EXTSTORAGE_TO_DATA;
									_qualaraLogger.Error (dne, dne.Message);
								}
								catch (IOException ioe)
								{
									_qualaraLogger.Error ("Failed to move extStorage file");
									err = (int)QUALARAError.QUALARA_ERROR_MOVE_EXTSTORAGE_TO_DATA;
									_qualaraLogger.Error (ioe, ioe.Message);
								}
								catch (ArgumentNullException ane)
								{
									_qualaraLogger.Error ("Failed to move extStorage file");
									err = (int)QUALARAError.QUALARA_ERROR_MOVE_EXTSTORAGE_TO_DATA;
									_qualaraLogger.Error (ane, ane.Message);
								}
								catch (ArgumentException ae)
								{
									_qualaraLogger.Error ("Failed to move extStorage file");
									err = (int)QUALARAError.QUALARA_ERROR_MOVE_EXTSTORAGE_TO_DATA;
									_qualaraLogger.Error (ae, ae.Message);
								}
								catch (UnauthorizedAccessException uae)
								{
									_qualaraLogger.Error ("Failed to move extStorage file");
									err = (int)QUALARAError.QUALARA_ERROR_MOVE_EXTSTORAGE_TO_DATA;
									_qualaraLogger.Error (uae, uae.Message);
								}
								catch (NotSupportedException nse)
								{
									_qualaraLogger.Error ("Failed to move extStorage file");
									err = (int)QUALARAError.QUALARA_ERROR_MOVE_EXTSTORAGE_TO_DATA;
									_qualaraLogger.Error (nse, nse.Message);
								}
								catch (Exception e)
								{
									_qualaraLogger.Error ("Failed to move extStorage file");
									err = (int) QUALARAError.QUALARA_ERROR_MOVE_EXTSTORAGE_TO_DATA;
									_qualaraLogger.Error (e, e.Message);
								}
								finally
								{
									// The finally block runs on both paths, but the success
									// message is written only when no error was set.
									if (err == (int) QUALARAError.QUALARA_ERROR_NONE)
										_qualaraLogger.Info ("All files moved succesfully from public folder to app data folder");
								}

								return err;
							});
						break;
				}
			} while (++state <= NUM_STATES && error == (int)QUALARAError.QUALARA_ERROR_NONE);
			
			if(error != (int)QUALARAError.QUALARA_ERROR_NONE)
			{
				LogErrorCode("GetFilesFromExtStorage", error);
			}
			
			return error;
		}

		/// <summary>
		/// Extracts a data file from the .zip/.obb into the specified folder
		/// </summary>
		/// 
		/// <param name="fileToExtract">File to extract.</param>
		/// <param name="destination">Destination.</param>
		public static void ExtractFromDataFile(string fileToExtract, string destination)
		{
			// Opens the archive at the given path and writes its first entry into destination,
			// overwriting any existing file. An archive with no entries makes the indexer throw
			// ArgumentOutOfRangeException, and no exception is caught in this method, so all of
			// them reach the caller.
			using(ZipArchive archive = ZipFile.OpenRead(fileToExtract))
			{
				ZipArchiveEntry entry = archive.Entries[0];
				if(entry == null) return;
				var outputFile = Path.Combine(destination, entry.Name);
				entry.ExtractToFile(outputFile, true);
			}
		}

		/// <summary>
		/// Extracts a data file from the .zip, or .mpf (if already downloaded from Store) into the provided 
		/// </summary>
		/// <param name="fileToExtract">File to extract.</param>
		/// <param name="destLocation">Destination location.</param>
		/// <param name="progressStatus">Update status.</param>
		/// <param name="token">Token.</param>
		public static async Task<int> ExtractFromDownload(IFile fileToExtract, IProgress<string> progressStatus, CancellationToken token, QUALARAStorageLocation destLocation = QUALARAStorageLocation.QUALARA_STORAGEFOLDER_DATA)
		{
			// Resolves the downloaded archive's path and then extracts from it. A bare file name
			// with a Url set is taken to be a download in TempPath. For example, FileName "db.zip"
			// with a Url becomes TempPath/db.zip, while a FileName that has a directory part is
			// used as it stands.
			string fileName = string.Empty;
			
			var state = 1;
			var error = (int)QUALARAError.QUALARA_ERROR_NONE;
			const int NUM_STATES = (int)MethodStateCount.ExtractFromDownload + 1; // +1 - counts from 1
			do{
				// Only state 1 has work; a later state that the count allows does nothing.
				if(state == 1)
				{
					try
					{
						if(string.IsNullOrWhiteSpace (Path.GetDirectoryName (fileToExtract.FileName)) && !string.IsNullOrWhiteSpace (fileToExtract.Url)) {
							fileName = Path.Combine (TempPath, fileToExtract.FileName);
						} 
						else {
							fileName = fileToExtract.FileName;
						}

						if(File.Exists(fileName))
						{
							using(ZipArchive archive = ZipFile.OpenRead(fileName))
							{									
								// A database-selection archive is handled as a single database:
								// only its first entry is extracted. The SQLite connection pool is
								// reset first so that no pooled connection is left on the file
								// being overwritten.
								if(fileToExtract is DatabaseSelectionFile) //if file is DatabaseSelectionFile then make sure temp connections are closed
								{
									SQLite.SQLiteAsyncConnection.ResetPool();

									ZipArchiveEntry entry = archive.Entries[0];
									if(entry == null)
									{
										error = (int)QUALARAError.QUALARA_ERROR_NEW_DATAFILE_ENTRY_MISSING;
										// This break exits the do-while loop itself (the state
										// check is an if, not a switch), and the using block still
										// disposes the archive.
										break;
									}

									_qualaraLogger.Info("Getting entry {0} from {1}", entry.FullName, fileName);
									
									progressStatus.Report(ResourceMobile.EXTRACTING_VEHICLE_SELECTION_DB);

									// The await sits inside the using block, so the archive stays
									// open until the background extraction finishes.
									error = await Task.Run(() =>
									{
										var err = ExtractEntryFromZipArchive(entry, destLocation);
										return err;
									});
									break;
								}

								// Any other archive is scanned for .mpfz entries. A cancellation
								// inside that scan arrives here as TaskCanceledException through
								// the await.
								error = await Task.Run(() =>
								{
									var err = ExtractMpfzFromDownload(archive, progressStatus, token, destLocation);
									return err;
								});
								break;
							}
						}
						else
						{							
							// The path did not exist; this covers both a download that never
							// arrived and a wrong explicit path.
							error = (int)QUALARAError.QUALARA_ERROR_NEW_DATAFILE_MISSING;
						}
					}
					catch (TaskCanceledException te)
					{
						// This handler must come before the general one so that a cancellation
						// gets its own code rather than DOWNLOAD_UNEXPECTED.
						LogException (te);
						error = (int)QUALARAError.QUALARA_ERROR_EXTRACT_CANCELLED;
					}  
					catch (Exception e)
					{
						LogException (e);
						error = (int)QUALARAError.QUALARA_ERROR_EXTRACT_DOWNLOAD_UNEXPECTED;
					}

				}
			} while(++state <= NUM_STATES && error == (int)QUALARAError.QUALARA_ERROR_NONE);

			if(error != (int)QUALARAError.QUALARA_ERROR_NONE)
			{
				LogErrorCode("ExtractFromDownload", error);
			}

			
			return error;
		}

		/// <summary>
		/// Extracts the entry from the zip archive to the specified location
		/// </summary>
		private static int ExtractEntryFromZipArchive(ZipArchiveEntry entry, QUALARAStorageLocation destLocation)
		{
			// Resolves the target path from destLocation and the entry's bare file name, then
			// extracts with overwrite and maps each failure to its own code. As in
			// ExtractFromDataFile, ArgumentNullException has to come before ArgumentException, and
			// the PathTooLong and DirectoryNotFound handlers before IOException.
			var error = (int)QUALARAError.QUALARA_ERROR_NONE;
			
			// A path error is returned as it is, and extraction is not attempted.
			var error2 = GetOutputPathFromDestLocation(destLocation, entry.Name, out string outputFile);
			if(error2 != (int)QUALARAError.QUALARA_ERROR_NONE)
				return error2;
			
			try
			{
				entry.ExtractToFile (outputFile, true);
			}
			catch(ArgumentNullException ane)
			{
				LogException(ane);
				error = (int)QUALARAError.QUALARA_ERROR_EXTRACT_ARGUMENT_NULL_EXCEPTION;
			}
			catch(ArgumentException ae)
			{
				LogException(ae);
				error = (int)QUALARAError.QUALARA_ERROR_EXTRACT_ENTRY_ARGUMENT_EXCEPTION;
			}
			catch(PathTooLongException tle)
			{
				LogException(tle);
				error = (int)QUALARAError.QUALARA_ERROR_EXTRACT_ENTRY_PATH_TOO_LONG;
			}
			catch (DirectoryNotFoundException dne) 
			{
				LogException(dne);
				error = (int)QUALARAError.QUALARA_ERROR_EXTRACT_ENTRY_DIRECTORY_NOT_FOUND;
			}
			catch(IOException ioe)
			{
				LogException(ioe);
				error = (int)QUALARAError.QUALARA_ERROR_EXTRACT_ENTRY_IO_EXCEPTION;
			}
			catch(UnauthorizedAccessException uae)
			{
				LogException(uae);
				error = (int)QUALARAError.QUALARA_ERROR_EXTRACT_ENTRY_UNAUTHORIZED_ACCESS_EXCEPTION;
			}
			catch(InvalidDataException ide)
			{
				LogException(ide);
				// InvalidDataException is raised for a corrupt or unsupported compressed entry; it
				// is not an IOException, so it needs its own handler.
				error = (int)QUALARAError.QUALARA_ERROR_EXTRACT_INVALID_DATA_EXCEPTION;
			}
			catch(ObjectDisposedException ode)
			{
				LogException(ode);
				error = (int)QUALARAError.QUALARA_ERROR_EXTRACT_OBJECT_DISPOSED_EXCEPTION;
			}
			catch(NotSupportedException nse)
			{
				LogException(nse);
				error = (int)QUALARAError.QUALARA_ERROR_EXTRACT_NOT_SUPPORTED_EXCEPTION;
			}
			catch(Exception e)
			{
				LogException(e);
				error = (int)QUALARAError.QUALARA_ERROR_EXTRACT_ENTRY_GENERAL_UNEXPECTED;
			}

			return error;
		}

		/// <summary>
		/// Walks every entry of the archive and extracts those whose full name ends in .mpfz,
		/// reporting each one through progressStatus. It checks for cancellation before each entry,
		/// and it stops at the first error.
		/// </summary>
		private static int ExtractMpfzFromDownload(ZipArchive archive, IProgress<string>progressStatus, CancellationToken token, QUALARAStorageLocation destLocation)
		{
			var error = (int)QUALARAError.QUALARA_ERROR_NONE;

			var fileCounter = 0;
			// The count is the total number of entries in the archive, not only the .mpfz ones.
			_qualaraLogger.Info(string.Format("Start extracting datafiles ({0})", archive.Entries.Count));

			foreach (ZipArchiveEntry entry in archive.Entries) {
				if(token.IsCancellationRequested)
				{
					_qualaraLogger.Info("Cancel called during extraction process");
					// Throwing, rather than returning a code, lets ExtractFromDownload's
					// TaskCanceledException handler map the cancellation to EXTRACT_CANCELLED.
					throw new TaskCanceledException();
				}
				// The counter advances for every entry, so the numbers in the progress text follow
				// archive positions. For example, with "readme.txt" followed by "a.mpfz", the
				// message shows (2/2).
				fileCounter++;
				var ret = false;
				try
				{
					// The match is ordinal and ignores case, so ".MPFZ" also matches; entries
					// under subfolders match too, because FullName includes the folder.
					ret = entry.FullName.EndsWith(".mpfz", StringComparison.OrdinalIgnoreCase);
				}
				catch (ArgumentNullException ane) {
					LogException (ane);
					error = (int)QUALARAError.QUALARA_ERROR_MPFZ_ARGUMENT_NULL_EXCEPTION;
				} catch (ArgumentException ae) {
					LogException (ae);
					error = (int)QUALARAError.QUALARA_ERROR_MPFZ_ARGUMENT_EXCEPTION;
				} catch (Exception e) {
					LogException (e);
					error = (int)QUALARAError.QUALARA_ERROR_MPFZ_GENERAL_UNEXPECTED;
				}
				
				

				if (ret) {
					
					progressStatus.Report ($"{ResourceMobile.EXTRACTING_DATA_FILE} {entry.Name} ({fileCounter}/{archive.Entries.Count})");

					// Each extraction overwrites error, so a failed entry ends the loop at the
					// check below, while earlier entries stay extracted.
					error = ExtractEntryFromZipArchive(entry, destLocation);

					
				}
				
				if(error != (int)QUALARAError.QUALARA_ERROR_NONE) break;
			}
			// This message is also logged when the loop broke early on an error.
			_qualaraLogger.Info(string.Format("Finished extracting all datafiles ({0})", archive.Entries.Count));

			return error;
		}

		/// <summary>
		/// Joins the folder for destLocation with fileName, falling back to DataPath for unknown
		/// locations. outputFile stays empty when the join throws, and callers must check the
		/// returned code before using it.
		/// </summary>
		private static int GetOutputPathFromDestLocation(QUALARAStorageLocation destLocation, string fileName, out string outputFile)
		{
			var error = (int)QUALARAError.QUALARA_ERROR_NONE;
			outputFile = string.Empty;
			try
			{
				switch (destLocation) {
					case QUALARAStorageLocation.QUALARA_STORAGEFOLDER_DATA:
						outputFile = Path.Combine (DataPath, fileName);
						break;
					case QUALARAStorageLocation.QUALARA_STORAGEFOLDER_LOGOS:
						outputFile = Path.Combine (LogosPath, fileName);
						break;
					case QUALARAStorageLocation.QUALARA_STORAGEFOLDER_TEMP:
						outputFile = Path.Combine (TempPath, fileName);
						break;
					default:
						outputFile = Path.Combine (DataPath, fileName);
						break;
				}
			}
			catch (ArgumentNullException ane) {
				LogException (ane);
				error = (int)QUALARAError.QUALARA_ERROR_OUTPUT_PATH_ARGUMENT_NULL_EXCEPTION;
			} catch (ArgumentException ae) {
				LogException (ae);
				error = (int)QUALARAError.QUALARA_ERROR_OUTPUT_PATH_ARGUMENT_EXCEPTION;
			} catch (Exception e) {
				LogException (e);
				error = (int)QUALARAError.QUALARA_ERROR_OUTPUT_PATH_GENERAL_UNEXPECTED;
			}

			return error;
		}
		#endregion DataExtraction
		#region Activation

       
		
		/// <summary>
		/// Maps a lowercase language code and an uppercase country code to a locale, a database
		/// region and a country. The matches are case-sensitive. Country handling is passed to
		/// GetDefaultQUALARACountryAndRegion unless a language needs a special case. A null
		/// language with a country set falls to the default case (English), because a switch on
		/// null matches no case label.
		/// </summary>
		public static void GetRegionalSettingsFromDefaultCulture(string def_language, string def_country, ref DBRegion qualara_reg, ref QUALARALocale qualara_lang, ref QUALARACountry qualara_cntr)
        {
            // Only when both values are blank are all three outputs fixed to English, EU and
            // Other; if just one is blank, the switch below still runs.
            if (string.IsNullOrWhiteSpace(def_language) && string.IsNullOrWhiteSpace(def_country))
            {
                qualara_lang = QUALARALocale.LOCALE_ENU;
                qualara_reg = DBRegion.DB_REGION_EU;
                qualara_cntr = QUALARACountry.CNTR_OTHER;
                return;
            }

            switch (def_language)
            {
                case "nl":
                    qualara_lang = QUALARALocale.LOCALE_NLD;
                    GetDefaultQUALARACountryAndRegion(def_country, ref qualara_reg, ref qualara_cntr);
                    break;
                case "de":
                    qualara_lang = QUALARALocale.LOCALE_GER;
                    GetDefaultQUALARACountryAndRegion(def_country, ref qualara_reg, ref qualara_cntr);
                    break;
                case "fr":
                    qualara_lang = QUALARALocale.LOCALE_FRA;
                    // French in Canada maps to the USA region with country Canada, while France
                    // gets EU and Other. For example, "fr" with "CA" gives LOCALE_FRA,
                    // DB_REGION_USA and CNTR_CAN.
                    switch (def_country)
                    {
                        case "FR":
                            qualara_reg = DBRegion.DB_REGION_EU;
                            qualara_cntr = QUALARACountry.CNTR_OTHER;
                            break;
                        case "CA":
                            qualara_reg = DBRegion.DB_REGION_USA;
                            qualara_cntr = QUALARACountry.CNTR_CAN;
                            break;
                        default:
                            GetDefaultQUALARACountryAndRegion(def_country, ref qualara_reg, ref qualara_cntr);
                            break;
                    }
                    break;
                case "es":
                    qualara_lang = QUALARALocale.LOCALE_ESP;
                    // Spanish in Spain keeps EU and Other, which skips the helper's EU/Other
                    // default only in form, not in result.
                    if (def_country == "ES")
                    {
                        qualara_reg = DBRegion.DB_REGION_EU;
                        qualara_cntr = QUALARACountry.CNTR_OTHER;
                    }
                    else
                    {
                        GetDefaultQUALARACountryAndRegion(def_country, ref qualara_reg, ref qualara_cntr);
                    }
                    break;
                case "pt":
                    qualara_lang = QUALARALocale.LOCALE_POR;
                    switch (def_country)
                    {
                        case "PT":
                            qualara_reg = DBRegion.DB_REGION_EU;
                            qualara_cntr = QUALARACountry.CNTR_OTHER;
                            break;
                        // Brazilian Portuguese uses the USA region with country Other; Portugal
                        // uses EU.
                        case "BR":
                            qualara_reg = DBRegion.DB_REGION_USA;
                            qualara_cntr = QUALARACountry.CNTR_OTHER;
                            break;
                        default:
                            GetDefaultQUALARACountryAndRegion(def_country, ref qualara_reg, ref qualara_cntr);
                            break;
                    }
                    break;
                case "it":
                    qualara_lang = QUALARALocale.LOCALE_ITA;
                    GetDefaultQUALARACountryAndRegion(def_country, ref qualara_reg, ref qualara_cntr);
                    break;

                case "pl":
                    qualara_lang = QUALARALocale.LOCALE_POL;
                    GetDefaultQUALARACountryAndRegion(def_country, ref qualara_reg, ref qualara_cntr);
                    break;

                case "cs":
                    qualara_lang = QUALARALocale.LOCALE_CZE;
                    GetDefaultQUALARACountryAndRegion(def_country, ref qualara_reg, ref qualara_cntr);
                    break;

                ///Swedish
                case "sv":
                    qualara_lang = QUALARALocale.LOCALE_SWE;
                    GetDefaultQUALARACountryAndRegion(def_country, ref qualara_reg, ref qualara_cntr);
                    // The country is replaced only when the helper found no specific country. For
                    // example, "sv" with "FI" becomes CNTR_SWE, but "sv" with "DE" keeps CNTR_GER.
                    if (qualara_cntr == QUALARACountry.CNTR_OTHER) { qualara_cntr = QUALARACountry.CNTR_SWE; }
                    break;

                ///Danish
                case "da":
                    qualara_lang = QUALARALocale.LOCALE_DAN;
                    GetDefaultQUALARACountryAndRegion(def_country, ref qualara_reg, ref qualara_cntr);
                    if (qualara_cntr == QUALARACountry.CNTR_OTHER) { qualara_cntr = QUALARACountry.CNTR_DEN; }
                    break;

                ///Norwegian
                case "nn":
                // Both Norwegian codes share one mapping and the same fallback to CNTR_NOR.
                case "no":
                    qualara_lang = QUALARALocale.LOCALE_NOR;
                    GetDefaultQUALARACountryAndRegion(def_country, ref qualara_reg, ref qualara_cntr);
                    if (qualara_cntr == QUALARACountry.CNTR_OTHER) { qualara_cntr = QUALARACountry.CNTR_NOR; }
                    break;

                case "fi":
                    qualara_lang = QUALARALocale.LOCALE_FIN;
                    GetDefaultQUALARACountryAndRegion(def_country, ref qualara_reg, ref qualara_cntr);
                    break;

                case "hu":
                    qualara_lang = QUALARALocale.LOCALE_HUN;
                    GetDefaultQUALARACountryAndRegion(def_country, ref qualara_reg, ref qualara_cntr);
                    break;

                case "hr":
                    qualara_lang = QUALARALocale.LOCALE_HRV;
                    GetDefaultQUALARACountryAndRegion(def_country, ref qualara_reg, ref qualara_cntr);
                    break;

                case "he":
                    qualara_lang = QUALARALocale.LOCALE_HEB;
                    GetDefaultQUALARACountryAndRegion(def_country, ref qualara_reg, ref qualara_cntr);
                    break;

                case "sl":
                    qualara_lang = QUALARALocale.LOCALE_SLV;
                    GetDefaultQUALARACountryAndRegion(def_country, ref qualara_reg, ref qualara_cntr);
                    break;

                case "ru":
                    qualara_lang = QUALARALocale.LOCALE_RUS;
                    GetDefaultQUALARACountryAndRegion(def_country, ref qualara_reg, ref qualara_cntr);
                    break;

                case "ar":
                    qualara_lang = QUALARALocale.LOCALE_ARA;
                    GetDefaultQUALARACountryAndRegion(def_country, ref qualara_reg, ref qualara_cntr);
                    break;

                case "uk":
                    qualara_lang = QUALARALocale.LOCALE_UKR;
                    GetDefaultQUALARACountryAndRegion(def_country, ref qualara_reg, ref qualara_cntr);
                    break;

                case "fo":
                    // Faroese uses the Danish locale; its country still comes from the helper, so
                    // "FO" gives CNTR_FRO.
                    qualara_lang = QUALARALocale.LOCALE_DAN;
                    GetDefaultQUALARACountryAndRegion(def_country, ref qualara_reg, ref qualara_cntr);
                    break;

                default:
                    // Any language not listed falls back to English, and its country and region
                    // still come from the helper.
                    qualara_lang = QUALARALocale.LOCALE_ENU;
                    GetDefaultQUALARACountryAndRegion(def_country, ref qualara_reg, ref qualara_cntr);
                    break;
            }
        }

        /// <summary>
        /// Assigns both ref outputs on every path, so callers get a full result whatever they
        /// passed in. Countries that are not listed, and an empty or null country, give
        /// DB_REGION_EU with CNTR_OTHER.
        /// </summary>
        private static void GetDefaultQUALARACountryAndRegion(string def_country, ref DBRegion qualara_reg, ref QUALARACountry qualara_cntr)
        {
            switch (def_country)
            {
                case "NL":
                    qualara_reg = DBRegion.DB_REGION_EU;
                    qualara_cntr = QUALARACountry.CNTR_NLD;
                    break;

                case "US":
                    qualara_reg = DBRegion.DB_REGION_USA;
                    qualara_cntr = QUALARACountry.CNTR_USA;
                    break;

                case "CA":
                    qualara_reg = DBRegion.DB_REGION_USA;
                    qualara_cntr = QUALARACountry.CNTR_CAN;
                    break;

                case "GB":
                    qualara_reg = DBRegion.DB_REGION_UK;
                    qualara_cntr = QUALARACountry.CNTR_UK;
                    break;

                case "AU":
                // Australia and New Zealand share the Pacific region and have no specific country
                // value.
                case "NZ":
                    qualara_reg = DBRegion.DB_REGION_PACIFIC;
                    qualara_cntr = QUALARACountry.CNTR_OTHER;
                    break;

                case "SA":
                    qualara_reg = DBRegion.DB_REGION_EU;
                    qualara_cntr = QUALARACountry.CNTR_OTHER;
                    break;

                case "DK":
                    qualara_reg = DBRegion.DB_REGION_EU;
                    qualara_cntr = QUALARACountry.CNTR_DEN;
                    break;

                case "SE":
                    qualara_reg = DBRegion.DB_REGION_EU;
                    qualara_cntr = QUALARACountry.CNTR_SWE;
                    break;

                case "NO":
                    qualara_reg = DBRegion.DB_REGION_EU;
                    qualara_cntr = QUALARACountry.CNTR_NOR;
                    break;

                case "DE":
                    qualara_reg = DBRegion.DB_REGION_EU;
                    qualara_cntr = QUALARACountry.CNTR_GER;
                    break;

                case "AE":
                    qualara_reg = DBRegion.DB_REGION_EU;
                    qualara_cntr = QUALARACountry.CNTR_UAE;
                    break;

                case "BE":
                    qualara_reg = DBRegion.DB_REGION_EU;
                    qualara_cntr = QUALARACountry.CNTR_BEL;
                    break;

                case "CH":
                    qualara_reg = DBRegion.DB_REGION_EU;
                    qualara_cntr = QUALARACountry.CNTR_CHE;
                    break;

                case "LI":
                    qualara_reg = DBRegion.DB_REGION_EU;
                    qualara_cntr = QUALARACountry.CNTR_LIE;
                    break;

                case "UA":
                    qualara_reg = DBRegion.DB_REGION_EU;
                    qualara_cntr = QUALARACountry.CNTR_UKR;
                    break;

                case "FO":
                    qualara_reg = DBRegion.DB_REGION_EU;
                    qualara_cntr = QUALARACountry.CNTR_FRO;
                    break;

                default:
                    qualara_reg = DBRegion.DB_REGION_EU;
                    qualara_cntr = QUALARACountry.CNTR_OTHER;
                    break;
            }
        }

        /// <summary>
        /// Finds the culture name for the configured QUALARA_Language in the Language list, or uses
        /// "en-US" when it is absent. It then applies that culture to the resources, to the default
        /// UI culture for new threads and to the platform through ILocalize.
        /// </summary>
        public static void SetUICulture()
        {
            try
            {
                Language lang = new Language();
                string languageISOCode = string.Empty;
                if (lang.LanguageList.Select(x => x.LanguageLocale).Contains(SystemSettings.Instance.QUALARA_Language))
                {
                    // Single throws if the list holds more than one entry with this locale; the
                    // catch below then logs it, and the culture stays unchanged.
                    languageISOCode = lang.LanguageList.Single(s => s.LanguageLocale == SystemSettings.Instance.QUALARA_Language).LanguageCultureInfo;
                }
                else
                {//Default to ENGLISH
                    languageISOCode = "en-US";
                }
                // An unknown culture name makes the CultureInfo constructor throw before anything
                // is assigned.
                var cultureInfo = new CultureInfo(languageISOCode);
                ResourceMobile.Culture = cultureInfo;
                CultureInfo.DefaultThreadCurrentUICulture = cultureInfo;
                // Any exception here is logged and swallowed, and the two assignments above stay
                // in effect.
                DependencyService.Get<ILocalize>().SetLocale(cultureInfo);
            }
            catch (Exception e)
            {/* Failed to set culture info using ILocalize interface */
                LogException(e);
            }
        }

		#region Activation

		/// <summary>
		/// Builds the activation object for the given store type with the shared web proxy and the
		/// subscription service address, and points its store at RootPath. A proxy gateway is
		/// attached only when the settings enable it and give both a base address and a positive
		/// port.
		/// </summary>
		public static Activation InitialiseActivationObject(ActivationInformationStoreType storeType)
		{
			//Initialise
			var objAcivation = ActivationFactory.Make(storeType, _webProxy, SystemSettings.Instance.SubServiceBaseAddress);

			//Set filepath to load subscription info - only required for txt and db type
			objAcivation.StoreSettings.SetInfoSettings(RootPath);

            if (SystemSettings.Instance.UseQualaraGateway && !string.IsNullOrWhiteSpace(SystemSettings.Instance.QualaraGatewayBaseAddress) && SystemSettings.Instance.QualaraGatewayPort > 0)
            {
                //Initialise the Gateway object
                ProxyGateway objGateway = GatewayFactory.Build(GatewayType.Proxy);
                //set the gateway address
                objGateway.SetGatewayAddress($"{SystemSettings.Instance.QualaraGatewayBaseAddress}:{SystemSettings.Instance.QualaraGatewayPort}");

                // Credentials are set only when both the username and the password are non-blank;
                // otherwise the gateway is used without them.
                if (!string.IsNullOrWhiteSpace(SystemSettings.Instance.QualaraGatewayUsername) && !string.IsNullOrWhiteSpace(SystemSettings.Instance.QualaraGatewayPassword))
                {
                    objGateway.SetGatewayUsername(SystemSettings.Instance.QualaraGatewayUsername);
                    objGateway.SetGatewayPassword(SystemSettings.Instance.QualaraGatewayPassword);
                }

                //set the gateway object as default
                objAcivation.QUALARAActivationGateway = objGateway;
            }			

			return objAcivation;
		}

        /// <summary>
        /// Reports whether the stored license is usable. It needs three successful calls in order:
        /// get the license code, get the id code, then ask ShouldActivate with an id code rebuilt
        /// from them. Any failed step leaves the result false.
        /// </summary>
        public static async Task<bool> ValidateLicense()
        {
            StringResult stringRes = null;
            BoolResult boolRes = null;

            var licenseCode = string.Empty;

            bool validLicense = false;
            var idCode = string.Empty;
            FPType fptype = FPType.UNKNOWN;
            var tint = (int)fptype;

            // `_activation` is created on first use with the XML store, and the instance is kept
            // for later calls.
            if (_activation == null)
                _activation = InitialiseActivationObject(ActivationInformationStoreType.XML);

            if (_activation != null)
            {
                //Step 1 - get license code
                stringRes = (await _activation.GetLicenseCode()) as StringResult;
                if (stringRes.Error == (int)QUALARAError.QUALARA_ERROR_NONE && !string.IsNullOrWhiteSpace(stringRes.Result))
                {
                    licenseCode = stringRes.Result;

                    //Step 2 - get id code
                    stringRes = (await _activation.GetIdCode()) as StringResult;
                    // The id code must be exactly 29 characters, because position 21 is read next.
                    if (stringRes.Error == (int)QUALARAError.QUALARA_ERROR_NONE && !string.IsNullOrWhiteSpace(stringRes.Result) && 
                        !string.IsNullOrWhiteSpace(stringRes.Result) && stringRes.Result.Length == 29)
                    {
                        // GetNumericValue returns -1 for a character that is not a digit, which
                        // falls outside the range check below. For example, the digit '2' gives 2
                        // and is accepted only if 2 lies within (UNKNOWN, EXTENDED].
                        tint = (int)Char.GetNumericValue(stringRes.Result[21]);

                        //Get printer resource type from the 22nd character of the IdCode
                        if (tint > (int)FPType.UNKNOWN && tint <= (int)FPType.EXTENDED)
                        {
                            fptype = (FPType)tint;
                            idCode = IdentificationCode.CreateIdCode(licenseCode, fptype);

                            //Step 3 - check for license validity
                            boolRes = (await _activation.ShouldActivate(idCode)) as BoolResult;
                            if (boolRes.Error == (int)QUALARAError.QUALARA_ERROR_NONE)
                            {
                                // The result is inverted: the license counts as valid when the
                                // service says activation is not needed.
                                validLicense = !boolRes.Result;
                            }
                        }
                    }
                }
            }

            return validLicense;
        }

        /// <summary>
        /// Maps the running platform to a configuration name: all three Windows variants give
        /// "uwp". Any platform not listed returns an empty string.
        /// </summary>
        public static string GetOSConfigVersion()
        {
            var strResult = string.Empty;
            switch (QUALARAFunctions.GetDeviceProperties().Platform)
            {
                case XPlatform.WINDOWS_UWP:
                case XPlatform.WINDOWS_81:
                case XPlatform.WINDOWS_PHONE_81:
                    strResult = "uwp";
                    break;

                case XPlatform.ANDROID:
                    strResult = "android";
                    break;

                case XPlatform.IOS:
                    strResult = "ios";
                    break;
            }
            return strResult;
        }

		#endregion
		#endregion Activation
	}
}
