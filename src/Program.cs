/*
 * Starts a single-instance Windows Forms app: a debug-toggle argument is saved and the process
 * exits, otherwise it claims a named mutex, writes an embedded DLL beside the executable, shows
 * the EULA dialog if it has not been accepted, and runs the main window. Each stage returns early
 * on failure, so the UI starts only when the DLL file exists and the agreement is accepted. The
 * mutex is kept in a static field so the process holds its reference while running.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;

namespace DevuvuzelatorUI
{
    internal static class Program
    {
        /// <summary>
        /// Used both as the system-wide mutex name and as the object locked in IsFirstInstance.
        /// </summary>
        private const String MutexString = "Devuvuzelator||Main";
        private static Mutex mutex = null;
        /// <summary>
        /// Cached so later calls return the first answer instead of waiting on the mutex again.
        /// </summary>
        private static Boolean IsFirstInstanceResult = false;

        /// <summary>
        /// Folder holding the running executable, where the DLL is written.
        /// </summary>
        public static String CurrentFolder { get { return (new FileInfo(Application.ExecutablePath)).DirectoryName; } }

        [STAThread]
        private static void Main(string[] args)
        {
            //allow /enabledebug and /disabledebug to be passed as the only command-line argument
            if (args.Length > 0 && args[0].Contains("/enabledebug"))
            {
                // Contains means any first argument holding this text matches; the setting is
                // stored as the string "1" and no UI starts.
                Settings.Debug = "1";
                return;
            }
            else if (args.Length > 0 && args[0].Contains("/disabledebug"))
            {
                Settings.Debug = "0";
                return;
            }

            //assert that we are the only running instance of Devuvuzelator
            if (IsFirstInstance() == false)
            {
                // Another process holds the mutex, so this one exits without a message.
                return;
            }

            //extract the Devuvuzelator.dll DLL payload we need from our attached resources
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            String OutputFile = Path.Combine(CurrentFolder, "Devuvuzelator.dll");
            // A failed extraction is not fatal by itself: a DLL already on disk still lets startup
            // continue.
            Boolean DumpStatus = ExtractDllPayload(OutputFile);

            //can we not load Devuvuzelator.dll?
            if (File.Exists(OutputFile) == false)
            {
                // DumpStatus picks the message: extraction failed versus extracted but not found.
                if (DumpStatus == false)
                {
                    MessageBox.Show(null, "Unable to extract \"Devuvuzelator.dll\". Please try again.\n\nIf you're having problems, please " +
                                    "try using the zip-compressed package, extract its contents to a folder, and try again.", "Devuvuzelator",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(null, "Unable to locate \"Devuvuzelator.dll\". Please try again.\n\nIf you're having problems, please " +
                                    "try using the zip-compressed package, extract its contents to a folder, and try again.", "Devuvuzelator",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return;
            }

            //present the EULA
            if (Settings.AgreedToEULA == false && (new EULA()).ShowDialog() != DialogResult.OK)
            {
                // Short-circuiting means the dialog only appears when not yet agreed; any result
                // other than OK ends the program.
                return;
            }

            //start the UI
            Application.Run(new UI());
        }

        //ExtractDllPayload extracts Devuvuzelator.dll from our embedded resources
        private static Boolean ExtractDllPayload(String OutputFile)
        {
            Boolean Result = false;
            Assembly ExecutingAssembly = Assembly.GetExecutingAssembly();

            try
            {
                // If this resource name is not found the stream is null, the Read below throws,
                // and the catch returns false.
                using (Stream ResourceStream = ExecutingAssembly.GetManifestResourceStream("DevuvuzelatorUI.Devuvuzelator.dll"))
                {
                    // FileMode.Create overwrites an existing file; FileShare.None blocks other
                    // opens during the copy.
                    using (FileStream DestinationStream = new FileInfo(OutputFile).Open(FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                    {
                        Byte[] Buffer = new Byte[102400]; //100KB Buffer
                        Int32 ReadBytes = 0;

                        // Copies in chunks until Read returns 0 at the end of the resource.
                        while ((ReadBytes = ResourceStream.Read(Buffer, 0, Buffer.Length)) > 0)
                        {
                            DestinationStream.Write(Buffer, 0, ReadBytes);
                        }

                        if (Settings.Debug == "1")
                        {
                            Trace.WriteLine("Devuvuzelator: Successfully extracted Devuvuzelator.dll");
                        }

                        Result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged whatever the debug setting.
                Trace.WriteLine("Devuvuzelator: Devuvuzelator.dll extraction failed - " + ex.Message);
            }

            return Result;
        }

        //IsFirstInstance asserts that we are the first and only instance
        private static Boolean IsFirstInstance()
        {
            try
            {
                lock (MutexString)
                {
                    if (mutex == null)
                    {
                        mutex = new Mutex(false, MutexString);
                        // A zero timeout makes this a non-blocking test: true only if this process
                        // gets ownership now.
                        IsFirstInstanceResult = mutex.WaitOne(0, false);
                    }
                    return IsFirstInstanceResult;
                }
            }
            catch {}
            // Any exception is treated as being the first instance, so startup is not blocked.
            return true;
        }
    }
}
