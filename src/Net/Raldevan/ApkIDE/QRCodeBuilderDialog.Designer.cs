namespace Net.Raldevan.ApkIDE
{
    partial class QRCodeBuilderDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblImageIcon = new System.Windows.Forms.Label();
            this.tbxImageIcon = new System.Windows.Forms.TextBox();
            this.btnCreate = new System.Windows.Forms.Button();
            this.lblScale = new System.Windows.Forms.Label();
            this.cbxScale = new System.Windows.Forms.ComboBox();
            this.btnSelect = new System.Windows.Forms.Button();
            this.lblTextMsg = new System.Windows.Forms.Label();
            this.tbxTextMsg = new System.Windows.Forms.TextBox();
            this.btnSaveQRCodeImage = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnVerify = new System.Windows.Forms.Button();
            this.pnlQRCode = new System.Windows.Forms.Panel();
            this.picQRCode = new System.Windows.Forms.PictureBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel2.SuspendLayout();
            this.pnlQRCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picQRCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblImageIcon
            // 
            this.lblImageIcon.AutoSize = true;
            this.lblImageIcon.Location = new System.Drawing.Point(13, 13);
            this.lblImageIcon.Name = "lblImageIcon";
            this.lblImageIcon.Size = new System.Drawing.Size(71, 12);
            this.lblImageIcon.TabIndex = 1;
            this.lblImageIcon.Text = "Image Icon:";
            // 
            // tbxImageIcon
            // 
            this.tbxImageIcon.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxImageIcon.Location = new System.Drawing.Point(95, 10);
            this.tbxImageIcon.Name = "tbxImageIcon";
            this.tbxImageIcon.Size = new System.Drawing.Size(297, 21);
            this.tbxImageIcon.TabIndex = 2;
            // 
            // btnCreate
            // 
            this.btnCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreate.Location = new System.Drawing.Point(398, 76);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(75, 23);
            this.btnCreate.TabIndex = 3;
            this.btnCreate.Text = "&Create";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // lblScale
            // 
            this.lblScale.AutoSize = true;
            this.lblScale.Location = new System.Drawing.Point(33, 82);
            this.lblScale.Name = "lblScale";
            this.lblScale.Size = new System.Drawing.Size(47, 12);
            this.lblScale.TabIndex = 1;
            this.lblScale.Text = "Scale：";
            // 
            // cbxScale
            // 
            this.cbxScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxScale.FormattingEnabled = true;
            this.cbxScale.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.cbxScale.Location = new System.Drawing.Point(95, 79);
            this.cbxScale.Name = "cbxScale";
            this.cbxScale.Size = new System.Drawing.Size(56, 20);
            this.cbxScale.TabIndex = 4;
            // 
            // btnSelect
            // 
            this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelect.Location = new System.Drawing.Point(397, 8);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(76, 23);
            this.btnSelect.TabIndex = 5;
            this.btnSelect.Text = "&Select";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // lblTextMsg
            // 
            this.lblTextMsg.AutoSize = true;
            this.lblTextMsg.Location = new System.Drawing.Point(13, 40);
            this.lblTextMsg.Name = "lblTextMsg";
            this.lblTextMsg.Size = new System.Drawing.Size(53, 12);
            this.lblTextMsg.TabIndex = 1;
            this.lblTextMsg.Text = "Message:";
            // 
            // tbxTextMsg
            // 
            this.tbxTextMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxTextMsg.Location = new System.Drawing.Point(95, 37);
            this.tbxTextMsg.Name = "tbxTextMsg";
            this.tbxTextMsg.Size = new System.Drawing.Size(378, 21);
            this.tbxTextMsg.TabIndex = 2;
            // 
            // btnSaveQRCodeImage
            // 
            this.btnSaveQRCodeImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveQRCodeImage.Enabled = false;
            this.btnSaveQRCodeImage.Location = new System.Drawing.Point(317, 76);
            this.btnSaveQRCodeImage.Name = "btnSaveQRCodeImage";
            this.btnSaveQRCodeImage.Size = new System.Drawing.Size(75, 23);
            this.btnSaveQRCodeImage.TabIndex = 3;
            this.btnSaveQRCodeImage.Text = "&Save";
            this.btnSaveQRCodeImage.UseVisualStyleBackColor = true;
            this.btnSaveQRCodeImage.Click += new System.EventHandler(this.btnSaveQRCodeImage_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnSaveQRCodeImage);
            this.panel2.Controls.Add(this.btnSelect);
            this.panel2.Controls.Add(this.lblImageIcon);
            this.panel2.Controls.Add(this.cbxScale);
            this.panel2.Controls.Add(this.lblTextMsg);
            this.panel2.Controls.Add(this.lblScale);
            this.panel2.Controls.Add(this.btnVerify);
            this.panel2.Controls.Add(this.btnCreate);
            this.panel2.Controls.Add(this.tbxImageIcon);
            this.panel2.Controls.Add(this.tbxTextMsg);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 277);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(493, 112);
            this.panel2.TabIndex = 7;
            // 
            // btnVerify
            // 
            this.btnVerify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVerify.Location = new System.Drawing.Point(236, 76);
            this.btnVerify.Name = "btnVerify";
            this.btnVerify.Size = new System.Drawing.Size(75, 23);
            this.btnVerify.TabIndex = 3;
            this.btnVerify.Text = "&Verify";
            this.btnVerify.UseVisualStyleBackColor = true;
            this.btnVerify.Visible = false;
            this.btnVerify.Click += new System.EventHandler(this.btnVerify_Click);
            // 
            // pnlQRCode
            // 
            this.pnlQRCode.BackColor = System.Drawing.Color.White;
            this.pnlQRCode.Controls.Add(this.picQRCode);
            this.pnlQRCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlQRCode.Location = new System.Drawing.Point(0, 0);
            this.pnlQRCode.Name = "pnlQRCode";
            this.pnlQRCode.Size = new System.Drawing.Size(493, 277);
            this.pnlQRCode.TabIndex = 8;
            // 
            // picQRCode
            // 
            this.picQRCode.ImageLocation = "";
            this.picQRCode.Location = new System.Drawing.Point(105, 12);
            this.picQRCode.Name = "picQRCode";
            this.picQRCode.Size = new System.Drawing.Size(110, 100);
            this.picQRCode.TabIndex = 1;
            this.picQRCode.TabStop = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Images|*.png;*.gif;*.jpg|PNG|*.png|GIF|*.gif|JPEG|*.jpg";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "PNG|*.png";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // QRCodeBuilderDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(493, 389);
            this.Controls.Add(this.pnlQRCode);
            this.Controls.Add(this.panel2);
            this.Name = "QRCodeBuilderDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "QR Code Builder";
            this.Load += new System.EventHandler(this.QRCodeBuilderDialog_Load);
            this.Resize += new System.EventHandler(this.QRCodeBuilderDialog_Resize);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlQRCode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picQRCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblImageIcon;
        private System.Windows.Forms.TextBox tbxImageIcon;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.Label lblScale;
        private System.Windows.Forms.ComboBox cbxScale;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.Label lblTextMsg;
        private System.Windows.Forms.TextBox tbxTextMsg;
        private System.Windows.Forms.Button btnSaveQRCodeImage;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlQRCode;
        private System.Windows.Forms.PictureBox picQRCode;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button btnVerify;
        private System.Windows.Forms.ErrorProvider errorProvider1;
    }
}
