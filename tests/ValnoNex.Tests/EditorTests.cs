/*
 * The app starts in simulation, a location's action is opened, and the editors are worked through
 * host commands. Each written value is then read back as raw user-data bytes with a proxy request.
 * Ask posts the request on the device thread through Device.Run and blocks for up to 5 s on the
 * callback, so reads never race the app's own requests. Stored reads a parameter's bytes by id and
 * length. The last test builds a ThermostatValue directly, without the app.
 */
using System;
using System.Linq;
using System.Threading;
using Android.Runtime;
using IIpInterfaceProxy;
using IIpInterfaceProxy.IpProxyRequest;
using IIpInterfaceProxy.IpProxyResponse;
using Shared.ElvinixValues;
using Shared.NhcRoot;
using ValnoNex.Shared.IIpInterfaceProxy;
using Xunit;

namespace ValnoNex.Tests
{
    /// <summary>
    /// The parameter editors (inputs, analog input, outputs, alarm texts) and the resets, in simulation;
    /// what was written is read back from the simulator.
    /// </summary>
    public class EditorTests
    {
        /// <summary>Opens the location's action and waits until its values have been read.</summary>
        private static void Open(string location, int action, string name)
        {
            App.Do("tap " + location);
            App.WaitFor(name);
            App.Do("item action_list " + action);
            // Polls for up to 5 s until every value of the current action, apart from
            // SpecialValue, is initialized. On timeout it returns without failing, and the
            // assertions that follow catch it.
            for (var end = DateTime.Now.AddSeconds(5); DateTime.Now < end && GlobalInformation.CURRENT_ACTION.GetElvinixValues().Any(v => !v.IsInitialized && !(v is SpecialValue));)
                Thread.Sleep(50);
        }

        private static T Ask<T>(IpProxyRequest request) where T : IpProxyResponse
        {
            IpProxyResponse response = null;
            var done = new ManualResetEventSlim();
            // The callback runs later; the event hands its response to this thread.
            Device.Run(() => Root.Proxy.BeginSendRequest(request, r => { response = r; done.Set(); }));
            // No response within 5 s fails the test. A response of another type would fail the
            // cast below with InvalidCastException.
            Assert.True(done.Wait(5000));
            return (T)response;
        }

        /// <summary>The bytes the simulator holds for the parameter.</summary>
        private static byte[] Stored(uint id, uint length)
        {
            return Ask<IpProxyResponseReadUserData>(new IpProxyRequestReadUserData { Id = id, Length = length }).Value.DataBytes;
        }

        [Fact]
        public void Job1_InputEditorsWriteHoldTimeLightThresholdDelayAndTemperature()
        {
            App.StartInSimulation();
            Open("Living room", 0, "Living light");
            Assert.Contains("Hold 3s", App.Do("tap Living switch", "tap increase_slider_value"));
            // Two bytes, big-endian, in milliseconds: 0x0BB8 = 3000 ms, shown as "Hold 3s".
            Assert.Equal(new byte[] { 0x0B, 0xB8 }, Stored(111, 2));
            Assert.Contains("Hold 3s", App.Do("back", "tap Living switch"));

            App.Do("back", "back", "back");
            Open("Kitchen", 0, "Kitchen light");
            App.Do("tap Kitchen sensor", "slide timeSlider 70", "slide seekbar_option 3000");
            // The threshold is stored as one byte equal to the slider position, 70.
            Assert.Equal(new byte[] { 70 }, Stored(211, 1));
            // Four bytes, big-endian, in milliseconds: 0x7530 = 30000 ms, which the editor shows
            // as 30 s.
            Assert.Equal(new byte[] { 0, 0, 0x75, 0x30 }, Stored(212, 4));
            Assert.Contains("Off after no movement for 30s", App.Do("back", "tap Kitchen sensor"));
            Assert.Contains("22 °C", App.Do("back", "tap Kitchen thermostat", "tap increase_slider_value"));
            // Two bytes in tenths of a degree: 0x00DC = 220, shown as "22 °C".
            Assert.Equal(new byte[] { 0, 220 }, Stored(216, 2));
        }

        [Fact]
        public void Job2_AnalogConditionWritesThePercentage()
        {
            App.StartInSimulation();
            Open("Kitchen", 0, "Kitchen light");
            Assert.Contains("\"1800\"", App.Do("tap Light sensor", "slide slider_body 90"));
            // The slider position 90 is stored unchanged as one byte.
            Assert.Equal(new byte[] { 90 }, Stored(215, 1));
        }

