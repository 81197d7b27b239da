/*
 * A WinForms dialog that reads and writes V-scan device settings through objects fetched once from
 * a P3eCommHandler: display, clock, scan, Bluetooth, battery, firmware and, in expert mode, remote
 * keys and screen text. Pages are filled lazily. Each tab switch hides every control, runs the
 * matching Init*Page method with m_Initialising set, then shows the selected tab's controls. That
 * flag keeps the change handlers from writing values back to the device while an Init method fills
 * the controls. Init failures are swallowed, while failed user writes show a warning box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using VScanComm;
using VScanComm.GallatecObjects;
using General_V_Scan_Controls.Properties;
using System.Threading;
using System.IO;

namespace General_V_Scan_Controls
{
    public class SettingsDialog : Form
    {
        #region -= Events =-

        /// <summary>
        /// Lets SetBattRecordText call itself again on the UI thread when the battery recording
        /// thread asks for a display update.
        /// </summary>
        private delegate void SetBattRecordTextCallback(string text);

        #endregion

        #region -= Private fields =-

        /// <summary>
        /// Source of every device object below; it is also handed to FirmwarePackageLoader and
        /// ProgressDialog.
        /// </summary>
        private P3eCommHandler m_commHandler;
        /// <summary>
        /// Each object field is cast from GetGallatecObject in the constructor. Handlers that use
        /// the LCD display, keyboard or factory-reset paths test for null first; the other uses
        /// rely on the surrounding try/catch.
        /// </summary>
        private ApplFirmwareObject m_AppFirmwareObject;
        private BootFirmwareObject m_BootFirmwareObject;
        private SettingsObject m_SettingsObject;
        private ClockObject m_ClockObject;
        private TagReaderObject m_TagReaderObject;
        private BattManagerObject m_BattManagerObject;
        private LcdDisplayObject m_LcdDisplayObject;
        private KeyboardObject m_KeyboardObject;
        /// <summary>
        /// When false, the constructor strips the charger command group and the Remote tab, so
        /// their handlers cannot be reached from the UI.
        /// </summary>
        private bool m_ExpertMode;
        /// <summary>
        /// Rebuilt by every InitFirmwarePage call, so it always reflects the current contents of
        /// the Firmware folder; the update handlers set its DownloadMode just before UpdateFirmware
        /// runs.
        /// </summary>
        private FirmwarePackageLoader m_FirmwarePackageLoader;
        /// <summary>
        /// Null means no recording is running; m_btnRecordBatt_Click uses this as its on/off state.
        /// </summary>
        private Thread m_BattRecordThread;
        /// <summary>
        /// Set by InitFirmwarePage from isUpdateAvailable; m_BtnUpdate_Click only starts a download
        /// when this is false.
        /// </summary>
        private bool m_isUptodate;
        /// <summary>
        /// True while tab initialisation fills controls, so SelectedIndexChanged and TextChanged
        /// handlers return without touching the device.
        /// </summary>
        private bool m_Initialising;
        /// <summary>
        /// The date and time flags record which half of the clock the user edited;
        /// m_BtnSetDateTime_Click writes only the flagged parts, and RefreshDateTime clears both.
        /// </summary>
        private bool m_IsDateChanged;
        private bool m_IsTimeChanged;
        /// <summary>
        /// Set by the name TextChanged handler and consumed by m_BtnBTSet_Click; InitBluetoothPage
        /// resets it.
        /// </summary>
        private bool m_IsBTNameChanged;
        private bool m_IsBTPinChanged;

        #endregion

        #region -= Private methods =-

        /// <summary>
        /// The order matters: InitializeComponent must run before any control is removed or filled.
        /// Only the firmware page is prepared here because the Firmware tab is added first and is
        /// selected at index 0; the other pages are filled when their tab is selected.
        /// </summary>
        public SettingsDialog(
            P3eCommHandler commHandler,
            bool ExpertMode)
        {
            m_commHandler = commHandler;
            m_ExpertMode = ExpertMode;

            InitializeComponent();
            // Removing the group and the tab before first display keeps non-expert users away from
            // the raw charger messages, battery recording and remote key controls.
            if (!m_ExpertMode)
            {
                this.m_TabPageBattery.Controls.Remove(this.m_GrpBoxCommands);
                this.m_TabControl.Controls.Remove(this.m_TabPageRemote);
            }

            m_AppFirmwareObject = (ApplFirmwareObject)
                m_commHandler.GetGallatecObject(typeof(ApplFirmwareObject));

            m_BootFirmwareObject = (BootFirmwareObject)
                m_commHandler.GetGallatecObject(typeof(BootFirmwareObject));

            m_SettingsObject = (SettingsObject)
                m_commHandler.GetGallatecObject(typeof(SettingsObject));

            m_ClockObject = (ClockObject)
                m_commHandler.GetGallatecObject(typeof(ClockObject));

            m_TagReaderObject = (TagReaderObject)
                m_commHandler.GetGallatecObject(typeof(TagReaderObject));

            m_BattManagerObject = (BattManagerObject)
                m_commHandler.GetGallatecObject(typeof(BattManagerObject));

            m_LcdDisplayObject = (LcdDisplayObject)
                m_commHandler.GetGallatecObject(typeof(LcdDisplayObject));

            m_KeyboardObject = (KeyboardObject)
                m_commHandler.GetGallatecObject(typeof(KeyboardObject));

            m_BattRecordThread = null;


            m_isUptodate = false;
            InitFirmwarePage();

            m_Initialising = false;
        }

        /// <summary>
        /// Each combo is disabled before its device read and re-enabled after it. If a read throws,
        /// that combo and any later ones in the block stay disabled instead of showing a stale
        /// value.
        /// </summary>
        private void InitSystemPage()
        {
            // Init language
            try
            {
                this.m_CmbBoxLanguage.Enabled = false;
                this.m_CmbBoxContrast.Enabled = false;
                this.m_CmbBoxDateFormat.Enabled = false;

                this.m_CmbBoxLanguage.SelectedIndex = m_SettingsObject.Language;
                this.m_CmbBoxLanguage.Enabled = true;

                // The device stores contrast in steps of 4 from 148; for example 148 maps to index
                // 0 (shown "1") and 172 maps to index 6 (shown "7").
                // m_CmbBoxContrast_SelectedIndexChanged applies the inverse.
                this.m_CmbBoxContrast.SelectedIndex = ((m_SettingsObject.ContrastValue - 148) / 4);
                this.m_CmbBoxContrast.Enabled = true;

                this.m_CmbBoxDateFormat.SelectedIndex = m_SettingsObject.DateFormat;
                this.m_CmbBoxDateFormat.Enabled = true;
                
            }
            catch (Exception) { }


            // The date and time boxes are disabled here and re-enabled one by one inside
            // RefreshDateTime, so a failed clock read leaves the remaining ones greyed out.
            try
            {
                // Init time and date
                this.m_TxtBoxDateDay.Enabled = false;
                this.m_TxtBoxDateMonth.Enabled = false;
                this.m_TxtBoxDateYear.Enabled = false;
                this.m_TxtBoxTimeHour.Enabled = false;
                this.m_TxtBoxTimeMinute.Enabled = false;
                this.m_BtnSetDateTime.Enabled = false;

                RefreshDateTime();
            }
            catch (Exception) { }

            // No settings object means the factory reset write would fail, so the button is greyed
            // out.
            if (m_SettingsObject == null)
            {
                this.m_BtnResetFactoryDefaults.Enabled = false;
            }
        }

        /// <summary>
        /// Boolean settings map to two-entry combos where index 0 means true ("Yes" or "On") and
        /// index 1 means false.
        /// </summary>
        private void InitScanPage()
        {
            try
            {
                this.m_CmbBoxAutoCreate.Enabled = false;
                this.m_CmbBoxScanTime.Enabled = false;
                this.m_CmbBoxSound.Enabled = false;

                this.m_CmbBoxAutoCreate.SelectedIndex = m_SettingsObject.AutoCreate ? 0 : 1;
                this.m_CmbBoxAutoCreate.Enabled = true;

                this.m_CmbBoxSound.SelectedIndex = m_SettingsObject.SoundOn ? 0 : 1;
                this.m_CmbBoxSound.Enabled = true;

                // 3600 is the last entry, "60 mins (cont. scan)". Other values map by fives:
                // ScanOnTime 10 gives (10 + 1) / 5 = 2, the "10 sec" entry. The +1 lets a value
                // one below a step, such as 4, still land on that step (index 1).
                if (m_SettingsObject.ScanOnTime == 3600)
                {
                    this.m_CmbBoxScanTime.SelectedIndex = 7;
                }
                else
                {
                    this.m_CmbBoxScanTime.SelectedIndex = ((m_SettingsObject.ScanOnTime + 1) / 5);
                }

                this.m_CmbBoxScanTime.Enabled = true;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Shows the raw status byte as hex, the charge as a percentage and the voltage, then picks
        /// one of nine battery images from the charge level and two status bits.
        /// </summary>
        private void InitBatteryPage()
        {
            try
            {
                const int NUM_GRAPHS = 8;
                byte[] bstatus = new byte[1];
                byte percentage = m_BattManagerObject.Percentage;
                bstatus[0] = m_BattManagerObject.Status;
                m_LblBMStatus.Text = Utils.ByteArrayToHexString(bstatus);
                m_LblCharge.Text = percentage + "%";

                string voltageString = m_BattManagerObject.BatteryVoltage.ToString();
                // The raw voltage digits get a decimal point after the first digit; for example a
                // reading of 372 shows as "3.72V". A single digit is shown unchanged.
                if (voltageString.Length > 1) m_LblBMBatteryVoltage.Text = voltageString.Insert(1, ".") + "V";
                else m_LblBMBatteryVoltage.Text = voltageString + "V";

                var adapterVoltage = m_BattManagerObject.AdapterVoltage;

                // With NUM_GRAPHS 8 the divisor is 101 / 9 = 11 in integer arithmetic. For
                // example, 50% gives 4 and 100% gives 9, which the next line clamps to image 8.
                percentage /= (101 / (NUM_GRAPHS + 1));
                if (percentage > NUM_GRAPHS) percentage = NUM_GRAPHS;
                if (percentage < 0) percentage = 0;

                // check is plugged in
                if ((bstatus[0] & 0x10) > 0) // Plugged in?
                {
                    m_PicBoxBattery.Image = General_V_Scan_Controls.Properties.Resources.Single_Plugged;
                }
                else
                {
                    // With bit 0x10 clear, bit 0x20 selects the Single_Charge_* image set and its
                    // absence selects the plain Single_* set. Both sets are indexed by the same
                    // 0–8 level.
                    if ((bstatus[0] & 0x20) > 0)
                    {
                        switch (percentage)
                        {
                            case 0:
                        m_PicBoxBattery.Image = General_V_Scan_Controls.Properties.Resources.Single_Charge_0;
                                break;
                            case 1:
                        m_PicBoxBattery.Image = General_V_Scan_Controls.Properties.Resources.Single_Charge_1;
                                break;
                            case 2:
                        m_PicBoxBattery.Image = General_V_Scan_Controls.Properties.Resources.Single_Charge_2;
                                break;
                            case 3:
                        m_PicBoxBattery.Image = General_V_Scan_Controls.Properties.Resources.Single_Charge_3;
                                break;
                            case 4:
                        m_PicBoxBattery.Image = General_V_Scan_Controls.Properties.Resources.Single_Charge_4;
                                break;
                            case 5:
                        m_PicBoxBattery.Image = General_V_Scan_Controls.Properties.Resources.Single_Charge_5;
                                break;
                            case 6:
                        m_PicBoxBattery.Image = General_V_Scan_Controls.Properties.Resources.Single_Charge_6;
                                break;
                            case 7:
                        m_PicBoxBattery.Image = General_V_Scan_Controls.Properties.Resources.Single_Charge_7;
                                break;
                            case 8:
                        m_PicBoxBattery.Image = General_V_Scan_Controls.Properties.Resources.Single_Charge_8;
                                break;
                        }
                    }
                    else
                    {
                        switch (percentage)
                        {
                            case 0:
                                m_PicBoxBattery.Image = General_V_Scan_Controls.Properties.Resources.Single_0;
                                break;
                            case 1:
                        m_PicBoxBattery.Image = General_V_Scan_Controls.Properties.Resources.Single_1;
                                break;
                            case 2:
                        m_PicBoxBattery.Image = General_V_Scan_Controls.Properties.Resources.Single_2;
                                break;
                            case 3:
                        m_PicBoxBattery.Image = General_V_Scan_Controls.Properties.Resources.Single_3;
                                break;
                            case 4:
                        m_PicBoxBattery.Image = General_V_Scan_Controls.Properties.Resources.Single_4;
                                break;
                            case 5:
                        m_PicBoxBattery.Image = General_V_Scan_Controls.Properties.Resources.Single_5;
                                break;
                            case 6:
                        m_PicBoxBattery.Image = General_V_Scan_Controls.Properties.Resources.Single_6;
                                break;
                            case 7:
                        m_PicBoxBattery.Image = General_V_Scan_Controls.Properties.Resources.Single_7;
                                break;
                            case 8:
                        m_PicBoxBattery.Image = General_V_Scan_Controls.Properties.Resources.Single_8;
                                break;
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Called on tab selection and again after the Bluetooth on/off combo changes, so the edit
        /// controls follow the device's current state. When Bluetooth is on (index 0), the name box
        /// and Set button are disabled and the explanation label is enabled; when off, the reverse.
        /// </summary>
        private void InitBluetoothPage()
        {
            // Init bluetooth
            try
            {
                this.m_CmbBoxBluetooth.SelectedIndex = m_SettingsObject.Bluetooth ? 0 : 1;
                this.m_TxtBoxBTName.Text = m_SettingsObject.BluetoothName;
                this.m_CmbBoxBluetooth.Enabled = true;
                if (this.m_CmbBoxBluetooth.SelectedIndex == 0)
                {
                    this.m_TxtBoxBTName.Enabled = false;
                    this.m_BtnBTSet.Enabled = false;
                    this.m_LblExplanation.Enabled = true;
                }
                else
                {
                    this.m_TxtBoxBTName.Enabled = true;
                    this.m_BtnBTSet.Enabled = true;
                    this.m_LblExplanation.Enabled = false;
                }
                // The PIN box is always disabled here, and m_BtnBTSet_Click never writes a PIN.
                this.m_TxtBoxBTPin.Enabled = false;

                // These are cleared last because setting the name text above may already have
                // raised TextChanged and set the flag.
                m_IsBTNameChanged = false;
                m_IsBTPinChanged = false;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Also called after a new file is copied in and after a successful download, so the button
        /// state and both version columns are re-read each time.
        /// </summary>
        private void InitFirmwarePage()
        {
            try
            {
                string bundlePath = System.IO.Path.Combine(Application.StartupPath, "Firmware");
                m_FirmwarePackageLoader = new FirmwarePackageLoader(m_commHandler, bundlePath);
                // The button text and image tell the user which action m_BtnUpdate_Click will
                // take, and m_isUptodate stores the same decision for that handler.
                if (m_FirmwarePackageLoader.isUpdateAvailable())
                {
                    m_isUptodate = false;
                    this.m_BtnUpdate.Text = "Start\nUpdate";
                    this.m_BtnUpdate.Image = Resources.Arrow_right;
                }
                else
                {
                    m_isUptodate = true;
                    this.m_BtnUpdate.Text = "Firmware OK";
                    this.m_BtnUpdate.Image = Resources.checkmark_ok;
                }
                this.m_LblFileVersionName.Text = m_FirmwarePackageLoader.FilePackageName;
                this.m_LblFileVersionNr.Text = m_FirmwarePackageLoader.FilePackageVersion;
                this.m_LblVScanVersionName.Text = m_FirmwarePackageLoader.VScanPackageName;
                this.m_LblVScanVersionNr.Text = m_FirmwarePackageLoader.VScanPackageVersion;
            }
            catch (Exception) { }
        }

        private void InitRemotePage()
        {
            try
            {
                if (m_LcdDisplayObject != null)
                {
                    m_TxtBoxScreenText.Text = "";
                    for (int i = 0; i <= 5; i++)
                    {
                        if (i > 0) m_TxtBoxScreenText.Text += "\r";
                        m_TxtBoxScreenText.Text += m_LcdDisplayObject.GetTextLine(i);
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The device keeps day and month zero-based and the UI shows them one-based. For example,
        /// stored Day 0 and Month 11 display as "01" and "12". Year is formatted with d2 but keeps
        /// all its digits, for example "2024". Setting the text raises TextChanged, so the change
        /// flags are cleared at the end and the Set button is disabled again.
        /// </summary>
        private void RefreshDateTime()
        {
            VScanDate date = m_ClockObject.CurrentDate;
            m_TxtBoxDateDay.Text = string.Format("{0:d2}", date.Day + 1);
            m_TxtBoxDateDay.Enabled = true;
            m_TxtBoxDateMonth.Text = string.Format("{0:d2}", date.Month + 1);
            m_TxtBoxDateMonth.Enabled = true;
            m_TxtBoxDateYear.Text = string.Format("{0:d2}", date.Year);
            m_TxtBoxDateYear.Enabled = true;

            VScanTime time = m_ClockObject.CurrentTime;
            m_TxtBoxTimeHour.Text = string.Format("{0:d2}", time.Hours);
            m_TxtBoxTimeHour.Enabled = true;
            m_TxtBoxTimeMinute.Text = string.Format("{0:d2}", time.Minutes);
            m_TxtBoxTimeMinute.Enabled = true;

            m_IsDateChanged = false;
            m_IsTimeChanged = false;
            m_BtnSetDateTime.Enabled = false;
        }

        #endregion

        #region -= Event Methods =-

        /// <summary>
        /// m_Initialising is set for the whole switch so that filling combos and text boxes does
        /// not echo the values back to the device. All controls on all tabs are hidden first and
        /// only the selected tab's controls are shown again, so a half-filled page is never
        /// visible.
        /// </summary>
        private void m_TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_Initialising = true;
            try
            {
                foreach (TabPage t in m_TabControl.TabPages)
                {
                    foreach (Control c in t.Controls)
                    {
                        c.Visible = false;
                    }
                }

                Cursor = Cursors.WaitCursor;
                if (m_TabControl.SelectedTab.Equals(m_TabPageSystem))
                {
                    InitSystemPage();
                }
                else if (m_TabControl.SelectedTab.Equals(m_TabPageScan))
                {
                    InitScanPage();
                }
                else if (m_TabControl.SelectedTab.Equals(m_TabPageBattery))
                {
                    InitBatteryPage();
                }
                else if (m_TabControl.SelectedTab.Equals(m_TabPageBluetooth))
                {
                    InitBluetoothPage();
                }
                else if (m_TabControl.SelectedTab.Equals(m_TabPageFirmware))
                {
                    InitFirmwarePage();
                }
                else if (m_TabControl.SelectedTab.Equals(m_TabPageRemote))
                {
                    InitRemotePage();
                }

                // Set visible
                foreach (Control c in m_TabControl.SelectedTab.Controls)
                {
                    c.Visible = true;
                }
                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                // On an exception the cursor is left as set above, and the flag is still cleared
                // on the next line.
                MessageBox.Show(this, ex.Message + " " + ex.Source); ;
            }
            m_Initialising = false;
        }

        /// <summary>
        /// Parsed values convert back to the device's zero-based day and month, for example
        /// "01"/"12" become 0/11. A non-numeric box makes int.Parse throw; the catch then shows the
        /// warning and leaves that part's flag set, so the button stays usable.
        /// </summary>
        private void m_BtnSetDateTime_Click(object sender, EventArgs e)
        {
            // Set Date
            try
            {
                if (m_IsDateChanged)
                {
                    VScanDate date = new VScanDate();
                    date.Day = int.Parse(m_TxtBoxDateDay.Text) - 1;
                    date.Month = int.Parse(m_TxtBoxDateMonth.Text) - 1;
                    date.Year = int.Parse(m_TxtBoxDateYear.Text);
                    m_ClockObject.CurrentDate = date;
                    m_IsDateChanged = false;
                }

                if (m_IsTimeChanged)
                {
                    VScanTime time = new VScanTime();
                    time.Minutes = int.Parse(m_TxtBoxTimeMinute.Text);
                    time.Hours = int.Parse(m_TxtBoxTimeHour.Text);
                    m_ClockObject.CurrentTime = time;
                    m_IsTimeChanged = false;
                }
                m_BtnSetDateTime.Enabled = false;
            }
            catch (Exception)
            {
                MessageBox.Show(
                    this,
                    "Failed to set date and time",
                    "V-scan settings",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Writes both date and time from the PC clock, regardless of the change flags, then reads
        /// the clock back through RefreshDateTime. That read-back clears the flags and disables the
        /// manual Set button.
        /// </summary>
        private void m_BtnSetPCDateTime_Click(object sender, EventArgs e)
        {
            // Get windows date
            DateTime currentDate = DateTime.Now;

            try
            {
                // Set Date
                VScanDate date = new VScanDate();
                date.Day = currentDate.Day - 1;
                date.Month = currentDate.Month - 1;
                date.Year = currentDate.Year;
                m_ClockObject.CurrentDate = date;

                // Set Time
                VScanTime time = new VScanTime();
                time.Minutes = currentDate.Minute;
                time.Hours = currentDate.Hour;
                m_ClockObject.CurrentTime = time;

                RefreshDateTime();
            }
            catch (Exception)
            {
                MessageBox.Show(
                    this,
                    "Failed to set date and time",
                    "V-scan settings",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Setting FactoryDefaults to true issues the reset; the success box is shown only when
        /// that write did not throw.
        /// </summary>
        private void m_BtnResetFactoryDefaults_Click(object sender, EventArgs e)
        {
            try
            {
                m_SettingsObject.FactoryDefaults = true;

                MessageBox.Show(
                    this,
                    "V-scan reset to factory defaults",
                    "V-scan settings",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            catch (Exception)
            {
                MessageBox.Show(
                    this,
                    "Failed to reset V-scan to factory defaults",
                    "V-scan settings",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The guard stops InitBluetoothPage's own text assignment from being counted as a user
        /// edit.
        /// </summary>
        private void m_TxtBoxBTName_TextChanged(object sender, EventArgs e)
        {
            if (this.m_Initialising) return;

            m_IsBTNameChanged = true;
            this.m_BtnBTSet.Enabled = true;
        }

        private void m_TxtBoxBTPin_TextChanged(object sender, EventArgs e)
        {
            m_IsBTPinChanged = true;
            this.m_BtnBTSet.Enabled = true;
        }

        /// <summary>
        /// Only the name is sent, and only when it was edited; the button is then disabled until
        /// the next edit.
        /// </summary>
        private void m_BtnBTSet_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_IsBTNameChanged)
                {
                    m_SettingsObject.BluetoothName = m_TxtBoxBTName.Text;
                    m_IsBTNameChanged = false;
                }
                m_BtnBTSet.Enabled = false;
            }
            catch (Exception)
            {
                MessageBox.Show(
                    this,
                    "Failed to set Bluetooth settings",
                    "V-scan settings",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The language, date format, sound and auto-create handlers each write one setting
        /// straight to the device on every user selection. The combo index is the stored value, or
        /// index 0 maps to true for the two-entry combos.
        /// </summary>
        private void m_CmbBoxLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_Initialising) return;

                m_SettingsObject.Language = (byte)this.m_CmbBoxLanguage.SelectedIndex;
            }
            catch (Exception)
            {
                MessageBox.Show(
                    this,
                    "Failed to set language setting",
                    "V-scan settings",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Inverse of the InitSystemPage mapping: index 0 gives 148, index 6 gives 6 * 4 + 148 =
        /// 172.
        /// </summary>
        private void m_CmbBoxContrast_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_Initialising) return;

                m_SettingsObject.ContrastValue = (byte)((this.m_CmbBoxContrast.SelectedIndex * 4) + 148);
            }
            catch (Exception)
            {
                MessageBox.Show(
                    this,
                    "Failed to set contrast value setting",
                    "V-scan settings",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        private void m_CmbBoxDateFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_Initialising) return;

                m_SettingsObject.DateFormat = (byte)this.m_CmbBoxDateFormat.SelectedIndex;
            }
            catch (Exception)
            {
                MessageBox.Show(
                    this,
                    "Failed to set date format setting",
                    "V-scan settings",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        private void m_CmbBoxSound_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_Initialising) return;

                m_SettingsObject.SoundOn = (this.m_CmbBoxSound.SelectedIndex == 0);
            }
            catch (Exception)
            {
                MessageBox.Show(
                    this,
                    "Failed to set sound setting",
                    "V-scan settings",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        private void m_CmbBoxAutoCreate_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_Initialising) return;

                m_SettingsObject.AutoCreate = (this.m_CmbBoxAutoCreate.SelectedIndex == 0);
            }
            catch (Exception)
            {
                MessageBox.Show(
                    this,
                    "Failed to set auto create setting",
                    "V-scan settings",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Index 7, the continuous-scan entry, stores 3600; indexes 0 to 6 store index times 5, for
        /// example index 3 gives 15.
        /// </summary>
        private void m_CmbBoxScanTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_Initialising) return;

                int selection = this.m_CmbBoxScanTime.SelectedIndex;
                if (selection > 6)
                {
                    m_SettingsObject.ScanOnTime = 3600;
                }
                else
                {
                    m_SettingsObject.ScanOnTime = (short)(this.m_CmbBoxScanTime.SelectedIndex * 5);
                }
            }
            catch (Exception)
            {
                MessageBox.Show(
                    this,
                    "Failed to set Scan time setting",
                    "V-scan settings",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Day, month and hour boxes move focus to the next field once two characters are typed;
        /// year and minute are the ends of their rows and do not advance. Every edit marks its half
        /// of the clock as changed and enables Set.
        /// </summary>
        private void m_TxtBoxDateDay_TextChanged(object sender, EventArgs e)
        {
            if (m_Initialising) return;

            if (m_TxtBoxDateDay.Text.Length == 2)
            {
                m_TxtBoxDateMonth.Focus();
            }
            m_IsDateChanged = true;
            m_BtnSetDateTime.Enabled = true;
        }

        private void m_TxtBoxDateMonth_TextChanged(object sender, EventArgs e)
        {
            if (m_Initialising) return;

            if (m_TxtBoxDateMonth.Text.Length == 2)
            {
                m_TxtBoxDateYear.Focus();
            }
            m_IsDateChanged = true;
            m_BtnSetDateTime.Enabled = true;
        }

        private void m_TxtBoxDateYear_TextChanged(object sender, EventArgs e)
        {
            if (m_Initialising) return;

            m_IsDateChanged = true;
            m_BtnSetDateTime.Enabled = true;
        }

        private void m_TxtBoxTimeHour_TextChanged(object sender, EventArgs e)
        {
            if (m_Initialising) return;

            if (m_TxtBoxTimeHour.Text.Length == 2)
            {
                m_TxtBoxTimeMinute.Focus();
            }
            m_IsTimeChanged = true;
            m_BtnSetDateTime.Enabled = true;
        }

        private void m_TxtBoxTimeMinute_TextChanged(object sender, EventArgs e)
        {
            if (m_Initialising) return;

            m_IsTimeChanged = true;
            m_BtnSetDateTime.Enabled = true;
        }

        /// <summary>
        /// Builds a length-prefixed message: the first byte is the byte count, followed by the
        /// bytes parsed from the hex text. For example, 8 hex characters give size 4 and a 5-byte
        /// array with 4 in front. More than 10 bytes is not sent, but Mem is still read back and
        /// shown in the result box in every even-length case.
        /// </summary>
        private void m_BtnBMSetMem_Click(object sender, EventArgs e)
        {

            if (m_TxtBoxMemMsgData.Text.Length % 2 == 0)
            {
                byte size = (byte)(m_TxtBoxMemMsgData.Text.Length / 2);
                if (size <= 10)
                {
                    byte[] databytes = new byte[size + 1];
                    databytes[0] = size;
                    byte[] data = new byte[15];
                    try
                    {
                        data = VScanComm.Utils.ConvertToByteArray(m_TxtBoxMemMsgData.Text);
                    }
                    catch (FormatException)
                    {
                        MessageBox.Show(
                            this,
                            "The data must be hex",
                            "V-scan settings",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;
                    }
                    // Only size bytes are copied, so the array returned by ConvertToByteArray only
                    // needs to hold at least that many.
                    Array.Copy(data, 0, databytes, 1, size);

                    m_BattManagerObject.Mem = databytes;
                }
                m_TxtBoxBMMemResult.Text = VScanComm.Utils.ByteArrayToHexString(m_BattManagerObject.Mem);
            }
            else
            {
                MessageBox.Show(
                    this,
                    "The length of the data is not even (data must be hex)",
                    "V-scan settings",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

            }
        }

        /// <summary>
        /// After the write, InitBluetoothPage re-reads the device so the name box and Set button
        /// follow the new on/off state.
        /// </summary>
        private void m_CmbBoxBluetooth_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_Initialising) return;

                m_SettingsObject.Bluetooth = (this.m_CmbBoxBluetooth.SelectedIndex == 0);
                InitBluetoothPage();

            }
            catch (Exception)
            {
                MessageBox.Show(
                    this,
                    "Failed to set bluetooth",
                    "V-scan settings",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Ends the battery recording thread when the dialog closes; its catch block then closes
        /// the log file.
        /// </summary>
        private void SettingsDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_BattRecordThread != null)
            {
                m_BattRecordThread.Abort();
            }
        }

        /// <summary>
        /// The LED, backlight and sound handlers are attached to the check boxes' Click events in
        /// InitializeComponent. Each sends the box's checked state to the display object.
        /// </summary>
        private void m_chkBoxLed_CheckedChanged(object sender, EventArgs e)
        {
            if (m_LcdDisplayObject != null)
            {
                m_LcdDisplayObject.LedOnOff = ((m_chkBoxLed.CheckState).Equals(CheckState.Checked));
            }
        }

        private void m_chkBoxBacklight_CheckedChanged(object sender, EventArgs e)
        {
            if (m_LcdDisplayObject != null)
            {
                m_LcdDisplayObject.BacklightOnOff = ((m_chkBoxBacklight.CheckState).Equals(CheckState.Checked));
            }
        }

        private void m_chkBoxSound_CheckedChanged(object sender, EventArgs e)
        {
            if (m_LcdDisplayObject != null)
            {
                m_LcdDisplayObject.SoundOnOff = ((m_chkBoxSound.CheckState).Equals(CheckState.Checked));
            }
        }

        /// <summary>
        /// Acts as a toggle. Aborting the running thread lands in RecordBatteryChargeThread's
        /// catch, which closes the file. Starting a new thread recreates the file, because the
        /// StreamWriter in that method opens it for overwrite.
        /// </summary>
        private void m_btnRecordBatt_Click(object sender, EventArgs e)
        {
            if (m_BattRecordThread != null)
            {
                m_BattRecordThread.Abort();
                m_BattRecordThread = null;
                m_btnRecordBatt.Text = "Record";
            }
            else
            {
                m_BattRecordThread = new Thread(new ThreadStart(RecordBatteryChargeThread));
                m_BattRecordThread.Name = "Record Battery charge";
                m_BattRecordThread.Start();
                m_btnRecordBatt.Text = "Stop";
            }
        }

        /// <summary>
        /// When called from the recording thread, Invoke runs this same method on the UI thread,
        /// where InvokeRequired is false and the else branch sets the text. Invoke is synchronous,
        /// so the worker waits until the box has been updated.
        /// </summary>
        private void SetBattRecordText(string text)
        {
            if (m_TxtBoxBattRecord.InvokeRequired)
            {
                SetBattRecordTextCallback d = new SetBattRecordTextCallback(SetBattRecordText);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                m_TxtBoxBattRecord.Text = text;
            }
        }

        /// <summary>
        /// Writes "battdata.txt" in the current working directory: a timestamped header row, then
        /// one tab-separated timestamped row every 2 seconds. A null reading still writes its
        /// timestamp with an empty line, so gaps stay visible. Flush after each row keeps the file
        /// current while recording runs.
        /// </summary>
        private void RecordBatteryChargeThread()
        {
            TextWriter tw = new StreamWriter("battdata.txt");
            tw.Write(DateTime.Now + "\t");
            tw.WriteLine(BatteryObjectType.Header());

            try
            {
                while (true)
                {
                    tw.Write(DateTime.Now + "\t");
                    BatteryObjectType data = m_BattManagerObject.BatteryObject;
                    if (data != null)
                    {
                        tw.WriteLine(data.ToString());
                        SetBattRecordText(BatteryObjectType.Header() + "\r\n" + data.ToString());
                    }
                    else
                    {
                        tw.WriteLine("");
                    }
                    tw.Flush();
                    Thread.Sleep(2000);
                }
            }
            catch (Exception)
            {
                // Also a failed read or display update ends recording, with the file closed.
                tw.Close();
            }
        }

        #endregion

        #region -= Events =-

        /// <summary>
        /// Copies the chosen package into the Firmware folder under the application start path,
        /// creating the folder if needed. InitFirmwarePage then rescans that folder, even if the
        /// copy failed, and updates the version labels and update button.
        /// </summary>
        private void m_BtnBrowseFirmwareFile_Click(object sender, EventArgs e)
        {
            if (m_OpenFirmwareFileDialog.ShowDialog().Equals(DialogResult.OK))
            {
                string filename = m_OpenFirmwareFileDialog.FileName;
                string bundlePath = System.IO.Path.Combine(Application.StartupPath, "Firmware");
                string target = System.IO.Path.Combine(bundlePath, System.IO.Path.GetFileName(filename));
                try
                {
                    if (!Directory.Exists(bundlePath))
                    {
                        Directory.CreateDirectory(bundlePath);
                    }
                    // An existing file with the same name in the Firmware folder is overwritten; a
                    // file chosen from that folder is already in place.
                    if (!System.IO.Path.GetFullPath(filename).Equals(System.IO.Path.GetFullPath(target)))
                        System.IO.File.Copy(filename, target, true);
                }
                catch (Exception)
                {
                    MessageBox.Show(
                        this,
                        "Failed to copy the firmware file to " + bundlePath,
                        "Firmware status",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
                InitFirmwarePage();
            }
        }
        #endregion
        #region -= Event Methods =-
        /// <summary>
        /// The download runs inside ProgressDialog with the loader as its progress object, using
        /// whatever DownloadMode the caller set. On success the firmware page is refreshed. Any
        /// other result sets this form's DialogResult to No, which closes it when it was shown with
        /// ShowDialog.
        /// </summary>
        private void UpdateFirmware()
        {
            if (MessageBox.Show(
                this,
                "Are you sure to update the V-Scan Firmware? \r\n \r\n The V-Scan must be connected to the charger during downloading. If charger is not connected, please connect it now.",
                "Firmware status",
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question).Equals(DialogResult.OK))
            {
                ProgressDialog progressDialog = new ProgressDialog(m_commHandler);

                progressDialog.ProgressObject = m_FirmwarePackageLoader;
                
                if (progressDialog.ShowDialog(
                    this,
                    ProgressTypes.FIRMWARE_PACKAGE_DOWNLOAD).Equals(DialogResult.OK))
                {
                    InitFirmwarePage();
                }
                else
                {
                    this.DialogResult = DialogResult.No;
                }
            }
        }
        #endregion
        #region -= Events =-
        /// <summary>
        /// The same button acts as a status display when m_isUptodate is true; otherwise it starts
        /// a full package download.
        /// </summary>
        private void m_BtnUpdate_Click(object sender, EventArgs e)
        {
            if (m_isUptodate)
            {
                MessageBox.Show(
                this,
                "The firmware is up to date",
                "Firmware status",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
            }
            else
            {
                m_FirmwarePackageLoader.DownloadMode = FirmwarePackageLoader.DownloadModes.Package;
                UpdateFirmware();
            } 
        }
        #endregion
        #region -= Event Methods =-
        /// <summary>
        /// Each key handler sends one key code to the device through KeyInput; the cast turns the
        /// KeyboardObject.Key value into the byte the property takes.
        /// </summary>
        private void m_key0_Click(object sender, EventArgs e)
        {
            if (m_KeyboardObject != null)
            {
                m_KeyboardObject.KeyInput = (byte)KeyboardObject.Key.KEY_0;
            }
        }

        private void m_key1_Click(object sender, EventArgs e)
        {
            if (m_KeyboardObject != null)
            {
                m_KeyboardObject.KeyInput = (byte)KeyboardObject.Key.KEY_1;
            }
        }

        private void m_key2_Click(object sender, EventArgs e)
        {
            if (m_KeyboardObject != null)
            {
                m_KeyboardObject.KeyInput = (byte)KeyboardObject.Key.KEY_2;
            }
        }

        private void m_key3_Click(object sender, EventArgs e)
        {
            if (m_KeyboardObject != null)
            {
                m_KeyboardObject.KeyInput = (byte)KeyboardObject.Key.KEY_3;
            }
        }

        private void m_key4_Click(object sender, EventArgs e)
        {
            if (m_KeyboardObject != null)
            {
                m_KeyboardObject.KeyInput = (byte)KeyboardObject.Key.KEY_4;
            }
        }

        private void m_key5_Click(object sender, EventArgs e)
        {
            if (m_KeyboardObject != null)
            {
                m_KeyboardObject.KeyInput = (byte)KeyboardObject.Key.KEY_5;
            }
        }

        private void m_key6_Click(object sender, EventArgs e)
        {
            if (m_KeyboardObject != null)
            {
                m_KeyboardObject.KeyInput = (byte)KeyboardObject.Key.KEY_6;
            }
        }

        private void m_key7_Click(object sender, EventArgs e)
        {
            if (m_KeyboardObject != null)
            {
                m_KeyboardObject.KeyInput = (byte)KeyboardObject.Key.KEY_7;
            }
        }

        private void m_key8_Click(object sender, EventArgs e)
        {
            if (m_KeyboardObject != null)
            {
                m_KeyboardObject.KeyInput = (byte)KeyboardObject.Key.KEY_8;
            }
        }

        private void m_key9_Click(object sender, EventArgs e)
        {
            if (m_KeyboardObject != null)
            {
                m_KeyboardObject.KeyInput = (byte)KeyboardObject.Key.KEY_9;
            }
        }

        private void m_keyScan_Click(object sender, EventArgs e)
        {
            if (m_KeyboardObject != null)
            {
                m_KeyboardObject.KeyInput = (byte)KeyboardObject.Key.KEY_SCAN;
            }
        }

        private void m_keyUp_Click(object sender, EventArgs e)
        {
            if (m_KeyboardObject != null)
            {
                m_KeyboardObject.KeyInput = (byte)KeyboardObject.Key.KEY_UP;
            }
        }

        private void m_keyDown_Click(object sender, EventArgs e)
        {
            if (m_KeyboardObject != null)
            {
                m_KeyboardObject.KeyInput = (byte)KeyboardObject.Key.KEY_DOWN;
            }
        }

        private void m_keyBack_Click(object sender, EventArgs e)
        {
            if (m_KeyboardObject != null)
            {
                m_KeyboardObject.KeyInput = (byte)KeyboardObject.Key.KEY_BACK;
            }
        }

        private void m_keyOK_Click(object sender, EventArgs e)
        {
            if (m_KeyboardObject != null)
            {
                m_KeyboardObject.KeyInput = (byte)KeyboardObject.Key.KEY_OK;
            }
        }
        #endregion

        /// <summary>
        /// RichTextBox separates lines with '\n', so each split line goes to one display row. Only
        /// rows 0 to 5 are sent; extra lines are dropped, and rows beyond the typed lines are not
        /// touched.
        /// </summary>
        private void m_BtnSetScreenText_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_LcdDisplayObject != null)
                {
                    string[] lines = m_TxtBoxSetScreenText.Text.Split('\n');
                    for (int i = 0; (i < lines.Length && (i < 6)); i++)
                    {
                        m_LcdDisplayObject.SetTextLine(i, lines[i]);
                    }
                }
            }
            catch (Exception){}
        }

        /// <summary>
        /// The dialog is shown even if a device read throws; fields set before the failure are kept
        /// and the rest are left unset.
        /// </summary>
        private void showDetailsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FirmwareDetailsDialog details = new FirmwareDetailsDialog();
            try
            {
                details.FileApplName = m_FirmwarePackageLoader.FileApplName;
                details.FileApplVersion = m_FirmwarePackageLoader.FileApplVersion;
                details.FileBMVersion = m_FirmwarePackageLoader.FileBMVersion;
                details.FileTRVersion = m_FirmwarePackageLoader.FileTRVersion;

                details.ApplKernel = this.m_BootFirmwareObject.Version;
                details.ApplVersion = this.m_AppFirmwareObject.Version;
                details.ApplName = this.m_AppFirmwareObject.Name;
                details.ApplDate = this.m_AppFirmwareObject.Date;
                String vscanTRInfo = m_TagReaderObject.ProgNameAndVersion;
                // The tag reader string is split by position: characters 0–2 are the name, and
                // characters 3–5 become a version with a dot after the first digit. For example, a
                // string ending in "123" gives version "1.23". Shorter strings skip the parts they
                // cannot supply.
                if (vscanTRInfo.Length >= 3) details.TRName = vscanTRInfo.Substring(0, 3);
                if (vscanTRInfo.Length >= 6) details.TRVersion = vscanTRInfo.Substring(3, 3).Insert(1, ".");
                details.TRBootVersion = m_TagReaderObject.BootProgNameAndVersion;
                details.BMVersion = m_BattManagerObject.Version;
            }
            catch (Exception)
            {
            }
            details.ShowDialog();
        }

        /// <summary>
        /// The four context-menu handlers differ only in the DownloadMode they set before sharing
        /// UpdateFirmware's confirm-and-download path. Unlike m_BtnUpdate_Click, they do not check
        /// m_isUptodate.
        /// </summary>
        private void updatePackageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_FirmwarePackageLoader.DownloadMode = FirmwarePackageLoader.DownloadModes.Package;
            UpdateFirmware();
        }

        private void applicationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_FirmwarePackageLoader.DownloadMode = FirmwarePackageLoader.DownloadModes.ApplicationOnly;
            UpdateFirmware();
        }

        private void batteryManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_FirmwarePackageLoader.DownloadMode = FirmwarePackageLoader.DownloadModes.BatteryManagerOnly;
            UpdateFirmware();
        }

        private void tagReaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_FirmwarePackageLoader.DownloadMode = FirmwarePackageLoader.DownloadModes.TagReaderOnly;
            UpdateFirmware();
        }

        #region -= Designer =-

        private TabPage m_TabPageSystem;
        private TabPage m_TabPageScan;
        private TabPage m_TabPageBattery;
        private TabPage m_TabPageBluetooth;
        private GroupBox m_GrpBoxSystemSettings;
        private GroupBox m_GrpBoxFactoryDefaults;
        private GroupBox m_GrpBoxScanSettings;
        private GroupBox m_GrpBoxBattAdvancedInfo;
        private Button m_BtnResetFactoryDefaults;
        private TextBox m_TxtBoxTimeMinute;
        private TextBox m_TxtBoxTimeHour;
        private Label m_LblTimeHeader;
        private Label m_LblDateHeader;
        private TextBox m_TxtBoxDateYear;
        private TextBox m_TxtBoxDateMonth;
        private ComboBox m_CmbBoxDateFormat;
        private ComboBox m_CmbBoxContrast;
        private ComboBox m_CmbBoxLanguage;
        private Label m_LblDateFormatHeader;
        private Label m_LblContrastHeader;
        private Label m_LblLanguageHeader;
        private ComboBox m_CmbBoxScanTime;
        private ComboBox m_CmbBoxAutoCreate;
        private Label m_LblScanTimeHeader;
        private Label m_LblAutoCreateHeader;
        private TextBox m_TxtBoxBTPin;
        private Label m_LblBTPinHeader;
        private TextBox m_TxtBoxBTName;
        private Label m_LblBTNameHeader;
        private TextBox m_TxtBoxDateDay;
        private ToolTip m_ToolTipSettings;
        private Button m_BtnSetDateTime;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the tabs in the order Firmware, Scan, Bluetooth, System, Battery, Remote; the
        /// constructor removes Remote in non-expert mode.
        /// </summary>
        private TabControl m_TabControl;
        private Button m_BtnBTSet;
        private GroupBox m_GrpBoxBTSettings;
        private Label m_LblStatus;
        private Label m_LblBatteryVoltage;
        private Label m_LblBMStatus;
        private Label m_LblBMBatteryVoltage;
        private TextBox m_TxtBoxMemMsgData;
        private Button m_BtnBMSetMem;
        private Label label1;
        private TextBox m_TxtBoxBMMemResult;
        private Label m_LblBMMemResult;
        private Label m_LblBluetooth;
        private ComboBox m_CmbBoxBluetooth;
        private GroupBox m_grpBoxDateTime;
        private TabPage m_TabPageFirmware;
        private Label m_lblFactReset;
        private Button m_BtnSetPCDateTime;
        private Label label4;
        private Label label3;
        private Label label2;
        /// <summary>
        /// Starts hidden in InitializeComponent. In expert mode it becomes visible when the Battery
        /// tab is selected, because the tab switch shows every control on the selected page.
        /// </summary>
        private GroupBox m_GrpBoxCommands;
        private PictureBox m_PicBoxBattery;
        private Label m_LblCharge;
        private Label m_LblExplanation;
        private ComboBox m_CmbBoxSound;
        private Label m_LblSoundHeader;
        private Button m_btnRecordBatt;
        private Button m_BtnBrowseFirmwareFile;
        private TabPage m_TabPageRemote;
        private GroupBox groupBox2;
        private CheckBox m_chkBoxSound;
        private CheckBox m_chkBoxBacklight;
        private CheckBox m_chkBoxLed;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private Label m_LblVScanVersionNr;
        private Label m_LblVScanVersionName;
        private OpenFileDialog m_OpenFirmwareFileDialog;
        private Label m_LblFileVersionNr;
        private Label m_LblFileVersionName;
        private Button m_BtnUpdate;
        private Button m_key1;
        private Button m_keyScan;
        private Button m_key7;
        private Button m_key4;
        private Button m_key5;
        private Button m_keyOK;
        private Button m_keyBack;
        private Button m_keyDown;
        private Button m_keyUp;
        private Button m_key0;
        private Button m_key8;
        private Button m_key9;
        private Button m_key6;
        private Button m_key3;
        private Button m_key2;
        private RichTextBox m_TxtBoxScreenText;
        private Button m_BtnSetScreenText;
        private RichTextBox m_TxtBoxSetScreenText;
        /// <summary>
        /// Attached to panel1 on the Firmware page, so right-clicking the panel offers the package
        /// update, details view and individual updates.
        /// </summary>
        private ContextMenuStrip m_CtxMenuStripUpload;
        private ToolStripMenuItem updatePackageToolStripMenuItem;
        private ToolStripMenuItem showDetailsToolStripMenuItem;
        private ToolStripMenuItem updateApplicationOnlyToolStripMenuItem;
        private ToolStripMenuItem applicationToolStripMenuItem;
        private ToolStripMenuItem batteryManagerToolStripMenuItem;
        private ToolStripMenuItem tagReaderToolStripMenuItem;
        private TextBox m_TxtBoxBattRecord;
        private Panel panel1;

        /// <summary>
        /// Builds all controls and attaches the event handlers used above. The check boxes are
        /// attached through Click rather than CheckedChanged, and the Firmware tab is added first,
        /// so it is the page shown on opening.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsDialog));
            this.m_TabControl = new TabControl();
            this.m_TabPageFirmware = new TabPage();
            this.panel1 = new Panel();
            this.m_CtxMenuStripUpload = new ContextMenuStrip(this.components);
            this.updatePackageToolStripMenuItem = new ToolStripMenuItem();
            this.showDetailsToolStripMenuItem = new ToolStripMenuItem();
            this.updateApplicationOnlyToolStripMenuItem = new ToolStripMenuItem();
            this.applicationToolStripMenuItem = new ToolStripMenuItem();
            this.batteryManagerToolStripMenuItem = new ToolStripMenuItem();
            this.tagReaderToolStripMenuItem = new ToolStripMenuItem();
            this.m_BtnUpdate = new Button();
            this.groupBox3 = new GroupBox();
            this.m_LblFileVersionNr = new Label();
            this.m_LblFileVersionName = new Label();
            this.m_BtnBrowseFirmwareFile = new Button();
            this.groupBox4 = new GroupBox();
            this.m_LblVScanVersionNr = new Label();
            this.m_LblVScanVersionName = new Label();
            this.m_TabPageScan = new TabPage();
            this.m_GrpBoxScanSettings = new GroupBox();
            this.m_CmbBoxSound = new ComboBox();
            this.m_LblSoundHeader = new Label();
            this.m_CmbBoxScanTime = new ComboBox();
            this.m_CmbBoxAutoCreate = new ComboBox();
            this.m_LblScanTimeHeader = new Label();
            this.m_LblAutoCreateHeader = new Label();
            this.m_TabPageBluetooth = new TabPage();
            this.m_LblExplanation = new Label();
            this.m_GrpBoxBTSettings = new GroupBox();
            this.m_BtnBTSet = new Button();
            this.m_TxtBoxBTPin = new TextBox();
            this.m_LblBTPinHeader = new Label();
            this.m_TxtBoxBTName = new TextBox();
            this.m_LblBTNameHeader = new Label();
            this.m_CmbBoxBluetooth = new ComboBox();
            this.m_LblBluetooth = new Label();
            this.m_TabPageSystem = new TabPage();
            this.m_grpBoxDateTime = new GroupBox();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.m_BtnSetPCDateTime = new Button();
            this.m_BtnSetDateTime = new Button();
            this.m_TxtBoxDateDay = new TextBox();
            this.m_TxtBoxTimeMinute = new TextBox();
            this.m_TxtBoxDateMonth = new TextBox();
            this.m_TxtBoxTimeHour = new TextBox();
            this.m_TxtBoxDateYear = new TextBox();
            this.m_LblTimeHeader = new Label();
            this.m_LblDateHeader = new Label();
            this.m_GrpBoxFactoryDefaults = new GroupBox();
            this.m_lblFactReset = new Label();
            this.m_BtnResetFactoryDefaults = new Button();
            this.m_GrpBoxSystemSettings = new GroupBox();
            this.m_CmbBoxDateFormat = new ComboBox();
            this.m_CmbBoxContrast = new ComboBox();
            this.m_CmbBoxLanguage = new ComboBox();
            this.m_LblDateFormatHeader = new Label();
            this.m_LblContrastHeader = new Label();
            this.m_LblLanguageHeader = new Label();
            this.m_TabPageBattery = new TabPage();
            this.m_GrpBoxCommands = new GroupBox();
            this.m_TxtBoxBattRecord = new TextBox();
            this.m_btnRecordBatt = new Button();
            this.m_TxtBoxBMMemResult = new TextBox();
            this.m_LblBatteryVoltage = new Label();
            this.m_TxtBoxMemMsgData = new TextBox();
            this.m_BtnBMSetMem = new Button();
            this.m_LblStatus = new Label();
            this.m_LblBMStatus = new Label();
            this.label1 = new Label();
            this.m_LblBMMemResult = new Label();
            this.m_LblBMBatteryVoltage = new Label();
            this.m_GrpBoxBattAdvancedInfo = new GroupBox();
            this.m_LblCharge = new Label();
            this.m_PicBoxBattery = new PictureBox();
            this.m_TabPageRemote = new TabPage();
            this.m_BtnSetScreenText = new Button();
            this.m_TxtBoxSetScreenText = new RichTextBox();
            this.m_TxtBoxScreenText = new RichTextBox();
            this.m_keyScan = new Button();
            this.m_key7 = new Button();
            this.m_key4 = new Button();
            this.m_key5 = new Button();
            this.m_keyOK = new Button();
            this.m_keyBack = new Button();
            this.m_keyDown = new Button();
            this.m_keyUp = new Button();
            this.m_key0 = new Button();
            this.m_key8 = new Button();
            this.m_key9 = new Button();
            this.m_key6 = new Button();
            this.m_key3 = new Button();
            this.m_key2 = new Button();
            this.m_key1 = new Button();
            this.groupBox2 = new GroupBox();
            this.m_chkBoxSound = new CheckBox();
            this.m_chkBoxBacklight = new CheckBox();
            this.m_chkBoxLed = new CheckBox();
            this.m_ToolTipSettings = new ToolTip(this.components);
            this.m_OpenFirmwareFileDialog = new OpenFileDialog();
            this.m_TabControl.SuspendLayout();
            this.m_TabPageFirmware.SuspendLayout();
            this.panel1.SuspendLayout();
            this.m_CtxMenuStripUpload.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.m_TabPageScan.SuspendLayout();
            this.m_GrpBoxScanSettings.SuspendLayout();
            this.m_TabPageBluetooth.SuspendLayout();
            this.m_GrpBoxBTSettings.SuspendLayout();
            this.m_TabPageSystem.SuspendLayout();
            this.m_grpBoxDateTime.SuspendLayout();
            this.m_GrpBoxFactoryDefaults.SuspendLayout();
            this.m_GrpBoxSystemSettings.SuspendLayout();
            this.m_TabPageBattery.SuspendLayout();
            this.m_GrpBoxCommands.SuspendLayout();
            this.m_GrpBoxBattAdvancedInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PicBoxBattery)).BeginInit();
            this.m_TabPageRemote.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_TabControl
            // 
            this.m_TabControl.Controls.Add(this.m_TabPageFirmware);
            this.m_TabControl.Controls.Add(this.m_TabPageScan);
            this.m_TabControl.Controls.Add(this.m_TabPageBluetooth);
            this.m_TabControl.Controls.Add(this.m_TabPageSystem);
            this.m_TabControl.Controls.Add(this.m_TabPageBattery);
            this.m_TabControl.Controls.Add(this.m_TabPageRemote);
            this.m_TabControl.Dock = DockStyle.Fill;
            this.m_TabControl.Location = new Point(0, 0);
            this.m_TabControl.Name = "m_TabControl";
            this.m_TabControl.SelectedIndex = 0;
            this.m_TabControl.Size = new Size(384, 368);
            this.m_TabControl.TabIndex = 0;
            this.m_TabControl.SelectedIndexChanged += new EventHandler(this.m_TabControl_SelectedIndexChanged);
            // 
            // m_TabPageFirmware
            // 
            this.m_TabPageFirmware.BackColor = Color.Transparent;
            this.m_TabPageFirmware.Controls.Add(this.panel1);
            this.m_TabPageFirmware.Location = new Point(4, 22);
            this.m_TabPageFirmware.Name = "m_TabPageFirmware";
            this.m_TabPageFirmware.Padding = new Padding(3);
            this.m_TabPageFirmware.Size = new Size(376, 342);
            this.m_TabPageFirmware.TabIndex = 4;
            this.m_TabPageFirmware.Text = "Firmware";
            this.m_TabPageFirmware.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.Transparent;
            this.panel1.ContextMenuStrip = this.m_CtxMenuStripUpload;
            this.panel1.Controls.Add(this.m_BtnUpdate);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Location = new Point(6, 18);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(363, 160);
            this.panel1.TabIndex = 20;
            // 
            // m_CtxMenuStripUpload
            // 
            this.m_CtxMenuStripUpload.Items.AddRange(new ToolStripItem[] {
                this.updatePackageToolStripMenuItem,
                this.showDetailsToolStripMenuItem,
                this.updateApplicationOnlyToolStripMenuItem});
            this.m_CtxMenuStripUpload.Name = "m_CtxMenuStripUpload";
            this.m_CtxMenuStripUpload.Size = new Size(211, 70);
            // 
            // updatePackageToolStripMenuItem
            // 
            this.updatePackageToolStripMenuItem.Name = "updatePackageToolStripMenuItem";
            this.updatePackageToolStripMenuItem.Size = new Size(210, 22);
            this.updatePackageToolStripMenuItem.Text = "Update Firmware package";
            this.updatePackageToolStripMenuItem.Click += new EventHandler(this.updatePackageToolStripMenuItem_Click);
            // 
            // showDetailsToolStripMenuItem
            // 
            this.showDetailsToolStripMenuItem.Name = "showDetailsToolStripMenuItem";
            this.showDetailsToolStripMenuItem.Size = new Size(210, 22);
            this.showDetailsToolStripMenuItem.Text = "Show details";
            this.showDetailsToolStripMenuItem.Click += new EventHandler(this.showDetailsToolStripMenuItem_Click);
            // 
            // updateApplicationOnlyToolStripMenuItem
            // 
            this.updateApplicationOnlyToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.applicationToolStripMenuItem,
                this.batteryManagerToolStripMenuItem,
                this.tagReaderToolStripMenuItem});
            this.updateApplicationOnlyToolStripMenuItem.Name = "updateApplicationOnlyToolStripMenuItem";
            this.updateApplicationOnlyToolStripMenuItem.Size = new Size(210, 22);
            this.updateApplicationOnlyToolStripMenuItem.Text = "Individual Update";
            // 
            // applicationToolStripMenuItem
            // 
            this.applicationToolStripMenuItem.Name = "applicationToolStripMenuItem";
            this.applicationToolStripMenuItem.Size = new Size(166, 22);
            this.applicationToolStripMenuItem.Text = "Application";
            this.applicationToolStripMenuItem.Click += new EventHandler(this.applicationToolStripMenuItem_Click);
            // 
            // batteryManagerToolStripMenuItem
            // 
            this.batteryManagerToolStripMenuItem.Name = "batteryManagerToolStripMenuItem";
            this.batteryManagerToolStripMenuItem.Size = new Size(166, 22);
            this.batteryManagerToolStripMenuItem.Text = "Battery Manager";
            this.batteryManagerToolStripMenuItem.Click += new EventHandler(this.batteryManagerToolStripMenuItem_Click);
            // 
            // tagReaderToolStripMenuItem
            // 
            this.tagReaderToolStripMenuItem.Name = "tagReaderToolStripMenuItem";
            this.tagReaderToolStripMenuItem.Size = new Size(166, 22);
            this.tagReaderToolStripMenuItem.Text = "TagReader";
            this.tagReaderToolStripMenuItem.Click += new EventHandler(this.tagReaderToolStripMenuItem_Click);
            // 
            // m_BtnUpdate
            // 
            this.m_BtnUpdate.BackColor = Color.FromArgb(243, 243, 243);
            this.m_BtnUpdate.Cursor = Cursors.Hand;
            this.m_BtnUpdate.FlatAppearance.BorderColor = Color.FromArgb(200, 200, 200);
            this.m_BtnUpdate.FlatAppearance.MouseDownBackColor = Color.FromArgb(243, 243, 243);
            this.m_BtnUpdate.FlatAppearance.MouseOverBackColor = Color.FromArgb(243, 243, 243);
            this.m_BtnUpdate.FlatStyle = FlatStyle.Flat;
            this.m_BtnUpdate.ForeColor = SystemColors.ControlText;
            this.m_BtnUpdate.Image = General_V_Scan_Controls.Properties.Resources.Arrow_right;
            this.m_BtnUpdate.Location = new Point(152, 10);
            this.m_BtnUpdate.Name = "m_BtnUpdate";
            this.m_BtnUpdate.Size = new Size(67, 145);
            this.m_BtnUpdate.TabIndex = 20;
            this.m_BtnUpdate.Text = "Start\r\nUpdate";
            this.m_BtnUpdate.TextAlign = ContentAlignment.TopCenter;
            this.m_BtnUpdate.UseVisualStyleBackColor = false;
            this.m_BtnUpdate.Click += new EventHandler(this.m_BtnUpdate_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.m_LblFileVersionNr);
            this.groupBox3.Controls.Add(this.m_LblFileVersionName);
            this.groupBox3.Controls.Add(this.m_BtnBrowseFirmwareFile);
            this.groupBox3.Location = new Point(2, 7);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(130, 147);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Available Version";
            // 
            // m_LblFileVersionNr
            // 
            this.m_LblFileVersionNr.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.m_LblFileVersionNr.Location = new Point(20, 50);
            this.m_LblFileVersionNr.Name = "m_LblFileVersionNr";
            this.m_LblFileVersionNr.Size = new Size(89, 54);
            this.m_LblFileVersionNr.TabIndex = 16;
            this.m_LblFileVersionNr.Text = "---";
            this.m_LblFileVersionNr.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_LblFileVersionName
            // 
            this.m_LblFileVersionName.Location = new Point(20, 24);
            this.m_LblFileVersionName.Name = "m_LblFileVersionName";
            this.m_LblFileVersionName.Size = new Size(101, 23);
            this.m_LblFileVersionName.TabIndex = 15;
            this.m_LblFileVersionName.Text = "---";
            this.m_LblFileVersionName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_BtnBrowseFirmwareFile
            // 
            this.m_BtnBrowseFirmwareFile.BackColor = Color.Transparent;
            this.m_BtnBrowseFirmwareFile.Location = new Point(22, 107);
            this.m_BtnBrowseFirmwareFile.Name = "m_BtnBrowseFirmwareFile";
            this.m_BtnBrowseFirmwareFile.Size = new Size(99, 21);
            this.m_BtnBrowseFirmwareFile.TabIndex = 3;
            this.m_BtnBrowseFirmwareFile.Text = "New firmware...";
            this.m_BtnBrowseFirmwareFile.UseVisualStyleBackColor = false;
            this.m_BtnBrowseFirmwareFile.Click += new EventHandler(this.m_BtnBrowseFirmwareFile_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.m_LblVScanVersionNr);
            this.groupBox4.Controls.Add(this.m_LblVScanVersionName);
            this.groupBox4.Location = new Point(231, 7);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(127, 147);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "V-Scan Version";
            // 
            // m_LblVScanVersionNr
            // 
            this.m_LblVScanVersionNr.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.m_LblVScanVersionNr.Location = new Point(20, 50);
            this.m_LblVScanVersionNr.Name = "m_LblVScanVersionNr";
            this.m_LblVScanVersionNr.Size = new Size(100, 54);
            this.m_LblVScanVersionNr.TabIndex = 16;
            this.m_LblVScanVersionNr.Text = "---";
            this.m_LblVScanVersionNr.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_LblVScanVersionName
            // 
            this.m_LblVScanVersionName.Location = new Point(20, 24);
            this.m_LblVScanVersionName.Name = "m_LblVScanVersionName";
            this.m_LblVScanVersionName.Size = new Size(100, 23);
            this.m_LblVScanVersionName.TabIndex = 15;
            this.m_LblVScanVersionName.Text = "---";
            this.m_LblVScanVersionName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_TabPageScan
            // 
            this.m_TabPageScan.Controls.Add(this.m_GrpBoxScanSettings);
            this.m_TabPageScan.Location = new Point(4, 22);
            this.m_TabPageScan.Name = "m_TabPageScan";
            this.m_TabPageScan.Size = new Size(376, 342);
            this.m_TabPageScan.TabIndex = 1;
            this.m_TabPageScan.Text = "Scan";
            this.m_TabPageScan.UseVisualStyleBackColor = true;
            // 
            // m_GrpBoxScanSettings
            // 
            this.m_GrpBoxScanSettings.Controls.Add(this.m_CmbBoxSound);
            this.m_GrpBoxScanSettings.Controls.Add(this.m_LblSoundHeader);
            this.m_GrpBoxScanSettings.Controls.Add(this.m_CmbBoxScanTime);
            this.m_GrpBoxScanSettings.Controls.Add(this.m_CmbBoxAutoCreate);
            this.m_GrpBoxScanSettings.Controls.Add(this.m_LblScanTimeHeader);
            this.m_GrpBoxScanSettings.Controls.Add(this.m_LblAutoCreateHeader);
            this.m_GrpBoxScanSettings.Location = new Point(8, 18);
            this.m_GrpBoxScanSettings.Name = "m_GrpBoxScanSettings";
            this.m_GrpBoxScanSettings.Size = new Size(360, 141);
            this.m_GrpBoxScanSettings.TabIndex = 1;
            this.m_GrpBoxScanSettings.TabStop = false;
            this.m_GrpBoxScanSettings.Text = "Scan settings";
            // 
            // m_CmbBoxSound
            // 
            this.m_CmbBoxSound.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_CmbBoxSound.Items.AddRange(new object[] {
                "On",
                "Off"});
            this.m_CmbBoxSound.Location = new Point(120, 74);
            this.m_CmbBoxSound.Name = "m_CmbBoxSound";
            this.m_CmbBoxSound.Size = new Size(121, 21);
            this.m_CmbBoxSound.TabIndex = 9;
            this.m_ToolTipSettings.SetToolTip(this.m_CmbBoxSound, "Switch sound on or off");
            this.m_CmbBoxSound.SelectedIndexChanged += new EventHandler(this.m_CmbBoxSound_SelectedIndexChanged);
            // 
            // m_LblSoundHeader
            // 
            this.m_LblSoundHeader.Location = new Point(12, 74);
            this.m_LblSoundHeader.Name = "m_LblSoundHeader";
            this.m_LblSoundHeader.Size = new Size(100, 23);
            this.m_LblSoundHeader.TabIndex = 8;
            this.m_LblSoundHeader.Text = "Sound:";
            this.m_LblSoundHeader.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_CmbBoxScanTime
            // 
            this.m_CmbBoxScanTime.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_CmbBoxScanTime.Items.AddRange(new object[] {
                "0 sec",
                "5 sec",
                "10 sec",
                "15 sec",
                "20 sec",
                "25 sec",
                "30 sec",
                "60 mins (cont. scan)"});
            this.m_CmbBoxScanTime.Location = new Point(120, 49);
            this.m_CmbBoxScanTime.Name = "m_CmbBoxScanTime";
            this.m_CmbBoxScanTime.Size = new Size(121, 21);
            this.m_CmbBoxScanTime.TabIndex = 5;
            this.m_ToolTipSettings.SetToolTip(this.m_CmbBoxScanTime, "Set the time the V-scan should continue scanning after releasing the scan key");
            this.m_CmbBoxScanTime.SelectedIndexChanged += new EventHandler(this.m_CmbBoxScanTime_SelectedIndexChanged);
            // 
            // m_CmbBoxAutoCreate
            // 
            this.m_CmbBoxAutoCreate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_CmbBoxAutoCreate.Items.AddRange(new object[] {
                "Yes",
                "No"});
            this.m_CmbBoxAutoCreate.Location = new Point(120, 24);
            this.m_CmbBoxAutoCreate.Name = "m_CmbBoxAutoCreate";
            this.m_CmbBoxAutoCreate.Size = new Size(121, 21);
            this.m_CmbBoxAutoCreate.TabIndex = 3;
            this.m_ToolTipSettings.SetToolTip(this.m_CmbBoxAutoCreate, "Set whether a record should be automatically be created, or confirmation must be asked before saving");
            this.m_CmbBoxAutoCreate.SelectedIndexChanged += new EventHandler(this.m_CmbBoxAutoCreate_SelectedIndexChanged);
            // 
            // m_LblScanTimeHeader
            // 
            this.m_LblScanTimeHeader.Location = new Point(8, 49);
            this.m_LblScanTimeHeader.Name = "m_LblScanTimeHeader";
            this.m_LblScanTimeHeader.Size = new Size(104, 23);
            this.m_LblScanTimeHeader.TabIndex = 2;
            this.m_LblScanTimeHeader.Text = "Scan time:";
            this.m_LblScanTimeHeader.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_LblAutoCreateHeader
            // 
            this.m_LblAutoCreateHeader.Location = new Point(8, 24);
            this.m_LblAutoCreateHeader.Name = "m_LblAutoCreateHeader";
            this.m_LblAutoCreateHeader.Size = new Size(104, 23);
            this.m_LblAutoCreateHeader.TabIndex = 0;
            this.m_LblAutoCreateHeader.Text = "Auto create:";
            this.m_LblAutoCreateHeader.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_TabPageBluetooth
            // 
            this.m_TabPageBluetooth.Controls.Add(this.m_LblExplanation);
            this.m_TabPageBluetooth.Controls.Add(this.m_GrpBoxBTSettings);
            this.m_TabPageBluetooth.Controls.Add(this.m_CmbBoxBluetooth);
            this.m_TabPageBluetooth.Controls.Add(this.m_LblBluetooth);
            this.m_TabPageBluetooth.Location = new Point(4, 22);
            this.m_TabPageBluetooth.Name = "m_TabPageBluetooth";
            this.m_TabPageBluetooth.Size = new Size(376, 342);
            this.m_TabPageBluetooth.TabIndex = 3;
            this.m_TabPageBluetooth.Text = "Bluetooth";
            this.m_TabPageBluetooth.UseVisualStyleBackColor = true;
            // 
            // m_LblExplanation
            // 
            this.m_LblExplanation.AutoSize = true;
            this.m_LblExplanation.Location = new Point(22, 191);
            this.m_LblExplanation.Name = "m_LblExplanation";
            this.m_LblExplanation.Size = new Size(338, 13);
            this.m_LblExplanation.TabIndex = 5;
            this.m_LblExplanation.Text = "Bluetooth settings can only be modified when Bluetooth is switched off";
            // 
            // m_GrpBoxBTSettings
            // 
            this.m_GrpBoxBTSettings.Controls.Add(this.m_BtnBTSet);
            this.m_GrpBoxBTSettings.Controls.Add(this.m_TxtBoxBTPin);
            this.m_GrpBoxBTSettings.Controls.Add(this.m_LblBTPinHeader);
            this.m_GrpBoxBTSettings.Controls.Add(this.m_TxtBoxBTName);
            this.m_GrpBoxBTSettings.Controls.Add(this.m_LblBTNameHeader);
            this.m_GrpBoxBTSettings.Location = new Point(8, 64);
            this.m_GrpBoxBTSettings.Name = "m_GrpBoxBTSettings";
            this.m_GrpBoxBTSettings.Size = new Size(360, 91);
            this.m_GrpBoxBTSettings.TabIndex = 0;
            this.m_GrpBoxBTSettings.TabStop = false;
            this.m_GrpBoxBTSettings.Text = "Bluetooth settings";
            // 
            // m_BtnBTSet
            // 
            this.m_BtnBTSet.Location = new Point(267, 48);
            this.m_BtnBTSet.Name = "m_BtnBTSet";
            this.m_BtnBTSet.Size = new Size(75, 23);
            this.m_BtnBTSet.TabIndex = 4;
            this.m_BtnBTSet.Text = "Set";
            this.m_BtnBTSet.Click += new EventHandler(this.m_BtnBTSet_Click);
            // 
            // m_TxtBoxBTPin
            // 
            this.m_TxtBoxBTPin.Location = new Point(91, 48);
            this.m_TxtBoxBTPin.Name = "m_TxtBoxBTPin";
            this.m_TxtBoxBTPin.Size = new Size(40, 20);
            this.m_TxtBoxBTPin.TabIndex = 3;
            this.m_ToolTipSettings.SetToolTip(this.m_TxtBoxBTPin, "Set the device pin code that is used during device discovery with Bluetooth");
            this.m_TxtBoxBTPin.TextChanged += new EventHandler(this.m_TxtBoxBTPin_TextChanged);
            // 
            // m_LblBTPinHeader
            // 
            this.m_LblBTPinHeader.Location = new Point(11, 48);
            this.m_LblBTPinHeader.Name = "m_LblBTPinHeader";
            this.m_LblBTPinHeader.Size = new Size(64, 23);
            this.m_LblBTPinHeader.TabIndex = 2;
            this.m_LblBTPinHeader.Text = "Pin:";
            this.m_LblBTPinHeader.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_TxtBoxBTName
            // 
            this.m_TxtBoxBTName.Location = new Point(91, 24);
            this.m_TxtBoxBTName.Name = "m_TxtBoxBTName";
            this.m_TxtBoxBTName.Size = new Size(122, 20);
            this.m_TxtBoxBTName.TabIndex = 1;
            this.m_ToolTipSettings.SetToolTip(this.m_TxtBoxBTName, "Set the device name that is used during device discovery with Bluetooth");
            this.m_TxtBoxBTName.TextChanged += new EventHandler(this.m_TxtBoxBTName_TextChanged);
            // 
            // m_LblBTNameHeader
            // 
            this.m_LblBTNameHeader.Location = new Point(14, 24);
            this.m_LblBTNameHeader.Name = "m_LblBTNameHeader";
            this.m_LblBTNameHeader.Size = new Size(61, 23);
            this.m_LblBTNameHeader.TabIndex = 0;
            this.m_LblBTNameHeader.Text = "Name:";
            this.m_LblBTNameHeader.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_CmbBoxBluetooth
            // 
            this.m_CmbBoxBluetooth.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_CmbBoxBluetooth.Items.AddRange(new object[] {
                "On",
                "Off"});
            this.m_CmbBoxBluetooth.Location = new Point(100, 24);
            this.m_CmbBoxBluetooth.Name = "m_CmbBoxBluetooth";
            this.m_CmbBoxBluetooth.Size = new Size(121, 21);
            this.m_CmbBoxBluetooth.TabIndex = 8;
            this.m_ToolTipSettings.SetToolTip(this.m_CmbBoxBluetooth, "Switch bluetooth on or off");
            this.m_CmbBoxBluetooth.SelectedIndexChanged += new EventHandler(this.m_CmbBoxBluetooth_SelectedIndexChanged);
            // 
            // m_LblBluetooth
            // 
            this.m_LblBluetooth.Location = new Point(-11, 24);
            this.m_LblBluetooth.Name = "m_LblBluetooth";
            this.m_LblBluetooth.Size = new Size(100, 23);
            this.m_LblBluetooth.TabIndex = 0;
            this.m_LblBluetooth.Text = "Bluetooth:";
            this.m_LblBluetooth.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_TabPageSystem
            // 
            this.m_TabPageSystem.Controls.Add(this.m_grpBoxDateTime);
            this.m_TabPageSystem.Controls.Add(this.m_GrpBoxFactoryDefaults);
            this.m_TabPageSystem.Controls.Add(this.m_GrpBoxSystemSettings);
            this.m_TabPageSystem.Location = new Point(4, 22);
            this.m_TabPageSystem.Name = "m_TabPageSystem";
            this.m_TabPageSystem.Size = new Size(376, 342);
            this.m_TabPageSystem.TabIndex = 0;
            this.m_TabPageSystem.Text = "System";
            this.m_TabPageSystem.UseVisualStyleBackColor = true;
            // 
            // m_grpBoxDateTime
            // 
            this.m_grpBoxDateTime.Controls.Add(this.label4);
            this.m_grpBoxDateTime.Controls.Add(this.label3);
            this.m_grpBoxDateTime.Controls.Add(this.label2);
            this.m_grpBoxDateTime.Controls.Add(this.m_BtnSetPCDateTime);
            this.m_grpBoxDateTime.Controls.Add(this.m_BtnSetDateTime);
            this.m_grpBoxDateTime.Controls.Add(this.m_TxtBoxDateDay);
            this.m_grpBoxDateTime.Controls.Add(this.m_TxtBoxTimeMinute);
            this.m_grpBoxDateTime.Controls.Add(this.m_TxtBoxDateMonth);
            this.m_grpBoxDateTime.Controls.Add(this.m_TxtBoxTimeHour);
            this.m_grpBoxDateTime.Controls.Add(this.m_TxtBoxDateYear);
            this.m_grpBoxDateTime.Controls.Add(this.m_LblTimeHeader);
            this.m_grpBoxDateTime.Controls.Add(this.m_LblDateHeader);
            this.m_grpBoxDateTime.Location = new Point(3, 184);
            this.m_grpBoxDateTime.Name = "m_grpBoxDateTime";
            this.m_grpBoxDateTime.Size = new Size(365, 70);
            this.m_grpBoxDateTime.TabIndex = 16;
            this.m_grpBoxDateTime.TabStop = false;
            this.m_grpBoxDateTime.Text = "Date and Time";
            // 
            // label4
            // 
            this.label4.Location = new Point(130, 16);
            this.label4.Name = "label4";
            this.label4.Size = new Size(10, 23);
            this.label4.TabIndex = 16;
            this.label4.Text = "/";
            // 
            // label3
            // 
            this.label3.Location = new Point(103, 16);
            this.label3.Name = "label3";
            this.label3.Size = new Size(10, 23);
            this.label3.TabIndex = 16;
            this.label3.Text = "/";
            // 
            // label2
            // 
            this.label2.Location = new Point(104, 37);
            this.label2.Name = "label2";
            this.label2.Size = new Size(10, 23);
            this.label2.TabIndex = 16;
            this.label2.Text = ":";
            // 
            // m_BtnSetPCDateTime
            // 
            this.m_BtnSetPCDateTime.Location = new Point(275, 28);
            this.m_BtnSetPCDateTime.Name = "m_BtnSetPCDateTime";
            this.m_BtnSetPCDateTime.Size = new Size(84, 23);
            this.m_BtnSetPCDateTime.TabIndex = 15;
            this.m_BtnSetPCDateTime.Text = "System Time";
            this.m_BtnSetPCDateTime.Click += new EventHandler(this.m_BtnSetPCDateTime_Click);
            // 
            // m_BtnSetDateTime
            // 
            this.m_BtnSetDateTime.Location = new Point(194, 28);
            this.m_BtnSetDateTime.Name = "m_BtnSetDateTime";
            this.m_BtnSetDateTime.Size = new Size(75, 23);
            this.m_BtnSetDateTime.TabIndex = 15;
            this.m_BtnSetDateTime.Text = "Set";
            this.m_ToolTipSettings.SetToolTip(this.m_BtnSetDateTime, "Set the new date and time on the V-scan");
            this.m_BtnSetDateTime.Click += new EventHandler(this.m_BtnSetDateTime_Click);
            // 
            // m_TxtBoxDateDay
            // 
            this.m_TxtBoxDateDay.BackColor = SystemColors.Control;
            this.m_TxtBoxDateDay.BorderStyle = BorderStyle.None;
            this.m_TxtBoxDateDay.Location = new Point(87, 16);
            this.m_TxtBoxDateDay.Name = "m_TxtBoxDateDay";
            this.m_TxtBoxDateDay.Size = new Size(18, 13);
            this.m_TxtBoxDateDay.TabIndex = 8;
            this.m_ToolTipSettings.SetToolTip(this.m_TxtBoxDateDay, "Set the date on the V-scan");
            this.m_TxtBoxDateDay.TextChanged += new EventHandler(this.m_TxtBoxDateDay_TextChanged);
            // 
            // m_TxtBoxTimeMinute
            // 
            this.m_TxtBoxTimeMinute.BackColor = SystemColors.Control;
            this.m_TxtBoxTimeMinute.BorderStyle = BorderStyle.None;
            this.m_TxtBoxTimeMinute.Location = new Point(115, 38);
            this.m_TxtBoxTimeMinute.Name = "m_TxtBoxTimeMinute";
            this.m_TxtBoxTimeMinute.Size = new Size(18, 13);
            this.m_TxtBoxTimeMinute.TabIndex = 14;
            this.m_ToolTipSettings.SetToolTip(this.m_TxtBoxTimeMinute, "Set the time on the V-scan");
            this.m_TxtBoxTimeMinute.TextChanged += new EventHandler(this.m_TxtBoxTimeMinute_TextChanged);
            // 
            // m_TxtBoxDateMonth
            // 
            this.m_TxtBoxDateMonth.BackColor = SystemColors.Control;
            this.m_TxtBoxDateMonth.BorderStyle = BorderStyle.None;
            this.m_TxtBoxDateMonth.Location = new Point(115, 16);
            this.m_TxtBoxDateMonth.Name = "m_TxtBoxDateMonth";
            this.m_TxtBoxDateMonth.Size = new Size(18, 13);
            this.m_TxtBoxDateMonth.TabIndex = 9;
            this.m_ToolTipSettings.SetToolTip(this.m_TxtBoxDateMonth, "Set the date on the V-scan");
            this.m_TxtBoxDateMonth.TextChanged += new EventHandler(this.m_TxtBoxDateMonth_TextChanged);
            // 
            // m_TxtBoxTimeHour
            // 
            this.m_TxtBoxTimeHour.BackColor = SystemColors.Control;
            this.m_TxtBoxTimeHour.BorderStyle = BorderStyle.None;
            this.m_TxtBoxTimeHour.Location = new Point(87, 38);
            this.m_TxtBoxTimeHour.Name = "m_TxtBoxTimeHour";
            this.m_TxtBoxTimeHour.Size = new Size(18, 13);
            this.m_TxtBoxTimeHour.TabIndex = 13;
            this.m_ToolTipSettings.SetToolTip(this.m_TxtBoxTimeHour, "Set the time on the V-scan");
            this.m_TxtBoxTimeHour.TextChanged += new EventHandler(this.m_TxtBoxTimeHour_TextChanged);
            // 
            // m_TxtBoxDateYear
            // 
            this.m_TxtBoxDateYear.BackColor = SystemColors.Control;
            this.m_TxtBoxDateYear.BorderStyle = BorderStyle.None;
            this.m_TxtBoxDateYear.Location = new Point(143, 16);
            this.m_TxtBoxDateYear.Name = "m_TxtBoxDateYear";
            this.m_TxtBoxDateYear.Size = new Size(40, 13);
            this.m_TxtBoxDateYear.TabIndex = 10;
            this.m_ToolTipSettings.SetToolTip(this.m_TxtBoxDateYear, "Set the date on the V-scan");
            this.m_TxtBoxDateYear.TextChanged += new EventHandler(this.m_TxtBoxDateYear_TextChanged);
            // 
            // m_LblTimeHeader
            // 
            this.m_LblTimeHeader.Location = new Point(33, 32);
            this.m_LblTimeHeader.Name = "m_LblTimeHeader";
            this.m_LblTimeHeader.Size = new Size(42, 23);
            this.m_LblTimeHeader.TabIndex = 12;
            this.m_LblTimeHeader.Text = "Time:";
            this.m_LblTimeHeader.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_LblDateHeader
            // 
            this.m_LblDateHeader.Location = new Point(30, 12);
            this.m_LblDateHeader.Name = "m_LblDateHeader";
            this.m_LblDateHeader.Size = new Size(45, 23);
            this.m_LblDateHeader.TabIndex = 11;
            this.m_LblDateHeader.Text = "Date:";
            this.m_LblDateHeader.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_GrpBoxFactoryDefaults
            // 
            this.m_GrpBoxFactoryDefaults.Controls.Add(this.m_lblFactReset);
            this.m_GrpBoxFactoryDefaults.Controls.Add(this.m_BtnResetFactoryDefaults);
            this.m_GrpBoxFactoryDefaults.Location = new Point(3, 260);
            this.m_GrpBoxFactoryDefaults.Name = "m_GrpBoxFactoryDefaults";
            this.m_GrpBoxFactoryDefaults.Size = new Size(365, 68);
            this.m_GrpBoxFactoryDefaults.TabIndex = 2;
            this.m_GrpBoxFactoryDefaults.TabStop = false;
            this.m_GrpBoxFactoryDefaults.Text = "Factory defaults";
            // 
            // m_lblFactReset
            // 
            this.m_lblFactReset.AutoSize = true;
            this.m_lblFactReset.Location = new Point(11, 27);
            this.m_lblFactReset.Name = "m_lblFactReset";
            this.m_lblFactReset.Size = new Size(206, 13);
            this.m_lblFactReset.TabIndex = 1;
            this.m_lblFactReset.Text = "Return to default settings (data will be lost)";
            // 
            // m_BtnResetFactoryDefaults
            // 
            this.m_BtnResetFactoryDefaults.Location = new Point(236, 22);
            this.m_BtnResetFactoryDefaults.Name = "m_BtnResetFactoryDefaults";
            this.m_BtnResetFactoryDefaults.Size = new Size(75, 23);
            this.m_BtnResetFactoryDefaults.TabIndex = 0;
            this.m_BtnResetFactoryDefaults.Text = "Reset";
            this.m_ToolTipSettings.SetToolTip(this.m_BtnResetFactoryDefaults, "Reset all settings back to the factory defaults");
            this.m_BtnResetFactoryDefaults.Click += new EventHandler(this.m_BtnResetFactoryDefaults_Click);
            // 
            // m_GrpBoxSystemSettings
            // 
            this.m_GrpBoxSystemSettings.Controls.Add(this.m_CmbBoxDateFormat);
            this.m_GrpBoxSystemSettings.Controls.Add(this.m_CmbBoxContrast);
            this.m_GrpBoxSystemSettings.Controls.Add(this.m_CmbBoxLanguage);
            this.m_GrpBoxSystemSettings.Controls.Add(this.m_LblDateFormatHeader);
            this.m_GrpBoxSystemSettings.Controls.Add(this.m_LblContrastHeader);
            this.m_GrpBoxSystemSettings.Controls.Add(this.m_LblLanguageHeader);
            this.m_GrpBoxSystemSettings.Location = new Point(3, 19);
            this.m_GrpBoxSystemSettings.Name = "m_GrpBoxSystemSettings";
            this.m_GrpBoxSystemSettings.Size = new Size(365, 159);
            this.m_GrpBoxSystemSettings.TabIndex = 1;
            this.m_GrpBoxSystemSettings.TabStop = false;
            this.m_GrpBoxSystemSettings.Text = "System settings";
            // 
            // m_CmbBoxDateFormat
            // 
            this.m_CmbBoxDateFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_CmbBoxDateFormat.Items.AddRange(new object[] {
                "European",
                "American"});
            this.m_CmbBoxDateFormat.Location = new Point(120, 72);
            this.m_CmbBoxDateFormat.Name = "m_CmbBoxDateFormat";
            this.m_CmbBoxDateFormat.Size = new Size(121, 21);
            this.m_CmbBoxDateFormat.TabIndex = 5;
            this.m_ToolTipSettings.SetToolTip(this.m_CmbBoxDateFormat, "Set the date format on the V-scan");
            this.m_CmbBoxDateFormat.SelectedIndexChanged += new EventHandler(this.m_CmbBoxDateFormat_SelectedIndexChanged);
            // 
            // m_CmbBoxContrast
            // 
            this.m_CmbBoxContrast.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_CmbBoxContrast.Items.AddRange(new object[] {
                "1",
                "2",
                "3",
                "4",
                "5",
                "6",
                "7"});
            this.m_CmbBoxContrast.Location = new Point(120, 48);
            this.m_CmbBoxContrast.Name = "m_CmbBoxContrast";
            this.m_CmbBoxContrast.Size = new Size(121, 21);
            this.m_CmbBoxContrast.TabIndex = 4;
            this.m_ToolTipSettings.SetToolTip(this.m_CmbBoxContrast, "Set the display contrast on the V-scan");
            this.m_CmbBoxContrast.SelectedIndexChanged += new EventHandler(this.m_CmbBoxContrast_SelectedIndexChanged);
            // 
            // m_CmbBoxLanguage
            // 
            this.m_CmbBoxLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_CmbBoxLanguage.Items.AddRange(new object[] {
                "English",
                "Dutch",
                "French",
                "Danish"});
            this.m_CmbBoxLanguage.Location = new Point(120, 24);
            this.m_CmbBoxLanguage.Name = "m_CmbBoxLanguage";
            this.m_CmbBoxLanguage.Size = new Size(121, 21);
            this.m_CmbBoxLanguage.TabIndex = 3;
            this.m_ToolTipSettings.SetToolTip(this.m_CmbBoxLanguage, "Set the language on the V-scan");
            this.m_CmbBoxLanguage.SelectedIndexChanged += new EventHandler(this.m_CmbBoxLanguage_SelectedIndexChanged);
            // 
            // m_LblDateFormatHeader
            // 
            this.m_LblDateFormatHeader.Location = new Point(8, 72);
            this.m_LblDateFormatHeader.Name = "m_LblDateFormatHeader";
            this.m_LblDateFormatHeader.Size = new Size(100, 23);
            this.m_LblDateFormatHeader.TabIndex = 2;
            this.m_LblDateFormatHeader.Text = "Date format:";
            this.m_LblDateFormatHeader.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_LblContrastHeader
            // 
            this.m_LblContrastHeader.Location = new Point(8, 48);
            this.m_LblContrastHeader.Name = "m_LblContrastHeader";
            this.m_LblContrastHeader.Size = new Size(100, 23);
            this.m_LblContrastHeader.TabIndex = 1;
            this.m_LblContrastHeader.Text = "Display contrast:";
            this.m_LblContrastHeader.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_LblLanguageHeader
            // 
            this.m_LblLanguageHeader.Location = new Point(8, 24);
            this.m_LblLanguageHeader.Name = "m_LblLanguageHeader";
            this.m_LblLanguageHeader.Size = new Size(100, 23);
            this.m_LblLanguageHeader.TabIndex = 0;
            this.m_LblLanguageHeader.Text = "Language:";
            this.m_LblLanguageHeader.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_TabPageBattery
            // 
            this.m_TabPageBattery.Controls.Add(this.m_GrpBoxCommands);
            this.m_TabPageBattery.Controls.Add(this.m_GrpBoxBattAdvancedInfo);
            this.m_TabPageBattery.Location = new Point(4, 22);
            this.m_TabPageBattery.Name = "m_TabPageBattery";
            this.m_TabPageBattery.Size = new Size(376, 342);
            this.m_TabPageBattery.TabIndex = 2;
            this.m_TabPageBattery.Text = "Battery";
            this.m_TabPageBattery.UseVisualStyleBackColor = true;
            // 
            // m_GrpBoxCommands
            // 
            this.m_GrpBoxCommands.Controls.Add(this.m_TxtBoxBattRecord);
            this.m_GrpBoxCommands.Controls.Add(this.m_btnRecordBatt);
            this.m_GrpBoxCommands.Controls.Add(this.m_TxtBoxBMMemResult);
            this.m_GrpBoxCommands.Controls.Add(this.m_LblBatteryVoltage);
            this.m_GrpBoxCommands.Controls.Add(this.m_TxtBoxMemMsgData);
            this.m_GrpBoxCommands.Controls.Add(this.m_BtnBMSetMem);
            this.m_GrpBoxCommands.Controls.Add(this.m_LblStatus);
            this.m_GrpBoxCommands.Controls.Add(this.m_LblBMStatus);
            this.m_GrpBoxCommands.Controls.Add(this.label1);
            this.m_GrpBoxCommands.Controls.Add(this.m_LblBMMemResult);
            this.m_GrpBoxCommands.Controls.Add(this.m_LblBMBatteryVoltage);
            this.m_GrpBoxCommands.Location = new Point(8, 169);
            this.m_GrpBoxCommands.Name = "m_GrpBoxCommands";
            this.m_GrpBoxCommands.Size = new Size(360, 165);
            this.m_GrpBoxCommands.TabIndex = 6;
            this.m_GrpBoxCommands.TabStop = false;
            this.m_GrpBoxCommands.Text = "Charger Control";
            this.m_GrpBoxCommands.Visible = false;
            // 
            // m_TxtBoxBattRecord
            // 
            this.m_TxtBoxBattRecord.AcceptsReturn = true;
            this.m_TxtBoxBattRecord.Font = new Font("Arial Narrow", 6F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_TxtBoxBattRecord.Location = new Point(18, 109);
            this.m_TxtBoxBattRecord.Multiline = true;
            this.m_TxtBoxBattRecord.Name = "m_TxtBoxBattRecord";
            this.m_TxtBoxBattRecord.ReadOnly = true;
            this.m_TxtBoxBattRecord.ScrollBars = ScrollBars.Horizontal;
            this.m_TxtBoxBattRecord.Size = new Size(336, 50);
            this.m_TxtBoxBattRecord.TabIndex = 8;
            this.m_TxtBoxBattRecord.WordWrap = false;
            // 
            // m_btnRecordBatt
            // 
            this.m_btnRecordBatt.Location = new Point(297, 82);
            this.m_btnRecordBatt.Name = "m_btnRecordBatt";
            this.m_btnRecordBatt.Size = new Size(57, 23);
            this.m_btnRecordBatt.TabIndex = 7;
            this.m_btnRecordBatt.Text = "Record";
            this.m_btnRecordBatt.UseVisualStyleBackColor = true;
            this.m_btnRecordBatt.Click += new EventHandler(this.m_btnRecordBatt_Click);
            // 
            // m_TxtBoxBMMemResult
            // 
            this.m_TxtBoxBMMemResult.Location = new Point(226, 83);
            this.m_TxtBoxBMMemResult.Name = "m_TxtBoxBMMemResult";
            this.m_TxtBoxBMMemResult.Size = new Size(58, 20);
            this.m_TxtBoxBMMemResult.TabIndex = 2;
            // 
            // m_LblBatteryVoltage
            // 
            this.m_LblBatteryVoltage.Location = new Point(21, 33);
            this.m_LblBatteryVoltage.Name = "m_LblBatteryVoltage";
            this.m_LblBatteryVoltage.Size = new Size(88, 23);
            this.m_LblBatteryVoltage.TabIndex = 2;
            this.m_LblBatteryVoltage.Text = "Battery Voltage:";
            this.m_LblBatteryVoltage.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_TxtBoxMemMsgData
            // 
            this.m_TxtBoxMemMsgData.Location = new Point(18, 83);
            this.m_TxtBoxMemMsgData.Name = "m_TxtBoxMemMsgData";
            this.m_TxtBoxMemMsgData.Size = new Size(120, 20);
            this.m_TxtBoxMemMsgData.TabIndex = 2;
            // 
            // m_BtnBMSetMem
            // 
            this.m_BtnBMSetMem.Location = new Point(146, 82);
            this.m_BtnBMSetMem.Name = "m_BtnBMSetMem";
            this.m_BtnBMSetMem.Size = new Size(64, 22);
            this.m_BtnBMSetMem.TabIndex = 3;
            this.m_BtnBMSetMem.Text = "Send Msg";
            this.m_BtnBMSetMem.Click += new EventHandler(this.m_BtnBMSetMem_Click);
            // 
            // m_LblStatus
            // 
            this.m_LblStatus.Location = new Point(37, 9);
            this.m_LblStatus.Name = "m_LblStatus";
            this.m_LblStatus.Size = new Size(72, 23);
            this.m_LblStatus.TabIndex = 0;
            this.m_LblStatus.Text = "Status:";
            this.m_LblStatus.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_LblBMStatus
            // 
            this.m_LblBMStatus.Location = new Point(125, 9);
            this.m_LblBMStatus.Name = "m_LblBMStatus";
            this.m_LblBMStatus.Size = new Size(56, 23);
            this.m_LblBMStatus.TabIndex = 0;
            this.m_LblBMStatus.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Location = new Point(18, 67);
            this.label1.Name = "label1";
            this.label1.Size = new Size(200, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "[msg][data] (e.g. 40E40002)";
            // 
            // m_LblBMMemResult
            // 
            this.m_LblBMMemResult.Location = new Point(226, 67);
            this.m_LblBMMemResult.Name = "m_LblBMMemResult";
            this.m_LblBMMemResult.Size = new Size(100, 16);
            this.m_LblBMMemResult.TabIndex = 5;
            this.m_LblBMMemResult.Text = "Result";
            // 
            // m_LblBMBatteryVoltage
            // 
            this.m_LblBMBatteryVoltage.Location = new Point(125, 35);
            this.m_LblBMBatteryVoltage.Name = "m_LblBMBatteryVoltage";
            this.m_LblBMBatteryVoltage.Size = new Size(100, 23);
            this.m_LblBMBatteryVoltage.TabIndex = 0;
            this.m_LblBMBatteryVoltage.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_GrpBoxBattAdvancedInfo
            // 
            this.m_GrpBoxBattAdvancedInfo.Controls.Add(this.m_LblCharge);
            this.m_GrpBoxBattAdvancedInfo.Controls.Add(this.m_PicBoxBattery);
            this.m_GrpBoxBattAdvancedInfo.Location = new Point(8, 15);
            this.m_GrpBoxBattAdvancedInfo.Name = "m_GrpBoxBattAdvancedInfo";
            this.m_GrpBoxBattAdvancedInfo.Size = new Size(360, 148);
            this.m_GrpBoxBattAdvancedInfo.TabIndex = 1;
            this.m_GrpBoxBattAdvancedInfo.TabStop = false;
            this.m_GrpBoxBattAdvancedInfo.Text = "Battery info";
            // 
            // m_LblCharge
            // 
            this.m_LblCharge.AutoSize = true;
            this.m_LblCharge.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.m_LblCharge.Location = new Point(76, 63);
            this.m_LblCharge.Name = "m_LblCharge";
            this.m_LblCharge.Size = new Size(37, 13);
            this.m_LblCharge.TabIndex = 4;
            this.m_LblCharge.Text = "100%";
            this.m_LblCharge.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // m_PicBoxBattery
            // 
            this.m_PicBoxBattery.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right)));
            this.m_PicBoxBattery.BackColor = Color.Gray;
            this.m_PicBoxBattery.Image = General_V_Scan_Controls.Properties.Resources.Single_NoBattery;
            this.m_PicBoxBattery.Location = new Point(119, 13);
            this.m_PicBoxBattery.Name = "m_PicBoxBattery";
            this.m_PicBoxBattery.Size = new Size(132, 125);
            this.m_PicBoxBattery.TabIndex = 3;
            this.m_PicBoxBattery.TabStop = false;
            // 
            // m_TabPageRemote
            // 
            this.m_TabPageRemote.Controls.Add(this.m_BtnSetScreenText);
            this.m_TabPageRemote.Controls.Add(this.m_TxtBoxSetScreenText);
            this.m_TabPageRemote.Controls.Add(this.m_TxtBoxScreenText);
            this.m_TabPageRemote.Controls.Add(this.m_keyScan);
            this.m_TabPageRemote.Controls.Add(this.m_key7);
            this.m_TabPageRemote.Controls.Add(this.m_key4);
            this.m_TabPageRemote.Controls.Add(this.m_key5);
            this.m_TabPageRemote.Controls.Add(this.m_keyOK);
            this.m_TabPageRemote.Controls.Add(this.m_keyBack);
            this.m_TabPageRemote.Controls.Add(this.m_keyDown);
            this.m_TabPageRemote.Controls.Add(this.m_keyUp);
            this.m_TabPageRemote.Controls.Add(this.m_key0);
            this.m_TabPageRemote.Controls.Add(this.m_key8);
            this.m_TabPageRemote.Controls.Add(this.m_key9);
            this.m_TabPageRemote.Controls.Add(this.m_key6);
            this.m_TabPageRemote.Controls.Add(this.m_key3);
            this.m_TabPageRemote.Controls.Add(this.m_key2);
            this.m_TabPageRemote.Controls.Add(this.m_key1);
            this.m_TabPageRemote.Controls.Add(this.groupBox2);
            this.m_TabPageRemote.Location = new Point(4, 22);
            this.m_TabPageRemote.Name = "m_TabPageRemote";
            this.m_TabPageRemote.Padding = new Padding(3);
            this.m_TabPageRemote.Size = new Size(376, 342);
            this.m_TabPageRemote.TabIndex = 5;
            this.m_TabPageRemote.Text = "Remote";
            this.m_TabPageRemote.UseVisualStyleBackColor = true;
            // 
            // m_BtnSetScreenText
            // 
            this.m_BtnSetScreenText.Location = new Point(129, 114);
            this.m_BtnSetScreenText.Name = "m_BtnSetScreenText";
            this.m_BtnSetScreenText.Size = new Size(86, 23);
            this.m_BtnSetScreenText.TabIndex = 4;
            this.m_BtnSetScreenText.Text = "Set Text";
            this.m_BtnSetScreenText.UseVisualStyleBackColor = true;
            this.m_BtnSetScreenText.Click += new EventHandler(this.m_BtnSetScreenText_Click);
            // 
            // m_TxtBoxSetScreenText
            // 
            this.m_TxtBoxSetScreenText.Location = new Point(129, 19);
            this.m_TxtBoxSetScreenText.Name = "m_TxtBoxSetScreenText";
            this.m_TxtBoxSetScreenText.Size = new Size(86, 89);
            this.m_TxtBoxSetScreenText.TabIndex = 3;
            this.m_TxtBoxSetScreenText.Text = "";
            // 
            // m_TxtBoxScreenText
            // 
            this.m_TxtBoxScreenText.Location = new Point(32, 19);
            this.m_TxtBoxScreenText.Name = "m_TxtBoxScreenText";
            this.m_TxtBoxScreenText.ReadOnly = true;
            this.m_TxtBoxScreenText.Size = new Size(90, 89);
            this.m_TxtBoxScreenText.TabIndex = 2;
            this.m_TxtBoxScreenText.Text = "";
            // 
            // m_keyScan
            // 
            this.m_keyScan.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.m_keyScan.Location = new Point(64, 263);
            this.m_keyScan.Name = "m_keyScan";
            this.m_keyScan.Size = new Size(26, 23);
            this.m_keyScan.TabIndex = 1;
            this.m_keyScan.Text = "S";
            this.m_keyScan.UseVisualStyleBackColor = true;
            this.m_keyScan.Click += new EventHandler(this.m_keyScan_Click);
            // 
            // m_key7
            // 
            this.m_key7.Location = new Point(32, 172);
            this.m_key7.Name = "m_key7";
            this.m_key7.Size = new Size(26, 23);
            this.m_key7.TabIndex = 1;
            this.m_key7.Text = "7";
            this.m_key7.UseVisualStyleBackColor = true;
            this.m_key7.Click += new EventHandler(this.m_key7_Click);
            // 
            // m_key4
            // 
            this.m_key4.Location = new Point(32, 143);
            this.m_key4.Name = "m_key4";
            this.m_key4.Size = new Size(26, 23);
            this.m_key4.TabIndex = 1;
            this.m_key4.Text = "4";
            this.m_key4.UseVisualStyleBackColor = true;
            this.m_key4.Click += new EventHandler(this.m_key4_Click);
            // 
            // m_key5
            // 
            this.m_key5.Location = new Point(64, 143);
            this.m_key5.Name = "m_key5";
            this.m_key5.Size = new Size(26, 23);
            this.m_key5.TabIndex = 1;
            this.m_key5.Text = "5";
            this.m_key5.UseVisualStyleBackColor = true;
            this.m_key5.Click += new EventHandler(this.m_key5_Click);
            // 
            // m_keyOK
            // 
            this.m_keyOK.Location = new Point(96, 290);
            this.m_keyOK.Name = "m_keyOK";
            this.m_keyOK.Size = new Size(26, 23);
            this.m_keyOK.TabIndex = 1;
            this.m_keyOK.Text = "Ok";
            this.m_keyOK.UseVisualStyleBackColor = true;
            this.m_keyOK.Click += new EventHandler(this.m_keyOK_Click);
            // 
            // m_keyBack
            // 
            this.m_keyBack.Location = new Point(32, 289);
            this.m_keyBack.Name = "m_keyBack";
            this.m_keyBack.Size = new Size(26, 23);
            this.m_keyBack.TabIndex = 1;
            this.m_keyBack.Text = "^--";
            this.m_keyBack.UseVisualStyleBackColor = true;
            this.m_keyBack.Click += new EventHandler(this.m_keyBack_Click);
            // 
            // m_keyDown
            // 
            this.m_keyDown.Location = new Point(96, 235);
            this.m_keyDown.Name = "m_keyDown";
            this.m_keyDown.Size = new Size(26, 23);
            this.m_keyDown.TabIndex = 1;
            this.m_keyDown.Text = "v";
            this.m_keyDown.UseVisualStyleBackColor = true;
            this.m_keyDown.Click += new EventHandler(this.m_keyDown_Click);
            // 
            // m_keyUp
            // 
            this.m_keyUp.Location = new Point(32, 235);
            this.m_keyUp.Name = "m_keyUp";
            this.m_keyUp.Size = new Size(26, 23);
            this.m_keyUp.TabIndex = 1;
            this.m_keyUp.Text = "^";
            this.m_keyUp.UseVisualStyleBackColor = true;
            this.m_keyUp.Click += new EventHandler(this.m_keyUp_Click);
            // 
            // m_key0
            // 
            this.m_key0.Location = new Point(64, 201);
            this.m_key0.Name = "m_key0";
            this.m_key0.Size = new Size(26, 23);
            this.m_key0.TabIndex = 1;
            this.m_key0.Text = "0";
            this.m_key0.UseVisualStyleBackColor = true;
            this.m_key0.Click += new EventHandler(this.m_key0_Click);
            // 
            // m_key8
            // 
            this.m_key8.Location = new Point(64, 172);
            this.m_key8.Name = "m_key8";
            this.m_key8.Size = new Size(26, 23);
            this.m_key8.TabIndex = 1;
            this.m_key8.Text = "8";
            this.m_key8.UseVisualStyleBackColor = true;
            this.m_key8.Click += new EventHandler(this.m_key8_Click);
            // 
            // m_key9
            // 
            this.m_key9.Location = new Point(96, 172);
            this.m_key9.Name = "m_key9";
            this.m_key9.Size = new Size(26, 23);
            this.m_key9.TabIndex = 1;
            this.m_key9.Text = "9";
            this.m_key9.UseVisualStyleBackColor = true;
            this.m_key9.Click += new EventHandler(this.m_key9_Click);
            // 
            // m_key6
            // 
            this.m_key6.Location = new Point(96, 143);
            this.m_key6.Name = "m_key6";
            this.m_key6.Size = new Size(26, 23);
            this.m_key6.TabIndex = 1;
            this.m_key6.Text = "6";
            this.m_key6.UseVisualStyleBackColor = true;
            this.m_key6.Click += new EventHandler(this.m_key6_Click);
            // 
            // m_key3
            // 
            this.m_key3.Location = new Point(96, 114);
            this.m_key3.Name = "m_key3";
            this.m_key3.Size = new Size(26, 23);
            this.m_key3.TabIndex = 1;
            this.m_key3.Text = "3";
            this.m_key3.UseVisualStyleBackColor = true;
            this.m_key3.Click += new EventHandler(this.m_key3_Click);
            // 
            // m_key2
            // 
            this.m_key2.Location = new Point(64, 114);
            this.m_key2.Name = "m_key2";
            this.m_key2.Size = new Size(26, 23);
            this.m_key2.TabIndex = 1;
            this.m_key2.Text = "2";
            this.m_key2.UseVisualStyleBackColor = true;
            this.m_key2.Click += new EventHandler(this.m_key2_Click);
            // 
            // m_key1
            // 
            this.m_key1.Location = new Point(32, 114);
            this.m_key1.Name = "m_key1";
            this.m_key1.Size = new Size(26, 23);
            this.m_key1.TabIndex = 1;
            this.m_key1.Text = "1";
            this.m_key1.UseVisualStyleBackColor = true;
            this.m_key1.Click += new EventHandler(this.m_key1_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.m_chkBoxSound);
            this.groupBox2.Controls.Add(this.m_chkBoxBacklight);
            this.groupBox2.Controls.Add(this.m_chkBoxLed);
            this.groupBox2.Location = new Point(271, 40);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(97, 110);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "groupBox2";
            // 
            // m_chkBoxSound
            // 
            this.m_chkBoxSound.AutoSize = true;
            this.m_chkBoxSound.Location = new Point(19, 65);
            this.m_chkBoxSound.Name = "m_chkBoxSound";
            this.m_chkBoxSound.RightToLeft = RightToLeft.Yes;
            this.m_chkBoxSound.Size = new Size(57, 17);
            this.m_chkBoxSound.TabIndex = 9;
            this.m_chkBoxSound.Text = "Sound";
            this.m_chkBoxSound.UseVisualStyleBackColor = true;
            this.m_chkBoxSound.Click += new EventHandler(this.m_chkBoxSound_CheckedChanged);
            // 
            // m_chkBoxBacklight
            // 
            this.m_chkBoxBacklight.AutoSize = true;
            this.m_chkBoxBacklight.Location = new Point(6, 45);
            this.m_chkBoxBacklight.Name = "m_chkBoxBacklight";
            this.m_chkBoxBacklight.RightToLeft = RightToLeft.Yes;
            this.m_chkBoxBacklight.Size = new Size(70, 17);
            this.m_chkBoxBacklight.TabIndex = 8;
            this.m_chkBoxBacklight.Text = "Backlight";
            this.m_chkBoxBacklight.UseVisualStyleBackColor = true;
            this.m_chkBoxBacklight.Click += new EventHandler(this.m_chkBoxBacklight_CheckedChanged);
            // 
            // m_chkBoxLed
            // 
            this.m_chkBoxLed.AutoSize = true;
            this.m_chkBoxLed.Location = new Point(32, 26);
            this.m_chkBoxLed.Name = "m_chkBoxLed";
            this.m_chkBoxLed.RightToLeft = RightToLeft.Yes;
            this.m_chkBoxLed.Size = new Size(44, 17);
            this.m_chkBoxLed.TabIndex = 7;
            this.m_chkBoxLed.Text = "Led";
            this.m_chkBoxLed.UseVisualStyleBackColor = true;
            this.m_chkBoxLed.Click += new EventHandler(this.m_chkBoxLed_CheckedChanged);
            // 
            // m_OpenFirmwareFileDialog
            // 
            this.m_OpenFirmwareFileDialog.Filter = "VPack firmware Package files|*.vpp|All files|*.*";
            this.m_OpenFirmwareFileDialog.Title = "Select New Firmware VPP file";
            // 
            // SettingsDialog
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(384, 368);
            this.Controls.Add(this.m_TabControl);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SettingsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "V-scan settings";
            this.FormClosed += new FormClosedEventHandler(this.SettingsDialog_FormClosed);
            this.m_TabControl.ResumeLayout(false);
            this.m_TabPageFirmware.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.m_CtxMenuStripUpload.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.m_TabPageScan.ResumeLayout(false);
            this.m_GrpBoxScanSettings.ResumeLayout(false);
            this.m_TabPageBluetooth.ResumeLayout(false);
            this.m_TabPageBluetooth.PerformLayout();
            this.m_GrpBoxBTSettings.ResumeLayout(false);
            this.m_GrpBoxBTSettings.PerformLayout();
            this.m_TabPageSystem.ResumeLayout(false);
            this.m_grpBoxDateTime.ResumeLayout(false);
            this.m_grpBoxDateTime.PerformLayout();
            this.m_GrpBoxFactoryDefaults.ResumeLayout(false);
            this.m_GrpBoxFactoryDefaults.PerformLayout();
            this.m_GrpBoxSystemSettings.ResumeLayout(false);
            this.m_TabPageBattery.ResumeLayout(false);
            this.m_GrpBoxCommands.ResumeLayout(false);
            this.m_GrpBoxCommands.PerformLayout();
            this.m_GrpBoxBattAdvancedInfo.ResumeLayout(false);
            this.m_GrpBoxBattAdvancedInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PicBoxBattery)).EndInit();
            this.m_TabPageRemote.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
