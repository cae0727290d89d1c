/*
 * Takes one attempt's result for a field event: either a mark in metres and centimetres, with wind
 * when the event measures it, or a no-mark outcome. OnPageChanged fills the form from the shared
 * data and, when the flags ask for it, opens a distance meter and a wind gauge whose readings the
 * receive handlers copy into the text boxes. OK validates the boxes and writes KIROKU and KAZE,
 * while the ×, パス and 棄権 buttons write an AttemptResult code instead. The Closed event closes any
 * open device and drops the references.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.OuterDeviceControl;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;

namespace MiteVio.DRADEBEX.CM02700
{
    /// <summary>
    /// 記録測定: 投てき・長さの跳躍 (CM02300) の1試技の記録 (m、cm) と風を入れるか、失敗・パス・棄権にするダイアログ。
    /// DEVICE / WINDDEVICE のとき、距離計測機 (長さの跳躍は JumpDistance、投てきは ThrowingDistance) と
    /// 風向・風速計 (FieldWind) の設定の回線を開き、届いた値を入れる。
    /// OK で共有データ KIROKU (cm、または AttemptResult のコード) と KAZE (風。記録のないときは空) を返す。
    /// </summary>
    [PageDefinition(PageType.Dialog, "CM02700")]
    public class CM02700 : Form, IPage
    {
        private readonly Label labelAthlete = new Label { Location = new Point(20, 16), Size = new Size(420, 44) };
        private readonly TextBox textBoxMeters = new TextBox { Location = new Point(90, 72), Width = 50, TextAlign = HorizontalAlignment.Right };
        private readonly TextBox textBoxCentimeters = new TextBox { Location = new Point(170, 72), Width = 40, TextAlign = HorizontalAlignment.Right };
        private readonly Label labelWind = new Label { Text = "風", Location = new Point(20, 110), AutoSize = true };
        private readonly TextBox textBoxWind = new TextBox { Location = new Point(90, 106), Width = 60, TextAlign = HorizontalAlignment.Right };
        private readonly Label labelWindUnit = new Label { Text = "m/s", Location = new Point(155, 110), AutoSize = true };
        private readonly Label labelDevice = new Label { Location = new Point(240, 76), Size = new Size(210, 50) };
        /// <summary>
        /// Set on every page event other than Closed; the button handlers write into it.
        /// </summary>
        private SharedData sharedData;
        /// <summary>
        /// Set from KAZEFLG, this decides whether the wind controls are shown and whether OK needs
        /// a wind value.
        /// </summary>
        private bool windMeasured;
        /// <summary>
        /// The open distance meter, or null when it was not requested or could not be opened;
        /// CloseDevice and DeviceStatus accept null.
        /// </summary>
        private DeviceDataUnit meter;
        /// <summary>
        /// The open wind gauge, or null in the same cases as meter.
        /// </summary>
        private DeviceDataUnit windGauge;

        public CM02700()
        {
            // The 記録 button has no DialogResult, so it closes the dialog only when its handler
            // accepts the input; a rejected entry keeps the dialog open.
            Button buttonOk = new Button { Text = "記録", Location = new Point(20, 150), Size = new Size(76, 30) };
            Button buttonFailure = new Button { Text = "×", Location = new Point(104, 150), Size = new Size(76, 30) };
            Button buttonPass = new Button { Text = "パス", Location = new Point(188, 150), Size = new Size(76, 30) };
            Button buttonAbstention = new Button { Text = "棄権", Location = new Point(272, 150), Size = new Size(76, 30) };
            Button buttonCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(364, 150), Size = new Size(76, 30) };
            buttonOk.Click += this.OnClickButtonOk;
            // Failure, Pass and Abstention are AttemptResult names looked up in CloseWithoutMark.
            buttonFailure.Click += (sender, e) => this.CloseWithoutMark("Failure");
            buttonPass.Click += (sender, e) => this.CloseWithoutMark("Pass");
            buttonAbstention.Click += (sender, e) => this.CloseWithoutMark("Abstention");
            this.Controls.AddRange(new Control[]
            {
                this.labelAthlete, new Label { Text = "記録", Location = new Point(20, 76), AutoSize = true }, this.textBoxMeters,
                new Label { Text = "m", Location = new Point(145, 76), AutoSize = true }, this.textBoxCentimeters,
                new Label { Text = "cm", Location = new Point(212, 76), AutoSize = true }, this.labelWind, this.textBoxWind, this.labelWindUnit,
                this.labelDevice, buttonOk, buttonFailure, buttonPass, buttonAbstention, buttonCancel
            });
            // Enter runs the same validation as the 記録 button.
            this.AcceptButton = buttonOk;
            this.CancelButton = buttonCancel;
            this.ClientSize = new Size(460, 196);
            this.Font = new Font("MS UI Gothic", 11F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = this.PageName;
        }

        public string PageId
        {
            get { return "CM02700"; }
        }

        public string PageName
        {
            get { return "記録測定"; }
        }

        public Control Control
        {
            get { return this; }
        }

        public void OnPageChanged(PageChangedEventArgs e)
        {
            // Every event other than Closed goes on to load the form from the shared data below.
            if (e.OccurredEvent == PageHostEvent.Closed)
            {
                // Devices are closed here when the page closes, whichever button closed it.
                CloseDevice(this.meter);
                CloseDevice(this.windGauge);
                this.meter = null;
                this.windGauge = null;
                return;
            }
            this.sharedData = e.SharedData;
            SharedValues values = e.SharedData.Volatilly;
            // The first line shows the attempt number, trial order and number; the second shows
            // the athlete's name.
            this.labelAthlete.Text = string.Format("{0}回目  試技順 {1}  ナンバー {2}\r\n{3}",
                values["SIGISU"], values["LANE_DISPINFO"], values["NUMBER_DISPINFO"], values["KYOGISYAMEI_DISPINFO"]);
            int meters = GenericCodeMap.GroupOf("RecordingUnits")["Meters"].Code;
            decimal kiroku = Convert.ToDecimal(values["KIROKU"]);
            // A stored KIROKU above 0 is split into a metres part and a centimetres part; 0 or
            // less leaves both boxes blank.
            string[] mark = kiroku > 0 ? RecordConverter.ConvertToStringArray(meters, 0, kiroku) : new[] { string.Empty, string.Empty };
            this.textBoxMeters.Text = mark[0];
            this.textBoxCentimeters.Text = mark[1];
            this.windMeasured = Convert.ToBoolean(values["KAZEFLG"]);
            this.textBoxWind.Text = Convert.ToString(values["KAZE"]);
            // The wind label, box and unit are shown or hidden together.
            this.labelWind.Visible = this.textBoxWind.Visible = this.labelWindUnit.Visible = this.windMeasured;

            // Throwing events read the ThrowingDistance settings section, and every other event
            // type reads JumpDistance.
            string section = Convert.ToInt32(values["SYUMOKUKUBUN"]) == AthleticEventMap.GetValue("Throwing").Code ? "ThrowingDistance" : "JumpDistance";
            if (Convert.ToBoolean(values["DEVICE"]))
            {
                this.meter = OpenDevice(section, this.OnReceiveMeter);
            }
            // The wind gauge opens only when wind is measured for this event and WINDDEVICE is
            // set.
            if (this.windMeasured && Convert.ToBoolean(values["WINDDEVICE"]))
            {
                this.windGauge = OpenDevice("FieldWind", this.OnReceiveWind);
            }
            // A device that was not requested or failed to open shows as 未接続. The wind line is
            // blank when wind is not measured.
            this.labelDevice.Text = DeviceStatus("計測機器", this.meter) + "\r\n" + (this.windMeasured ? DeviceStatus("風力計測", this.windGauge) : string.Empty);
        }

        private static DeviceDataUnit OpenDevice(string section, DataReceivedEventHandler handler)
        {
            // The device type and port come from the section's Type and ComPort entries in the
            // mission settings.
            DeviceDataUnit device = new DeviceDataUnit(PrimaryGears.MissionSettings[section]["Type"].Value, PrimaryGears.MissionSettings[section]["ComPort"].Value);
            // The handler is attached only after a successful open. A disabled device or a failed
            // open returns null without attaching it.
            if (device.ENABLE && device.OpenDevice())
            {
                device.Receive += handler;
                return device;
            }
            return null;
        }

        private static void CloseDevice(DeviceDataUnit device)
        {
            // Null and already-closed devices are skipped.
            if (device != null && device.IsOpend)
            {
                device.CloseDevice();
            }
        }

        private static string DeviceStatus(string title, DeviceDataUnit device)
        {
            return title + ": " + (device == null ? "未接続" : device.TYPE + " 受信中");
        }

        private void OnReceiveMeter(ReceptionHelper r)
        {
            // A reading overwrites whatever is in the boxes. Centimetres are written as two
            // digits, so Meters "7" and Centis "5" give 7 and 05.
            this.textBoxMeters.Text = Number(r.GetBodyData("Meters")).ToString(CultureInfo.InvariantCulture);
            this.textBoxCentimeters.Text = Number(r.GetBodyData("Centis")).ToString("00", CultureInfo.InvariantCulture);
        }

        private void OnReceiveWind(ReceptionHelper r)
        {
            // The sign is kept as sent, after trimming, so Sign "-", Meters "0" and Centis "3"
            // give "-0.3". Missing fields give no sign and 0.
            this.textBoxWind.Text = (r.GetBodyData("Sign") ?? string.Empty).Trim() + Number(r.GetBodyData("Meters")) + "." + Number(r.GetBodyData("Centis"));
        }

        private static int Number(string text)
        {
            int value;
            // NUL and space characters around the field are trimmed, and a null or non-numeric
            // field counts as 0.
            return int.TryParse((text ?? string.Empty).Trim('\0', ' '), out value) ? value : 0;
        }

        private void OnClickButtonOk(object sender, EventArgs e)
        {
            int meters;
            int centimeters;
            // A blank centimetre box is padded to "0", so 7 m with an empty cm box is accepted as
            // 7 m 00. Negative values, cm above 99 and 0 m 0 cm are rejected.
            if (!int.TryParse(this.textBoxMeters.Text.Trim(), out meters) || !int.TryParse(this.textBoxCentimeters.Text.Trim().PadLeft(1, '0'), out centimeters)
                || meters < 0 || centimeters < 0 || centimeters > 99 || meters + centimeters == 0)
            {
                PrimaryGears.ShowWarning("CM02700_MSG00", "記録を m と cm (0～99) で入力してください");
                return;
            }
            // Events without wind store an empty KAZE.
            string wind = string.Empty;
            if (this.windMeasured)
            {
                decimal kaze;
                // The invariant culture requires "." as the decimal point, and NumberStyles.Number
                // allows a leading sign, as in "+1.2" or "-0.3".
                if (!decimal.TryParse(this.textBoxWind.Text.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out kaze))
                {
                    PrimaryGears.ShowWarning("CM02700_MSG00", "風を m/s で入力してください (例 +1.2、-0.3)");
                    return;
                }
                // Stored with one decimal and a plus sign only above zero: 1.2 becomes "+1.2", 0
                // becomes "0.0" and -0.3 stays "-0.3".
                wind = (kaze > 0 ? "+" : string.Empty) + kaze.ToString("0.0", CultureInfo.InvariantCulture);
            }
            int unit = GenericCodeMap.GroupOf("RecordingUnits")["Meters"].Code;
            // RecordConverter builds the stored mark in the Meters unit from the metres text and
            // the two-digit centimetre text.
            this.sharedData.Volatilly.SetValue("KIROKU", RecordConverter.ConvertToDecimal(unit, 0, meters.ToString(CultureInfo.InvariantCulture), centimeters.ToString("00", CultureInfo.InvariantCulture)));
            this.sharedData.Volatilly.SetValue("KAZE", wind);
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 記録のない試技 (AttemptResult の Failure / Pass / Abstention) で閉じる
        /// </summary>
        private void CloseWithoutMark(string attemptResult)
        {
            // A no-mark attempt stores the AttemptResult code in KIROKU, clears KAZE and still
            // closes with OK, so KIROKU then holds a code rather than a mark.
            this.sharedData.Volatilly.SetValue("KIROKU", GenericCodeMap.GroupOf("AttemptResult")[attemptResult].Code);
            this.sharedData.Volatilly.SetValue("KAZE", string.Empty);
            this.DialogResult = DialogResult.OK;
        }
    }
}
