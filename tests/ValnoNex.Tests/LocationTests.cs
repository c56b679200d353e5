using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Controller;
using Shared.NhcRoot;
using Shared.Utilities;
using ValnoNex.Utilities;
using Xunit;

namespace ValnoNex.Tests
{
    /// <summary>
    /// The location and action screens: browse, action states, rename, open an action.
    /// </summary>
    public class LocationTests
    {
        [Fact]
        public void Job1_ATileListsItsActionsWithTheControllersStates_SwipesMoveToTheNeighbours()
        {
            // The controller answers action 11 with state 80, which the last WaitFor expects to
            // see as the quoted text "80".
            using (ControllerDevice.Start("--action-state", "11=80"))
            {
                App.Start();
                App.Do("tap I understand");
                App.WaitFor("Bedroom");
                App.Do("tap Living room");
                Assert.Contains("LocationScreenActivity", App.WaitFor("Living shutter"));
                // Left shows the next tile's actions and right the previous one; the two
                // back-and-forth pairs end on the living room again before the state is checked.
                Assert.Contains("Kitchen hood", App.Do("swipe action_list left"));
                App.Do("swipe action_list right");
                Assert.Contains("Bedside socket", App.Do("swipe action_list right"));
                App.Do("swipe action_list left");
                Assert.Contains("Living light", App.WaitFor("\"80\"", 15));
            }
            // This runs after the controller is disposed, so the error dialog the app then shows
            // is answered here.
            App.SwitchToSimulation();
        }

        [Fact]
        public void Job2_ALongTappedTileTakesANewNameAndIcon_TheIconOutlastsARestart()
        {
            App.StartInSimulation();
            App.Do("longtap Kitchen", "type TextControleName_edit Pantry", "item gridSymbol 5");
            Assert.Contains("\"Pantry\"", App.Do("tap popupscreen_button_right"));
            // Reading parameter 2 back through the proxy shows the rename reached the simulator
            // and not only the screen.
            Assert.Equal("Pantry", App.ReadName(2));
            UserSetting.Destroy();
            App.StartInSimulation();
            // Icon 5 was picked from gridSymbol above and must still be there after the settings
            // are destroyed and the app restarts.
            Assert.Equal(5u, LocationIconManager.GetIconId(GlobalInformation.LOCATIONS[1]));
        }

        [Fact]
        public void Job3_ALongTappedActionRowTakesANewName()
        {
            App.StartInSimulation();
            App.Do("tap Living room");
            // Only an action whose name has been read can be renamed.
            App.WaitFor("Living shutter");
            // Row 1 is the second action, Living shutter, whose name the simulator keeps as
            // parameter 120.
            App.Do("longitem action_list 1", "type TextControleName_edit Garden shutter");
            Assert.Contains("Garden shutter", App.Do("tap popupscreen_button_right"));
            Assert.Equal("Garden shutter", App.ReadName(120));
        }

        [Fact]
        public void Job4_AnActionShowsARowPerSection_WithGalleryArrowsAndHelp()
        {
            App.StartInSimulation();
            // Section labels are gathered over three neighbouring actions and later over two more,
            // so every label turns up at least once.
            var sections = Sections(App.Do("tap Living room", "item action_list 0"))
                .Concat(Sections(App.Do("swipe action_list left")))
                .Concat(Sections(App.Do("swipe action_list left")));
            App.Do("back", "swipe action_list left");
            var screen = App.Do("item action_list 0");
            Assert.Contains("Time condition 1", screen);
            // The gallery starts on its first page, so only the next arrow shows until btnNext is
            // tapped.
            Assert.DoesNotContain("btnPrevious", screen);
            Assert.Contains("btnPrevious", App.Do("tap btnNext"));
            Assert.Contains("The buttons and sensors that start this action.", App.Do("tap btn_help"));
            // Tapping popupContainer closes the help popup before the list is swiped again.
            App.Do("tap popupContainer");
            sections = sections.Concat(Sections(screen)).Concat(Sections(App.Do("swipe action_list left")));
            Assert.Equal(new[] { "Alarm", "Automation", "Conditions", "Controls", "Lights", "Motors", "Others", "Reset" }, sections.Distinct().OrderBy(s => s));
        }

        [Fact]
        public void NamesPastTheMaximumAreCutAtIt_AnEmptyNameIsSentAsItIs()
        {
            App.StartInSimulation();
            var longName = new string('x', 60);
            App.Do("longtap Kitchen", "type TextControleName_edit " + longName, "tap popupscreen_button_right");
            // A 60-character name is stored cut to its first 54 characters.
            Assert.Equal(longName.Substring(0, 54), App.ReadName(2));
            // With no text after the id, the host's type command empties the box.
            App.Do("longtap Bedroom", "type TextControleName_edit", "tap popupscreen_button_right");
            Assert.Equal("", App.ReadName(3));
            App.Do("tap Living room");
            App.WaitFor("Living light");
            App.Do("longitem action_list 0", "type TextControleName_edit " + longName, "tap popupscreen_button_right");
            Assert.Equal(longName.Substring(0, 54), App.ReadName(110));
        }

        [Fact]
        public void TheDefaultLocationLeadsAndKeepsItsName_AnotherConfigVersionHasNoResetRow()
        {
            var xml = new StreamReader(typeof(Root).Assembly.GetManifestResourceStream("ValnoNex.Shared.Stub.simulator_config.xml")).ReadToEnd();
            var end = xml.IndexOf("</Location>");
            // The first </Location> becomes </DefaultLocation> and the self-closing default tag is
            // opened, so that location's content moves under the default. The tag of Location 1
            // and the Living room name go, and version 1.3 becomes 1.2.
            xml = (xml.Substring(0, end) + "</DefaultLocation>" + xml.Substring(end + "</Location>".Length))
                .Replace("<DefaultLocation id=\"0\" />", "<DefaultLocation id=\"0\">").Replace("<Location id=\"1\">", "")
                .Replace("<Parameter id=\"1\" type=\"name\" value=\"Living room\" />", "").Replace("version=\"1.3\"", "version=\"1.2\"");
            var config = Path.Combine(Path.GetTempPath(), "valnonex-default-" + Environment.ProcessId + ".xml");
            File.WriteAllText(config, xml);
            using (ControllerDevice.Start(config))
            {
                App.Start();
                App.Do("tap I understand");
                var screen = App.WaitFor("Bedroom");
                Assert.True(screen.IndexOf("\"Default\"") < screen.IndexOf("\"Kitchen\""));
                Assert.True(Root.Model.Locations.DefaultLocation.IsInitialized);
                // A long tap on the default tile stays on StartScreenActivity, so the default
                // location offers no rename.
                Assert.Contains("StartScreenActivity", App.Do("longtap Default"));
                var action = App.Do("tap Default", "item action_list 0");
                Assert.Contains("Controls", action);
                // With the 1.2 config the action has no Reset section.
                Assert.DoesNotContain("Reset", action);
            }
            App.SwitchToSimulation();
            File.Delete(config);
        }

        private static IEnumerable<string> Sections(string screen)
        {
            // For a dump line such as  lb_type TextView "Lights", splitting on quotes puts Lights
            // at index 1.
            return screen.Split('\n').Where(l => l.Contains("lb_type TextView")).Select(l => l.Split('"')[1]).ToList();
        }
    }
}
