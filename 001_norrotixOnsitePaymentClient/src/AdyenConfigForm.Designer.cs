using System;

namespace norrotix.OnsitePaymentClient
{
    partial class AdyenConfigForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.DaysLabel = new System.Windows.Forms.Label();
            this.KeepLogFileForLabel = new System.Windows.Forms.Label();
            this.AdyenLogFileDaysCtrl = new System.Windows.Forms.NumericUpDown();
            this.SaveConfigButton = new RoundedBorders.RoundedButton();
            this.PreviewConfigButton = new RoundedBorders.RoundedButton();
            this.BrowseLogFileButton = new RoundedBorders.RoundedButton();
            this.LogFileLocationTextBox = new System.Windows.Forms.TextBox();
            this.LogFileLocationLabel = new System.Windows.Forms.Label();
            this.WebhookAddressLabel = new System.Windows.Forms.Label();
            this.WebhookAddressTextBox = new System.Windows.Forms.TextBox();
            this.MonitorUtilityTextBox = new System.Windows.Forms.TextBox();
            this.MonitorUtilityLabel = new System.Windows.Forms.Label();
            this.MonitorPortTextBox = new System.Windows.Forms.TextBox();
            this.MonitorPortLabel = new System.Windows.Forms.Label();
            this.EncryptionCredentialGroupBox = new System.Windows.Forms.GroupBox();
            this.KeyVersionTextBox = new System.Windows.Forms.TextBox();
            this.KeyVersionLabel = new System.Windows.Forms.Label();
            this.KeyIdentifierLabel = new System.Windows.Forms.Label();
            this.KeyPassphraseLabel = new System.Windows.Forms.Label();
            this.KeyPassphraseTextBox = new System.Windows.Forms.TextBox();
            this.KeyIdentifierTextBox = new System.Windows.Forms.TextBox();
            this.BrowseMonitorUtilityButton = new RoundedBorders.RoundedButton();
            ((System.ComponentModel.ISupportInitialize)(this.AdyenLogFileDaysCtrl)).BeginInit();
            this.EncryptionCredentialGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // DaysLabel
            // 
            this.DaysLabel.AutoSize = true;
            this.DaysLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.DaysLabel.Location = new System.Drawing.Point(290, 189);
            this.DaysLabel.Name = "DaysLabel";
            this.DaysLabel.Size = new System.Drawing.Size(40, 17);
            this.DaysLabel.TabIndex = 19;
            this.DaysLabel.Text = "Days";
            // 
            // KeepLogFileForLabel
            // 
            this.KeepLogFileForLabel.AutoSize = true;
            this.KeepLogFileForLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.KeepLogFileForLabel.Location = new System.Drawing.Point(20, 187);
            this.KeepLogFileForLabel.Name = "KeepLogFileForLabel";
            this.KeepLogFileForLabel.Size = new System.Drawing.Size(120, 17);
            this.KeepLogFileForLabel.TabIndex = 18;
            this.KeepLogFileForLabel.Text = "Keep Log File for ";
            // 
            // AdyenLogFileDaysCtrl
            // 
            this.AdyenLogFileDaysCtrl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.AdyenLogFileDaysCtrl.Location = new System.Drawing.Point(154, 187);
            this.AdyenLogFileDaysCtrl.Maximum = new decimal(new int[] {
            10675199,
            0,
            0,
            0});
            this.AdyenLogFileDaysCtrl.Name = "AdyenLogFileDaysCtrl";
            this.AdyenLogFileDaysCtrl.Size = new System.Drawing.Size(120, 23);
            this.AdyenLogFileDaysCtrl.TabIndex = 17;
            this.AdyenLogFileDaysCtrl.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // SaveConfigButton
            // 
            this.SaveConfigButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.SaveConfigButton.AutoSize = true;
            this.SaveConfigButton.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.SaveConfigButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SaveConfigButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.SaveConfigButton.ForeColor = System.Drawing.Color.White;
            this.SaveConfigButton.Location = new System.Drawing.Point(473, 454);
            this.SaveConfigButton.Name = "SaveConfigButton";
            this.SaveConfigButton.Size = new System.Drawing.Size(149, 60);
            this.SaveConfigButton.TabIndex = 16;
            this.SaveConfigButton.Text = "Save Configuration";
            this.SaveConfigButton.UseVisualStyleBackColor = false;
            this.SaveConfigButton.Click += new System.EventHandler(this.saveConfigButton_Click);
            // 
            // PreviewConfigButton
            // 
            this.PreviewConfigButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PreviewConfigButton.AutoSize = true;
            this.PreviewConfigButton.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.PreviewConfigButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PreviewConfigButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.PreviewConfigButton.ForeColor = System.Drawing.Color.White;
            this.PreviewConfigButton.Location = new System.Drawing.Point(249, 454);
            this.PreviewConfigButton.Name = "PreviewConfigButton";
            this.PreviewConfigButton.Size = new System.Drawing.Size(166, 60);
            this.PreviewConfigButton.TabIndex = 15;
            this.PreviewConfigButton.Text = "Preview Configuration";
            this.PreviewConfigButton.UseVisualStyleBackColor = false;
            this.PreviewConfigButton.Click += new System.EventHandler(this.previewConfigButton_Click);
            // 
            // BrowseLogFileButton
            // 
            this.BrowseLogFileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BrowseLogFileButton.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.BrowseLogFileButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BrowseLogFileButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BrowseLogFileButton.ForeColor = System.Drawing.Color.White;
            this.BrowseLogFileButton.Location = new System.Drawing.Point(742, 18);
            this.BrowseLogFileButton.Name = "BrowseLogFileButton";
            this.BrowseLogFileButton.Size = new System.Drawing.Size(87, 33);
            this.BrowseLogFileButton.TabIndex = 14;
            this.BrowseLogFileButton.Text = "Browse";
            this.BrowseLogFileButton.UseVisualStyleBackColor = false;
            this.BrowseLogFileButton.Click += new System.EventHandler(this.BrowseLogFileButton_Click);
            // 
            // LogFileLocationTextBox
            // 
            this.LogFileLocationTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LogFileLocationTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LogFileLocationTextBox.Location = new System.Drawing.Point(154, 23);
            this.LogFileLocationTextBox.Name = "LogFileLocationTextBox";
            this.LogFileLocationTextBox.Size = new System.Drawing.Size(565, 21);
            this.LogFileLocationTextBox.TabIndex = 13;
            // 
            // LogFileLocationLabel
            // 
            this.LogFileLocationLabel.AutoSize = true;
            this.LogFileLocationLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LogFileLocationLabel.Location = new System.Drawing.Point(20, 23);
            this.LogFileLocationLabel.Name = "LogFileLocationLabel";
            this.LogFileLocationLabel.Size = new System.Drawing.Size(120, 17);
            this.LogFileLocationLabel.TabIndex = 12;
            this.LogFileLocationLabel.Text = "Log File Location:";
            // 
            // WebhookAddressLabel
            // 
            this.WebhookAddressLabel.AutoSize = true;
            this.WebhookAddressLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.WebhookAddressLabel.Location = new System.Drawing.Point(12, 64);
            this.WebhookAddressLabel.Name = "WebhookAddressLabel";
            this.WebhookAddressLabel.Size = new System.Drawing.Size(128, 17);
            this.WebhookAddressLabel.TabIndex = 20;
            this.WebhookAddressLabel.Text = "Webhook Address:";
            // 
            // WebhookAddressTextBox
            // 
            this.WebhookAddressTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.WebhookAddressTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.WebhookAddressTextBox.Location = new System.Drawing.Point(154, 64);
            this.WebhookAddressTextBox.Name = "WebhookAddressTextBox";
            this.WebhookAddressTextBox.Size = new System.Drawing.Size(565, 21);
            this.WebhookAddressTextBox.TabIndex = 21;
            // 
            // MonitorUtilityTextBox
            // 
            this.MonitorUtilityTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MonitorUtilityTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.MonitorUtilityTextBox.Location = new System.Drawing.Point(154, 105);
            this.MonitorUtilityTextBox.Name = "MonitorUtilityTextBox";
            this.MonitorUtilityTextBox.Size = new System.Drawing.Size(565, 21);
            this.MonitorUtilityTextBox.TabIndex = 23;
            // 
            // MonitorUtilityLabel
            // 
            this.MonitorUtilityLabel.AutoSize = true;
            this.MonitorUtilityLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.MonitorUtilityLabel.Location = new System.Drawing.Point(43, 105);
            this.MonitorUtilityLabel.Name = "MonitorUtilityLabel";
            this.MonitorUtilityLabel.Size = new System.Drawing.Size(97, 17);
            this.MonitorUtilityLabel.TabIndex = 22;
            this.MonitorUtilityLabel.Text = "Monitor Utility:";
            // 
            // MonitorPortTextBox
            // 
            this.MonitorPortTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MonitorPortTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.MonitorPortTextBox.Location = new System.Drawing.Point(154, 146);
            this.MonitorPortTextBox.Name = "MonitorPortTextBox";
            this.MonitorPortTextBox.Size = new System.Drawing.Size(565, 21);
            this.MonitorPortTextBox.TabIndex = 25;
            // 
            // MonitorPortLabel
            // 
            this.MonitorPortLabel.AutoSize = true;
            this.MonitorPortLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.MonitorPortLabel.Location = new System.Drawing.Point(51, 146);
            this.MonitorPortLabel.Name = "MonitorPortLabel";
            this.MonitorPortLabel.Size = new System.Drawing.Size(89, 17);
            this.MonitorPortLabel.TabIndex = 24;
            this.MonitorPortLabel.Text = "Monitor Port:";
            // 
            // EncryptionCredentialGroupBox
            // 
            this.EncryptionCredentialGroupBox.Controls.Add(this.KeyVersionTextBox);
            this.EncryptionCredentialGroupBox.Controls.Add(this.KeyVersionLabel);
            this.EncryptionCredentialGroupBox.Controls.Add(this.KeyIdentifierLabel);
            this.EncryptionCredentialGroupBox.Controls.Add(this.KeyPassphraseLabel);
            this.EncryptionCredentialGroupBox.Controls.Add(this.KeyPassphraseTextBox);
            this.EncryptionCredentialGroupBox.Controls.Add(this.KeyIdentifierTextBox);
            this.EncryptionCredentialGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.EncryptionCredentialGroupBox.Location = new System.Drawing.Point(20, 230);
            this.EncryptionCredentialGroupBox.Name = "EncryptionCredentialGroupBox";
            this.EncryptionCredentialGroupBox.Size = new System.Drawing.Size(395, 175);
            this.EncryptionCredentialGroupBox.TabIndex = 26;
            this.EncryptionCredentialGroupBox.TabStop = false;
            this.EncryptionCredentialGroupBox.Text = "Encryption Credential Details";
            // 
            // KeyVersionTextBox
            // 
            this.KeyVersionTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.KeyVersionTextBox.Location = new System.Drawing.Point(145, 129);
            this.KeyVersionTextBox.Name = "KeyVersionTextBox";
            this.KeyVersionTextBox.Size = new System.Drawing.Size(183, 23);
            this.KeyVersionTextBox.TabIndex = 9;
            // 
            // KeyVersionLabel
            // 
            this.KeyVersionLabel.AutoSize = true;
            this.KeyVersionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.KeyVersionLabel.Location = new System.Drawing.Point(33, 129);
            this.KeyVersionLabel.Name = "KeyVersionLabel";
            this.KeyVersionLabel.Size = new System.Drawing.Size(84, 17);
            this.KeyVersionLabel.TabIndex = 8;
            this.KeyVersionLabel.Text = "Key Version";
            // 
            // KeyIdentifierLabel
            // 
            this.KeyIdentifierLabel.AutoSize = true;
            this.KeyIdentifierLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.KeyIdentifierLabel.Location = new System.Drawing.Point(27, 47);
            this.KeyIdentifierLabel.Name = "KeyIdentifierLabel";
            this.KeyIdentifierLabel.Size = new System.Drawing.Size(90, 17);
            this.KeyIdentifierLabel.TabIndex = 2;
            this.KeyIdentifierLabel.Text = "Key Identifier";
            // 
            // KeyPassphraseLabel
            // 
            this.KeyPassphraseLabel.AutoSize = true;
            this.KeyPassphraseLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.KeyPassphraseLabel.Location = new System.Drawing.Point(9, 88);
            this.KeyPassphraseLabel.Name = "KeyPassphraseLabel";
            this.KeyPassphraseLabel.Size = new System.Drawing.Size(111, 17);
            this.KeyPassphraseLabel.TabIndex = 3;
            this.KeyPassphraseLabel.Text = "Key Passphrase";
            // 
            // KeyPassphraseTextBox
            // 
            this.KeyPassphraseTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.KeyPassphraseTextBox.Location = new System.Drawing.Point(145, 88);
            this.KeyPassphraseTextBox.Name = "KeyPassphraseTextBox";
            this.KeyPassphraseTextBox.Size = new System.Drawing.Size(183, 23);
            this.KeyPassphraseTextBox.TabIndex = 7;
            this.KeyPassphraseTextBox.UseSystemPasswordChar = true;
            // 
            // KeyIdentifierTextBox
            // 
            this.KeyIdentifierTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.KeyIdentifierTextBox.Location = new System.Drawing.Point(145, 47);
            this.KeyIdentifierTextBox.Name = "KeyIdentifierTextBox";
            this.KeyIdentifierTextBox.Size = new System.Drawing.Size(183, 23);
            this.KeyIdentifierTextBox.TabIndex = 6;
            // 
            // BrowseMonitorUtilityButton
            // 
            this.BrowseMonitorUtilityButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BrowseMonitorUtilityButton.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.BrowseMonitorUtilityButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BrowseMonitorUtilityButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BrowseMonitorUtilityButton.ForeColor = System.Drawing.Color.White;
            this.BrowseMonitorUtilityButton.Location = new System.Drawing.Point(742, 100);
            this.BrowseMonitorUtilityButton.Name = "BrowseMonitorUtilityButton";
            this.BrowseMonitorUtilityButton.Size = new System.Drawing.Size(87, 33);
            this.BrowseMonitorUtilityButton.TabIndex = 27;
            this.BrowseMonitorUtilityButton.Text = "Browse";
            this.BrowseMonitorUtilityButton.UseVisualStyleBackColor = false;
            this.BrowseMonitorUtilityButton.Click += new System.EventHandler(this.BrowseMonitorUtilityButton_Click);
            // 
            // AdyenConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(856, 553);
            this.Controls.Add(this.BrowseMonitorUtilityButton);
            this.Controls.Add(this.EncryptionCredentialGroupBox);
            this.Controls.Add(this.MonitorPortTextBox);
            this.Controls.Add(this.MonitorPortLabel);
            this.Controls.Add(this.MonitorUtilityTextBox);
            this.Controls.Add(this.MonitorUtilityLabel);
            this.Controls.Add(this.WebhookAddressTextBox);
            this.Controls.Add(this.WebhookAddressLabel);
            this.Controls.Add(this.DaysLabel);
            this.Controls.Add(this.KeepLogFileForLabel);
            this.Controls.Add(this.AdyenLogFileDaysCtrl);
            this.Controls.Add(this.SaveConfigButton);
            this.Controls.Add(this.PreviewConfigButton);
            this.Controls.Add(this.BrowseLogFileButton);
            this.Controls.Add(this.LogFileLocationTextBox);
            this.Controls.Add(this.LogFileLocationLabel);
            this.Name = "AdyenConfigForm";
            this.Text = "Adyen Service Configuration";
            ((System.ComponentModel.ISupportInitialize)(this.AdyenLogFileDaysCtrl)).EndInit();
            this.EncryptionCredentialGroupBox.ResumeLayout(false);
            this.EncryptionCredentialGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label DaysLabel;
        private System.Windows.Forms.Label KeepLogFileForLabel;
        private System.Windows.Forms.NumericUpDown AdyenLogFileDaysCtrl;
        private RoundedBorders.RoundedButton SaveConfigButton;
        private RoundedBorders.RoundedButton PreviewConfigButton;
        private RoundedBorders.RoundedButton BrowseLogFileButton;
        private System.Windows.Forms.TextBox LogFileLocationTextBox;
        private System.Windows.Forms.Label LogFileLocationLabel;
        private System.Windows.Forms.Label WebhookAddressLabel;
        private System.Windows.Forms.TextBox WebhookAddressTextBox;
        private System.Windows.Forms.TextBox MonitorUtilityTextBox;
        private System.Windows.Forms.Label MonitorUtilityLabel;
        private System.Windows.Forms.TextBox MonitorPortTextBox;
        private System.Windows.Forms.Label MonitorPortLabel;
        private System.Windows.Forms.GroupBox EncryptionCredentialGroupBox;
        private System.Windows.Forms.TextBox KeyVersionTextBox;
        private System.Windows.Forms.Label KeyVersionLabel;
        private System.Windows.Forms.Label KeyIdentifierLabel;
        private System.Windows.Forms.Label KeyPassphraseLabel;
        private System.Windows.Forms.TextBox KeyPassphraseTextBox;
        private System.Windows.Forms.TextBox KeyIdentifierTextBox;
        private RoundedBorders.RoundedButton BrowseMonitorUtilityButton;
    }
}
