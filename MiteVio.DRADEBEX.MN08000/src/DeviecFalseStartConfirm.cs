/*
 * Builds a fixed-size dialog entirely in code to show the false-start device's last received
 * reaction data. A label gives the meet, event, sub, round and heat numbers, above a read-only
 * two-column grid of lanes and reaction times. The constructor reads
 * DeviceFalseStartDataUnit.mReactionData only once, so the dialog keeps the data it had when it
 * was created and later receptions do not update it.
 */
namespace MiteVio.DRADEBEX.MN08000
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// フライング判定装置から受信したデータの確認画面 (DeviceFalseStartDataUnit.mReactionData を表示する)
    /// </summary>
    internal class DeviecFalseStartConfirm : Form
    {
        private Label lblData;
        private DataGridView DgvReactionData;
        private Button btnClose;

        internal DeviecFalseStartConfirm()
        {
            this.Text = "フライング判定装置 受信データ";
            this.Font = new Font("MS UI Gothic", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new Size(360, 400);

            // Precondition: mReactionData and its REACTION_DATA_LIST must already be set, because
            // both are dereferenced below with no null check.
            DeviceFalseStartDataUnit.DATA data = DeviceFalseStartDataUnit.mReactionData;

            this.lblData = new Label();
            this.lblData.Location = new Point(12, 12);
            this.lblData.Size = new Size(336, 44);
            this.lblData.Text = string.Format("大会No {0}　競技No {1}　サブNo {2}\r\n{3} 回　{4} 組",
                                              data.TAIKAIINO, data.KYOGINO, data.SUBNO, data.ROUNDNO, data.KUMINO);

            this.DgvReactionData = new DataGridView();
            this.DgvReactionData.Location = new Point(12, 62);
            this.DgvReactionData.Size = new Size(336, 290);
            this.DgvReactionData.AllowUserToAddRows = false;
            this.DgvReactionData.ReadOnly = true;
            this.DgvReactionData.RowHeadersVisible = false;
            this.DgvReactionData.Columns.Add("ClmLane", "ﾚｰﾝ");
            this.DgvReactionData.Columns.Add("ClmReactionTime", "ﾘｱｸｼｮﾝﾀｲﾑ");
            this.DgvReactionData.Columns[0].Width = 100;
            this.DgvReactionData.Columns[1].Width = 200;
            foreach (String reaction in data.REACTION_DATA_LIST)
            {
                // Each entry fills one row in column order; for example "3,0.145" becomes lane 3
                // with reaction time 0.145.
                this.DgvReactionData.Rows.Add(reaction.Split(','));
            }

            this.btnClose = new Button();
            this.btnClose.Location = new Point(248, 360);
            this.btnClose.Size = new Size(100, 30);
            this.btnClose.Text = "閉じる";
            // Setting DialogResult lets the button close the dialog when it is shown with
            // ShowDialog, and as AcceptButton the Enter key does the same.
            this.btnClose.DialogResult = DialogResult.OK;
            this.AcceptButton = this.btnClose;

            this.Controls.Add(this.lblData);
            this.Controls.Add(this.DgvReactionData);
            this.Controls.Add(this.btnClose);
        }
    }
}
