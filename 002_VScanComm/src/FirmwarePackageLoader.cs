/*
 * Selects a firmware package (a zip whose entries starting with VP, BM and MM hold the
 * application, battery manager and tag reader images), reads the part versions it contains and the
 * versions the device reports, and installs the parts on a background thread.
 * SetFirmwarePackageFile fills the m_File* fields from entry names, and GetFirmwareInfo fills the
 * m_VScan* fields from the device objects. DownloadPackage checks both before starting
 * DownloadPackageThread. That thread extracts the entries to the temp folder, then runs the
 * application, tag reader and battery manager loaders in that order, each skipped once
 * m_DlErrorOccurred is set. Progress, errors (reported as 100) and completion (reported as 101)
 * all arrive through OnFirmwareUpdateProgress.
 */
using System;
using System.Threading;
using System.IO;
using System.Security;
using VScanComm.GallatecObjects;
using ICSharpCode.SharpZipLib.Zip;


namespace VScanComm
{
    /// <summary>
    /// This class is used to download new VPP.
    /// Constructor takes the selected firmware package file/dir 
    /// as indata.
    /// The package can contain firmware files for VPP,battery manager and tagreader.
    /// </summary>
    public class FirmwarePackageLoader
    {
        /// <summary>
        /// Chooses which entries DownloadPackageThread installs. A single-part mode installs its
        /// own part without looking at versions and ignores the other entries. Package compares
        /// device and file values before each part.
        /// </summary>
        public enum DownloadModes
        {
            Package,  //(default) install all files in the package(only if file version > than device version)
            ApplicationOnly, //install only the application(no matter the versions)
            BatteryManagerOnly,  //install only the battman(no matter the versions)
            TagReaderOnly //install only the tagreader(no matter the versions)
        }

        /// <summary>
        /// Progess change handler method.
        /// </summary>
        public delegate void FirmwareUpdateProgressChangedHandler(string status, int progress);

        /// <summary>
        /// Event for firmware update process progress.
        /// </summary>
        public event FirmwareUpdateProgressChangedHandler OnFirmwareUpdateProgress;

        /// <summary>
        /// Every loader this class creates gets this same handler, so version lookup and downloads
        /// share it.
        /// </summary>
        private P3eCommHandler m_commHandler = null;

        /// <summary>
        /// Device objects cached by GetFirmwareInfo, null when the handler has no such object; at
        /// the end of a run the new package version is written through m_AppFirmwareObject.
        /// </summary>
        private ApplFirmwareObject m_AppFirmwareObject = null;
        private TagReaderObject m_TagReaderObject = null;
        private BattManagerObject m_BattManagerObject = null;

        /// <summary>
        /// File name of the package without extension, such as VP5002v023 for VP5002v023.vpp;
        /// compared whole against VScanPackageNameAndVersion in isUpdateAvailable.
        /// </summary>
        private string m_FilePackageNameAndVersion = null;
        /// <summary>
        /// Name without extension of the last VP entry in the package, empty when there is none;
        /// the two fields below already hold short versions made by GetFormatVersionFromName.
        /// </summary>
        private string m_FileApplicationNameAndVersion = null;
        private string m_FileBatteryManagerVersion = null;
        private string m_FileTagReaderVersion = null;

        private string m_VScanPackageVersion = null;
        private string m_VScanPackageName = null;

        private string m_VScanApplicationVersion = null;
        private string m_VScanApplicationName = null;

        private string m_VScanBatteryManagerVersion = null;
        private string m_VScanTagReaderVersion = null;

        //Indata package file or dir.
        private string m_PackageFile = null;
        /// <summary>
        /// Directory holding the package: the selected directory itself, or the folder of the
        /// selected file.
        /// </summary>
        private string m_PackageLocation = null;

        /// <summary>
        /// Set by the download thread and by the loader progress handlers; each later step of
        /// DownloadPackageThread checks it and is skipped once it is true. Reset at the start of
        /// every run.
        /// </summary>
        private bool m_DlErrorOccurred = false;

        /// <summary>
        /// Kept so CancelDownload can reach the running download.
        /// </summary>
        private Thread m_PackageDownloadThread = null;

