using System;
using Controller;
using Android.Runtime;
using Shared.Localization;
using Shared.NhcRoot;
using Xunit;

namespace ValnoNex.Tests
{
    /// <summary>
    /// Start-up, simulation, the start screen, Settings, Legal and the background rules.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void LauncherShowsTheWarningThenConnecting_BackSendsTheAppHome()
        {
            App.Start();
            App.WaitFor("FreshStartDialog");
            // Pressing back on the warning dialog sends the app to the background instead of
            // closing the dialog.
            Assert.Contains("(in background)", App.Do("back"));
            App.Do("resume");
            Assert.Contains("StartUpActivity", App.Do("tap I understand"));
            Assert.Contains("Connecting", App.Do());
        }

        [Fact]
        public void NoControllerFound_SwitchToSimulationShowsTheConfiguredLocations()
        {
            var screen = App.StartInSimulation();
            Assert.Contains("StartScreenActivity", screen);
            Assert.Contains("Living room", screen);
            Assert.Contains("Kitchen", screen);
            // Besides the locations shown from the simulator configuration, the global simulation
            // flag must be set.
            Assert.True(Root.IsSimulationModeActive);
        }

        [Fact]
        public void SettingsChangeTheLanguageAndSetTheClock_LegalShowsTheTerms()
        {
            App.StartInSimulation();
            // Choosing Nederlands switches the localizer at once. The next screen must show
            // "Close" in the new language.
            App.Do("tap Settings", "tap Nederlands");
            Assert.Equal("nl", Localizer.GetCurrentLanguage());
            Assert.Contains(Localizer.GetText("Close"), App.Do());
            App.Do("tap English");
            App.Do("tap btn_update_time");
            // Setting the clock must not raise an error dialog within a second.
            Assert.DoesNotContain("ErrorDialog", App.Do("wait 1"));
            Assert.Contains("StartScreenActivity", App.Do("tap Close"));
            // Only the first line of the terms is compared, trimmed.
            Assert.Contains(Localizer.TermsAndConditions.Split('\n')[0].Trim(), App.Do("tap Legal"));
        }

        [Fact]
        public void ReturningAfterTheKeepAliveTimeoutRestarts_WithinItTheScreenStays()
        {
            App.StartInSimulation();
            App.Do("screenoff");
            // A short screen-off stays within the keep-alive timeout, so the same screen comes
            // back.
            Assert.Contains("StartScreenActivity", App.Do("resume"));
            App.Do("home");
            // Moving the background timestamp back by the timeout plus one second makes the pause
            // look one second too long, so resuming restarts the app.
            ApplicationRunningState.LatestBackgroundTimeStamp -= TimeSpan.FromSeconds(global::Shared.Utilities.Constants.BackgroundKeepAliveTimeout + 1);
            App.Do("resume");
            App.WaitFor("FreshStartDialog");
        }

        [Fact]
        public void AnErrorArrivingInTheBackgroundRestartsOnReturn_WhereTheErrorShows()
        {
            using (ControllerDevice.Start())
            {
                App.Start();
                App.Do("tap I understand");
                App.WaitFor("Bedroom");
                App.Do("home");
            }
            // After a second in the background the app is resumed, restarts, and then reports the
            // lost controller.
            App.Do("wait 1", "resume");
            App.WaitFor("FreshStartDialog");
            App.Do("tap I understand");
            Assert.Contains("No connection", App.WaitFor("Try again"));
        }
    }
}
