/*
 * A Windows Forms dialog for replacing the admin password. Typing is limited to digits and control
 * keys, and the button is enabled only while all three boxes are non-blank. On click, the typed
 * current password is encrypted and checked against Program.adminPassword. The new and confirm
 * entries must then match and be 4 to 8 characters long. Only then does SaveNewPassword ask for a
 * file, back up any existing one, write the JSON and close with OK.
 */
using Newtonsoft.Json;
using Valrirex.Library;
using norrotix.OnsitePaymentCommon;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace norrotix.OnsitePaymentClient
{
  public class ChangePasswordForm : Form
  {
    private IContainer components = (IContainer) null;
    private Label CurrentPasswordLabel;
    private Label UpdatedPasswordLabel;
    private TextBox CurrentPasswordTextBox;
    private TextBox UpdatedPasswordTextBox;
    private Button UpdatePasswordButton;
    private Label ConfirmPasswordLabel;
    private TextBox ConfirmPasswordTextBox;
    private CheckBox ShowPasswordCheckBox;

    public ChangePasswordForm() => this.InitializeComponent();

    private void UpdatePasswordButton_Click(object sender, EventArgs e)
    {
      // The encrypted entry is compared as a string with Program.adminPassword; a null result
      // fails the check.
      string encryptedPassword = Encryption.EncryptData(this.CurrentPasswordTextBox.Text, Constants.VALRIREX_ENC_KEY);
      if (encryptedPassword != null && encryptedPassword.Equals(Program.adminPassword))
      {
        if (this.UpdatedPasswordTextBox.Text.Equals(this.ConfirmPasswordTextBox.Text))
        {
          // Length is tested only after the two entries match, so "123" fails here while "1234"
          // through "12345678" pass.
          if (this.UpdatedPasswordTextBox.Text.Length < 4 || this.UpdatedPasswordTextBox.Text.Length > 8)
          {
            int num = (int) MessageBox.Show("Password should be between 4 to 8 characters.");
          }
          else
            this.SaveNewPassword();
        }
        else
        {
          int num = (int) MessageBox.Show("New password did not match.");
        }
      }
      else
      {
        int num = (int) MessageBox.Show("Please provide valid Password in Original Password field.");
      }
    }

    private void SaveNewPassword()
    {
      SaveFileDialog saveFileDialog = new SaveFileDialog();
      saveFileDialog.Filter = "json files (*.json)|*.json|All files (*.*)|*.*";
      saveFileDialog.RestoreDirectory = true;
      saveFileDialog.FileName = "AdminPassword.json";
      saveFileDialog.InitialDirectory = Program.programDataFolder;
      // Cancelling writes nothing and leaves the form open.
      if (saveFileDialog.ShowDialog() != DialogResult.OK)
        return;
      // An existing file is handed to Program.backupConfigFile before it is overwritten.
      if (File.Exists(saveFileDialog.FileName))
        Program.backupConfigFile(saveFileDialog.FileName);
      string contents = JsonConvert.SerializeObject((object) new AdminPasswordConfig(this.UpdatedPasswordTextBox.Text), Formatting.Indented);
      File.WriteAllText(saveFileDialog.FileName, contents.ToString());
      // Setting OK lets the caller of ShowDialog see that the save succeeded.
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    private void Password_KeyPress(object sender, KeyPressEventArgs e)
    {
      // A handled key is dropped, so '7' and Backspace reach the box but 'a' does not.
      e.Handled = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar);
    }

    private void ShowPasswordCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      // char.MinValue turns masking off, and '*' turns it back on for all three boxes.
      char ch = this.ShowPasswordCheckBox.Checked ? char.MinValue : '*';
      this.CurrentPasswordTextBox.PasswordChar = ch;
      this.UpdatedPasswordTextBox.PasswordChar = ch;
      this.ConfirmPasswordTextBox.PasswordChar = ch;
    }

    private void Password_TextChanged(object sender, EventArgs e)
    {
      // Wired to TextChanged on all three boxes.
      this.UpdatePasswordButton.Enabled = !string.IsNullOrWhiteSpace(this.CurrentPasswordTextBox.Text) && !string.IsNullOrWhiteSpace(this.UpdatedPasswordTextBox.Text) && !string.IsNullOrWhiteSpace(this.ConfirmPasswordTextBox.Text);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.CurrentPasswordLabel = new Label();
      this.UpdatedPasswordLabel = new Label();
      this.CurrentPasswordTextBox = new TextBox();
      this.UpdatedPasswordTextBox = new TextBox();
      this.UpdatePasswordButton = new Button();
      this.ConfirmPasswordLabel = new Label();
      this.ConfirmPasswordTextBox = new TextBox();
      this.ShowPasswordCheckBox = new CheckBox();
      this.SuspendLayout();
      this.CurrentPasswordLabel.AutoSize = true;
      this.CurrentPasswordLabel.Location = new System.Drawing.Point(12, 47);
      this.CurrentPasswordLabel.Name = "CurrentPasswordLabel";
      this.CurrentPasswordLabel.Size = new System.Drawing.Size(134, 20);
      this.CurrentPasswordLabel.TabIndex = 0;
      this.CurrentPasswordLabel.Text = "Original Password :";
      this.UpdatedPasswordLabel.AutoSize = true;
      this.UpdatedPasswordLabel.Location = new System.Drawing.Point(12, 100);
      this.UpdatedPasswordLabel.Name = "UpdatedPasswordLabel";
      this.UpdatedPasswordLabel.Size = new System.Drawing.Size(111, 20);
      this.UpdatedPasswordLabel.TabIndex = 1;
      this.UpdatedPasswordLabel.Text = "New Password :";
      this.CurrentPasswordTextBox.Location = new System.Drawing.Point(190, 47);
      this.CurrentPasswordTextBox.Name = "CurrentPasswordTextBox";
      this.CurrentPasswordTextBox.PasswordChar = '*';
      this.CurrentPasswordTextBox.Size = new System.Drawing.Size(182, 27);
      this.CurrentPasswordTextBox.TabIndex = 2;
      this.CurrentPasswordTextBox.TextChanged += new EventHandler(this.Password_TextChanged);
      this.CurrentPasswordTextBox.KeyPress += new KeyPressEventHandler(this.Password_KeyPress);
      this.UpdatedPasswordTextBox.Location = new System.Drawing.Point(190, 100);
      this.UpdatedPasswordTextBox.Name = "UpdatedPasswordTextBox";
      this.UpdatedPasswordTextBox.PasswordChar = '*';
      this.UpdatedPasswordTextBox.Size = new System.Drawing.Size(182, 27);
      this.UpdatedPasswordTextBox.TabIndex = 3;
      this.UpdatedPasswordTextBox.TextChanged += new EventHandler(this.Password_TextChanged);
      this.UpdatedPasswordTextBox.KeyPress += new KeyPressEventHandler(this.Password_KeyPress);
      this.UpdatePasswordButton.Enabled = false;
      this.UpdatePasswordButton.Location = new System.Drawing.Point(117, 246);
      this.UpdatePasswordButton.Name = "UpdatePasswordButton";
      this.UpdatePasswordButton.Size = new System.Drawing.Size(144, 36);
      this.UpdatePasswordButton.TabIndex = 5;
      this.UpdatePasswordButton.Text = "Change Password";
      this.UpdatePasswordButton.UseVisualStyleBackColor = true;
      this.UpdatePasswordButton.Click += new EventHandler(this.UpdatePasswordButton_Click);
      this.ConfirmPasswordLabel.AutoSize = true;
      this.ConfirmPasswordLabel.Location = new System.Drawing.Point(12, 153);
      this.ConfirmPasswordLabel.Name = "ConfirmPasswordLabel";
      this.ConfirmPasswordLabel.Size = new System.Drawing.Size(168, 20);
      this.ConfirmPasswordLabel.TabIndex = 6;
      this.ConfirmPasswordLabel.Text = "Confirm New Password :";
      this.ConfirmPasswordTextBox.Location = new System.Drawing.Point(190, 153);
      this.ConfirmPasswordTextBox.Name = "ConfirmPasswordTextBox";
      this.ConfirmPasswordTextBox.PasswordChar = '*';
      this.ConfirmPasswordTextBox.Size = new System.Drawing.Size(182, 27);
      this.ConfirmPasswordTextBox.TabIndex = 4;
      this.ConfirmPasswordTextBox.TextChanged += new EventHandler(this.Password_TextChanged);
      this.ConfirmPasswordTextBox.KeyPress += new KeyPressEventHandler(this.Password_KeyPress);
      this.ShowPasswordCheckBox.AutoSize = true;
      this.ShowPasswordCheckBox.Font = new System.Drawing.Font("Segoe UI", 7f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.ShowPasswordCheckBox.Location = new System.Drawing.Point(21, 206);
      this.ShowPasswordCheckBox.Name = "ShowPasswordCheckBox";
      this.ShowPasswordCheckBox.Size = new System.Drawing.Size(111, 19);
      this.ShowPasswordCheckBox.TabIndex = 7;
      this.ShowPasswordCheckBox.Text = "Show Password";
      this.ShowPasswordCheckBox.UseVisualStyleBackColor = true;
      this.ShowPasswordCheckBox.CheckedChanged += new EventHandler(this.ShowPasswordCheckBox_CheckedChanged);
      this.AutoScaleDimensions = new System.Drawing.SizeF(120f, 120f);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size(399, 307);
      this.Controls.Add((Control) this.ShowPasswordCheckBox);
      this.Controls.Add((Control) this.ConfirmPasswordTextBox);
      this.Controls.Add((Control) this.ConfirmPasswordLabel);
      this.Controls.Add((Control) this.UpdatePasswordButton);
      this.Controls.Add((Control) this.UpdatedPasswordTextBox);
      this.Controls.Add((Control) this.CurrentPasswordTextBox);
      this.Controls.Add((Control) this.UpdatedPasswordLabel);
      this.Controls.Add((Control) this.CurrentPasswordLabel);
      this.Name = nameof (ChangePasswordForm);
      this.Text = nameof (ChangePasswordForm);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
