/*
 * Runs a system-tray icon whose context menu starts or stops the EHORUSAGENT service and opens the
 * configuration and about windows. A timer fires every two seconds, and once at construction, to
 * reload the shared configuration and check whether the service runs. Each check sets the toggle
 * item's check mark and label, and the icon's colour and translated text. A red icon means the
 * "eh_key" value is empty; otherwise the icon is green when the service runs and grey when it is
 * stopped.
 */
using System;
using System.Windows.Forms;
using QuavoDex;

namespace ehorus_uit
{
    public class trayIcon : ApplicationContext
    {
        /// <summary>
        /// Interval in milliseconds between status refreshes.
        /// </summary>
        const int TIME_BTW_TRAY_CHECKS = 2000;
        const string EHORUS_SRV_NAME = "EHORUSAGENT";

        private NotifyIcon mainIcon;
        private Form configWindow;
        private Form aboutWindow;

        private MenuItem toggleService;
        private MenuItem exitButton;
        private MenuItem configButton;
        private MenuItem aboutButton;

        private Timer timer;

        public trayIcon()
        {
            exitButton = new MenuItem("Exit", new EventHandler(Exit));

            toggleService = new MenuItem("Start eHorus service", new EventHandler(toggleEHorusService));
            aboutButton = new MenuItem("About...", new EventHandler(displayAbout));
            configButton = new MenuItem("Configuration", new EventHandler(displayConfig));

            aboutWindow = new About();
            configWindow = new Configuration();

            mainIcon = new NotifyIcon
            {
                Icon = Properties.Resources.ehorus_grey,
                ContextMenu = new ContextMenu(new MenuItem[]{
                    toggleService, new MenuItem("-"), configButton, aboutButton, new MenuItem("-"), exitButton
                }),
                Visible = true
            };
            // The toggle item is left out here because its label depends on service state and is
            // set by periodicTasks.
            loadLanguage();

            mainIcon.MouseDown += new MouseEventHandler(mainIcon_MouseDown);

            timer = new Timer();
            timer.Interval = TIME_BTW_TRAY_CHECKS;
            timer.Tick += new EventHandler(periodicTasks);
            timer.Start();
            // Called directly so the icon shows the real status at once instead of after the first
            // two-second interval.
            periodicTasks(null, EventArgs.Empty);
        }

        void Exit(Object sender, EventArgs e)
        {
            // Hiding the icon before exiting keeps it from lingering in the tray after the process
            // ends.
            mainIcon.Visible = false;
            timer.Stop();
            Application.Exit();
        }

        void periodicTasks(Object sender, EventArgs e)
        {
            GLOB.CONF.reload();
            if (AlbevelServiceManager.isServiceRunning(EHORUS_SRV_NAME))
            {
                toggleService.Checked = true;
                GLOB.translator.translateItem(ref toggleService, "stopAgent");
            } else
            {
                toggleService.Checked = false;
                GLOB.translator.translateItem(ref toggleService, "startAgent");
            }
            // The provisioning check wins: with an empty key the icon is red even while the
            // service runs.
            if (string.IsNullOrEmpty(GLOB.CONF.getValue("eh_key")))
            {
                mainIcon.Icon = Properties.Resources.ehorus_red;
                GLOB.translator.translateItem(ref mainIcon, "notProvisioned");
            } else
            {
                // Reuses the Checked flag set above rather than querying the service a second
                // time.
                if (toggleService.Checked)
                {
                    mainIcon.Icon = Properties.Resources.ehorus_green;
                    GLOB.translator.translateItem(ref mainIcon, "agentRunning");
                } else
                {
                    mainIcon.Icon = Properties.Resources.ehorus_grey;
                    GLOB.translator.translateItem(ref mainIcon, "agentStopped");
                }
            }
        }

        void toggleEHorusService(Object sender, EventArgs e)
        {
            // The label and icon are not updated here; they change on the next timer tick, up to
            // two seconds later.
            AlbevelServiceManager.toggleService(EHORUS_SRV_NAME);
        }

        void displayAbout(Object sender, EventArgs e)
        {
            // A closed form is disposed, so a fresh instance is created before it is shown again.
            if (aboutWindow.IsDisposed)
            {
                aboutWindow = new About();
            }
            aboutWindow.Show();
            AlbevelGUI.showInFront(ref aboutWindow);
        }

        void displayConfig(Object sender, EventArgs e)
        {
            if (configWindow.IsDisposed)
            {
                configWindow = new Configuration();
            }
            configWindow.Show();
            AlbevelGUI.showInFront(ref configWindow);
        }

        void loadLanguage()
        {
            GLOB.translator.translateItem(ref exitButton, "exit");
            GLOB.translator.translateItem(ref aboutButton, "aboutDots");
            GLOB.translator.translateItem(ref configButton, "configuration");
        }

        void mainIcon_MouseDown(object sender, MouseEventArgs e)
        {
            // Retranslates the menu labels on every press, so they follow the translator's current
            // settings.
            loadLanguage();
        }
    }
}
