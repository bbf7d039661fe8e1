/*
 * Drives the tray program through its private fields and handlers by reflection, with GLOB.CONF
 * pointed at a fresh temporary file for each test. Each test builds a trayIcon from the given file
 * text. It then checks the icon, its tooltip, the menu labels, the service state and the windows
 * the menu opens. Dispose clicks Exit and deletes the file.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ehorus_uit;
using QuavoDex;
using Xunit;

// GLOB.CONF and the service's state are shared by the whole program, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
    /// <summary>
    /// The tray program's jobs, through trayIcon as Program builds it.
    /// </summary>
    public class TrayIconTests : IDisposable
    {
        private readonly string confPath = Path.GetTempFileName();
        private trayIcon tray;

        private trayIcon start(string conf)
        {
            File.WriteAllText(confPath, conf);
            // Replaces the program-wide configuration before trayIcon is built, so the new tray
            // reads this test's file.
            GLOB.CONF = new AlbevelConfigFile(confPath);
            tray = new trayIcon();
            return tray;
        }

        private T get<T>(string name)
        {
            return (T)typeof(trayIcon).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tray);
        }

        private void call(string name)
        {
            // Invokes a private handler with the (sender, EventArgs) pair that event handlers
            // take; sender is null.
            typeof(trayIcon).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tray, new object[] { null, EventArgs.Empty });
        }

        private static T find<T>(Form window)
        {
            // Single throws unless the window holds exactly one control of that type. That holds
            // for Configuration's TextBox, ComboBox and Button, and for About's Button.
            return window.Controls.OfType<T>().Single();
        }

        public void Dispose()
        {
            // Clicking Exit ends this test's tray before the next test builds another.
            get<MenuItem>("exitButton").PerformClick();
            File.Delete(confPath);
        }

        [Fact]
        public void StartShowsTheMenu()
        {
            start("");
            NotifyIcon icon = get<NotifyIcon>("mainIcon");
            Assert.True(icon.Visible);
            string[] labels = icon.ContextMenu.MenuItems.Cast<MenuItem>().Select(item => item.Text).ToArray();
            // An empty file means no key, a stopped service and English labels; the "-" items are
            // separators.
            Assert.Equal(new[] { "Start eHorus service", "-", "Configuration", "About...", "-", "Exit" }, labels);
        }

        [Fact]
        public void StatusFollowsKeyAndService()
        {
            // A bare "eh_key" line gives "": Trim leaves "eh_key", and Substring(6) and Trim leave
            // an empty string, which the tray treats as not provisioned.
            start("# no key yet\neh_key\n");
            NotifyIcon icon = get<NotifyIcon>("mainIcon");
            Assert.Same(ehorus_uit.Properties.Resources.ehorus_red, icon.Icon);
            Assert.Equal("eHorus agent not provisioned: set its key", icon.Text);

            // The file is written without reload, so periodicTasks is expected to reread it; with
            // a key and the service stopped, the icon turns grey.
            File.WriteAllText(confPath, "eh_key K1\n");
            call("periodicTasks");
            Assert.Same(ehorus_uit.Properties.Resources.ehorus_grey, icon.Icon);
            Assert.Equal("eHorus agent stopped", icon.Text);
            Assert.False(get<MenuItem>("toggleService").Checked);
        }

        [Fact]
        public void MenuItemStartsAndStopsTheService()
        {
            start("eh_key K1\n");
            MenuItem toggle = get<MenuItem>("toggleService");
            NotifyIcon icon = get<NotifyIcon>("mainIcon");

            // The click is expected to start EHORUSAGENT; periodicTasks then brings the check
            // mark, label, icon and tooltip up to date.
            toggle.PerformClick();
            call("periodicTasks");
            Assert.True(AlbevelServiceManager.isServiceRunning("EHORUSAGENT"));
            Assert.True(toggle.Checked);
            Assert.Equal("Stop eHorus service", toggle.Text);
            Assert.Same(ehorus_uit.Properties.Resources.ehorus_green, icon.Icon);
            Assert.Equal("eHorus agent running", icon.Text);

            // A second click stops the service, and the item returns to its start label.
            toggle.PerformClick();
            call("periodicTasks");
            Assert.False(toggle.Checked);
            Assert.Equal("Start eHorus service", toggle.Text);
        }

        [Fact]
        public void ConfigurationWindowSavesKeyAndLanguage()
        {
            start("# settings\neh_key\n");
            get<MenuItem>("configButton").PerformClick();
            Form window = get<Form>("configWindow");
            Assert.True(window.Visible);
            Assert.Equal("Configuration", window.Text);

            find<TextBox>(window).Text = "K2";
            find<ComboBox>(window).SelectedIndex = 1;
            // OK saves and closes, and closing a modeless form disposes it. The file keeps its
            // comment, rewrites eh_key in place and appends language.
            find<Button>(window).PerformClick();
            Assert.True(window.IsDisposed);
            Assert.Equal(new[] { "# settings", "eh_key K2", "language es" }, File.ReadAllLines(confPath));

            call("periodicTasks");
            // The saved "es" takes effect on the next periodicTasks, and the tooltip turns
            // Spanish.
            Assert.Equal("Agente eHorus detenido", get<NotifyIcon>("mainIcon").Text);

            // The first window was disposed, so this click must open a new one, which reloads the
            // key and shows the Spanish title.
            get<MenuItem>("configButton").PerformClick();
            window = get<Form>("configWindow");
            Assert.True(window.Visible);
            Assert.Equal("K2", find<TextBox>(window).Text);
            Assert.Equal("Configuración", window.Text);
        }

        [Fact]
        public void AboutWindowShowsVersionAndCloses()
        {
            start("");
            get<MenuItem>("aboutButton").PerformClick();
            Form window = get<Form>("aboutWindow");
            Assert.True(window.Visible);
            string version = typeof(trayIcon).Assembly.GetName().Version.ToString();
            Assert.Contains(window.Controls.OfType<Label>(), label => label.Text == "Version " + version);

            find<Button>(window).PerformClick();
            Assert.True(window.IsDisposed);
            get<MenuItem>("aboutButton").PerformClick();
            Assert.True(get<Form>("aboutWindow").Visible);
        }

        [Fact]
        public void ClickRelabelsInTheConfiguredLanguage()
        {
            start("language es\n");
            Assert.Equal("Salir", get<MenuItem>("exitButton").Text);

            // "fr" is not "es", so translate falls back to English.
            File.WriteAllText(confPath, "language fr\n");
            GLOB.CONF.reload();
            // A right-button MouseDown on the icon is expected to relabel the menu in the current
            // language before the menu opens.
            typeof(trayIcon).GetMethod("mainIcon_MouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tray, new object[] { null, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0) });
            Assert.Equal("Exit", get<MenuItem>("exitButton").Text);
            Assert.Equal("Configuration", get<MenuItem>("configButton").Text);
        }

        [Fact]
        public void ExitHidesTheIconAndStopsTheTimer()
        {
            start("");
            get<MenuItem>("exitButton").PerformClick();
            Assert.False(get<NotifyIcon>("mainIcon").Visible);
            Assert.False(get<Timer>("timer").Enabled);
        }
    }
}
