/*
 * Tests the MN08000 page's device handling end to end. Each test builds a settings file from the
 * current profile plus its own device sections, loads it, opens the page and drives its private
 * handlers by reflection. Serial devices are pairs of linked pseudo-terminals made by a socat
 * process. The page gets one end's path, and a FarEnd holds the other end, sending STX/ETX-framed
 * Shift_JIS telegrams and collecting what the page writes. TCP devices are listeners and clients
 * on 127.0.0.1. Modal dialogs raised inside a handler are closed by Call's timer and their
 * captions kept in dialogs; Dispose closes the page, kills the socat processes and reloads the
 * original profile.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using Xunit;

namespace MiteVio.DRADEBEX.Tests
{
    /// <summary>
    /// MN08000 (online test) and the device layer, against pseudo-terminal pairs made with socat and TCP on 127.0.0.1.
    /// Each test points the device settings at its own lines, opens the page and drives its handlers.
    /// </summary>
    public class DeviceTests : IDisposable
    {
        /// <summary>
        /// Every telegram goes through this one encoding, both when FarEnd sends and when Show
        /// turns received bytes into text, so expected frames with Japanese text compare character
        /// by character.
        /// </summary>
        private static readonly Encoding ShiftJis = Encoding.GetEncoding("shift_jis");
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder for the
        /// settings file and the pty links; Dispose deletes the folder recursively.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dradebex-devicetests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Each socat started by Line is added here so Dispose can kill it; while it runs, both pty
        /// links stay alive.
        /// </summary>
        private readonly List<Process> socats = new List<Process>();
        /// <summary>
        /// Device looks entries up by name with Single, so each name passed to Line must be unique
        /// within a test.
        /// </summary>
        private readonly List<FarEnd> farEnds = new List<FarEnd>();
        private readonly string settingsPath;
        /// <summary>
        /// One entry per modal dialog closed during Call, in closing order: the caption alone, or
        /// the caption followed by "|col0,col1" for each row when the dialog holds a grid.
        /// </summary>
        private readonly List<string> dialogs = new List<string>();
        /// <summary>
        /// Set only by Open; Dispose checks for null because a test that fails before opening
        /// leaves it unset.
        /// </summary>
        private MN08000.MN08000 page;

        public DeviceTests()
        {
            Directory.CreateDirectory(this.dir);
            // Captured before any Open swaps the profile, so Dispose can read the original file
            // back.
            this.settingsPath = PrimaryGears.MissionSettings.FilePath;
            // A WinForms context is installed only when none exists. Code that captures
            // SynchronizationContext.Current then posts back to this thread, where WaitFor's
            // DoEvents runs the posts.
            if (SynchronizationContext.Current == null)
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            }
        }

        public void Dispose()
        {
            if (this.page != null)
            {
                // The Closed event is raised as the host would raise it, before Dispose and before
                // the socat processes die, so the page can release its ports while the pty devices
                // still exist.
                this.page.OnPageChanged(new PageChangedEventArgs(PageHostEvent.Closed, string.Empty, null));
                this.page.Dispose();
            }
            foreach (Process socat in this.socats)
            {
                socat.Kill();
                // Waiting for exit makes sure socat has removed its links before the folder is
                // deleted.
                socat.WaitForExit();
            }
            // Restores the profile read in the constructor, so the next test starts from the
            // original settings.
            PrimaryGears.MissionSettings.ReadProfile(this.settingsPath);
            Directory.Delete(this.dir, true);
        }

        [Fact]
        public void OpeningShowsTheDeviceSettingsAndLeavesUnsetDevicesUnconnectable()
        {
            // The track and score board point at paths no process creates, which is enough because
            // this test checks only what opening shows; the empty Type and ComPort of FieldWind is
            // the unset case.
            this.Open("[Track]\nType=NMF1000\nComPort=/dev/ttyX1\n[FieldWind]\nType=\nComPort=\n[ScoreBoard]\nType=MS132\nComPort=/dev/ttyX2\nNumberDisp=1\nWaitTime=0\n");

            Assert.Equal("NMF1000", this.Control<Label>("lblSyahanSettingType").Text);
            Assert.Equal("/dev/ttyX1", this.Control<Label>("lblSyahanSettingPort").Text);
            Assert.Equal("試順", this.Control<Label>("lblFieldDenkoSettingDisp").Text);
            Assert.Equal("8888", this.Control<DataGridView>("DgvFieldDenkoData").Rows[0].Cells[2].Value);
            // An unset field wind gauge can't be connected (its status label was disabled in place of its toggle).
            Assert.Equal("未使用", this.Control<Label>("lblFieldKazeSettingType").Text);
            Assert.False(this.Control<CheckBox>("tglFieldKazeConnect").Enabled);
        }

        [Fact]
        public void IniReloadShowsTheNewSettingsAndSendsToTheVgaServerAgain()
        {
            // Port 1 on loopback is given as the VGA server address, and nothing in the test
            // listens there.
            this.Open("[ScoreBoard]\nType=MS132\nComPort=/dev/ttyX2\nFDenkoSvr=127.0.0.1:1\nNumberDisp=0\nWaitTime=0\n");
            // Clearing the flag first means the later assertion that it is true can only pass if
            // the reload sets it.
            this.SetField("mDeviceFDenkoFlg", false);
            // A second [ScoreBoard] section is appended to the loaded file; the assertion on the
            // type label expects the reload to take this later Type.
            File.AppendAllText(PrimaryGears.MissionSettings.FilePath, "[ScoreBoard]\nType=FD-4\n");

            // READINI is invoked through the host function table; its information dialog is closed
            // and recorded by Call's timer.
            this.Call("OnHostFunctionCalled", new HostFunctionEventArgs(this.page.HostFunctions["READINI"]));

            Assert.Equal("FD-4", this.Control<Label>("lblFieldDenkoSettingType").Text);
            Assert.Contains("INFORMATION", this.dialogs);
            // The failure message tells the user to reload the settings to reach the VGA server again.
            Assert.True((bool)this.GetField("mDeviceFDenkoFlg"));
            // High jump (item 0) has no F4, after a reload too.
            Assert.False(this.Control<Button>("btnFieldDenkoF4").Enabled);
        }

        [Fact]
        public void PhotoFinishResultAndWindAreShown()
        {
            string line = this.Line("Track");
            this.Open("[Track]\nType=NMF1000\nComPort=" + line + "\n");
            // Click invokes the toggle's MouseClick handler, which opens the program end of the
            // pty.
            this.Click("tglSyahanConnect");
            Assert.True(this.Control<CheckBox>("tglSyahanConnect").Checked);

            // One framed telegram is sent from the device end; the grid only fills once WaitFor
            // has pumped the messages that carry the reading to the page.
            this.Device("Track").Send("312030010123+ 12");

            DataGridView grid = this.Control<DataGridView>("DgvSyahanKiroku");
            this.WaitFor(() => grid.Rows.Count == 1);
            Assert.Equal("3", grid.Rows[0].Cells[0].Value);
            Assert.Equal("1203", grid.Rows[0].Cells[1].Value);
            Assert.Equal("10.13", grid.Rows[0].Cells[2].Value);
            // The wind box is asserted without waiting, so this assertion relies on the row and
            // the wind being set from the same telegram.
            Assert.Equal("+1.2", this.Control<TextBox>("txtSyahanKaze").Text);
        }

        [Fact]
        public void WindGaugeReadingsAreShown()
        {
            // Each gauge gets its own pty pair and its own FarEnd name.
            this.Open("[TrackWind]\nType=WindGauge\nComPort=" + this.Line("TrackWind") + "\n[FieldWind]\nType=WindGauge\nComPort=" + this.Line("FieldWind") + "\n");
            this.Click("tglTrackKazeConnect");
            this.Click("tglFieldKazeConnect");

            this.Device("TrackWind").Send("+12");
            this.Device("FieldWind").Send("-03");

            this.WaitFor(() => this.Control<TextBox>("txtTrackKazeData").Text == "+1.2");
            this.WaitFor(() => this.Control<TextBox>("txtFieldKazeData").Text == "-0.3");
        }

        [Fact]
        public void DistanceMeterReadingsAreShown()
        {
            // The assertions expect the four digits to split as metres and centimetres: "0745"
            // gives 07 and 45, and "6855" gives 68 and 55.
            this.Open("[JumpDistance]\nType=DistanceMeter\nComPort=" + this.Line("Jump") + "\n[ThrowingDistance]\nType=DistanceMeter\nComPort=" + this.Line("Throw") + "\n");
            this.Click("tgltyoyakuConnect");
            this.Click("tglTotekiConnect");

            this.Device("Jump").Send("0745");
            this.Device("Throw").Send("6855");

            this.WaitFor(() => this.Control<TextBox>("txtTyoyakuKirokuCM").Text == "45");
            // The metre box is read only after the centimetre box has been filled, so both boxes
            // are assumed to be set together.
            Assert.Equal("07", this.Control<TextBox>("txtTyoyakuKirokuM").Text);
            this.WaitFor(() => this.Control<TextBox>("txtTotekiKirokuCM").Text == "55");
            Assert.Equal("68", this.Control<TextBox>("txtTotekiKirokuM").Text);
        }

        [Fact]
        public void PortOfAConnectedDeviceIsRefused()
        {
            string line = this.Line("Shared");
            // Both gauges are configured with the same program-end path.
            this.Open("[TrackWind]\nType=WindGauge\nComPort=" + line + "\n[FieldWind]\nType=WindGauge\nComPort=" + line + "\n");
            this.Click("tglTrackKazeConnect");

            // The second connect is expected to be refused while the first holds the port: its
            // toggle stays unchecked and an information dialog is raised.
            this.Click("tglFieldKazeConnect");

            Assert.True(this.Control<CheckBox>("tglTrackKazeConnect").Checked);
            Assert.False(this.Control<CheckBox>("tglFieldKazeConnect").Checked);
            Assert.Contains("INFORMATION", this.dialogs);
        }

        [Fact]
        public void FalseStartCsvBecomesTheReactionDataShown()
        {
            // No device sections are added, so the page opens on the base profile alone.
            this.Open(string.Empty);
            // Reading Handle creates the window handle, which Control.Invoke and BeginInvoke need;
            // without it, a handler marshalling to the UI thread would throw.
            IntPtr handle = this.page.Handle;

            // The CSV line is fed straight to dataAnalysis, bypassing the TCP listener.
            this.Call("dataAnalysis", "1,101,0,2,3,1,0.125,2,0.132");

            // mReactionData is a private static field on a type found by name, so GetValue takes
            // null. The assertions expect "1,101,0,2,3,1,0.125,2,0.132" to give 101, 2 and 3, plus
            // the pairs "1,0.125" and "2,0.132".
            object data = this.Page("DeviceFalseStartDataUnit").GetField("mReactionData", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            Assert.Equal(101, Property<int>(data, "KYOGINO"));
            Assert.Equal(2, Property<int>(data, "ROUNDNO"));
            Assert.Equal(3, Property<int>(data, "KUMINO"));
            Assert.Equal(new[] { "1,0.125", "2,0.132" }, Property<List<string>>(data, "REACTION_DATA_LIST"));
            Assert.Contains("フライング判定装置 受信データ|1,0.125|2,0.132", this.dialogs);
        }

        [Fact]
        public void FalseStartListenerEndsAfterAnEmptyConnection()
        {
            // The port is taken from the OS so concurrent runs don't clash on a fixed number.
            int port = FreePort();
            this.Open("[FalseStart]\nUse=0\nPort=" + port + "\n");
            this.Click("tglFalseStartConnect");
            // The connect that proves the listener is up is also the empty connection: it closes
            // at once without sending data.
            this.WaitFor(() => Connect(port));

            // A sender that connects and sends nothing ends the listener; disconnecting must not hang.
            Thread close = new Thread(() => this.Call("ThreadClose")) { IsBackground = true };
            // ThreadClose runs on a background thread so a hang shows up as Join timing out after
            // 5 seconds instead of blocking the run; IsBackground lets the process exit even if
            // ThreadClose never returns.
            close.Start();
            bool closed = close.Join(5000);
            this.Control<CheckBox>("tglFalseStartConnect").Checked = closed;
            Assert.True(closed);
        }

        [Fact]
        public void FalseStartDataArrivingWhileDisconnectingIsStillShown()
        {
            int port = FreePort();
            this.Open("[FalseStart]\nUse=0\nPort=" + port + "\n");
            // The handle is forced for the same reason as above: the listener hands its data to
            // the page from another thread.
            IntPtr handle = this.page.Handle;
            this.Click("tglFalseStartConnect");
            TcpClient sender = null;
            // Retries until the listener accepts. This client stays open, unlike the one made by
            // Connect, so the page sees an open sender.
            this.WaitFor(() =>
            {
                try
                {
                    sender = new TcpClient("127.0.0.1", port);
                    return true;
                }
                catch (SocketException)
                {
                    return false;
                }
            });
            // A CSV line carrying a single reaction pair.
            byte[] csv = Encoding.UTF8.GetBytes("1,101,0,2,3,1,0.125");
            sender.GetStream().Write(csv, 0, csv.Length);
            // The listener reads it and waits for the page to show it while the page disconnects.
            Thread.Sleep(500);
            AutoResetEvent ended = (AutoResetEvent)this.GetField("evt");
            // The timer sets the page's evt once, 5 seconds from now, so the event is signalled
            // even if nothing else sets it; the using disposes the timer as soon as ThreadClose
            // returns.
            using (new System.Threading.Timer(state => ended.Set(), null, 5000, Timeout.Infinite))
            {
                // Call's timer closes the data dialog the page raises during the disconnect and
                // records it as "caption|1,0.125".
                this.Call("ThreadClose");
            }
            sender.Close();
            Assert.Contains("フライング判定装置 受信データ|1,0.125", this.dialogs);
        }

        [Fact]
        public void ScoreBoardTelegramsOfAHighJump()
        {
            int vgaPort = FreePort();
            // Stands in for the VGA server: every connection's bytes are collected by ReceiveAll
            // on a background thread as one frame.
            TcpListener vga = new TcpListener(IPAddress.Loopback, vgaPort);
            vga.Start();
            List<string> vgaFrames = new List<string>();
            Thread server = new Thread(() => ReceiveAll(vga, vgaFrames)) { IsBackground = true };
            server.Start();
            this.Open("[ScoreBoard]\nType=VGA\nComPort=" + this.Line("Board") + "\nFDenkoSvr=127.0.0.1:" + vgaPort + "\nNumberDisp=1\nWaitTime=0\n"
                + "[SubScoreBoard]\nType=NMS803\nComPort=" + this.Line("Sub") + "\n");
            // SetRow fills the first seven cells of row 0 and makes that row current.
            this.SetRow("2", "3", "1234", "ヤマダ", "東京", "1", "2m05");
            this.Click("tglFieldDenkoConnect");
            Assert.True(this.Control<CheckBox>("tglFieldDenkoConnect").Checked);

            // The same handler serves every F key and tells them apart by the sender button passed
            // here.
            this.Call("btnFieldDenko_Click", this.Control<Button>("btnFieldDenkoF2"), EventArgs.Empty);

            Assert.Equal("<D3   22m05O>", this.Device("Board").Frames(1)[0]);
            string csv = "競技A,,予　選,1,,,,1234,ヤマダ,,東京,,2,3,○,2m05,,1,,\r\n";
            this.WaitFor(() => vgaFrames.Count == 1);
            // The four-digit field is the Shift_JIS byte count of the CSV plus 2, zero-padded; a
            // 70-byte CSV would give "<110072" in front of the CSV.
            Assert.Equal("<11" + (ShiftJis.GetByteCount(csv) + 2).ToString("0000") + csv + ">", vgaFrames[0]);
            // The sub board shows the mark and the record in their own fields, under the high jump layout (5).
            Assert.Equal(new[] { "<S05>", "<D1105競技A               予　選 1      1234ヤマダ      東京         23○ 2m05 1 2m05>" }, this.Device("Sub").Frames(2));

            // After a failed send the VGA server is skipped until the settings are read again, even once it is back.
            vga.Stop();
            // This send meets a stopped listener.
            this.Call("btnFieldDenko_Click", this.Control<Button>("btnFieldDenkoF3"), EventArgs.Empty);
            // The server comes back on the same port, so the only thing keeping a second frame out
            // is the page's own skipping.
            vga = new TcpListener(IPAddress.Loopback, vgaPort);
            vga.Start();
            new Thread(() => ReceiveAll(vga, vgaFrames)) { IsBackground = true }.Start();
            this.Call("btnFieldDenko_Click", this.Control<Button>("btnFieldDenkoF3"), EventArgs.Empty);
            // The pause gives any further send time to arrive before asserting that there is still
            // exactly one frame.
            Thread.Sleep(500);
            Assert.Single(vgaFrames);
        }

        [Fact]
        public void SubBoardCanBeConnectedAgain()
        {
            this.Open("[ScoreBoard]\nType=MS132\nComPort=" + this.Line("Board") + "\nNumberDisp=0\nWaitTime=0\n[SubScoreBoard]\nType=NMS803\nComPort=" + this.Line("Sub") + "\n");
            this.SetRow();
            this.Click("tglFieldDenkoConnect");
            // The devices are closed through the page's own method, and the toggle is then
            // unchecked by hand so the next Click is a connect again.
            this.Call("CloseFieldDenkoDevice");
            this.Control<CheckBox>("tglFieldDenkoConnect").Checked = false;

            this.Click("tglFieldDenkoConnect");

            Assert.True(this.Control<CheckBox>("tglFieldDenkoConnect").Checked);
            // No recorded dialog means the second connect raised no error message.
            Assert.Empty(this.dialogs);
        }

        [Fact]
        public void Ms138TelegramsOfAHighJump()
        {
            // An empty SubScoreBoard Type leaves no sub board, so all four telegrams are read from
            // the main board's line.
            this.Open("[ScoreBoard]\nType=MS138\nComPort=" + this.Line("Board") + "\nNumberDisp=0\nWaitTime=0\n[SubScoreBoard]\nType=\n");
            this.SetRow("2", "3", "1234", "ヤマダ", "東京", "1", "2m05");
            this.Click("tglFieldDenkoConnect");

            // The buttons are pressed in this order, and Frames returns the telegrams in the order
            // they arrived.
            foreach (string key in new[] { "btnFieldDenkoF1", "btnFieldDenkoF3", "btnFieldDenkoF5", "btnFieldDenkoF6" })
            {
                this.Call("btnFieldDenko_Click", this.Control<Button>(key), EventArgs.Empty);
            }

            Assert.Equal(new[]
            {
                "<D01競技A               予　選 1      1234ヤマダ      東京        3   2m05 1>",
                "<D11競技A               予　選 1      1234ヤマダ      東京        3× 2m05 1>",
                "<T>",
                "<C>",
            }, this.Device("Board").Frames(4));
        }

        [Fact]
        public void TrialOrderTelegramsOfAHorizontalJump()
        {
            // The score board port is a path no process creates; the assertions read the board's
            // telegrams from the jump meter's line.
            this.Open("[ScoreBoard]\nType=MS132\nComPort=/dev/ttyX2\nNumberDisp=1\nWaitTime=0\n[JumpDistance]\nType=DistanceMeter\nComPort=" + this.Line("Jump") + "\n");
            this.SetRow("2", "3", "1234", "ヤマダ", "東京", "1", "7m05");
            // The selected item decides the board layout; item 1 here goes with the horizontal
            // jump the test name gives.
            this.Control<ComboBox>("cmbSyumoku").SelectedIndex = 1;
            this.Click("tglFieldDenkoConnect");

            this.Call("btnFieldDenko_Click", this.Control<Button>("btnFieldDenkoF1"), EventArgs.Empty);
            this.Call("btnFieldDenko_Click", this.Control<Button>("btnFieldDenkoF4"), EventArgs.Empty);

            // The board of a horizontal jump is driven over the meter's line; the trial order fills the four-wide field.
            Assert.Equal(new[] { "<B>", "<D3   2     >", "<D3   27m05O>" }, this.Device("Jump").Frames(3));
        }

        [Fact]
        public void Fd4RecordTelegramOfAThrowHasTheLengthOfTheOthers()
        {
            this.Open("[ScoreBoard]\nType=FD-4\nComPort=/dev/ttyX2\nNumberDisp=0\nWaitTime=0\n[ThrowingDistance]\nType=DistanceMeter\nComPort=" + this.Line("Throw") + "\n");
            // A half-width katakana name, so each character is one Shift_JIS byte.
            this.SetRow("2", "3", "1234", "ﾔﾏﾀﾞ", "東京", "1", "68m55");
            this.Control<ComboBox>("cmbSyumoku").SelectedIndex = 2;
            this.Click("tglFieldDenkoConnect");

            this.Call("btnFieldDenko_Click", this.Control<Button>("btnFieldDenkoF1"), EventArgs.Empty);
            this.Call("btnFieldDenko_Click", this.Control<Button>("btnFieldDenkoF4"), EventArgs.Empty);

            string[] frames = this.Device("Throw").Frames(2);
            // Both frames are the same length: after the shared head and the 16-space name
            // padding, the first has 35 spaces and the second has " 6855" plus 30 spaces, also 35
            // characters.
            Assert.Equal("<L3 2 1234ﾔﾏﾀﾞ" + new string(' ', 16) + new string(' ', 35) + ">", frames[0]);
            Assert.Equal("<L3 2 1234ﾔﾏﾀﾞ" + new string(' ', 16) + " 6855" + new string(' ', 30) + ">", frames[1]);
        }

        private void Open(string deviceSettings)
        {
            string path = Path.Combine(this.dir, "Mission.ini");
            // The test sections follow a newline after the base profile, so a base file without a
            // trailing newline doesn't merge its last line with the first section header.
            File.WriteAllText(path, File.ReadAllText(this.settingsPath) + "\n" + deviceSettings, Encoding.UTF8);
            PrimaryGears.MissionSettings.ReadProfile(path);
            this.page = new MN08000.MN08000();
            // The Opened event is raised as the host raises it; this is where the page reads the
            // device settings into its labels.
            this.page.OnPageChanged(new PageChangedEventArgs(PageHostEvent.Opened, string.Empty, null));
        }

        /// <summary>
        /// A pseudo-terminal pair: the program's end (returned) and the device's end (FarEnd(name)).
        /// </summary>
        private string Line(string name)
        {
            string program = Path.Combine(this.dir, name);
            string device = program + ".device";
            // raw and echo=0 on both ends pass bytes through unchanged and keep the page's writes
            // from coming back to it; UseShellExecute=false starts socat directly.
            Process socat = Process.Start(new ProcessStartInfo("socat", "pty,link=" + program + ",raw,echo=0 pty,link=" + device + ",raw,echo=0") { UseShellExecute = false });
            this.socats.Add(socat);
            // socat creates its links asynchronously, so the far end is opened only after both
            // paths exist.
            this.WaitFor(() => File.Exists(program) && File.Exists(device));
            this.farEnds.Add(new FarEnd(name, device));
            return program;
        }

        private FarEnd Device(string name)
        {
            // Throws if no FarEnd has the name or more than one does.
            return this.farEnds.Single(f => f.Name == name);
        }

        private void SetRow(params string[] cells)
        {
            DataGridView grid = this.Control<DataGridView>("DgvFieldDenkoData");
            for (int i = 0; i < cells.Length; i++)
            {
                grid.Rows[0].Cells[i].Value = cells[i];
            }
            // Making row 0 current lets handlers that act on the current row use the cells set
            // above.
            grid.CurrentCell = grid.Rows[0].Cells[0];
            this.Control<TextBox>("txtKyogiMei").Text = "競技A";
        }

        /// <summary>
        /// A click on a connect toggle; message boxes and dialogs it opens are closed and their captions kept.
        /// </summary>
        private void Click(string toggle)
        {
            // The MouseClick handler is called with a null sender and null event arguments.
            this.Call(toggle + "_MouseClick", null, null);
        }

        private void Call(string method, params object[] args)
        {
            // A WinForms timer ticks on this thread's message loop, which keeps running inside a
            // modal ShowDialog, so every 300 ms it can close the dialogs the invoked method opens.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 300 };
            closer.Tick += (sender, e) =>
            {
                // The modal forms are copied to a list first because closing a form changes
                // Application.OpenForms during enumeration.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    DataGridView grid = form.Controls.OfType<DataGridView>().FirstOrDefault();
                    this.dialogs.Add(grid == null ? form.Text
                        : string.Join("|", new[] { form.Text }.Concat(grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "," + r.Cells[1].Value))));
                    form.Close();
                }
            };
            closer.Start();
            try
            {
                MethodInfo info = typeof(MN08000.MN08000).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                // Invoke is given null for a parameterless method; an exception from the handler
                // arrives wrapped in a TargetInvocationException.
                info.Invoke(this.page, args.Length == 0 ? null : args);
            }
            finally
            {
                // Stopped in finally, so the timer doesn't keep closing forms after the call, even
                // when the handler throws.
                closer.Stop();
                closer.Dispose();
            }
        }

        private T Control<T>(string name)
        {
            // The name is the control's field name on the page; the cast throws if T doesn't match
            // the field's type.
            return (T)this.GetField(name);
        }

        private object GetField(string name)
        {
            // Only private instance fields are looked up; an unknown name returns a null
            // FieldInfo, so the failure shows as a NullReferenceException.
            return typeof(MN08000.MN08000).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this.page);
        }

        private void SetField(string name, object value)
        {
            typeof(MN08000.MN08000).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this.page, value);
        }

        private Type Page(string typeName)
        {
            // Returns null when no type has that name in the page's namespace.
            return typeof(MN08000.MN08000).Assembly.GetType("MiteVio.DRADEBEX.MN08000." + typeName);
        }

        private static T Property<T>(object target, string name)
        {
            return (T)target.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>
        /// Waits (handling the page's messages, where the device layer raises its readings) until the condition holds.
        /// </summary>
        private void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                // The check runs before each pump, so a condition that never holds fails the test
                // after about 5 seconds.
                Assert.True(watch.ElapsedMilliseconds < 5000, "timed out");
                // DoEvents runs the messages and posted callbacks through which the device layer
                // reports its readings to the page.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        internal static int FreePort()
        {
            // Port 0 asks the OS for any free port; the listener is stopped at once and only the
            // number is returned.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static bool Connect(int port)
        {
            try
            {
                new TcpClient("127.0.0.1", port).Close();
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        internal static void ReceiveAll(TcpListener listener, List<string> frames)
        {
            try
            {
                while (true)
                {
                    // Each accepted connection is read until the sender closes it, and the whole
                    // stream is stored as one frame.
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        byte[] data = new byte[4096];
                        MemoryStream all = new MemoryStream();
                        int read;
                        while ((read = client.GetStream().Read(data, 0, data.Length)) > 0)
                        {
                            all.Write(data, 0, read);
                        }
                        // The list is locked because the test thread reads it while this thread
                        // adds to it.
                        lock (frames)
                        {
                            frames.Add(Show(all.ToArray()));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // the listener was stopped
            }
        }

        /// <summary>
        /// A telegram as text, with STX and ETX shown as &lt; and &gt;.
        /// </summary>
        private static string Show(byte[] frame)
        {
            return ShiftJis.GetString(frame).Replace('\x02', '<').Replace('\x03', '>');
        }

        /// <summary>
        /// The device's end of a pseudo-terminal pair: sends telegrams and keeps what the program sends.
        /// </summary>
        internal class FarEnd
        {
            private readonly FileStream stream;
            private readonly List<byte> received = new List<byte>();

            public FarEnd(string name, string path)
            {
                this.Name = name;
                // A buffer size of 1 turns off FileStream buffering, so Send's bytes reach the pty
                // at once and reads return what the pty has.
                this.stream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
                new Thread(this.Receive) { IsBackground = true }.Start();
            }

            public string Name { get; private set; }

            public void Send(string text)
            {
                // Frames the text as an STX byte, the Shift_JIS bytes and an ETX byte.
                byte[] bytes = new[] { (byte)2 }.Concat(ShiftJis.GetBytes(text)).Concat(new[] { (byte)3 }).ToArray();
                this.stream.Write(bytes, 0, bytes.Length);
                this.stream.Flush();
            }

            /// <summary>
            /// The first so many STX..ETX telegrams received (waits for them up to 5 seconds).
            /// </summary>
            public string[] Frames(int count)
            {
                Stopwatch watch = Stopwatch.StartNew();
                while (true)
                {
                    string[] frames;
                    lock (this.received)
                    {
                        // The whole byte log is decoded again on each pass and split at each ETX,
                        // shown as '>', which the split drops and Select puts back; an unfinished
                        // last telegram is counted as a frame too.
                        frames = Show(this.received.ToArray()).Split('>').Where(f => f.Length > 0).Select(f => f + ">").ToArray();
                    }
                    // When the time runs out, whatever has arrived is returned, so the caller's
                    // assertion shows what is missing.
                    if (frames.Length >= count || watch.ElapsedMilliseconds > 5000)
                    {
                        return frames;
                    }
                    Thread.Sleep(20);
                }
            }

            private void Receive()
            {
                byte[] buffer = new byte[1024];
                try
                {
                    int read;
                    // Read blocks until bytes arrive; it returns 0 or throws once socat is killed,
                    // which ends this thread.
                    while ((read = this.stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        lock (this.received)
                        {
                            this.received.AddRange(buffer.Take(read));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
