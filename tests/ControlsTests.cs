/*
 * Drives the application's dialogs and main window through private fields and handlers reached by
 * the Ui helpers. It then checks the result on the simulated V-Scan or on the handler.
 * Ui.WhenShown registers an action for the next dialog of a given type before the click that opens
 * it, so the action is in place when that dialog appears.
 */
using System.Windows.Forms;
using General_V_Scan_Controls;
using P3EDriver;
using VScanAppl;
using VScanComm;
using VScanComm.Database;
using Xunit;

namespace VScan.Tests
{
    public class ControlsTests
    {
        private static readonly SimulatedVScan Device = SimulatedVScan.Device;

        [Fact]
        public void ValuesChosenOnTheSettingsPagesReachTheVScan()
        {
            using (Connection c = new Connection())
            using (SettingsDialog dlg = new SettingsDialog(c.Handler, true))
            {
                dlg.Show();
                TabControl tabs = Ui.Field<TabControl>(dlg, "m_TabControl");
                tabs.SelectedTab = Ui.Field<TabPage>(dlg, "m_TabPageScan");
                // Changing the combo box alone must send the value; no OK or Apply click comes
                // before the device is read.
                Ui.Field<ComboBox>(dlg, "m_CmbBoxScanTime").SelectedIndex = 7;
                Assert.Equal(new byte[] { 0x0E, 0x10 }, Device.GetValue(SimulatedVScan.SETTINGS, 5));

                tabs.SelectedTab = Ui.Field<TabPage>(dlg, "m_TabPageSystem");
                Ui.Field<ComboBox>(dlg, "m_CmbBoxContrast").SelectedIndex = 3;
                Assert.Equal(new byte[] { 160 }, Device.GetValue(SimulatedVScan.SETTINGS, 7));

                // Date and time are sent by Set, the day and month counted from 0.
                Ui.Field<TextBox>(dlg, "m_TxtBoxDateDay").Text = "05";
                Ui.Field<TextBox>(dlg, "m_TxtBoxDateMonth").Text = "03";
                Ui.Field<TextBox>(dlg, "m_TxtBoxDateYear").Text = "2027";
                Ui.Field<TextBox>(dlg, "m_TxtBoxTimeHour").Text = "14";
                Ui.Field<TextBox>(dlg, "m_TxtBoxTimeMinute").Text = "30";
                Ui.Click(dlg, "m_BtnSetDateTime_Click");
                // Day 05 and month 03 arrive as 0x04 and 0x02. The year and time bytes carry the
                // typed digits as hex digits: 2027 as 0x27 and 14:30 as 0x14 and 0x30, with
                // seconds sent first as 0x00.
                Assert.Equal(new byte[] { 0x04, 0x02, 0x27, 0x00 }, Device.GetValue(SimulatedVScan.CLOCK, 1));
                Assert.Equal(new byte[] { 0x00, 0x30, 0x14 }, Device.GetValue(SimulatedVScan.CLOCK, 0));
                dlg.Close();
            }
        }

        [Fact]
        public void ChoosingAPortLocksTheHandlerToItAndSearchUnlocksIt()
        {
            MainWindow window = new MainWindow(0, false, false);
            window.Show();
            P3eCommHandler handler = Ui.Field<P3eCommHandler>(window, "m_commHandler");
            Label status = Ui.Field<Label>(window, "m_LblStatus");
            try
            {
                Assert.True(Ui.WaitFor(() => status.Text == "CONNECTED"));
                // empty is whichever of COM1 and COM2 the simulated device does not use, so no
                // V-Scan answers there and the status stays CONNECTING.
                string empty = SimulatedVScan.Port == "COM1" ? "COM2" : "COM1";
                Ui.WhenShown<CommunicationDialog>(d => { d.Comport = empty; Ui.Click(d, "m_BtnOk_Click"); });
                Ui.Click(window, "m_MnuCommunication_Click");
                // A chosen port is kept: the handler does not fall back to searching and stays on
                // empty while it tries to connect.
                Assert.True(Ui.WaitFor(() => handler.Comport == empty && status.Text == "CONNECTING"));

                // Choosing SEARCH_COMPORT releases that choice, and the search finds the simulated
                // device again.
                Ui.WhenShown<CommunicationDialog>(d => { d.Comport = CommunicationDialog.SEARCH_COMPORT; Ui.Click(d, "m_BtnOk_Click"); });
                Ui.Click(window, "m_MnuCommunication_Click");
                Assert.True(Ui.WaitFor(() => status.Text == "CONNECTED" && handler.Comport == SimulatedVScan.Port));

                // A port marked as the USB port stays chosen when a click on the list refills it.
                Ui.WhenShown<CommunicationDialog>(d =>
                {
                    d.USBComport = empty;
                    d.Comport = empty;
                    Ui.Call(d, "m_CbxComSelect_MouseClick", null, null);
                    Ui.Click(d, "m_BtnOk_Click");
                });
                Ui.Click(window, "m_MnuCommunication_Click");
                // The same check as after the first choice, now made after the list was refilled.
                Assert.True(Ui.WaitFor(() => handler.Comport == empty && status.Text == "CONNECTING"));
            }
            finally
            {
                // Closed in finally so a failed wait does not leave the window and its handler
                // open for later tests.
                window.Close();
            }
        }

        [Fact]
        public void InsertColumnAndSaveGiveATemplateWithThatColumn()
        {
            using (TemplateEditorDialog dlg = new TemplateEditorDialog())
            {
                dlg.Show();
                // One inserted column and a save are enough for the dialog to end with OK.
                Ui.Click(dlg, "toolStripBtnInsertColumn_Click");
                Ui.Click(dlg, "m_btnSaveTemplate_Click");
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                VScanTemplate template = dlg.VScanTable.Template;
                Assert.Equal(1, template.Count);
                // A new column gets the name "New" and is not read-only.
                Assert.Equal("New", template.GetColumnName(0));
                Assert.Equal(false, template.GetColumnPropertyValue(VScanColumnInfoBlock.ColumnPropertyNumber.CP_READONLY, 0, false));
            }
        }
    }
}
