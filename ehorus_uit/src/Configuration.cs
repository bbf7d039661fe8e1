/*
 * Dialog that edits two configuration values, eh_key and language, through a text box and a
 * two-item list. When it is shown it rereads the file and fills its texts and fields from it. OK
 * rereads the file again, sets both values and saves before closing.
 */
using System;
using System.Windows.Forms;

namespace ehorus_uit
{
    /// <summary>
    /// Edits the key and the language of the configuration file.
    /// </summary>
    class Configuration : Form
    {
        /// <summary>
        /// Indexed by languageBox's selection, so its order must match the items added in the
        /// constructor: index 0 is English and 1 is Español.
        /// </summary>
        private static readonly string[] LANGUAGES = { "en", "es" };

        private Label keyLabel = new Label { Left = 10, Top = 13, Width = 90 };
        private TextBox keyBox = new TextBox { Left = 100, Top = 10, Width = 200 };
        private Label languageLabel = new Label { Left = 10, Top = 43, Width = 90 };
        private ComboBox languageBox = new ComboBox { Left = 100, Top = 40, Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
        private Button okButton = new Button { Left = 225, Top = 75 };

        public Configuration()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            ClientSize = new System.Drawing.Size(310, 110);
            languageBox.Items.AddRange(new object[] { "English", "Español" });
            okButton.Click += new EventHandler(okButton_Click);
            Controls.AddRange(new Control[] { keyLabel, keyBox, languageLabel, languageBox, okButton });
            AcceptButton = okButton;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Texts and values are taken when shown so that they match the file and its language.
            GLOB.CONF.reload();
            Text = GLOB.translator.translate("configuration");
            keyLabel.Text = GLOB.translator.translate("key");
            languageLabel.Text = GLOB.translator.translate("language");
            okButton.Text = GLOB.translator.translate("ok");
            keyBox.Text = GLOB.CONF.getValue("eh_key") ?? "";
            // Any language value other than "es", including a missing one, selects English.
            languageBox.SelectedIndex = GLOB.CONF.getValue("language") == "es" ? 1 : 0;
            base.OnLoad(e);
        }

        void okButton_Click(object sender, EventArgs e)
        {
            // Rereading first keeps changes made to the file since the window opened. setValue
            // then replaces only the first eh_key and language lines, or appends them.
            GLOB.CONF.reload();
            GLOB.CONF.setValue("eh_key", keyBox.Text);
            GLOB.CONF.setValue("language", LANGUAGES[languageBox.SelectedIndex]);
            GLOB.CONF.save();
            Close();
        }
    }
}