        /// <summary>
        /// Download mode, default is normal Vpackage
        /// </summary>
        private DownloadModes m_DownloadMode = DownloadModes.Package;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="commHandler"></param>
        /// <param name="filename"></param>
        public FirmwarePackageLoader(P3eCommHandler commHandler, String filename)
        {
            m_commHandler = commHandler;

            // Empty rather than null, so isFirmwareInfoCorrect, which calls Equals on
            // m_VScanPackageVersion, can run before GetFirmwareInfo has read the device.
            m_VScanPackageVersion = String.Empty;
            m_VScanPackageName = String.Empty;

            m_VScanApplicationName = String.Empty;
            m_VScanApplicationVersion = String.Empty;

            m_VScanBatteryManagerVersion = String.Empty;
            m_VScanTagReaderVersion = String.Empty;

            m_PackageFile = String.Empty;
            // Reads the part versions from the zip entry names; the device side stays empty until
            // GetFirmwareInfo runs.
            SetFirmwarePackageFile(filename);
        }
        /// <summary>
        /// Check if the firmware infomation is ok.
        /// </summary>
        /// <returns>True if its OK otherwise false.</returns>
        private bool isFirmwareInfoCorrect()
        {
            // Returns false when no package file is selected. It also returns false when any object
            // or device version is missing, unless the device reports NO_APPLICATION as its package
            // version. That case is accepted so that a device with no application can still be loaded.
            if (m_AppFirmwareObject == null ||
               m_TagReaderObject == null ||
               m_TagReaderObject == null ||
               m_VScanPackageVersion == String.Empty ||
               m_VScanPackageName == String.Empty ||
               m_VScanBatteryManagerVersion == String.Empty ||
               m_VScanTagReaderVersion == String.Empty ||
               m_VScanApplicationVersion == String.Empty ||
               m_VScanApplicationName == String.Empty ||
               string.IsNullOrEmpty(m_PackageFile))
            {
                //if no VPP its ok, but not without a package...
                if (!(m_VScanPackageVersion.Equals(ApplFirmwareObject.NO_APPLICATION)) || string.IsNullOrEmpty(m_PackageFile))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// This method updates the firmware information from the GallatecObjects.
        /// Call it after every succesful download.
        /// </summary>
        /// <return>true if information is correct.</return>
        private bool GetFirmwareInfo()
        {
            // Any lookup may return null, which leaves the matching version fields empty;
            // isFirmwareInfoCorrect then decides whether the result is usable.
            m_AppFirmwareObject = (ApplFirmwareObject)m_commHandler.GetGallatecObject(typeof(ApplFirmwareObject));
            m_TagReaderObject = (TagReaderObject)m_commHandler.GetGallatecObject(typeof(TagReaderObject));
            m_BattManagerObject = (BattManagerObject)m_commHandler.GetGallatecObject(typeof(BattManagerObject));

            //Set everything to none
            m_VScanPackageVersion = string.Empty;
            m_VScanPackageName = string.Empty;

            m_VScanBatteryManagerVersion = string.Empty;
            m_VScanTagReaderVersion = string.Empty;

            m_VScanApplicationVersion = string.Empty;
            m_VScanApplicationName = string.Empty;
            if (m_AppFirmwareObject != null)
            {
                m_VScanApplicationName = m_AppFirmwareObject.Name;
                m_VScanApplicationVersion = m_AppFirmwareObject.Version;
                m_VScanPackageVersion = m_AppFirmwareObject.PackageVersion;
                // The device package name is taken from the application name;
                // VScanPackageNameAndVersion later joins it with the package version.
                m_VScanPackageName = m_VScanApplicationName;
            }
            if (m_TagReaderObject != null)
            {
                // Tag reader and battery manager versions are reduced to the short "d.dd" form, so
                // they compare equal to the file versions made by the same function.
                m_VScanTagReaderVersion = GetFormatVersionFromName(m_TagReaderObject.ProgNameAndVersion);
            }
            if (m_BattManagerObject != null)
            {
                m_VScanBatteryManagerVersion = GetFormatVersionFromName(m_BattManagerObject.Version);
            }
            return isFirmwareInfoCorrect();
        }

        /// <summary>
        /// Turns a version into an integer for ordering: it formats the text, then drops the dot.
        /// "VP5002v023" formats to "0.23", which becomes "023" and so 23. Null, very short forms
        /// and text that is not a number give 0.
        /// </summary>
        private int GetVersionValue(string version)
        {
            if (version == null)
            {
                return 0;
            }

            //accept V2.3 V23 or VP5002v023
            string shortV = GetFormatVersionFromName(version);
            if (shortV.Length < 3)
            {
                return 0;
            }

            // Keeps the first character and the two after the dot position, so "1.23" becomes
            // "123" and parses to 123.
            shortV = shortV.Substring(0, 1) + shortV.Substring(2, 2);
            try
            {
                return int.Parse(shortV);
            }
            catch (FormatException)
            {
                return 0;
            }
        }

        /// <summary>
        /// The search starts at index 2 so that a 'v' near the start is not taken as the version
        /// marker. For example "VP5002v123" gives "VP5002". An input with no such 'v', or no input,
        /// gives "".
        /// </summary>
        private string GetVersionName(string filename)
        {
            if (filename == null || filename.Length < 2)
            {
                return "";
            }
            int v = filename.IndexOf('v', 2);
            if (v > 0)
            {
                return filename.Substring(0, v);
            }
            return "";
        }

        /// <summary>
        /// Three-way answer. It is true when batt_uin is above 500 and the charge status is none of
        /// NOT_CHARGING, DEFECT or CRITICAL, and false when batt_uin is 500 or less and the status
        /// is NOT_CHARGING. It is null when there is no battery data or neither case holds, for
        /// instance batt_uin 600 with status DEFECT.
        /// </summary>
        private bool? isChargerOn()
        {
            BattManagerObject battmanObj = (BattManagerObject)m_commHandler.GetGallatecObject(typeof(BattManagerObject));
            if (battmanObj != null)
            {
                BatteryObjectType battObj = battmanObj.BatteryObject;
                if (battObj != null)
                {
                    if (battObj.batt_uin > 500)
                    {
                        if (battObj.status != BatteryObjectType.ChargeState.NOT_CHARGING &&
                            battObj.status != BatteryObjectType.ChargeState.DEFECT &&
                            battObj.status != BatteryObjectType.ChargeState.CRITICAL)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (battObj.status == BatteryObjectType.ChargeState.NOT_CHARGING)
                        {
                            return false;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Installs the application image only after three checks, in this order: the identity
        /// object's VPackType must be "    VP5002" (four leading spaces), the charger must not be
        /// reported off, and isFirmwareInfoCorrect must pass. Each failure sets m_DlErrorOccurred
        /// and reports progress 100.
        /// </summary>
        private void DownloadApplication(string file)
        {
            string vp = string.Empty;
            //Check that Vpack type is VP5002...set it if not
            IdentityObject idObj = (IdentityObject)m_commHandler.GetGallatecObject(typeof(IdentityObject));
            if (idObj != null)
            {
                vp = idObj.VPackType;
                // A different type is overwritten and then read back, so the check below uses what
                // the device now reports. With no identity object vp stays empty and the download
                // is refused with an empty type in the message.
                if (!vp.Equals("    VP5002"))
                {
                    idObj.VPackType = "    VP5002";
                    vp = idObj.VPackType;
                }
            }
            if (vp.Equals("    VP5002"))
            {
                //check if charger is on, if not exit
                bool? chargerOn = isChargerOn();
                // Only a definite false stops here; null, where the state could not be judged,
                // lets the download go on.
                if (chargerOn != true &&
                     chargerOn != null)
                {
                    m_DlErrorOccurred = true;
                    FireFirmwareUpdateEvent("Download application not started, charger is not connected!", 100);
                    return;
                }
                if (isFirmwareInfoCorrect())
                {
                    ApplicationLoader VppAppLoader = new ApplicationLoader(m_commHandler);
                    // Subscribed just for the duration of the call; DownloadPackageThread reads
                    // m_DlErrorOccurred, which the handler may set, right after this method
                    // returns.
                    VppAppLoader.OnAppDownloadProgress += ApplicationLoader_OnAppDownloadProgress;
                    VppAppLoader.DownloadApplication(file);
                    VppAppLoader.OnAppDownloadProgress -= ApplicationLoader_OnAppDownloadProgress;
                }
                else
                {
                    m_DlErrorOccurred = true;
                    FireFirmwareUpdateEvent("Download application not started, invalid version info!", 100);
                    return;
                }
            }
            else
            {
                m_DlErrorOccurred = true;
                FireFirmwareUpdateEvent("Download application not started, Vpack is invalid vpack type: " + vp, 100);
            }

        }
        /// <summary>
        /// BatteryManagerLoader.DownloadProgram runs the whole download on the calling thread, so
        /// every progress event, including FINISHED or ERROR, reaches the handler before it is
        /// detached. The call blocks until the device leaves the being-loaded state and the
        /// loader's fixed waits have passed.
        /// </summary>
        private void DownloadBattManager(string file)
        {
            BatteryManagerLoader bmLoader = new BatteryManagerLoader(m_commHandler);
            bmLoader.OnDlProgramProgress += BatteryManagerLoader_OnDlProgramProgress;
            bmLoader.DownloadProgram(file);
            bmLoader.OnDlProgramProgress -= BatteryManagerLoader_OnDlProgramProgress;
        }
        /// <summary>
        /// Same subscribe, download, unsubscribe pattern as DownloadBattManager, for the tag reader
        /// loader.
        /// </summary>
        private void DownloadTagReader(string file)
        {
            TagReaderLoader trLoader = new TagReaderLoader(m_commHandler);
            trLoader.OnDlProgramProgress += TagReaderLoader_OnDlProgramProgress;
            trLoader.DownloadProgram(file);
            trLoader.OnDlProgramProgress -= TagReaderLoader_OnDlProgramProgress;
        }
        /// <summary>
        /// Deletes .mhx files lying directly in the package directory; subfolders are not searched.
        /// </summary>
        private void ClearMhxFiles()
        {
            string[] mhxFiles = Directory.GetFiles(m_PackageLocation, "*.mhx", SearchOption.TopDirectoryOnly);
            foreach (string mhxfile in mhxFiles)
            {
                File.Delete(mhxfile);
            }
        }
        /// <summary>
        /// Copies the zip entry the stream is positioned on into a new file, replacing any existing
        /// one, 2048 bytes at a time. ZipInputStream.Read returns 0 at the end of the current
        /// entry, which ends the loop.
        /// </summary>
        private void CreateMhxFile(string filename, ZipInputStream s)
        {
            using (FileStream outFile = File.Create(filename))
            {
                int size = 2048;
                byte[] data = new byte[2048];
                while (true)
                {
                    size = s.Read(data, 0, data.Length);
                    if (size > 0)
                    {
                        outFile.Write(data, 0, size);
                    }
                    else
                    {
                        break;
                    }
                }
                outFile.Close();
            }
        }
        /// <summary>
        /// Picks the VP5002*.vpp file with the highest GetVersionValue. A single match is returned
        /// without parsing, and no match gives null. With several matches a file is only taken when
        /// its value beats the running maximum, which starts at 0, so on a tie the first file
        /// listed wins and if every name ranks 0 the result is null.
        /// </summary>
        private string GetLastFileVersion(string dir)
        {
            string file = null;
            string[] files = Directory.GetFiles(dir, "VP5002*.vpp");
            if (files.Length > 1)
            {
                //multiple files in same dir. pick the latest by version number
                int ver = 0;
                int maxVer = 0;
                foreach (string zipfile in files)
                {
                    //get version from name
                    string s = Path.GetFileNameWithoutExtension(zipfile);
                    ver = GetVersionValue(s);
                    if (ver > maxVer)
                    {
                        file = zipfile;
                        maxVer = ver;
                    }
                }
            }
            else if (files.Length == 1)
            {
                file = files[0];
            }
            return file;
        }
        #region Static
        /// <summary>
        /// Reduces a name or version text to one digit, a dot and two digits where it can. A
        /// four-character string with the dot second, like "1.23", is returned as it is. Otherwise
        /// the three characters after the first lowercase 'v' are used when enough follow it, so
        /// "BMxv017.mhx" yields "017" and then "0.17". Null, text shorter than three characters, or
        /// any exception gives an empty string.
        /// </summary>
        static private string GetFormatVersionFromName(string versionString)
        {
            try
            {
                if (versionString == null || versionString.Length < 3)
                {
                    return string.Empty;
                }
                int dot = versionString.IndexOf('.');
                if (versionString.Length == 4 && dot == 1)
                {
                    return versionString;
                }
                int v = versionString.IndexOf('v');
                string shortV;
                if (v != -1 && v + 4 <= versionString.Length)
                {
                    shortV = versionString.Substring(v + 1, 3);
                }
                else
                {
                    shortV = versionString;
                }
                dot = shortV.IndexOf('.');
                // Takes one character before the dot and two after it. A suffix after them is
                // dropped, so "V1.23M" gives "1.23".
                if (dot >= 1 && dot + 2 < shortV.Length)
                {
                    string version = shortV.Substring(dot - 1, 1) + "." + shortV.Substring(dot + 1, 2);
                    return version;
                }
                // With no dot, the last three characters are split one and two around a new dot,
                // so "V23" gives "V.23".
                if (dot == -1)
                {
                    int len = shortV.Length;
                    if (len >= 3)
                    {
                        string version = shortV.Substring(len - 3, 1) + "." + shortV.Substring(len - 2, 2);
                        return version;
                    }
                }
                // Reached when the dot comes first or fewer than two characters follow it, for
                // instance "V2.3", which comes back unchanged.
                return versionString;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        #endregion
        /// <summary>
        /// Body of the download thread. If the package file, its directory or its name is missing,
        /// or the file no longer exists, the thread just ends without raising any event.
        /// </summary>
        private void DownloadPackageThread()
        {
            m_DlErrorOccurred = false;

            if (m_PackageFile != null &&
                m_PackageLocation != null &&
               m_FilePackageNameAndVersion != null)
            {
                // Every non-empty entry is written to the temp folder under its bare file name, so
                // folder parts of entry names are dropped and an older file of the same name is
                // replaced. The last entry with each prefix decides which path is used.
                string path = Path.GetTempPath();
                string VppFirmwareFile = null;
                string tagFile = null;
                string battFile = null;

                if (File.Exists(m_PackageFile))
                {
                    try
                    {
                        using (ZipInputStream s = new ZipInputStream(File.OpenRead(m_PackageFile)))
                        {
                            ZipEntry theEntry;
                            while ((theEntry = s.GetNextEntry()) != null)
                            {
                                string entryname = theEntry.Name;
                                if (entryname != string.Empty)
                                {
                                    string fileName = Path.Combine(path, Path.GetFileName(entryname));
                                    CreateMhxFile(fileName, s);
                                    // Entries with other prefixes are extracted but never
                                    // installed.
                                    if (entryname.StartsWith("VP"))
                                    {
                                        VppFirmwareFile = fileName; //just save the path and filename
                                    }
                                    else if (entryname.StartsWith("BM"))
                                    {
                                        battFile = fileName;
                                    }
                                    else if (entryname.StartsWith("MM"))
                                    {
                                        tagFile = fileName;
                                    }
                                }
                            }
                            s.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure while reading or extracting ends the run, because every
                        // later step checks this flag.
                        m_DlErrorOccurred = true;
                        FireFirmwareUpdateEvent("No firmware package " + Path.GetFileName(m_PackageFile) + ": " + ex.Message, 100);
                    }

                    if (!string.IsNullOrEmpty(VppFirmwareFile) && !m_DlErrorOccurred)
                    {
                        // ApplicationOnly installs the image without comparing versions; the modes
                        // for one of the other parts ignore the VP entry.
                        if (m_DownloadMode == DownloadModes.ApplicationOnly)
                        {
                            DownloadApplication(VppFirmwareFile);
                        }
                        else if (m_DownloadMode == DownloadModes.Package)
                        {
                            //this mode just down load the vpp if different versions
                            if (!this.VScanApplicationNameAndVersion.Equals(this.FileApplNameAndVersion))
                            {
                                // Package mode installs whenever the device's name-and-version
                                // string differs in any way from the file's VP entry name, for
                                // example VP5002v023 against VP5002v024; a file that is older also
                                // counts as different.
                                DownloadApplication(VppFirmwareFile);
                            }

                            // The device is read again whether or not the application was
                            // installed, so the tag reader and battery manager checks below
                            // compare against fresh values.
                            if (!m_DlErrorOccurred)
                            {
                                //Application download complete, reconnect for update of new application
                                if (!GetFirmwareInfo())
                                {
                                    FireFirmwareUpdateEvent("Versions not valid after application update", 100);
                                    m_DlErrorOccurred = true;
                                }
                                Thread.Sleep(2000);
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(tagFile) && !m_DlErrorOccurred)
                    {
                        if (m_DownloadMode == DownloadModes.TagReaderOnly)
                        {
                            DownloadTagReader(tagFile);
                        }
                        else if (m_DownloadMode == DownloadModes.Package)
                        {
                            // Both sides are in short "d.dd" form, and formatting "0.17" again
                            // returns it unchanged. An empty file version skips the install.
                            if (!m_VScanTagReaderVersion.Equals(GetFormatVersionFromName(m_FileTagReaderVersion)) && m_FileTagReaderVersion != string.Empty)
                            {
                                DownloadTagReader(tagFile);
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(battFile) && !m_DlErrorOccurred)
                    {
                        if (m_DownloadMode == DownloadModes.BatteryManagerOnly)
                        {
                            DownloadBattManager(battFile);
                        }
                        else if (m_DownloadMode == DownloadModes.Package)
                        {
                            // Same rule as for the tag reader: install only when the short
                            // versions differ and the file version is known.
                            if (!m_VScanBatteryManagerVersion.Equals(GetFormatVersionFromName(m_FileBatteryManagerVersion)) && m_FileBatteryManagerVersion != string.Empty)
                            {
                                DownloadBattManager(battFile);
                            }
                        }
                    }
                    if (!m_DlErrorOccurred)
                    {
                        //set the package version
                        if (m_DownloadMode == DownloadModes.Package)
                        {
                            // After a Package run the device stores the package file's short
                            // version. A device named VP5002 then reports VP5002v023 for version
                            // 0.23, which matches the file name on the next check. Single-part
                            // runs store "-.--", which gives VP5002v--- and matches no package
                            // name.
                            m_AppFirmwareObject.PackageVersion = GetFormatVersionFromName(m_FilePackageNameAndVersion);

                        }
                        else
                        {
                            m_AppFirmwareObject.PackageVersion = "-.--";
                        }
                        // 101 is used only here, so listeners can tell a finished run from error
                        // reports, which use 100.
                        FireFirmwareUpdateEvent("Update finished", 101);
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the download thread while DownloadPackageThread is active, not on the thread
        /// that called DownloadPackage.
        /// </summary>
        private void FireFirmwareUpdateEvent(string msg, int progress)
        {
            if (OnFirmwareUpdateProgress != null)
            {
                OnFirmwareUpdateProgress(msg, progress);
            }
        }

        /// <summary>
        /// Maps loader progress to a percentage with current*100/(total+1). For example, 50 of 50
        /// records gives 5000/51 = 98, so the value stays under 100 until the final 101. The +1
        /// also keeps a zero total from dividing by zero. Any error sets m_DlErrorOccurred and
        /// reports 100.
        /// </summary>
        void ApplicationLoader_OnAppDownloadProgress(ProgressStatus status, AppDownloadError error, int total, int current)
        {
            if (error.Equals(AppDownloadError.NO_ERROR))
            {
                if (status == ProgressStatus.FINISHING)
                {
                    FireFirmwareUpdateEvent("Checking Application, please wait..", ((current) * 100) / (total + 1));
                }
                else
                {
                    FireFirmwareUpdateEvent("Updating Application..", ((current) * 100) / (total + 1));
                }
            }
            else
            {
                m_DlErrorOccurred = true;
                FireFirmwareUpdateEvent("Download application failed!!", 100);
            }
        }
        /// <summary>
        /// Same mapping as the application handler, for tag reader progress and errors.
        /// </summary>
        void TagReaderLoader_OnDlProgramProgress(ProgressStatus status, DLProgramError error, int total, int current)
        {
            if (error.Equals(DLProgramError.NO_ERROR))
            {
                if (status == ProgressStatus.FINISHING)
                {
                    FireFirmwareUpdateEvent("Checking Tagreader, please wait..", ((current) * 100) / (total + 1));
                }
                else
                {
                    FireFirmwareUpdateEvent("Updating Tagreader..", ((current) * 100) / (total + 1));
                }
            }
            else
            {
                m_DlErrorOccurred = true;
                FireFirmwareUpdateEvent("Download TagReader failed!!", 100);
            }
        }
        /// <summary>
        /// Battery manager FINISHING and FINISHED events carry 100 of 100, which maps to 10000/101
        /// = 99, and its STARTING event with 0 of 0 maps to 0.
        /// </summary>
        void BatteryManagerLoader_OnDlProgramProgress(ProgressStatus status, DLProgramError error, int total, int current)
        {
            if (error.Equals(DLProgramError.NO_ERROR))
            {
                if (status == ProgressStatus.FINISHING)
                {
                    FireFirmwareUpdateEvent("Checking Batterymanager, please wait..", ((current) * 100) / (total + 1));
                }
                else
                {
                    FireFirmwareUpdateEvent("Updating Batterymanager..", ((current) * 100) / (total + 1));
                }
            }
            else
            {
                m_DlErrorOccurred = true;
                FireFirmwareUpdateEvent("Download Batterymanager failed!!", 100);
            }
        }

        #region Public
        /// <summary>
        /// Refresh firmware information.
        /// </summary>
        public void RefreshFirmwareInfo()
        {
            // The validity result is dropped; callers read the properties afterwards.
            GetFirmwareInfo();
        }
        /// <summary>
        /// Set the selected firmware package file.
        /// The file can be a directory containing firmware files 
        /// or a select file name. The it gets and checks the version 
        /// info from the selected file.
        /// </summary>
        /// <param name="filename"></param>
        public void SetFirmwarePackageFile(string filename)
        {
            // File-side versions are cleared first, so a new package that lacks a part shows that
            // part as empty, not the previous package's version.
            m_FileApplicationNameAndVersion = string.Empty;
            m_FileBatteryManagerVersion = string.Empty;
            m_FileTagReaderVersion = string.Empty;

            m_PackageFile = null;
            m_PackageLocation = null;
            // A directory selects its highest-versioned VP5002*.vpp, which may be none; a file is
            // taken as it is; a path that is neither leaves m_PackageFile null.
            if (Directory.Exists(filename))
            {
                m_PackageFile = GetLastFileVersion(filename);
                m_PackageLocation = filename;
            }
            else if (File.Exists(filename))
            {
                m_PackageFile = filename;
                m_PackageLocation = Path.GetDirectoryName(filename);
            }

            if (m_PackageFile != null)
            {
                // Only set when a package was found; otherwise the name from the previous
                // selection remains.
                m_FilePackageNameAndVersion = Path.GetFileNameWithoutExtension(m_PackageFile);

                if (File.Exists(m_PackageFile))
                {
                    try
                    {
                        // Only entry names are read here; nothing is extracted until
                        // DownloadPackageThread runs.
                        using (ZipInputStream s = new ZipInputStream(File.OpenRead(m_PackageFile)))
                        {
                            ZipEntry theEntry;
                            while ((theEntry = s.GetNextEntry()) != null)
                            {
                                string entryname = theEntry.Name;

                                if (entryname.StartsWith("VP"))
                                {
                                    m_FileApplicationNameAndVersion = Path.GetFileNameWithoutExtension(entryname);
                                }
                                else if (entryname.StartsWith("BM"))
                                {
                                    m_FileBatteryManagerVersion = GetFormatVersionFromName(entryname);
                                }
                                else if (entryname.StartsWith("MM"))
                                {
                                    m_FileTagReaderVersion = GetFormatVersionFromName(entryname);
                                }
                            }
                            s.Close();
                        }
                    }
                    catch (ZipException)
                    {
                        // A file that is no zip has no parts to show; its download reports it.
                    }
                }
            }
        }
        /// <summary>
        /// Search is VPP application loaded.
        /// </summary>
        /// <returns></returns>
        public bool isApplicationPresent()
        {
            // Uses the cached device package version, so it reflects the last GetFirmwareInfo
            // call, made through RefreshFirmwareInfo, DownloadPackage or isUpdateAvailable.
            if (VScanPackageVersion.Equals(ApplFirmwareObject.NO_APPLICATION))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Is firmware update available?
        /// </summary>
        /// <returns></returns>
        public bool isUpdateAvailable()
        {
            // When the cached info is incomplete the device is read again; if it is still
            // incomplete an update is offered.
            if (!isFirmwareInfoCorrect())
            {
                if (!GetFirmwareInfo())
                    return true;
            }
            // Device name VP5002 with package version 0.23 gives VP5002v023, which equals the name
            // of a selected VP5002v023.vpp, so no update is offered.
            if (this.VScanPackageNameAndVersion.Equals(m_FilePackageNameAndVersion))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Download mode.
        /// </summary>
        public DownloadModes DownloadMode
        {
            get { return m_DownloadMode; }
            set { m_DownloadMode = value; }
        }

        /// <summary>
        /// Start package download in async loop.
        /// </summary>
        /// <returns>0 if started</returns>
        public int DownloadPackage()
        {
            //this call is only need for user only. for package download, the update event will be fired also at the end
            GetFirmwareInfo();
            // Returns at once; the outcome arrives only through OnFirmwareUpdateProgress. -1 means
            // device or package info was incomplete and no thread was started.
            if (isFirmwareInfoCorrect())
            {
                m_PackageDownloadThread = new Thread(new ThreadStart(DownloadPackageThread));
                m_PackageDownloadThread.Name = "DownloadThread";
                m_PackageDownloadThread.Start();
                return 0;
            }
            return -1;
        }
        /// <summary>
        /// Cancel download only if download in progress.
        /// </summary>
        public void CancelDownload()
        {
            // Does nothing before DownloadPackage has started a thread.
            if (m_PackageDownloadThread != null)
            {
                m_PackageDownloadThread.Abort();
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The selected VPP firmware package file.
        /// </summary>
        public string FilePackageName
        {
            get
            {
                // Text before the version 'v', for example VP5002 from VP5002v023; empty when no
                // 'v' appears from the third character on.
                return GetVersionName(m_FilePackageNameAndVersion);
            }

        }
        /// <summary>
        /// The selected VPP firmware package file.
        /// </summary>
        public string FilePackageVersion
        {
            get
            {
                // VP5002v023 gives 0.23.
                return GetFormatVersionFromName(m_FilePackageNameAndVersion);
            }
        }
        /// <summary>
        /// The VPP firmware package information of VScan.
        /// </summary>
        public string VScanPackageName
        {
            get
            {
                return m_VScanPackageName;
            }
        }
        /// <summary>
        /// The VPP firmware package information of VScan.
        /// </summary>
        public string VScanPackageVersion
        {
            get
            {
                return m_VScanPackageVersion;
            }
        }
        public string VScanPackageNameAndVersion
        {
            get
            {
                // Drops the dot so the result has the same shape as a package file name: VP5002
                // and 0.23 give VP5002v023.
                return m_VScanPackageName + "v" + m_VScanPackageVersion.Replace(".", "");
            }
        }
        public string VScanApplicationNameAndVersion
        {
            get
            {
                // Same shape, compared against FileApplNameAndVersion when Package mode decides
                // whether to install the application.
                return m_VScanApplicationName + "v" + m_VScanApplicationVersion.Replace(".", "");
            }
        }
        /// <summary>
        /// Tagreader versions in string format. example V2.1
        /// </summary>
        public string VScanTagReaderNameAndVersion
        {
            get
            {
                return m_VScanTagReaderVersion;
            }
        }
        /// <summary>
        /// Battery manager version. example V1.7M
        /// </summary>
        public string VScanBatteryManagerVersion
        {
            get
            {
                return m_VScanBatteryManagerVersion;
            }
        }

        public string FileApplNameAndVersion
        {
            get
            {
                return m_FileApplicationNameAndVersion;
            }
        }
        public string FileApplName
        {
            get
            {
                // Cut at the first lowercase 'v' after position 0; an uppercase V does not count,
                // so VP5002v023 gives VP5002.
                int v = m_FileApplicationNameAndVersion.IndexOf('v');
                if (v > 0)
                {
                    return m_FileApplicationNameAndVersion.Remove(v);
                }
                return m_FileApplicationNameAndVersion;

            }
        }
        public string FileApplVersion
        {
            get
            {
                return GetFormatVersionFromName(m_FileApplicationNameAndVersion);
            }
        }
        public string FileTRVersion
        {
            get
            {
                return m_FileTagReaderVersion;
            }
        }
        public string FileBMVersion
        {
            get
            {
                return m_FileBatteryManagerVersion;
            }
        }
        #endregion
    }
}
