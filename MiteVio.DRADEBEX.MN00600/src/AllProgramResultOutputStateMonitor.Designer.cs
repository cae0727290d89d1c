using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using MiteVio.DRADEBEX.UtilityEfml.Printing;

namespace MiteVio.DRADEBEX.MN00600
{
    partial class AllProgramResultOutputStateMonitor
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnSuspend;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.Label lblShincyoku;
        private System.Windows.Forms.Label lblSyoriComment;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnSuspend = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.lblComment = new System.Windows.Forms.Label();
            this.lblShincyoku = new System.Windows.Forms.Label();
            this.lblSyoriComment = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 84);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(470, 25);
            this.progressBar.TabIndex = 0;
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(116, 121);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(80, 30);
            this.btnStart.TabIndex = 1;
            this.btnStart.Text = "再開";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnSuspend
            // 
            this.btnSuspend.Location = new System.Drawing.Point(207, 121);
            this.btnSuspend.Name = "btnSuspend";
            this.btnSuspend.Size = new System.Drawing.Size(80, 30);
            this.btnSuspend.TabIndex = 2;
            this.btnSuspend.Text = "一時停止";
            this.btnSuspend.UseVisualStyleBackColor = true;
            this.btnSuspend.Click += new System.EventHandler(this.btnSuspend_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(298, 121);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(80, 30);
            this.btnExit.TabIndex = 3;
            this.btnExit.Text = "終了";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // lblComment
            // 
            this.lblComment.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblComment.Location = new System.Drawing.Point(9, 9);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(473, 21);
            this.lblComment.TabIndex = 4;
            // 
            // lblShincyoku
            // 
            this.lblShincyoku.AutoEllipsis = true;
            this.lblShincyoku.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblShincyoku.Location = new System.Drawing.Point(367, 65);
            this.lblShincyoku.Name = "lblShincyoku";
            this.lblShincyoku.Size = new System.Drawing.Size(115, 16);
            this.lblShincyoku.TabIndex = 10;
            this.lblShincyoku.Text = "1000件/1000件";
            this.lblShincyoku.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSyoriComment
            // 
            this.lblSyoriComment.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSyoriComment.Location = new System.Drawing.Point(9, 30);
            this.lblSyoriComment.Name = "lblSyoriComment";
            this.lblSyoriComment.Size = new System.Drawing.Size(473, 22);
            this.lblSyoriComment.TabIndex = 11;
            // 
            // AllProgramResultOutputStateMonitor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 162);
            this.ControlBox = false;
            this.Controls.Add(this.lblSyoriComment);
            this.Controls.Add(this.lblShincyoku);
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnSuspend);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AllProgramResultOutputStateMonitor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "全競技リザルト出力";
            this.Load += new System.EventHandler(this.AllProgramResultOutputStateMonitor_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
