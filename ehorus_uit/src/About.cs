/*
 * Shows a fixed-size dialog with a translated about text, the running assembly's version and an OK
 * button that closes it. The texts are set in OnLoad, so a window picks up the language in force
 * when it is first shown.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace ehorus_uit
{
    class About : Form
    {
        private Label aboutLabel = new Label { Dock = DockStyle.Top, Height = 60 };
        private Label versionLabel = new Label { Dock = DockStyle.Top };
        private Button okButton = new Button { Dock = DockStyle.Bottom };

        public About()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            ClientSize = new System.Drawing.Size(320, 120);
            okButton.Click += new EventHandler(okButton_Click);
            // Docked controls are laid out from the last added to the first, so aboutLabel, added
            // after versionLabel, takes the top edge and versionLabel sits just below it.
            Controls.Add(versionLabel);
            Controls.Add(aboutLabel);
            Controls.Add(okButton);
            // Pressing Enter clicks OK, which closes the window.
            AcceptButton = okButton;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Texts are taken when shown so that a language change reaches the window.
            Text = GLOB.translator.translate("aboutDots");
            aboutLabel.Text = GLOB.translator.translate("aboutText");
            versionLabel.Text = GLOB.translator.translate("agentVersion") + " "
                + Assembly.GetExecutingAssembly().GetName().Version;
            okButton.Text = GLOB.translator.translate("ok");
            base.OnLoad(e);
        }

        void okButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
