/*
 * Dialog page that edits one combined-event record shared with MN01700. On the Opened event only,
 * OnPageChanged reads the MN01700AndCM06700Data stored under "DATA" in the page's volatile shared
 * data, or a new one if there is none, then fills the fields and applies the defaults for a new
 * record. OnClickOk copies the fields back into that object, stores it under "DATA" again and
 * closes with OK. Cancel closes without writing, and OnClickOk relies on OnPageChanged having set
 * data first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;

namespace MiteVio.DRADEBEX.CM06700
{
    /// <summary>
    /// 合体競技の入力 (競技合体編集 MN01700 から開くダイアログ)。共有データ "DATA" の
    /// MN01700AndCM06700Data を表示し、OK で入力した競技名・ラウンド名・時刻・場所・開始レーンを
    /// 同じ "DATA" に戻す。MODE 0 は新規 (開始レーンを選べる)、MODE 1 は修正。
    /// </summary>
    [PageDefinition(PageType.Dialog, "CM06700")]
    public class CM06700 : Form, IPage
    {
        private readonly Label labelSyumoku = new Label();
        private readonly TextBox textKyogimei = new TextBox();
        private readonly TextBox textKyogikana = new TextBox();
        private readonly TextBox textSeisikimei = new TextBox();
        private readonly TextBox textRoundmei = new TextBox();
        private readonly TextBox textKaisi = new TextBox();
        private readonly TextBox textSyosyu = new TextBox();
        private readonly ComboBox comboBasyo = new ComboBox();
        private readonly NumericUpDown numericStartLane = new NumericUpDown();
        private readonly Button buttonOk = new Button();
        private readonly Button buttonCancel = new Button();
        /// <summary>
        /// Set by OnPageChanged, then read and written by OnClickOk.
        /// </summary>
        private MN01700AndCM06700Data data;

        public CM06700()
        {
            this.Font = new Font("MS UI Gothic", 11F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new Size(460, 380);
            // MaxLength caps the typed time text; both times are copied back exactly as typed.
            this.textKaisi.MaxLength = 5;
            this.textSyosyu.MaxLength = 5;
            this.comboBasyo.DropDownStyle = ComboBoxStyle.DropDownList;
            // The lane range is 1 to 99. OnPageChanged clamps the loaded value into it, because
            // setting Value outside the range throws.
            this.numericStartLane.Minimum = 1;
            this.numericStartLane.Maximum = 99;
            this.AddRow(0, "種目", this.labelSyumoku);
            this.AddRow(1, "競技名", this.textKyogimei);
            this.AddRow(2, "競技名カナ", this.textKyogikana);
            this.AddRow(3, "競技正式名", this.textSeisikimei);
            this.AddRow(4, "ラウンド名", this.textRoundmei);
            this.AddRow(5, "開始時刻 (HHmm)", this.textKaisi);
            this.AddRow(6, "招集時刻 (HHmm)", this.textSyosyu);
            this.AddRow(7, "競技場所", this.comboBasyo);
            this.AddRow(8, "開始レーン", this.numericStartLane);
            this.buttonOk.Text = "OK";
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.SetBounds(250, 335, 90, 30);
            // OK has no DialogResult of its own: OnClickOk sets it after saving, while Cancel
            // closes through its DialogResult property without touching data.
            this.buttonOk.Click += this.OnClickOk;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.SetBounds(350, 335, 90, 30);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
        }

        public string PageId
        {
            get { return "CM06700"; }
        }

        public string PageName
        {
            get { return "合体競技"; }
        }

        public Control Control
        {
            get { return this; }
        }

        /// <summary>
        /// 開くときに共有データの合体競技を表示する
        /// </summary>
        public void OnPageChanged(PageChangedEventArgs e)
        {
            if (e.OccurredEvent != PageHostEvent.Opened)
            {
                return;
            }
            // A missing "DATA" value, or one of another type, falls back to a new object, so the
            // dialog opens with that object's values.
            this.data = PrimaryGears.GetSharedData(this.PageId).Volatilly["DATA"] as MN01700AndCM06700Data ?? new MN01700AndCM06700Data();
            bool isNew = this.data.MODE == 0;
            this.Text = isNew ? "合体競技の登録" : "合体競技の修正";
            this.labelSyumoku.Text = this.data.SYUMOKUMEI;
            this.textKyogimei.Text = this.data.KYOGIMEI;
            this.textKyogikana.Text = this.data.KYOGIMEIKANA;
            this.textSeisikimei.Text = this.data.KYOGISEISIKIMEI;
            // A new record with no round name gets the title of the RoundCode "Final" entry; a
            // modify keeps the stored name, even when it is empty.
            this.textRoundmei.Text = isNew && string.IsNullOrEmpty(this.data.ROUNDMEI) ? GenericCodeMap.GroupOf("RoundCode")["Final"].Title : this.data.ROUNDMEI;
            this.textKaisi.Text = this.data.KAISI;
            this.textSyosyu.Text = this.data.SYOSYU;
            this.comboBasyo.Items.Clear();
            // The empty first item stands for no place and stays selected when BASYO matches no
            // EventPlaces code by text.
            this.comboBasyo.Items.Add(string.Empty);
            this.comboBasyo.SelectedIndex = 0;
            foreach (GenericCodeValue place in GenericCodeMap.GroupOf("EventPlaces"))
            {
                this.comboBasyo.Items.Add(place);
                if (place.Code.ToString() == this.data.BASYO)
                {
                    this.comboBasyo.SelectedItem = place;
                }
            }
            // 新規は設定 [Program] Start のレーンから。修正ではレーンを並べ替えないので変えられない
            int startLane = isNew ? Convert.ToInt32(PrimaryGears.MissionSettings["Program"]["Start"].Value) : this.data.STARTLANE;
            // For a new record the lane comes from [Program] Start; Convert.ToInt32 throws on text
            // that is not a number and turns null into 0. The clamp then maps 0 to 1 and 120 to
            // 99, and the control is enabled only for a new record.
            this.numericStartLane.Value = Math.Max(this.numericStartLane.Minimum, Math.Min(this.numericStartLane.Maximum, startLane));
            this.numericStartLane.Enabled = isNew;
        }

        /// <summary>
        /// OK: 入力を共有データに戻して閉じる
        /// </summary>
        private void OnClickOk(object sender, EventArgs e)
        {
            this.data.KYOGIMEI = this.textKyogimei.Text;
            this.data.KYOGIMEIKANA = this.textKyogikana.Text;
            this.data.KYOGISEISIKIMEI = this.textSeisikimei.Text;
            this.data.ROUNDMEI = this.textRoundmei.Text;
            this.data.KAISI = this.textKaisi.Text;
            this.data.SYOSYU = this.textSyosyu.Text;
            GenericCodeValue place = this.comboBasyo.SelectedItem as GenericCodeValue;
            // The empty first item is a string, not a GenericCodeValue, so selecting it stores an
            // empty BASYO.
            this.data.BASYO = place == null ? string.Empty : place.Code.ToString();
            // In a modify the control is disabled, so this writes back the loaded STARTLANE,
            // clamped into 1..99.
            this.data.STARTLANE = (int)this.numericStartLane.Value;
            PrimaryGears.GetSharedData(this.PageId).Volatilly.SetValue("DATA", this.data);
            this.DialogResult = DialogResult.OK;
        }

        private void AddRow(int row, string caption, Control field)
        {
            // Rows are 34 pixels apart: row 8 puts the lane label at y 296 and its field at y 292.
            Label label = new Label { Text = caption, AutoSize = true, Location = new Point(20, 24 + row * 34) };
            field.SetBounds(170, 20 + row * 34, 270, 24);
            this.Controls.Add(label);
            this.Controls.Add(field);
        }
    }
}
