/*
 * Checks time conditions, time automations and recurrences in two ways. Drags and taps go through
 * the simulated app, and the bytes the simulator stored are then read back with Stored. TimeValue
 * is also tested directly by encoding a parameter's default value and checking range errors or
 * visible recurrence items. Stored waits up to 5 s and casts the response, so it fails on a
 * timeout or on a response of another type.
 */
using System;
using System.Threading.Tasks;
using IIpInterfaceProxy.IpProxyRequest;
using IIpInterfaceProxy.IpProxyResponse;
using Shared.ElvinixValues;
using Shared.Model;
using Shared.NhcRoot;
using Xunit;

namespace ValnoNex.Tests
{
    /// <summary>
    /// Time conditions, time automations and the recurrence calendar. On the phone screen the
    /// bars' ruler is 864 px wide, 36 px an hour; the drawn times show as "time@x".
    /// </summary>
    public class TimeTests
    {
        /// <summary>The bytes the simulator holds for a parameter, read through the app's proxy.</summary>
        private static byte[] Stored(uint id, uint length)
        {
            var response = new TaskCompletionSource<IpProxyResponse>();
            Root.Proxy.BeginSendRequest(new IpProxyRequestReadUserData { Id = id, Length = length }, r => response.TrySetResult(r));
            Assert.True(response.Task.Wait(5000));
            return ((IpProxyResponseReadUserData)response.Task.Result).Value.DataBytes;
        }

        private static string OpenKitchenTimeCondition()
        {
            App.StartInSimulation();
            // The first action of Kitchen opens the list that contains "Time condition 1".
            App.Do("tap Kitchen", "item action_list 0");
            App.WaitFor("Time condition 1");
            App.Do("wait 1", "tap Time condition 1");
            return App.WaitFor("22:00@");
        }

        [Fact]
        public void Job1_TimeConditionOnAndOffTimesAreWrittenOnBack_AndShownOnReopening()
        {
            Assert.Contains("6:00@", OpenKitchenTimeCondition());
            // At 36 px an hour, dropping at x 720 gives 20:00 and at x 360 gives 10:00, matching
            // the values checked below.
            App.Do("drag SeekBarTime 759 0 720 0", "drag SeekBarTime 249 0 360 0", "back", "wait 1");
            // Bytes 4 and 5 of parameter 213 are checked. Their 20 matches the 20:00 set by the
            // drag.
            Assert.Equal(new byte[] { 0, 20 }, Stored(213, 12)[4..6]);
            Assert.Equal(new byte[] { 0x00, 0xC4, 0xE0 }, Stored(214, 3)); // 14 h, 20:00 to 10:00
            var screen = App.Do("tap Time condition 1");
            Assert.Contains("20:00@", screen);
            Assert.Contains("10:00@", screen);
        }

        [Fact]
        public void Job2_TimeAutomationTimeIsWrittenOnBack()
        {
            App.StartInSimulation();
            App.Do("tap Bedroom", "item action_list 0");
            App.WaitFor("Time trigger 1");
            App.Do("wait 1", "tap Time trigger 1");
            // 234 / 36 = 6.5, so 6:30 is drawn at x 234. Dragging to 252 (7 × 36) gives 7:00.
            App.WaitFor("6:30@234");
            Assert.Contains("7:00@252", App.Do("drag SeekBarTime 234 0 252 0"));
            App.Do("back", "wait 1");
            // The 7 in bytes 4 and 5 matches the 7:00 set by the drag.
            Assert.Equal(new byte[] { 0, 7 }, Stored(311, 12)[4..6]);
        }

        [Fact]
        public void Job3_RecurrencePickedWithTheSliderAndToggles_IsWrittenAndShown()
        {
            Assert.Contains("Every day", OpenKitchenTimeCondition());
            // Every tap turns one month, week or weekday off, and the slider sets the interval to
            // 2.
            Assert.Contains("Every 2 years", App.Do("tap Yearly", "slide slider_body 2", "tap Mar", "tap Week 2", "tap Sunday"));
            App.Do("back", "wait 1");
            // interval 2, yearly, months all but March, weekdays all but Sunday, weeks all but the 2nd
            Assert.Equal(new byte[] { 2, 3, 0xFB, 0x0F }, Stored(213, 12)[0..4]);
            Assert.Equal(new byte[] { 0x3F, 0x1D }, Stored(213, 12)[6..8]);
            Assert.Contains("Every 2 years", App.Do("tap Time condition 1"));
        }

        [Fact]
        public void ZeroBasedStartDayAndMonthOutOfRangeAreRejected_31DecemberIsKept()
        {
            // Builds a 12-byte default value whose bytes 8 and 9 hold the zero-based start day and
            // month, then applies it.
            TimeValue Read(byte day, byte month)
            {
                var value = new TimeValue(new Parameter { Id = 1, DefaultValue = Convert.ToBase64String(new byte[] { 1, 0, 0, 0, 0, 0, 0, 0, day, month, 0xE8, 0x07 }) });
                value.SetToDefaultLocal();
                return value;
            }
            // Day 30 and month 11, zero-based, are 31 December, which is accepted.
            Read(30, 11);
            // Day index 31 would be a 32nd day, so FirstDay is rejected. Month index 12 would be a
            // 13th month, so FirstMonth is rejected.
            Assert.Equal("FirstDay", Assert.Throws<ArgumentOutOfRangeException>(() => Read(31, 0)).ParamName);
            Assert.Equal("FirstMonth", Assert.Throws<ArgumentOutOfRangeException>(() => Read(0, 12)).ParamName);
        }

        [Fact]
        public void EveryTwoWeeksFromASunday_TheWeekAfterTheStartIsSkippedAndTheNextShown()
        {
            // Every 2 weeks on all days, from Sunday 3 March 2024 (day and month zero-based).
            var value = new TimeValue(new Parameter { Id = 1, DefaultValue = Convert.ToBase64String(new byte[] { 2, 1, 0, 0, 0, 0, 0x7F, 0, 2, 2, 0xE8, 0x07 }) });
            value.SetToDefaultLocal();
            // 4 March is the Monday after the Sunday start. In the expected result its week is the
            // skipped one, so no item is visible.
            value.UpdateVisibleItems(new DateTime(2024, 3, 4));
            Assert.DoesNotContain(true, value.Visibles);
            // The week from 11 March is the next one in the two-week cycle, so every item is
            // visible.
            value.UpdateVisibleItems(new DateTime(2024, 3, 11));
            Assert.DoesNotContain(false, value.Visibles);
        }
    }
}
