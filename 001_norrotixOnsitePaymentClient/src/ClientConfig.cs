using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace norrotix.OnsitePaymentClient
{
    /// <summary>
    /// Edits the client's own settings, the "Prefs" section of &lt;exe&gt;.json in the ProgramData
    /// folder (read at start, so a change applies after a restart), and opens ChangePasswordForm for
    /// the admin PIN.
    /// </summary>
    public class ClientConfig : Form
    {
        public static readonly string[] prefNames = { "LoggingLocation", "opcLogFileDays", "listeningPort", "KeepDisplayUp", "UseHttps", "styleSheet" };
        public readonly Dictionary<string, TextBox> prefs = new Dictionary<string, TextBox>();

        public ClientConfig()
        {
            Text = Program.exeName + " Configuration";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(460, 40 + prefNames.Length * 30);
            for (int i = 0; i < prefNames.Length; i++)
            {
                Controls.Add(new Label { Text = prefNames[i], Location = new Point(12, 15 + i * 30), AutoSize = true });
                prefs[prefNames[i]] = new TextBox { Text = Program.Configuration?["Prefs:" + prefNames[i]] ?? "", Location = new Point(130, 12 + i * 30), Width = 318 };
                Controls.Add(prefs[prefNames[i]]);
            }
            var save = new Button { Text = "Save", Location = new Point(130, 10 + prefNames.Length * 30) };
            var password = new Button { Text = "Change Admin Password", AutoSize = true, Location = new Point(215, 10 + prefNames.Length * 30) };
            save.Click += (s, e) => Save();
            password.Click += (s, e) => new ChangePasswordForm().ShowDialog(this);
            Controls.Add(save);
            Controls.Add(password);
        }

        /// <summary>
        /// Writes the non-empty values as the Prefs section, keeping the file's other sections, and
        /// backs up the file it replaces.
        /// </summary>
        public void Save()
        {
            string prefsFile = Path.Combine(Program.programDataFolder, Program.exeName + ".json");
            JObject json = File.Exists(prefsFile) ? JObject.Parse(File.ReadAllText(prefsFile)) : new JObject();
            var section = new JObject();
            foreach (var pref in prefs)
            {
                if (pref.Value.Text.Length > 0)
                {
                    section[pref.Key] = pref.Value.Text;
                }
            }
            json["Prefs"] = section;
            if (File.Exists(prefsFile))
            {
                Program.backupConfigFile(prefsFile);
            }
            File.WriteAllText(prefsFile, json.ToString());
            DialogResult = DialogResult.OK;
        }
    }
}