        [Fact]
        public void Job3_OutputEditorsWriteSpeedMotorVentilationAndThermostat_ConditionTabsAndNoBehaviourShow()
        {
            App.StartInSimulation();
            Open("Living room", 0, "Living light");
            Assert.Contains("Slow (11m)", App.Do("tap Living dimmer", "slide customSliderSpeed 70"));
            App.Do("slide seekbar_option 3000");
            // The first byte follows the speed shown, 11; parameter 113 holds the 30000 ms delay
            // as four big-endian bytes.
            Assert.Equal(new byte[] { 11, 1, 80 }, Stored(112, 3));
            Assert.Equal(new byte[] { 0, 0, 0x75, 0x30 }, Stored(113, 4));
            App.Do("slide customSliderSpeed 60");
            // At slider position 60 only the first byte changes, to 1.
            Assert.Equal(new byte[] { 1, 1, 80 }, Stored(112, 3));

            App.Do("back", "back", "back");
            Open("Living room", 1, "Living shutter");
            App.Do("tap Shutter south", "tap increase_slider_value");
            // One press of the increase button stores 70.
            Assert.Equal(new byte[] { 70 }, Stored(123, 1));
            App.Do("slide customSliderPercentage 3", "slide seekbar_draai_tijd_open 99");
            // Slider position 3 is stored as 30, and 99 on the open-time slider is stored in 121
            // as 100.
            Assert.Equal(new byte[] { 30 }, Stored(123, 1));
            Assert.Equal(new byte[] { 100 }, Stored(121, 1));

            App.Do("back", "back", "back");
            Open("Kitchen", 0, "Kitchen light");
            var screen = App.Do("tap Kitchen ceiling", "tap When the conditions are not met");
            // Both texts are on the tab for when the conditions are not met.
            Assert.Contains("To 30%", screen);
            Assert.Contains("Nothing happens when this action stops.", screen);
            App.Do("back", "back", "back");
            Open("Kitchen", 1, "Kitchen hood");
            App.Do("tap Ventilation", "slide sliderVentilationValue 1", "slide customSlider 5");
            // The ventilation value is one byte, 1; the other slider's 5 is stored in two bytes as
            // 10.
            Assert.Equal(new byte[] { 1 }, Stored(233, 1));
            Assert.Equal(new byte[] { 0, 10 }, Stored(231, 2));

            App.Do("back", "back", "back");
            Open("Bedroom", 0, "Bedroom heating");
            Assert.Contains("Eco", App.Do("tap Bedroom thermostat", "tap layout_next", "tap layout_next"));
            // Two taps on next reach the mode shown as "Eco", stored as 2.
            Assert.Equal(new byte[] { 2 }, Stored(313, 1));
            App.Do("back", "back", "back");
            Open("Bedroom", 1, "Bedside socket");
            Assert.Contains("To Unlock", App.Do("tap Socket"));
        }

        [Fact]
        public void Job4_AlarmTextIsSaved_ATextOverTheLimitIsReportedAsFatal()
        {
            App.StartInSimulation();
            Open("Living room", 2, "Smoke alarm");
            App.Do("tap lblControlsName", "type AlarmEditText Fire in the living room", "tap popupscreen_button_right");
            // The alarm text is read back as the name of parameter 131.
            Assert.Equal("Fire in the living room", Ask<IpProxyResponseReadName>(new IpProxyRequestReadName { Id = 131 }).Name);
            Assert.Contains("Fire in the living room", App.Do("tap lblControlsName"));

            ErrorEnum? error = null;
            // Only the first notification's error is kept; the handler casts every event's
            // arguments to IpProxyNotificationEventArgs.
            Root.RootNotification += (sender, e) => error = error ?? ((IpProxyNotificationEventArgs)e).Error;
            // A 109-character text must be rejected with a Fatal error.
            App.Do("type AlarmEditText " + new string('x', 109), "tap popupscreen_button_right");
            Assert.Equal(ErrorEnum.Fatal, error);
        }

        [Fact]
        public void Job5_ResetPutsTheActionBack_ResetAllPutsEveryActionBack()
        {
            App.StartInSimulation();
            Open("Living room", 0, "Living light");
            App.Do("tap Living switch", "slide slider_body 20", "back", "tap ResetAction", "tap OK");
            App.WaitFor("The action was reset.");
            // Reset returns parameter 111 to 0x07D0 = 2000 ms, shown as "Hold 2s".
            Assert.Equal(new byte[] { 0x07, 0xD0 }, Stored(111, 2));
            Assert.Contains("Hold 2s", App.Do("tap OK", "tap Living switch"));

            App.Do("back", "back", "back");
            Open("Living room", 1, "Living shutter");
            App.Do("tap Shutter south", "slide customSliderPercentage 3", "back", "back", "back", "tap Settings", "tap Reset all", "tap OK");
            App.WaitFor("All actions were reset.");
            // Reset all returns the shutter value to 60, even after its action was left.
            Assert.Equal(new byte[] { 60 }, Stored(123, 1));
        }

        [Fact]
        public void AThermostatModeIsReadOnlyWithinItsModes()
        {
            ThermostatValue Read(byte mode)
            {
                // The default value is a single mode byte in Base64, and SetToDefaultLocal turns
                // it into the value without asking the simulator.
                var value = new ThermostatValue(new global::Shared.Model.Parameter { Id = 1, DefaultValue = Convert.ToBase64String(new[] { mode }) });
                value.SetToDefaultLocal();
                return value;
            }
            // Mode byte 7 reads as Program3.
            Assert.Equal(ThermostatValueEnum.Program3, Read(7).Value);
            // LastItem lies outside the modes, so reading it throws.
            Assert.Throws<ArgumentOutOfRangeException>(() => Read((byte)ThermostatValueEnum.LastItem));
        }
    }
}
