/*
 * Copies a file to a destination chunk by chunk with Java streams, raising MoveProgressChanged
 * after each chunk, and then deletes the source to complete the move. MoveFileAsync returns true
 * once the copy finishes, even if the source cannot be deleted. Every failure, including invalid
 * arguments, is caught and returned as false.
 */
using System;
using System.IO;
using System.Threading.Tasks;

using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;

using Java.IO;
using Java.Nio;
using Java.Nio.Channels;

namespace QUALARA.Mobile.App.Droid
{
    public class FileMover : IFileMover
    {
        public event EventHandler MoveProgressChanged;
        private readonly IQualaraLogger _logger;

        public FileMover()
        {
            _logger = new NLogManager().GetLog();
        }

        /// <summary>
        /// Any exception thrown inside, including the ArgumentNullException and
        /// FileNotFoundException below, is caught by the outer handler and becomes a false result,
        /// so callers never see it.
        /// </summary>
        public async Task<bool> MoveFileAsync(string source, string destination)
        {
            _logger.Trace("MoveFileAsync method entry");
            try
            {
                if (string.IsNullOrWhiteSpace(source))
                {
                    _logger.Error("source is empty");
                    throw new ArgumentNullException("source");
                }

                if (string.IsNullOrWhiteSpace(destination))
                {
                    _logger.Error("destination is empty");
                    throw new ArgumentNullException("destination");
                }

                using (var sourceCheck = new Java.IO.File(source))
                {
                    if (!sourceCheck.Exists())
                    {
                        _logger.Error("source does not exist: " + source);
                        throw new System.IO.FileNotFoundException("source does not exist", source);
                    }
                }

                using (var destFile = new Java.IO.File(destination))
                {
                    try
                    {
                        _logger.Info("Try to delete file at destination: " + destination + " if exist");
                        if (destFile.Exists())
                        {
                            // An existing destination is removed, then recreated empty below, so
                            // the copy never merges with old content.
                            destFile.Delete();
                            _logger.Info("Removed existing file");
                        }
                    }
                    catch (Exception e)
                    {
                        _logger.Error("Failed to remove file at destination: " + destination);
                        _logger.Error(e, e.Message);

                        throw e;
                    }
                }

                using (var destFile = new Java.IO.File(destination))
                {
                    if (!destFile.Exists())
                    {
                        try
                        {
                            _logger.Info("Create file at " + destination);
                            destFile.CreateNewFile();
                            _logger.Info("File created successfully");
                        }
                        catch (Exception e)
                        {
                            _logger.Error("Failed to create file at destination: " + destination);
                            _logger.Error(e, e.Message);

                            throw e;
                        }
                    }
                }

                _logger.Info("Moving file from " + source + " to " + destination);

                // Java File.Length returns 0 if the source vanished after the check above; progress
                // then divides by zero.
                long fileSize = new Java.IO.File(source).Length();

                using (FileOutputStream destStream = new FileOutputStream(destination))
                using (FileInputStream sourceStream = new FileInputStream(source))
                {
                    try
                    {
                        // Files over 5 MB are copied in 5 MB chunks, others in 512 KB chunks. A 3
                        // MB file therefore takes six reads.
                        byte[] buffer = fileSize > 5 * 1024 * 1024
                                         ? new byte[5 * 1024 * 1024] //5 mb
                                         : new byte[512 * 1024]; // 512 kb

                        long soFar = 0;

                        // One args object is reused for every event, so a handler that keeps it
                        // will see its Progress keep changing.
                        FileMoveProgressEventArgs args = new FileMoveProgressEventArgs();
                        int read;
                        // The Java stream read returns -1 at end of file, not 0.
                        while ((read = await sourceStream.ReadAsync(buffer)) != -1)
                        {
                            await destStream.WriteAsync(buffer, 0, read);
                            soFar += read;

                            // A fraction from 0 to 1, for example 1 MB copied of 4 MB gives 0.25.
                            var progress = (double)soFar / (double)fileSize;

                            args.Progress = progress;
                            OnMoveProgressChanged(args);
                        }
                    }
                    catch (Exception e)
                    {
                        _logger.Error("Failed to move file to destination: " + source);
                        _logger.Error(e, e.Message);
                        // A failed copy returns false while leaving the source in place and a
                        // partial destination behind.
                        return false;
                    }

                    await destStream.FlushAsync();
                }

                using (var sourceFile = new Java.IO.File(source))
                {
                    _logger.Info("Try to delete file at source: " + source + " if exist");
                    if (sourceFile.Exists())
                    {
                        try
                        {
                            sourceFile.Delete();
                            _logger.Info("Removed existing file");
                        }
                        catch (Exception e)
                        {
                            // A failed source delete is only logged; the method still reports
                            // success because the destination is complete.
                            _logger.Error("Failed to delete file at destination: " + source);
                            _logger.Error(e, e.Message);
                        }
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                _logger.Error("Failed to move file from " + source + " to " + destination);
                _logger.Error(e, e.Message);
                return false;
            }
        }

        public void OnMoveProgressChanged(FileMoveProgressEventArgs e)
        {
            this.MoveProgressChanged?.Invoke(this, e);

        }
    }
}
