#pragma warning disable 1591

namespace ValnoNex {
	
	
	/// <summary>
	///  Global application Resource object.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		
		static Resource() {
			Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
		}
		
		/// <summary>
		///  Resources strings.
		/// </summary>
		public class String {
			
			// aapt resource value: 0x7f060000
			public const int hello = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int app_name = 2131099649;
			
			static String() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		/// <summary>
		///  Resources attributes.
		/// </summary>
		public class Attribute {
			
			static Attribute() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		/// <summary>
		///  Resources dimensions.
		/// </summary>
		public class Dimension {
			
			// aapt resource value: 0x7f050000
			public const int font_size = 2131034112;
			
			static Dimension() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		/// <summary>
		///  Resource animation.
		/// </summary>
		public class Animation {
			
			// aapt resource value: 0x7f040000
			public const int anim_bottom_up = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int anim_center_to_left = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int anim_center_to_right = 2130968578;
			
			// aapt resource value: 0x7f040003
			public const int anim_help_popup = 2130968579;
			
			// aapt resource value: 0x7f040004
			public const int anim_left_to_center = 2130968580;
			
			// aapt resource value: 0x7f040005
			public const int anim_right_to_center = 2130968581;
			
			// aapt resource value: 0x7f040006
			public const int anim_slide_in_up = 2130968582;
			
			// aapt resource value: 0x7f040007
			public const int animation_out = 2130968583;
			
			// aapt resource value: 0x7f040008
			public const int MoveToMarginToCenter = 2130968584;
			
			// aapt resource value: 0x7f040009
			public const int MoveToMarginToCenterPrevious = 2130968585;
			
			// aapt resource value: 0x7f04000a
			public const int MoveToMarginToNext = 2130968586;
			
			// aapt resource value: 0x7f04000b
			public const int MoveToMarginToPrevious = 2130968587;
			
			// aapt resource value: 0x7f04000c
			public const int slide_in = 2130968588;
			
			// aapt resource value: 0x7f04000d
			public const int specialscreen_fade_in = 2130968589;
			
			static Animation() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation() {
			}
		}
		
		/// <summary>
		///  Resources drawables.
		/// </summary>
		public class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int action_button_background = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int action_line = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int action_state_circle_0 = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int action_state_circle_10 = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int action_state_circle_100 = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int action_state_circle_15 = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int action_state_circle_20 = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int action_state_circle_25 = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int action_state_circle_30 = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int action_state_circle_35 = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int action_state_circle_40 = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int action_state_circle_45 = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int action_state_circle_5 = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int action_state_circle_50 = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int action_state_circle_55 = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int action_state_circle_60 = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int action_state_circle_65 = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int action_state_circle_70 = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int action_state_circle_75 = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int action_state_circle_80 = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int action_state_circle_85 = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int action_state_circle_90 = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int action_state_circle_95 = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int android_15x_easywav_remote = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int android_1x_dimming_motor = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int android_1x_easywave_remote = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int android_1x_push_button = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int android_2x_dimming_control_1 = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int android_2x_dimming_control_2 = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int android_2x_push_button_1 = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int android_2x_push_button_2 = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int android_3x5_remote_control_1 = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int android_3x5_remote_control_10 = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int android_3x5_remote_control_11 = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int android_3x5_remote_control_12 = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int android_3x5_remote_control_13 = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int android_3x5_remote_control_14 = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int android_3x5_remote_control_15 = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int android_3x5_remote_control_2 = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int android_3x5_remote_control_3 = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int android_3x5_remote_control_4 = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int android_3x5_remote_control_5 = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int android_3x5_remote_control_6 = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int android_3x5_remote_control_7 = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int android_3x5_remote_control_8 = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int android_3x5_remote_control_9 = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int android_4x1_remote_control_1 = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int android_4x1_remote_control_2 = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int android_4x1_remote_control_3 = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int android_4x1_remote_control_4 = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int android_4x_push_button_1 = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int android_4x_push_button_2 = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int android_4x_push_button_3 = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int android_4x_push_button_4 = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int android_4x_push_easywave_ventilation_button = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int android_6x_push_button_1 = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int android_6x_push_button_2 = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int android_6x_push_button_3 = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int android_6x_push_button_4 = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int android_6x_push_button_5 = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int android_6x_push_button_6 = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int android_8x_push_button_0 = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int android_8x_push_button_1 = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int android_8x_push_button_2 = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int android_8x_push_button_3 = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int android_8x_push_button_4 = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int android_8x_push_button_5 = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int android_8x_push_button_6 = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int android_8x_push_button_7 = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int android_alarm_icon = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int android_alert_icon = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int android_calender = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int android_central_ventilation = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int android_CO2_sensor = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int android_digital_sensor = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int android_eco_display_1 = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int android_eco_display_2 = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int android_gate = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int android_generic_alarm_alert_icon = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int android_grey_15x_easywav_remote = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int android_grey_1x_dimming_motor = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int android_grey_1x_easywave_remote = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int android_grey_1x_push_button = 2130837586;
			
			// aapt resource value: 0x7f020053
			public const int android_grey_2x_dimming_control_1 = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int android_grey_2x_dimming_control_2 = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int android_grey_2x_push_button_1 = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int android_grey_2x_push_button_2 = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int android_grey_3x5_remote_control_1 = 2130837591;
			
			// aapt resource value: 0x7f020058
			public const int android_grey_3x5_remote_control_10 = 2130837592;
			
			// aapt resource value: 0x7f020059
			public const int android_grey_3x5_remote_control_11 = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public const int android_grey_3x5_remote_control_12 = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public const int android_grey_3x5_remote_control_13 = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public const int android_grey_3x5_remote_control_14 = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int android_grey_3x5_remote_control_15 = 2130837597;
			
			// aapt resource value: 0x7f02005e
			public const int android_grey_3x5_remote_control_2 = 2130837598;
			
			// aapt resource value: 0x7f02005f
			public const int android_grey_3x5_remote_control_3 = 2130837599;
			
			// aapt resource value: 0x7f020060
			public const int android_grey_3x5_remote_control_4 = 2130837600;
			
			// aapt resource value: 0x7f020061
			public const int android_grey_3x5_remote_control_5 = 2130837601;
			
			// aapt resource value: 0x7f020062
			public const int android_grey_3x5_remote_control_6 = 2130837602;
			
			// aapt resource value: 0x7f020063
			public const int android_grey_3x5_remote_control_7 = 2130837603;
			
			// aapt resource value: 0x7f020064
			public const int android_grey_3x5_remote_control_8 = 2130837604;
			
			// aapt resource value: 0x7f020065
			public const int android_grey_3x5_remote_control_9 = 2130837605;
			
			// aapt resource value: 0x7f020066
			public const int android_grey_4x1_remote_control_1 = 2130837606;
			
			// aapt resource value: 0x7f020067
			public const int android_grey_4x1_remote_control_2 = 2130837607;
			
			// aapt resource value: 0x7f020068
			public const int android_grey_4x1_remote_control_3 = 2130837608;
			
			// aapt resource value: 0x7f020069
			public const int android_grey_4x1_remote_control_4 = 2130837609;
			
			// aapt resource value: 0x7f02006a
			public const int android_grey_4x_push_button_1 = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public const int android_grey_4x_push_button_2 = 2130837611;
			
			// aapt resource value: 0x7f02006c
			public const int android_grey_4x_push_button_3 = 2130837612;
			
			// aapt resource value: 0x7f02006d
			public const int android_grey_4x_push_button_4 = 2130837613;
			
			// aapt resource value: 0x7f02006e
			public const int android_grey_4x_push_easywave_ventilation_button = 2130837614;
			
			// aapt resource value: 0x7f02006f
			public const int android_grey_6x_push_button_1 = 2130837615;
			
			// aapt resource value: 0x7f020070
			public const int android_grey_6x_push_button_2 = 2130837616;
			
			// aapt resource value: 0x7f020071
			public const int android_grey_6x_push_button_3 = 2130837617;
			
			// aapt resource value: 0x7f020072
			public const int android_grey_6x_push_button_4 = 2130837618;
			
			// aapt resource value: 0x7f020073
			public const int android_grey_6x_push_button_5 = 2130837619;
			
			// aapt resource value: 0x7f020074
			public const int android_grey_6x_push_button_6 = 2130837620;
			
			// aapt resource value: 0x7f020075
			public const int android_grey_8x_push_button_0 = 2130837621;
			
			// aapt resource value: 0x7f020076
			public const int android_grey_8x_push_button_1 = 2130837622;
			
			// aapt resource value: 0x7f020077
			public const int android_grey_8x_push_button_2 = 2130837623;
			
			// aapt resource value: 0x7f020078
			public const int android_grey_8x_push_button_3 = 2130837624;
			
			// aapt resource value: 0x7f020079
			public const int android_grey_8x_push_button_4 = 2130837625;
			
			// aapt resource value: 0x7f02007a
			public const int android_grey_8x_push_button_5 = 2130837626;
			
			// aapt resource value: 0x7f02007b
			public const int android_grey_8x_push_button_6 = 2130837627;
			
			// aapt resource value: 0x7f02007c
			public const int android_grey_8x_push_button_7 = 2130837628;
			
			// aapt resource value: 0x7f02007d
			public const int android_grey_calender = 2130837629;
			
			// aapt resource value: 0x7f02007e
			public const int android_grey_central_ventilation = 2130837630;
			
			// aapt resource value: 0x7f02007f
			public const int android_grey_CO2_sensor = 2130837631;
			
			// aapt resource value: 0x7f020080
			public const int android_grey_digital_sensor = 2130837632;
			
			// aapt resource value: 0x7f020081
			public const int android_grey_eco_display_1 = 2130837633;
			
			// aapt resource value: 0x7f020082
			public const int android_grey_eco_display_2 = 2130837634;
			
			// aapt resource value: 0x7f020083
			public const int android_grey_gate = 2130837635;
			
			// aapt resource value: 0x7f020084
			public const int android_grey_humidity_sensor = 2130837636;
			
			// aapt resource value: 0x7f020085
			public const int android_grey_indoor_motion_detector = 2130837637;
			
			// aapt resource value: 0x7f020086
			public const int android_grey_lamp = 2130837638;
			
			// aapt resource value: 0x7f020087
			public const int android_grey_light_sensor = 2130837639;
			
			// aapt resource value: 0x7f020088
			public const int android_grey_mood_display_1 = 2130837640;
			
			// aapt resource value: 0x7f020089
			public const int android_grey_mood_display_10 = 2130837641;
			
			// aapt resource value: 0x7f02008a
			public const int android_grey_mood_display_11 = 2130837642;
			
			// aapt resource value: 0x7f02008b
			public const int android_grey_mood_display_12 = 2130837643;
			
			// aapt resource value: 0x7f02008c
			public const int android_grey_mood_display_13 = 2130837644;
			
			// aapt resource value: 0x7f02008d
			public const int android_grey_mood_display_14 = 2130837645;
			
			// aapt resource value: 0x7f02008e
			public const int android_grey_mood_display_15 = 2130837646;
			
			// aapt resource value: 0x7f02008f
			public const int android_grey_mood_display_16 = 2130837647;
			
			// aapt resource value: 0x7f020090
			public const int android_grey_mood_display_17 = 2130837648;
			
			// aapt resource value: 0x7f020091
			public const int android_grey_mood_display_18 = 2130837649;
			
			// aapt resource value: 0x7f020092
			public const int android_grey_mood_display_19 = 2130837650;
			
			// aapt resource value: 0x7f020093
			public const int android_grey_mood_display_2 = 2130837651;
			
			// aapt resource value: 0x7f020094
			public const int android_grey_mood_display_20 = 2130837652;
			
			// aapt resource value: 0x7f020095
			public const int android_grey_mood_display_21 = 2130837653;
			
			// aapt resource value: 0x7f020096
			public const int android_grey_mood_display_22 = 2130837654;
			
			// aapt resource value: 0x7f020097
			public const int android_grey_mood_display_3 = 2130837655;
			
			// aapt resource value: 0x7f020098
			public const int android_grey_mood_display_4 = 2130837656;
			
			// aapt resource value: 0x7f020099
			public const int android_grey_mood_display_5 = 2130837657;
			
			// aapt resource value: 0x7f02009a
			public const int android_grey_mood_display_6 = 2130837658;
			
			// aapt resource value: 0x7f02009b
			public const int android_grey_mood_display_7 = 2130837659;
			
			// aapt resource value: 0x7f02009c
			public const int android_grey_mood_display_8 = 2130837660;
			
			// aapt resource value: 0x7f02009d
			public const int android_grey_mood_display_9 = 2130837661;
			
			// aapt resource value: 0x7f02009e
			public const int android_grey_nikobus = 2130837662;
			
			// aapt resource value: 0x7f02009f
			public const int android_grey_nikobus_output = 2130837663;
			
			// aapt resource value: 0x7f0200a0
			public const int android_grey_other_switched_device = 2130837664;
			
			// aapt resource value: 0x7f0200a1
			public const int android_grey_outdoor_motion_detector = 2130837665;
			
			// aapt resource value: 0x7f0200a2
			public const int android_grey_rain_sensor = 2130837666;
			
			// aapt resource value: 0x7f0200a3
			public const int android_grey_restart_timespan = 2130837667;
			
			// aapt resource value: 0x7f0200a4
			public const int android_grey_roll_down_shutter = 2130837668;
			
			// aapt resource value: 0x7f0200a5
			public const int android_grey_smartphone = 2130837669;
			
			// aapt resource value: 0x7f0200a6
			public const int android_grey_stop_timespan = 2130837670;
			
			// aapt resource value: 0x7f0200a7
			public const int android_grey_sun_blind = 2130837671;
			
			// aapt resource value: 0x7f0200a8
			public const int android_grey_switched_socket_outlet = 2130837672;
			
			// aapt resource value: 0x7f0200a9
			public const int android_grey_switched_ventilation = 2130837673;
			
			// aapt resource value: 0x7f0200aa
			public const int android_grey_temperature_sensor = 2130837674;
			
			// aapt resource value: 0x7f0200ab
			public const int android_grey_thermostat = 2130837675;
			
			// aapt resource value: 0x7f0200ac
			public const int android_grey_time_condition = 2130837676;
			
			// aapt resource value: 0x7f0200ad
			public const int android_grey_touch_screen = 2130837677;
			
			// aapt resource value: 0x7f0200ae
			public const int android_grey_venetian_blind = 2130837678;
			
			// aapt resource value: 0x7f0200af
			public const int android_grey_virtual_output = 2130837679;
			
			// aapt resource value: 0x7f0200b0
			public const int android_grey_wind_sensor = 2130837680;
			
			// aapt resource value: 0x7f0200b1
			public const int android_humidity_sensor = 2130837681;
			
			// aapt resource value: 0x7f0200b2
			public const int android_indoor_motion_detector = 2130837682;
			
			// aapt resource value: 0x7f0200b3
			public const int android_lamp = 2130837683;
			
			// aapt resource value: 0x7f0200b4
			public const int android_light_sensor = 2130837684;
			
			// aapt resource value: 0x7f0200b5
			public const int android_mini_sensor = 2130837685;
			
			// aapt resource value: 0x7f0200b6
			public const int android_mood_display_1 = 2130837686;
			
			// aapt resource value: 0x7f0200b7
			public const int android_mood_display_10 = 2130837687;
			
			// aapt resource value: 0x7f0200b8
			public const int android_mood_display_11 = 2130837688;
			
			// aapt resource value: 0x7f0200b9
			public const int android_mood_display_12 = 2130837689;
			
			// aapt resource value: 0x7f0200ba
			public const int android_mood_display_13 = 2130837690;
			
			// aapt resource value: 0x7f0200bb
			public const int android_mood_display_14 = 2130837691;
			
			// aapt resource value: 0x7f0200bc
			public const int android_mood_display_15 = 2130837692;
			
			// aapt resource value: 0x7f0200bd
			public const int android_mood_display_16 = 2130837693;
			
			// aapt resource value: 0x7f0200be
			public const int android_mood_display_17 = 2130837694;
			
			// aapt resource value: 0x7f0200bf
			public const int android_mood_display_18 = 2130837695;
			
			// aapt resource value: 0x7f0200c0
			public const int android_mood_display_19 = 2130837696;
			
			// aapt resource value: 0x7f0200c1
			public const int android_mood_display_2 = 2130837697;
			
			// aapt resource value: 0x7f0200c2
			public const int android_mood_display_20 = 2130837698;
			
			// aapt resource value: 0x7f0200c3
			public const int android_mood_display_21 = 2130837699;
			
			// aapt resource value: 0x7f0200c4
			public const int android_mood_display_22 = 2130837700;
			
			// aapt resource value: 0x7f0200c5
			public const int android_mood_display_3 = 2130837701;
			
			// aapt resource value: 0x7f0200c6
			public const int android_mood_display_4 = 2130837702;
			
			// aapt resource value: 0x7f0200c7
			public const int android_mood_display_5 = 2130837703;
			
			// aapt resource value: 0x7f0200c8
			public const int android_mood_display_6 = 2130837704;
			
			// aapt resource value: 0x7f0200c9
			public const int android_mood_display_7 = 2130837705;
			
			// aapt resource value: 0x7f0200ca
			public const int android_mood_display_8 = 2130837706;
			
			// aapt resource value: 0x7f0200cb
			public const int android_mood_display_9 = 2130837707;
			
			// aapt resource value: 0x7f0200cc
			public const int android_nikobus = 2130837708;
			
			// aapt resource value: 0x7f0200cd
			public const int android_nikobus_output = 2130837709;
			
			// aapt resource value: 0x7f0200ce
			public const int android_other_switched_device = 2130837710;
			
			// aapt resource value: 0x7f0200cf
			public const int android_outdoor_motion_detector = 2130837711;
			
			// aapt resource value: 0x7f0200d0
			public const int android_rain_sensor = 2130837712;
			
			// aapt resource value: 0x7f0200d1
			public const int android_reset_icon = 2130837713;
			
			// aapt resource value: 0x7f0200d2
			public const int android_restart_timespan = 2130837714;
			
			// aapt resource value: 0x7f0200d3
			public const int android_roll_down_shutter = 2130837715;
			
			// aapt resource value: 0x7f0200d4
			public const int android_smartphone = 2130837716;
			
			// aapt resource value: 0x7f0200d5
			public const int android_stop_timespan = 2130837717;
			
			// aapt resource value: 0x7f0200d6
			public const int android_sun_blind = 2130837718;
			
			// aapt resource value: 0x7f0200d7
			public const int android_switched_socket_outlet = 2130837719;
			
			// aapt resource value: 0x7f0200d8
			public const int android_switched_ventilation = 2130837720;
			
			// aapt resource value: 0x7f0200d9
			public const int android_temperature_sensor = 2130837721;
			
			// aapt resource value: 0x7f0200da
			public const int android_thermostat = 2130837722;
			
			// aapt resource value: 0x7f0200db
			public const int android_time_condition = 2130837723;
			
			// aapt resource value: 0x7f0200dc
			public const int android_touch_screen = 2130837724;
			
			// aapt resource value: 0x7f0200dd
			public const int android_venetian_blind = 2130837725;
			
			// aapt resource value: 0x7f0200de
			public const int android_virtual_output = 2130837726;
			
			// aapt resource value: 0x7f0200df
			public const int android_wind_sensor = 2130837727;
			
			// aapt resource value: 0x7f0200e0
			public const int bediening_room_icon_0_2x = 2130837728;
			
			// aapt resource value: 0x7f0200e1
			public const int bediening_room_icon_10_2x = 2130837729;
			
			// aapt resource value: 0x7f0200e2
			public const int bediening_room_icon_11_2x = 2130837730;
			
			// aapt resource value: 0x7f0200e3
			public const int bediening_room_icon_12_2x = 2130837731;
			
			// aapt resource value: 0x7f0200e4
			public const int bediening_room_icon_13_2x = 2130837732;
			
			// aapt resource value: 0x7f0200e5
			public const int bediening_room_icon_14_2x = 2130837733;
			
			// aapt resource value: 0x7f0200e6
			public const int bediening_room_icon_15_2x = 2130837734;
			
			// aapt resource value: 0x7f0200e7
			public const int bediening_room_icon_16_2x = 2130837735;
			
			// aapt resource value: 0x7f0200e8
			public const int bediening_room_icon_17_2x = 2130837736;
			
			// aapt resource value: 0x7f0200e9
			public const int bediening_room_icon_18_2x = 2130837737;
			
			// aapt resource value: 0x7f0200ea
			public const int bediening_room_icon_19_2x = 2130837738;
			
			// aapt resource value: 0x7f0200eb
			public const int bediening_room_icon_1_2x = 2130837739;
			
			// aapt resource value: 0x7f0200ec
			public const int bediening_room_icon_20_2x = 2130837740;
			
			// aapt resource value: 0x7f0200ed
			public const int bediening_room_icon_21_2x = 2130837741;
			
			// aapt resource value: 0x7f0200ee
			public const int bediening_room_icon_22_2x = 2130837742;
			
			// aapt resource value: 0x7f0200ef
			public const int bediening_room_icon_23_2x = 2130837743;
			
			// aapt resource value: 0x7f0200f0
			public const int bediening_room_icon_24_2x = 2130837744;
			
			// aapt resource value: 0x7f0200f1
			public const int bediening_room_icon_25_2x = 2130837745;
			
			// aapt resource value: 0x7f0200f2
			public const int bediening_room_icon_26_2x = 2130837746;
			
			// aapt resource value: 0x7f0200f3
			public const int bediening_room_icon_27_2x = 2130837747;
			
			// aapt resource value: 0x7f0200f4
			public const int bediening_room_icon_28_2x = 2130837748;
			
			// aapt resource value: 0x7f0200f5
			public const int bediening_room_icon_29_2x = 2130837749;
			
			// aapt resource value: 0x7f0200f6
			public const int bediening_room_icon_2_2x = 2130837750;
			
			// aapt resource value: 0x7f0200f7
			public const int bediening_room_icon_30_2x = 2130837751;
			
			// aapt resource value: 0x7f0200f8
			public const int bediening_room_icon_31_2x = 2130837752;
			
			// aapt resource value: 0x7f0200f9
			public const int bediening_room_icon_32_2x = 2130837753;
			
			// aapt resource value: 0x7f0200fa
			public const int bediening_room_icon_33_2x = 2130837754;
			
			// aapt resource value: 0x7f0200fb
			public const int bediening_room_icon_34_2x = 2130837755;
			
			// aapt resource value: 0x7f0200fc
			public const int bediening_room_icon_35_2x = 2130837756;
			
			// aapt resource value: 0x7f0200fd
			public const int bediening_room_icon_36_2x = 2130837757;
			
			// aapt resource value: 0x7f0200fe
			public const int bediening_room_icon_37_2x = 2130837758;
			
			// aapt resource value: 0x7f0200ff
			public const int bediening_room_icon_38_2x = 2130837759;
			
			// aapt resource value: 0x7f020100
			public const int bediening_room_icon_39_2x = 2130837760;
			
			// aapt resource value: 0x7f020101
			public const int bediening_room_icon_3_2x = 2130837761;
			
			// aapt resource value: 0x7f020102
			public const int bediening_room_icon_40_2x = 2130837762;
			
			// aapt resource value: 0x7f020103
			public const int bediening_room_icon_41_2x = 2130837763;
			
			// aapt resource value: 0x7f020104
			public const int bediening_room_icon_42_2x = 2130837764;
			
			// aapt resource value: 0x7f020105
			public const int bediening_room_icon_43_2x = 2130837765;
			
			// aapt resource value: 0x7f020106
			public const int bediening_room_icon_44_2x = 2130837766;
			
			// aapt resource value: 0x7f020107
			public const int bediening_room_icon_45_2x = 2130837767;
			
			// aapt resource value: 0x7f020108
			public const int bediening_room_icon_46_2x = 2130837768;
			
			// aapt resource value: 0x7f020109
			public const int bediening_room_icon_47_2x = 2130837769;
			
			// aapt resource value: 0x7f02010a
			public const int bediening_room_icon_48_2x = 2130837770;
			
			// aapt resource value: 0x7f02010b
			public const int bediening_room_icon_49_2x = 2130837771;
			
			// aapt resource value: 0x7f02010c
			public const int bediening_room_icon_4_2x = 2130837772;
			
			// aapt resource value: 0x7f02010d
			public const int bediening_room_icon_50_2x = 2130837773;
			
			// aapt resource value: 0x7f02010e
			public const int bediening_room_icon_51_2x = 2130837774;
			
			// aapt resource value: 0x7f02010f
			public const int bediening_room_icon_52_2x = 2130837775;
			
			// aapt resource value: 0x7f020110
			public const int bediening_room_icon_53_2x = 2130837776;
			
			// aapt resource value: 0x7f020111
			public const int bediening_room_icon_54_2x = 2130837777;
			
			// aapt resource value: 0x7f020112
			public const int bediening_room_icon_55_2x = 2130837778;
			
			// aapt resource value: 0x7f020113
			public const int bediening_room_icon_56_2x = 2130837779;
			
			// aapt resource value: 0x7f020114
			public const int bediening_room_icon_57_2x = 2130837780;
			
			// aapt resource value: 0x7f020115
			public const int bediening_room_icon_58_2x = 2130837781;
			
			// aapt resource value: 0x7f020116
			public const int bediening_room_icon_59_2x = 2130837782;
			
			// aapt resource value: 0x7f020117
			public const int bediening_room_icon_5_2x = 2130837783;
			
			// aapt resource value: 0x7f020118
			public const int bediening_room_icon_60_2x = 2130837784;
			
			// aapt resource value: 0x7f020119
			public const int bediening_room_icon_61_2x = 2130837785;
			
			// aapt resource value: 0x7f02011a
			public const int bediening_room_icon_62_2x = 2130837786;
			
			// aapt resource value: 0x7f02011b
			public const int bediening_room_icon_63_2x = 2130837787;
			
			// aapt resource value: 0x7f02011c
			public const int bediening_room_icon_64_2x = 2130837788;
			
			// aapt resource value: 0x7f02011d
			public const int bediening_room_icon_65_2x = 2130837789;
			
			// aapt resource value: 0x7f02011e
			public const int bediening_room_icon_66_2x = 2130837790;
			
			// aapt resource value: 0x7f02011f
			public const int bediening_room_icon_67_2x = 2130837791;
			
			// aapt resource value: 0x7f020120
			public const int bediening_room_icon_68_2x = 2130837792;
			
			// aapt resource value: 0x7f020121
			public const int bediening_room_icon_69_2x = 2130837793;
			
			// aapt resource value: 0x7f020122
			public const int bediening_room_icon_6_2x = 2130837794;
			
			// aapt resource value: 0x7f020123
			public const int bediening_room_icon_70_2x = 2130837795;
			
			// aapt resource value: 0x7f020124
			public const int bediening_room_icon_71_2x = 2130837796;
			
			// aapt resource value: 0x7f020125
			public const int bediening_room_icon_72_2x = 2130837797;
			
			// aapt resource value: 0x7f020126
			public const int bediening_room_icon_73_2x = 2130837798;
			
			// aapt resource value: 0x7f020127
			public const int bediening_room_icon_74_2x = 2130837799;
			
			// aapt resource value: 0x7f020128
			public const int bediening_room_icon_75_2x = 2130837800;
			
			// aapt resource value: 0x7f020129
			public const int bediening_room_icon_76_2x = 2130837801;
			
			// aapt resource value: 0x7f02012a
			public const int bediening_room_icon_77_2x = 2130837802;
			
			// aapt resource value: 0x7f02012b
			public const int bediening_room_icon_78_2x = 2130837803;
			
			// aapt resource value: 0x7f02012c
			public const int bediening_room_icon_79_2x = 2130837804;
			
			// aapt resource value: 0x7f02012d
			public const int bediening_room_icon_7_2x = 2130837805;
			
			// aapt resource value: 0x7f02012e
			public const int bediening_room_icon_80_2x = 2130837806;
			
			// aapt resource value: 0x7f02012f
			public const int bediening_room_icon_81_2x = 2130837807;
			
			// aapt resource value: 0x7f020130
			public const int bediening_room_icon_82_2x = 2130837808;
			
			// aapt resource value: 0x7f020131
			public const int bediening_room_icon_83_2x = 2130837809;
			
			// aapt resource value: 0x7f020132
			public const int bediening_room_icon_84_2x = 2130837810;
			
			// aapt resource value: 0x7f020133
			public const int bediening_room_icon_85_2x = 2130837811;
			
			// aapt resource value: 0x7f020134
			public const int bediening_room_icon_86_2x = 2130837812;
			
			// aapt resource value: 0x7f020135
			public const int bediening_room_icon_87_2x = 2130837813;
			
			// aapt resource value: 0x7f020136
			public const int bediening_room_icon_8_2x = 2130837814;
			
			// aapt resource value: 0x7f020137
			public const int bediening_room_icon_9_2x = 2130837815;
			
			// aapt resource value: 0x7f020138
			public const int bg_calendar_date = 2130837816;
			
			// aapt resource value: 0x7f020139
			public const int bg_calendar_scroll = 2130837817;
			
			// aapt resource value: 0x7f02013a
			public const int blind_0 = 2130837818;
			
			// aapt resource value: 0x7f02013b
			public const int blind_10 = 2130837819;
			
			// aapt resource value: 0x7f02013c
			public const int blind_100 = 2130837820;
			
			// aapt resource value: 0x7f02013d
			public const int blind_15 = 2130837821;
			
			// aapt resource value: 0x7f02013e
			public const int blind_20 = 2130837822;
			
			// aapt resource value: 0x7f02013f
			public const int blind_25 = 2130837823;
			
			// aapt resource value: 0x7f020140
			public const int blind_30 = 2130837824;
			
			// aapt resource value: 0x7f020141
			public const int blind_35 = 2130837825;
			
			// aapt resource value: 0x7f020142
			public const int blind_40 = 2130837826;
			
			// aapt resource value: 0x7f020143
			public const int blind_45 = 2130837827;
			
			// aapt resource value: 0x7f020144
			public const int blind_5 = 2130837828;
			
			// aapt resource value: 0x7f020145
			public const int blind_50 = 2130837829;
			
			// aapt resource value: 0x7f020146
			public const int blind_55 = 2130837830;
			
			// aapt resource value: 0x7f020147
			public const int blind_60 = 2130837831;
			
			// aapt resource value: 0x7f020148
			public const int blind_65 = 2130837832;
			
			// aapt resource value: 0x7f020149
			public const int blind_70 = 2130837833;
			
			// aapt resource value: 0x7f02014a
			public const int blind_75 = 2130837834;
			
			// aapt resource value: 0x7f02014b
			public const int blind_80 = 2130837835;
			
			// aapt resource value: 0x7f02014c
			public const int blind_85 = 2130837836;
			
			// aapt resource value: 0x7f02014d
			public const int blind_90 = 2130837837;
			
			// aapt resource value: 0x7f02014e
			public const int blind_95 = 2130837838;
			
			// aapt resource value: 0x7f02014f
			public const int bottom_button_border = 2130837839;
			
			// aapt resource value: 0x7f020150
			public const int bottom_button_border_selected = 2130837840;
			
			// aapt resource value: 0x7f020151
			public const int bottomcenter_button_border = 2130837841;
			
			// aapt resource value: 0x7f020152
			public const int bottomcenter_button_border_selected = 2130837842;
			
			// aapt resource value: 0x7f020153
			public const int bottomleft_button_border = 2130837843;
			
			// aapt resource value: 0x7f020154
			public const int bottomleft_button_border_selected = 2130837844;
			
			// aapt resource value: 0x7f020155
			public const int bottomright_button_border = 2130837845;
			
			// aapt resource value: 0x7f020156
			public const int bottomright_button_border_selected = 2130837846;
			
			// aapt resource value: 0x7f020157
			public const int breadcrumb_previous_button = 2130837847;
			
			// aapt resource value: 0x7f020158
			public const int button_border = 2130837848;
			
			// aapt resource value: 0x7f020159
			public const int button_border_selected = 2130837849;
			
			// aapt resource value: 0x7f02015a
			public const int button_decrease = 2130837850;
			
			// aapt resource value: 0x7f02015b
			public const int button_decrease_enable = 2130837851;
			
			// aapt resource value: 0x7f02015c
			public const int button_increase = 2130837852;
			
			// aapt resource value: 0x7f02015d
			public const int button_increase_enable = 2130837853;
			
			// aapt resource value: 0x7f02015e
			public const int center_button_border = 2130837854;
			
			// aapt resource value: 0x7f02015f
			public const int center_button_border_phone = 2130837855;
			
			// aapt resource value: 0x7f020160
			public const int center_button_border_selected = 2130837856;
			
			// aapt resource value: 0x7f020161
			public const int center_button_border_selected_phone = 2130837857;
			
			// aapt resource value: 0x7f020162
			public const int choosen_item_border = 2130837858;
			
			// aapt resource value: 0x7f020163
			public const int conditional_popup_background = 2130837859;
			
			// aapt resource value: 0x7f020164
			public const int drop_shadow = 2130837860;
			
			// aapt resource value: 0x7f020165
			public const int edit_text_value_border = 2130837861;
			
			// aapt resource value: 0x7f020166
			public const int edittext_border = 2130837862;
			
			// aapt resource value: 0x7f020167
			public const int error_button_border = 2130837863;
			
			// aapt resource value: 0x7f020168
			public const int error_button_border_left = 2130837864;
			
			// aapt resource value: 0x7f020169
			public const int error_button_border_left_phone = 2130837865;
			
			// aapt resource value: 0x7f02016a
			public const int error_button_border_phone = 2130837866;
			
			// aapt resource value: 0x7f02016b
			public const int exclamation = 2130837867;
			
			// aapt resource value: 0x7f02016c
			public const int Icon = 2130837868;
			
			// aapt resource value: 0x7f02016d
			public const int interval_radio_button = 2130837869;
			
			// aapt resource value: 0x7f02016e
			public const int left_button_border = 2130837870;
			
			// aapt resource value: 0x7f02016f
			public const int left_button_border_selected = 2130837871;
			
			// aapt resource value: 0x7f020170
			public const int leftcenter_button_border = 2130837872;
			
			// aapt resource value: 0x7f020171
			public const int leftcenter_button_border_selected = 2130837873;
			
			// aapt resource value: 0x7f020172
			public const int next = 2130837874;
			
			// aapt resource value: 0x7f020173
			public const int next_gallery = 2130837875;
			
			// aapt resource value: 0x7f020174
			public const int next_navigate = 2130837876;
			
			// aapt resource value: 0x7f020175
			public const int elvinix = 2130837877;
			
			// aapt resource value: 0x7f020176
			public const int elvinix_icon = 2130837878;
			
			// aapt resource value: 0x7f020177
			public const int None = 2130837879;
			
			// aapt resource value: 0x7f020178
			public const int popup_content = 2130837880;
			
			// aapt resource value: 0x7f020179
			public const int popup_header = 2130837881;
			
			// aapt resource value: 0x7f02017a
			public const int previous = 2130837882;
			
			// aapt resource value: 0x7f02017b
			public const int previous_gallery = 2130837883;
			
			// aapt resource value: 0x7f02017c
			public const int previous_navigate = 2130837884;
			
			// aapt resource value: 0x7f02017d
			public const int question_mark = 2130837885;
			
			// aapt resource value: 0x7f02017e
			public const int question_mark_big = 2130837886;
			
			// aapt resource value: 0x7f02017f
			public const int reset_action_progressbar = 2130837887;
			
			// aapt resource value: 0x7f020180
			public const int right_button_border = 2130837888;
			
			// aapt resource value: 0x7f020181
			public const int right_button_border_selected = 2130837889;
			
			// aapt resource value: 0x7f020182
			public const int rightcenter_button_border = 2130837890;
			
			// aapt resource value: 0x7f020183
			public const int rightcenter_button_border_selected = 2130837891;
			
			// aapt resource value: 0x7f020184
			public const int round_border = 2130837892;
			
			// aapt resource value: 0x7f020185
			public const int round_border_content = 2130837893;
			
			// aapt resource value: 0x7f020186
			public const int round_button = 2130837894;
			
			// aapt resource value: 0x7f020187
			public const int round_button_phone = 2130837895;
			
			// aapt resource value: 0x7f020188
			public const int selected_interval_radio_button = 2130837896;
			
			// aapt resource value: 0x7f020189
			public const int shutter_0 = 2130837897;
			
			// aapt resource value: 0x7f02018a
			public const int shutter_10 = 2130837898;
			
			// aapt resource value: 0x7f02018b
			public const int shutter_100 = 2130837899;
			
			// aapt resource value: 0x7f02018c
			public const int shutter_15 = 2130837900;
			
			// aapt resource value: 0x7f02018d
			public const int shutter_20 = 2130837901;
			
			// aapt resource value: 0x7f02018e
			public const int shutter_25 = 2130837902;
			
			// aapt resource value: 0x7f02018f
			public const int shutter_30 = 2130837903;
			
			// aapt resource value: 0x7f020190
			public const int shutter_35 = 2130837904;
			
			// aapt resource value: 0x7f020191
			public const int shutter_40 = 2130837905;
			
			// aapt resource value: 0x7f020192
			public const int shutter_45 = 2130837906;
			
			// aapt resource value: 0x7f020193
			public const int shutter_5 = 2130837907;
			
			// aapt resource value: 0x7f020194
			public const int shutter_50 = 2130837908;
			
			// aapt resource value: 0x7f020195
			public const int shutter_55 = 2130837909;
			
			// aapt resource value: 0x7f020196
			public const int shutter_60 = 2130837910;
			
			// aapt resource value: 0x7f020197
			public const int shutter_65 = 2130837911;
			
			// aapt resource value: 0x7f020198
			public const int shutter_70 = 2130837912;
			
			// aapt resource value: 0x7f020199
			public const int shutter_75 = 2130837913;
			
			// aapt resource value: 0x7f02019a
			public const int shutter_80 = 2130837914;
			
			// aapt resource value: 0x7f02019b
			public const int shutter_85 = 2130837915;
			
			// aapt resource value: 0x7f02019c
			public const int shutter_90 = 2130837916;
			
			// aapt resource value: 0x7f02019d
			public const int shutter_95 = 2130837917;
			
			// aapt resource value: 0x7f02019e
			public const int slider_background = 2130837918;
			
			// aapt resource value: 0x7f02019f
			public const int slider_date_rule = 2130837919;
			
			// aapt resource value: 0x7f0201a0
			public const int slider_date_rule_phone = 2130837920;
			
			// aapt resource value: 0x7f0201a1
			public const int slider_left_thumb = 2130837921;
			
			// aapt resource value: 0x7f0201a2
			public const int slider_off_thumb = 2130837922;
			
			// aapt resource value: 0x7f0201a3
			public const int slider_right_thumb = 2130837923;
			
			// aapt resource value: 0x7f0201a4
			public const int slider_thumb = 2130837924;
			
			// aapt resource value: 0x7f0201a5
			public const int slider_thumb_diamond_2x = 2130837925;
			
			// aapt resource value: 0x7f0201a6
			public const int small_breadcrumb_home_button = 2130837926;
			
			// aapt resource value: 0x7f0201a7
			public const int start_up_style_first = 2130837927;
			
			// aapt resource value: 0x7f0201a8
			public const int start_up_style_second = 2130837928;
			
			// aapt resource value: 0x7f0201a9
			public const int start_up_style_third = 2130837929;
			
			// aapt resource value: 0x7f0201aa
			public const int switch_off = 2130837930;
			
			// aapt resource value: 0x7f0201ab
			public const int switch_on = 2130837931;
			
			// aapt resource value: 0x7f0201ac
			public const int tab_control_condition_met = 2130837932;
			
			// aapt resource value: 0x7f0201ad
			public const int tab_control_condition_not_met = 2130837933;
			
			// aapt resource value: 0x7f0201ae
			public const int thermometer_programma_1 = 2130837934;
			
			// aapt resource value: 0x7f0201af
			public const int thermometer_programma_2 = 2130837935;
			
			// aapt resource value: 0x7f0201b0
			public const int thermometer_programma_3 = 2130837936;
			
			// aapt resource value: 0x7f0201b1
			public const int thermometer_programma_4 = 2130837937;
			
			// aapt resource value: 0x7f0201b2
			public const int thermometer_programma_5 = 2130837938;
			
			// aapt resource value: 0x7f0201b3
			public const int thermometer_programma_6 = 2130837939;
			
			// aapt resource value: 0x7f0201b4
			public const int thermometer_programma_7 = 2130837940;
			
			// aapt resource value: 0x7f0201b5
			public const int thermometer_programma_8 = 2130837941;
			
			// aapt resource value: 0x7f0201b6
			public const int thermostat_button_decrease = 2130837942;
			
			// aapt resource value: 0x7f0201b7
			public const int thermostat_button_decrease_enable = 2130837943;
			
			// aapt resource value: 0x7f0201b8
			public const int thermostat_button_increase = 2130837944;
			
			// aapt resource value: 0x7f0201b9
			public const int thermostat_button_increase_enable = 2130837945;
			
			// aapt resource value: 0x7f0201ba
			public const int top_button_border = 2130837946;
			
			// aapt resource value: 0x7f0201bb
			public const int top_button_border_selected = 2130837947;
			
			// aapt resource value: 0x7f0201bc
			public const int topcenter_button_border = 2130837948;
			
			// aapt resource value: 0x7f0201bd
			public const int topcenter_button_border_selected = 2130837949;
			
			// aapt resource value: 0x7f0201be
			public const int topleft_button_border = 2130837950;
			
			// aapt resource value: 0x7f0201bf
			public const int topleft_button_border_selected = 2130837951;
			
			// aapt resource value: 0x7f0201c0
			public const int topright_button_border = 2130837952;
			
			// aapt resource value: 0x7f0201c1
			public const int topright_button_border_selected = 2130837953;
			
			// aapt resource value: 0x7f0201c2
			public const int unchoosen_item_border = 2130837954;
			
			// aapt resource value: 0x7f0201c3
			public const int ventilation_100 = 2130837955;
			
			// aapt resource value: 0x7f0201c4
			public const int ventilation_25 = 2130837956;
			
			// aapt resource value: 0x7f0201c5
			public const int ventilation_50 = 2130837957;
			
			// aapt resource value: 0x7f0201c6
			public const int ventilation_75 = 2130837958;
			
			// aapt resource value: 0x7f0201c7
			public const int white_round_border_content = 2130837959;
			
			// aapt resource value: 0x7f0201c8
			public const int action_button_backgound = 2130837960;
			
			// aapt resource value: 0x7f0201c9
			public const int action_state_generic_off = 2130837961;
			
			// aapt resource value: 0x7f0201ca
			public const int action_state_generic_on = 2130837962;
			
			// aapt resource value: 0x7f0201cb
			public const int action_state_ventilation_1 = 2130837963;
			
			// aapt resource value: 0x7f0201cc
			public const int action_state_ventilation_2 = 2130837964;
			
			// aapt resource value: 0x7f0201cd
			public const int action_state_ventilation_3 = 2130837965;
			
			// aapt resource value: 0x7f0201ce
			public const int action_state_ventilation_6 = 2130837966;
			
			// aapt resource value: 0x7f0201cf
			public const int android_grey_mini_sensor = 2130837967;
			
			// aapt resource value: 0x7f0201d0
			public const int bediening_com_selected_icon = 2130837968;
			
			// aapt resource value: 0x7f0201d1
			public const int bediening_end_popup_white_border = 2130837969;
			
			// aapt resource value: 0x7f0201d2
			public const int bg_transparent_box = 2130837970;
			
			// aapt resource value: 0x7f0201d3
			public const int calendar_time_headphones = 2130837971;
			
			// aapt resource value: 0x7f0201d4
			public const int calendar_time_headphones_active = 2130837972;
			
			// aapt resource value: 0x7f0201d5
			public const int condition_arrow_left = 2130837973;
			
			// aapt resource value: 0x7f0201d6
			public const int condition_arrow_right = 2130837974;
			
			// aapt resource value: 0x7f0201d7
			public const int date_ruler = 2130837975;
			
			// aapt resource value: 0x7f0201d8
			public const int Elvinix_White_Diamond = 2130837976;
			
			// aapt resource value: 0x7f0201d9
			public const int hexagon_active = 2130837977;
			
			// aapt resource value: 0x7f0201da
			public const int hexagon_middle_normal_1 = 2130837978;
			
			// aapt resource value: 0x7f0201db
			public const int hexagon_middle_normal_7 = 2130837979;
			
			// aapt resource value: 0x7f0201dc
			public const int hexagon_middle_selected_1 = 2130837980;
			
			// aapt resource value: 0x7f0201dd
			public const int hexagon_middle_selected_7 = 2130837981;
			
			// aapt resource value: 0x7f0201de
			public const int hexagon_nomal = 2130837982;
			
			// aapt resource value: 0x7f0201df
			public const int popup_bgnormal = 2130837983;
			
			// aapt resource value: 0x7f0201e0
			public const int popup_bgright = 2130837984;
			
			// aapt resource value: 0x7f0201e1
			public const int popup_normal = 2130837985;
			
			// aapt resource value: 0x7f0201e2
			public const int popup_right = 2130837986;
			
			// aapt resource value: 0x7f0201e3
			public const int recurrence_and_date_scheme_item_normal_10_phone = 2130837987;
			
			// aapt resource value: 0x7f0201e4
			public const int recurrence_and_date_scheme_item_normal_12_phone = 2130837988;
			
			// aapt resource value: 0x7f0201e5
			public const int recurrence_and_date_scheme_item_normal_13_phone = 2130837989;
			
			// aapt resource value: 0x7f0201e6
			public const int recurrence_and_date_scheme_item_normal_14_phone = 2130837990;
			
			// aapt resource value: 0x7f0201e7
			public const int recurrence_and_date_scheme_item_normal_1_phone = 2130837991;
			
			// aapt resource value: 0x7f0201e8
			public const int recurrence_and_date_scheme_item_normal_2_phone = 2130837992;
			
			// aapt resource value: 0x7f0201e9
			public const int recurrence_and_date_scheme_item_normal_4_phone = 2130837993;
			
			// aapt resource value: 0x7f0201ea
			public const int recurrence_and_date_scheme_item_normal_5_phone = 2130837994;
			
			// aapt resource value: 0x7f0201eb
			public const int recurrence_and_date_scheme_item_normal_6_phone = 2130837995;
			
			// aapt resource value: 0x7f0201ec
			public const int recurrence_and_date_scheme_item_normal_7_phone = 2130837996;
			
			// aapt resource value: 0x7f0201ed
			public const int recurrence_and_date_scheme_item_normal_9_phone = 2130837997;
			
			// aapt resource value: 0x7f0201ee
			public const int recurrence_and_date_scheme_item_selected_10_phone = 2130837998;
			
			// aapt resource value: 0x7f0201ef
			public const int recurrence_and_date_scheme_item_selected_12_phone = 2130837999;
			
			// aapt resource value: 0x7f0201f0
			public const int recurrence_and_date_scheme_item_selected_13_phone = 2130838000;
			
			// aapt resource value: 0x7f0201f1
			public const int recurrence_and_date_scheme_item_selected_14_phone = 2130838001;
			
			// aapt resource value: 0x7f0201f2
			public const int recurrence_and_date_scheme_item_selected_1_phone = 2130838002;
			
			// aapt resource value: 0x7f0201f3
			public const int recurrence_and_date_scheme_item_selected_2_phone = 2130838003;
			
			// aapt resource value: 0x7f0201f4
			public const int recurrence_and_date_scheme_item_selected_4_phone = 2130838004;
			
			// aapt resource value: 0x7f0201f5
			public const int recurrence_and_date_scheme_item_selected_5_phone = 2130838005;
			
			// aapt resource value: 0x7f0201f6
			public const int recurrence_and_date_scheme_item_selected_6_phone = 2130838006;
			
			// aapt resource value: 0x7f0201f7
			public const int recurrence_and_date_scheme_item_selected_7_phone = 2130838007;
			
			// aapt resource value: 0x7f0201f8
			public const int recurrence_and_date_scheme_item_selected_9_phone = 2130838008;
			
			// aapt resource value: 0x7f0201f9
			public const int slider_action_left = 2130838009;
			
			// aapt resource value: 0x7f0201fa
			public const int slider_action_left_disable = 2130838010;
			
			// aapt resource value: 0x7f0201fb
			public const int slider_action_right = 2130838011;
			
			// aapt resource value: 0x7f0201fc
			public const int slider_action_right_disable = 2130838012;
			
			// aapt resource value: 0x7f0201fd
			public const int slider_thumb_dim = 2130838013;
			
			// aapt resource value: 0x7f0201fe
			public const int slideup_message = 2130838014;
			
			// aapt resource value: 0x7f0201ff
			public const int some_question = 2130838015;
			
			// aapt resource value: 0x7f020200
			public const int switch_left = 2130838016;
			
			// aapt resource value: 0x7f020201
			public const int switch_right = 2130838017;
			
			// aapt resource value: 0x7f020202
			public const int thermostat_action_left_disable = 2130838018;
			
			// aapt resource value: 0x7f020203
			public const int thermostat_action_left_enable = 2130838019;
			
			// aapt resource value: 0x7f020204
			public const int thermostat_action_right_disable = 2130838020;
			
			// aapt resource value: 0x7f020205
			public const int thermostat_action_right_enable = 2130838021;
			
			// aapt resource value: 0x7f020206
			public const int thermostat_icon_away = 2130838022;
			
			// aapt resource value: 0x7f020207
			public const int thermostat_icon_comfort = 2130838023;
			
			// aapt resource value: 0x7f020208
			public const int thermostat_icon_daily = 2130838024;
			
			// aapt resource value: 0x7f020209
			public const int thermostat_icon_defrost = 2130838025;
			
			// aapt resource value: 0x7f02020a
			public const int thermostat_icon_night = 2130838026;
			
			// aapt resource value: 0x7f02020b
			public const int thermostat_icon_program_0 = 2130838027;
			
			// aapt resource value: 0x7f02020c
			public const int thermostat_icon_program_1 = 2130838028;
			
			// aapt resource value: 0x7f02020d
			public const int thermostat_icon_program_2 = 2130838029;
			
			static Drawable() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		/// <summary>
		///  Resource id.
		/// </summary>
		public class Id {
			
			// aapt resource value: 0x7f080053
			public const int actionScreen_BtnNext = 2131230803;
			
			// aapt resource value: 0x7f080052
			public const int actionScreen_BtnPrevious = 2131230802;
			
			// aapt resource value: 0x7f080054
			public const int actionScreen_GalleryView = 2131230804;
			
			// aapt resource value: 0x7f080050
			public const int actionScreen_ImgQuestion = 2131230800;
			
			// aapt resource value: 0x7f08004f
			public const int actionScreen_LbType = 2131230799;
			
			// aapt resource value: 0x7f080056
			public const int actionelement_imgElementIcon = 2131230806;
			
			// aapt resource value: 0x7f080055
			public const int actionelement_layoutLinear = 2131230805;
			
			// aapt resource value: 0x7f080057
			public const int actionelement_lblElementName = 2131230807;
			
			// aapt resource value: 0x7f080003
			public const int alarmEditText = 2131230723;
			
			// aapt resource value: 0x7f080001
			public const int alarmImageView = 2131230721;
			
			// aapt resource value: 0x7f080002
			public const int alarmTextView = 2131230722;
			
			// aapt resource value: 0x7f080092
			public const int animationContent = 2131230866;
			
			// aapt resource value: 0x7f080087
			public const int bottom_container = 2131230855;
			
			// aapt resource value: 0x7f080068
			public const int bottom_layout = 2131230824;
			
			// aapt resource value: 0x7f080097
			public const int breadCrumb = 2131230871;
			
			// aapt resource value: 0x7f080005
			public const int breadCrumb_LayoutMainName = 2131230725;
			
			// aapt resource value: 0x7f080007
			public const int breadCrumb_LayoutSimulation = 2131230727;
			
			// aapt resource value: 0x7f080004
			public const int btnHome = 2131230724;
			
			// aapt resource value: 0x7f08009d
			public const int btnNext = 2131230877;
			
			// aapt resource value: 0x7f080099
			public const int btnPrevious = 2131230873;
			
			// aapt resource value: 0x7f08001b
			public const int calendarControl_ImgEveryYears = 2131230747;
			
			// aapt resource value: 0x7f080015
			public const int calendarControl_ImgNextNavigation = 2131230741;
			
			// aapt resource value: 0x7f080011
			public const int calendarControl_ImgPreviousNavigation = 2131230737;
			
			// aapt resource value: 0x7f080012
			public const int calendarControl_ImgSliderDateRule = 2131230738;
			
			// aapt resource value: 0x7f08000e
			public const int calendarControl_LayoutCalendar = 2131230734;
			
			// aapt resource value: 0x7f080022
			public const int calendarControl_LayoutDayOption = 2131230754;
			
			// aapt resource value: 0x7f080026
			public const int calendarControl_LayoutDayOptionPhone = 2131230758;
			
			// aapt resource value: 0x7f080023
			public const int calendarControl_LayoutDayWeekPhone = 2131230755;
			
			// aapt resource value: 0x7f080018
			public const int calendarControl_LayoutIntervalOption = 2131230744;
			
			// aapt resource value: 0x7f080020
			public const int calendarControl_LayoutMonthOption = 2131230752;
			
			// aapt resource value: 0x7f08001a
			public const int calendarControl_LayoutMultipleMode = 2131230746;
			
			// aapt resource value: 0x7f080014
			public const int calendarControl_LayoutNextImage = 2131230740;
			
			// aapt resource value: 0x7f08000f
			public const int calendarControl_LayoutPreviousButton = 2131230735;
			
			// aapt resource value: 0x7f080010
			public const int calendarControl_LayoutPreviousImage = 2131230736;
			
			// aapt resource value: 0x7f080019
			public const int calendarControl_LayoutRecurrenceOption = 2131230745;
			
			// aapt resource value: 0x7f080017
			public const int calendarControl_LayoutRecurrenceScheme = 2131230743;
			
			// aapt resource value: 0x7f08001d
			public const int calendarControl_LayoutSeekBar = 2131230749;
			
			// aapt resource value: 0x7f080025
			public const int calendarControl_LayoutSeperatedPhone = 2131230757;
			
			// aapt resource value: 0x7f080013
			public const int calendarControl_LayoutSliderContent = 2131230739;
			
			// aapt resource value: 0x7f08001e
			public const int calendarControl_LayoutStartDate = 2131230750;
			
			// aapt resource value: 0x7f080021
			public const int calendarControl_LayoutWeekOption = 2131230753;
			
			// aapt resource value: 0x7f080024
			public const int calendarControl_LayoutWeekOptionPhone = 2131230756;
			
			// aapt resource value: 0x7f08001c
			public const int calendarControl_LblEveryYears = 2131230748;
			
			// aapt resource value: 0x7f08001f
			public const int calendarControl_LblStartingDate = 2131230751;
			
			// aapt resource value: 0x7f08000d
			public const int calendarControl_TxtCalendarTitle = 2131230733;
			
			// aapt resource value: 0x7f080016
			public const int calendarControl_TxtSchemeTitle = 2131230742;
			
			// aapt resource value: 0x7f080008
			public const int calendarControl_breadcrumb = 2131230728;
			
			// aapt resource value: 0x7f08000c
			public const int calendarControl_layoutContent = 2131230732;
			
			// aapt resource value: 0x7f08000a
			public const int calendarControl_lblTitleBar = 2131230730;
			
			// aapt resource value: 0x7f08000b
			public const int calendarControl_viewSeparation = 2131230731;
			
			// aapt resource value: 0x7f080037
			public const int conditionalPopup_layoutBottom = 2131230775;
			
			// aapt resource value: 0x7f08002b
			public const int conditionalPopup_layoutCondition = 2131230763;
			
			// aapt resource value: 0x7f080032
			public const int conditionalPopup_layoutFalseStartBehaviour = 2131230770;
			
			// aapt resource value: 0x7f080036
			public const int conditionalPopup_layoutFalseStopBehaviour = 2131230774;
			
			// aapt resource value: 0x7f08002f
			public const int conditionalPopup_layoutStart = 2131230767;
			
			// aapt resource value: 0x7f080039
			public const int conditionalPopup_layoutStartAdvancedSetting = 2131230777;
			
			// aapt resource value: 0x7f080031
			public const int conditionalPopup_layoutStartBehaviour = 2131230769;
			
			// aapt resource value: 0x7f080033
			public const int conditionalPopup_layoutStop = 2131230771;
			
			// aapt resource value: 0x7f080035
			public const int conditionalPopup_layoutStopBehaviour = 2131230773;
			
			// aapt resource value: 0x7f08002c
			public const int conditionalPopup_lblConditionMet = 2131230764;
			
			// aapt resource value: 0x7f08002d
			public const int conditionalPopup_lblConditionNotMet = 2131230765;
			
			// aapt resource value: 0x7f080038
			public const int conditionalpopup_lblAdvancedSetting = 2131230776;
			
			// aapt resource value: 0x7f080030
			public const int conditionalpopup_lblStartBehaviour = 2131230768;
			
			// aapt resource value: 0x7f080034
			public const int conditionalpopup_lblStopBehaviour = 2131230772;
			
			// aapt resource value: 0x7f080000
			public const int container = 2131230720;
			
			// aapt resource value: 0x7f08004c
			public const int containerLinear = 2131230796;
			
			// aapt resource value: 0x7f08002e
			public const int contentLayout = 2131230766;
			
			// aapt resource value: 0x7f080060
			public const int content_layout = 2131230816;
			
			// aapt resource value: 0x7f080051
			public const int controlPartition = 2131230801;
			
			// aapt resource value: 0x7f08003d
			public const int customDialog_Message = 2131230781;
			
			// aapt resource value: 0x7f08003b
			public const int customDialog_Title = 2131230779;
			
			// aapt resource value: 0x7f080042
			public const int customslider_BtnDecrease = 2131230786;
			
			// aapt resource value: 0x7f080044
			public const int customslider_BtnIncrease = 2131230788;
			
			// aapt resource value: 0x7f080041
			public const int customslider_LayoutDecrease = 2131230785;
			
			// aapt resource value: 0x7f080043
			public const int customslider_LayoutIncrease = 2131230787;
			
			// aapt resource value: 0x7f08003f
			public const int customslider_parentlayout = 2131230783;
			
			// aapt resource value: 0x7f080040
			public const int customslider_slider = 2131230784;
			
			// aapt resource value: 0x7f080046
			public const int delaycontrol_customSlider = 2131230790;
			
			// aapt resource value: 0x7f080045
			public const int delaycontrol_lblDelayValue = 2131230789;
			
			// aapt resource value: 0x7f080047
			public const int diamondCalendarItem_LblDate = 2131230791;
			
			// aapt resource value: 0x7f08004a
			public const int diamondCalendarItem_LblOccurence = 2131230794;
			
			// aapt resource value: 0x7f080048
			public const int diamondCalendarItem_SeekBar = 2131230792;
			
			// aapt resource value: 0x7f08003e
			public const int errorDialog_ListView = 2131230782;
			
			// aapt resource value: 0x7f08003a
			public const int errorDialog_MainLayout = 2131230778;
			
			// aapt resource value: 0x7f08006e
			public const int exclamation = 2131230830;
			
			// aapt resource value: 0x7f080049
			public const int firstLayout = 2131230793;
			
			// aapt resource value: 0x7f08004d
			public const int helpPartition = 2131230797;
			
			// aapt resource value: 0x7f08005a
			public const int helpScreen_LayoutQuestionMark = 2131230810;
			
			// aapt resource value: 0x7f08005c
			public const int helpScreen_LblContent = 2131230812;
			
			// aapt resource value: 0x7f08005b
			public const int helpScreen_LblTitle = 2131230811;
			
			// aapt resource value: 0x7f080058
			public const int helpScreen_layoutPopup = 2131230808;
			
			// aapt resource value: 0x7f080059
			public const int helpScreen_layoutPopupContent = 2131230809;
			
			// aapt resource value: 0x7f08005e
			public const int itemBackground = 2131230814;
			
			// aapt resource value: 0x7f08005d
			public const int itemView = 2131230813;
			
			// aapt resource value: 0x7f08007d
			public const int languageLayout = 2131230845;
			
			// aapt resource value: 0x7f08003c
			public const int lineContent = 2131230780;
			
			// aapt resource value: 0x7f08009c
			public const int listAction = 2131230876;
			
			// aapt resource value: 0x7f08005f
			public const int locationIcon = 2131230815;
			
			// aapt resource value: 0x7f080027
			public const int locationName = 2131230759;
			
			// aapt resource value: 0x7f080028
			public const int locationNameEditText = 2131230760;
			
			// aapt resource value: 0x7f080066
			public const int motorgeneralvaluecontrol_lblCloseTime = 2131230822;
			
			// aapt resource value: 0x7f080065
			public const int motorgeneralvaluecontrol_lblCloseTimeLayout = 2131230821;
			
			// aapt resource value: 0x7f080069
			public const int motorgeneralvaluecontrol_lblNote = 2131230825;
			
			// aapt resource value: 0x7f08006a
			public const int motorgeneralvaluecontrol_lblNoteContent = 2131230826;
			
			// aapt resource value: 0x7f080063
			public const int motorgeneralvaluecontrol_lblOpenTime = 2131230819;
			
			// aapt resource value: 0x7f080062
			public const int motorgeneralvaluecontrol_lblOpenTimeLayout = 2131230818;
			
			// aapt resource value: 0x7f080067
			public const int motorgeneralvaluecontrol_sliderCloseTime = 2131230823;
			
			// aapt resource value: 0x7f080064
			public const int motorgeneralvaluecontrol_sliderOpenTime = 2131230820;
			
			// aapt resource value: 0x7f08006c
			public const int motorpercentagecontrol_customSliderPercentage = 2131230828;
			
			// aapt resource value: 0x7f08006b
			public const int motorpercentagecontrol_lblPercentageValue = 2131230827;
			
			// aapt resource value: 0x7f08009b
			public const int nextLayout = 2131230875;
			
			// aapt resource value: 0x7f08009e
			public const int nextLocation = 2131230878;
			
			// aapt resource value: 0x7f08006d
			public const int noBehaviourDefinedTextView = 2131230829;
			
			// aapt resource value: 0x7f080070
			public const int popupscreen_breadcrumb = 2131230832;
			
			// aapt resource value: 0x7f080009
			public const int popupscreen_btnBack = 2131230729;
			
			// aapt resource value: 0x7f080075
			public const int popupscreen_btnLeft = 2131230837;
			
			// aapt resource value: 0x7f080077
			public const int popupscreen_btnRight = 2131230839;
			
			// aapt resource value: 0x7f080074
			public const int popupscreen_layoutButtonGroup = 2131230836;
			
			// aapt resource value: 0x7f080073
			public const int popupscreen_layoutContent = 2131230835;
			
			// aapt resource value: 0x7f080071
			public const int popupscreen_lblTitleBar = 2131230833;
			
			// aapt resource value: 0x7f080076
			public const int popupscreen_viewGroupButtonSeparation = 2131230838;
			
			// aapt resource value: 0x7f080072
			public const int popupscreen_viewSeparation = 2131230834;
			
			// aapt resource value: 0x7f080098
			public const int previousLayout = 2131230872;
			
			// aapt resource value: 0x7f08009a
			public const int previousLocation = 2131230874;
			
			// aapt resource value: 0x7f080080
			public const int resetLayout = 2131230848;
			
			// aapt resource value: 0x7f080079
			public const int resettingDialog_ProgressBar = 2131230841;
			
			// aapt resource value: 0x7f080078
			public const int resettingDialog_Title = 2131230840;
			
			// aapt resource value: 0x7f08004b
			public const int secondLayout = 2131230795;
			
			// aapt resource value: 0x7f080082
			public const int settingsscreen_btnReset = 2131230850;
			
			// aapt resource value: 0x7f08007c
			public const int settingsscreen_btnTime = 2131230844;
			
			// aapt resource value: 0x7f08007f
			public const int settingsscreen_layoutLanguage = 2131230847;
			
			// aapt resource value: 0x7f08007e
			public const int settingsscreen_lblLanguage = 2131230846;
			
			// aapt resource value: 0x7f080081
			public const int settingsscreen_lblReset = 2131230849;
			
			// aapt resource value: 0x7f08007b
			public const int settingsscreen_lblTime = 2131230843;
			
			// aapt resource value: 0x7f08008f
			public const int slash = 2131230863;
			
			// aapt resource value: 0x7f080083
			public const int specialvaluecontrol_lblSpecialValue = 2131230851;
			
			// aapt resource value: 0x7f080086
			public const int speedvaluecontrol_customSliderPercentage = 2131230854;
			
			// aapt resource value: 0x7f080089
			public const int speedvaluecontrol_customSliderSpeed = 2131230857;
			
			// aapt resource value: 0x7f080085
			public const int speedvaluecontrol_lblPercentageValue = 2131230853;
			
			// aapt resource value: 0x7f080088
			public const int speedvaluecontrol_lblSpeedValue = 2131230856;
			
			// aapt resource value: 0x7f08008b
			public const int startScreen_ScrollView = 2131230859;
			
			// aapt resource value: 0x7f08008c
			public const int startScreen_SettingLayout = 2131230860;
			
			// aapt resource value: 0x7f08008a
			public const int startScreen_simulationLayout = 2131230858;
			
			// aapt resource value: 0x7f080094
			public const int startUp_CenterButton = 2131230868;
			
			// aapt resource value: 0x7f080093
			public const int startUp_LeftButton = 2131230867;
			
			// aapt resource value: 0x7f080095
			public const int startUp_RightButton = 2131230869;
			
			// aapt resource value: 0x7f08008e
			public const int startscreen_btnCondition = 2131230862;
			
			// aapt resource value: 0x7f080090
			public const int startscreen_btnSettings = 2131230864;
			
			// aapt resource value: 0x7f080091
			public const int startupView_ConnectingTextView = 2131230865;
			
			// aapt resource value: 0x7f08004e
			public const int subHelpPartition = 2131230798;
			
			// aapt resource value: 0x7f080096
			public const int swipeLayout = 2131230870;
			
			// aapt resource value: 0x7f080029
			public const int symbol = 2131230761;
			
			// aapt resource value: 0x7f08002a
			public const int symbolGridView = 2131230762;
			
			// aapt resource value: 0x7f08006f
			public const int text_noparameters = 2131230831;
			
			// aapt resource value: 0x7f0800aa
			public const int thermostataluecontrol_BtnNextArrow = 2131230890;
			
			// aapt resource value: 0x7f0800a9
			public const int thermostataluecontrol_BtnNextIcon = 2131230889;
			
			// aapt resource value: 0x7f0800a3
			public const int thermostataluecontrol_BtnPreviousArrow = 2131230883;
			
			// aapt resource value: 0x7f0800a4
			public const int thermostataluecontrol_BtnPreviousIcon = 2131230884;
			
			// aapt resource value: 0x7f0800a6
			public const int thermostataluecontrol_iconCurrent = 2131230886;
			
			// aapt resource value: 0x7f0800a0
			public const int thermostataluecontrol_imgCurrent = 2131230880;
			
			// aapt resource value: 0x7f0800a7
			public const int thermostataluecontrol_lblCurrent = 2131230887;
			
			// aapt resource value: 0x7f0800a1
			public const int thermostataluecontrol_lblThermostatValue = 2131230881;
			
			// aapt resource value: 0x7f08009f
			public const int thermostataluecontrol_lblTo = 2131230879;
			
			// aapt resource value: 0x7f0800a8
			public const int thermostataluecontrol_linearLayoutNext = 2131230888;
			
			// aapt resource value: 0x7f0800a2
			public const int thermostataluecontrol_linearLayoutPrevious = 2131230882;
			
			// aapt resource value: 0x7f0800a5
			public const int thermostataluecontrol_selectedItemLayout = 2131230885;
			
			// aapt resource value: 0x7f0800ab
			public const int timeConditionItem_LblDate = 2131230891;
			
			// aapt resource value: 0x7f0800ad
			public const int timeConditionItem_LblOccurence = 2131230893;
			
			// aapt resource value: 0x7f0800ac
			public const int timeConditionItem_SeekBarHalfMoon = 2131230892;
			
			// aapt resource value: 0x7f08007a
			public const int topContent = 2131230842;
			
			// aapt resource value: 0x7f08008d
			public const int topLayout = 2131230861;
			
			// aapt resource value: 0x7f080084
			public const int top_container = 2131230852;
			
			// aapt resource value: 0x7f080061
			public const int top_layout = 2131230817;
			
			// aapt resource value: 0x7f080006
			public const int txtCurrentLocationName = 2131230726;
			
			// aapt resource value: 0x7f0800b4
			public const int unconditionalPopup_LayoutBottom = 2131230900;
			
			// aapt resource value: 0x7f0800b6
			public const int unconditionalPopup_LayoutStartAdvancedSetting = 2131230902;
			
			// aapt resource value: 0x7f0800b0
			public const int unconditionalPopup_LayoutStartBehaviour = 2131230896;
			
			// aapt resource value: 0x7f0800b3
			public const int unconditionalPopup_LayoutStopBehaviour = 2131230899;
			
			// aapt resource value: 0x7f0800ae
			public const int unconditionalPopup_layoutStart = 2131230894;
			
			// aapt resource value: 0x7f0800b1
			public const int unconditionalPopup_layoutStop = 2131230897;
			
			// aapt resource value: 0x7f0800b5
			public const int unconditionalscreen_lblAdvancedSettings = 2131230901;
			
			// aapt resource value: 0x7f0800af
			public const int unconditionalscreen_lblStartBehaviour = 2131230895;
			
			// aapt resource value: 0x7f0800b2
			public const int unconditionalscreen_lblStopBehaviour = 2131230898;
			
			// aapt resource value: 0x7f0800b8
			public const int ventilationgeneralcontrol_customSliderBoostTimeValue = 2131230904;
			
			// aapt resource value: 0x7f0800b7
			public const int ventilationgeneralcontrol_lblBoostTimeValue = 2131230903;
			
			// aapt resource value: 0x7f0800ba
			public const int ventilationvaluecontrol_customSliderVentilationValue = 2131230906;
			
			// aapt resource value: 0x7f0800b9
			public const int ventilationvaluecontrol_lblVentilationValue = 2131230905;
			
			// aapt resource value: 0x7f0800bb
			public const int _01_Components_LayoutNoBehavourDefinedMessageTextView = 2131230907;
			
			// aapt resource value: 0x7f0800bc
			public const int action_list = 2131230908;
			
			// aapt resource value: 0x7f0800bd
			public const int add_button = 2131230909;
			
			// aapt resource value: 0x7f0800be
			public const int AlarmConditionalConditionsLayout = 2131230910;
			
			// aapt resource value: 0x7f0800bf
			public const int AlarmConditionalFalseStartBehaviourLayout = 2131230911;
			
			// aapt resource value: 0x7f0800c0
			public const int AlarmConditionalFalseStopBehaviourLayout = 2131230912;
			
			// aapt resource value: 0x7f0800c1
			public const int AlarmConditionalLayout = 2131230913;
			
			// aapt resource value: 0x7f0800c2
			public const int AlarmConditionalStartBehaviourLayout = 2131230914;
			
			// aapt resource value: 0x7f0800c3
			public const int AlarmConditionalStopBehaviourLayout = 2131230915;
			
			// aapt resource value: 0x7f0800c4
			public const int AlarmConditionalTrueStartBehaviourLayout = 2131230916;
			
			// aapt resource value: 0x7f0800c5
			public const int AlarmConditionalTrueStopBehaviourLayout = 2131230917;
			
			// aapt resource value: 0x7f0800c6
			public const int AlarmEditText = 2131230918;
			
			// aapt resource value: 0x7f0800c7
			public const int AlarmImageView = 2131230919;
			
			// aapt resource value: 0x7f0800c8
			public const int AlarmNameTextView = 2131230920;
			
			// aapt resource value: 0x7f0800c9
			public const int AlarmUnconditionalLayout = 2131230921;
			
			// aapt resource value: 0x7f0800ca
			public const int AlarmUnconditionalOffBehaviourLayout = 2131230922;
			
			// aapt resource value: 0x7f0800cb
			public const int AlarmUnconditionalOnBehaviourLayout = 2131230923;
			
			// aapt resource value: 0x7f0800cc
			public const int AlarmUnconditionalStartBehaviourLayout = 2131230924;
			
			// aapt resource value: 0x7f0800cd
			public const int AlarmUnconditionalStopBehaviourLayout = 2131230925;
			
			// aapt resource value: 0x7f0800ce
			public const int back_button = 2131230926;
			
			// aapt resource value: 0x7f0800cf
			public const int BackButton = 2131230927;
			
			// aapt resource value: 0x7f0800d0
			public const int bottomContainer = 2131230928;
			
			// aapt resource value: 0x7f0800d1
			public const int breadcrumb_layout = 2131230929;
			
			// aapt resource value: 0x7f0800d2
			public const int btn_center_wave = 2131230930;
			
			// aapt resource value: 0x7f0800d3
			public const int btn_help = 2131230931;
			
			// aapt resource value: 0x7f0800d4
			public const int btn_left_wave = 2131230932;
			
			// aapt resource value: 0x7f0800d5
			public const int btn_reset_all_actions = 2131230933;
			
			// aapt resource value: 0x7f0800d6
			public const int btn_right_wave = 2131230934;
			
			// aapt resource value: 0x7f0800d7
			public const int btn_update_time = 2131230935;
			
			// aapt resource value: 0x7f0800d8
			public const int btnCancel = 2131230936;
			
			// aapt resource value: 0x7f0800d9
			public const int btnCenteredButton = 2131230937;
			
			// aapt resource value: 0x7f0800da
			public const int BtnCondition = 2131230938;
			
			// aapt resource value: 0x7f0800db
			public const int BtnSettings = 2131230939;
			
			// aapt resource value: 0x7f0800dc
			public const int calendar_content = 2131230940;
			
			// aapt resource value: 0x7f0800dd
			public const int container_layout = 2131230941;
			
			// aapt resource value: 0x7f0800de
			public const int container_stepper = 2131230942;
			
			// aapt resource value: 0x7f0800df
			public const int containerLayout = 2131230943;
			
			// aapt resource value: 0x7f0800e0
			public const int control_container = 2131230944;
			
			// aapt resource value: 0x7f0800e1
			public const int customSlider = 2131230945;
			
			// aapt resource value: 0x7f0800e2
			public const int customSliderPercentage = 2131230946;
			
			// aapt resource value: 0x7f0800e3
			public const int customSliderSpeed = 2131230947;
			
			// aapt resource value: 0x7f0800e4
			public const int decrease_slider_value = 2131230948;
			
			// aapt resource value: 0x7f0800e5
			public const int dialog_buttonList = 2131230949;
			
			// aapt resource value: 0x7f0800e6
			public const int dialog_message = 2131230950;
			
			// aapt resource value: 0x7f0800e7
			public const int dialog_separator = 2131230951;
			
			// aapt resource value: 0x7f0800e8
			public const int dialog_title = 2131230952;
			
			// aapt resource value: 0x7f0800e9
			public const int galleryItemView = 2131230953;
			
			// aapt resource value: 0x7f0800ea
			public const int gridSymbol = 2131230954;
			
			// aapt resource value: 0x7f0800eb
			public const int header_layout = 2131230955;
			
			// aapt resource value: 0x7f0800ec
			public const int helpContent = 2131230956;
			
			// aapt resource value: 0x7f0800ed
			public const int icontypeGallery = 2131230957;
			
			// aapt resource value: 0x7f0800ee
			public const int imageview_slider_nextNavigationbutton = 2131230958;
			
			// aapt resource value: 0x7f0800ef
			public const int imageview_slider_previousNavigationbutton = 2131230959;
			
			// aapt resource value: 0x7f0800f0
			public const int img_exclamation_pic = 2131230960;
			
			// aapt resource value: 0x7f0800f1
			public const int img_location_icon = 2131230961;
			
			// aapt resource value: 0x7f0800f2
			public const int imgControlIcon = 2131230962;
			
			// aapt resource value: 0x7f0800f3
			public const int ImgDateRule = 2131230963;
			
			// aapt resource value: 0x7f0800f4
			public const int increase_slider_value = 2131230964;
			
			// aapt resource value: 0x7f0800f5
			public const int iv_control_next_icon = 2131230965;
			
			// aapt resource value: 0x7f0800f6
			public const int iv_control_prev_icon = 2131230966;
			
			// aapt resource value: 0x7f0800f7
			public const int iv_current_icon = 2131230967;
			
			// aapt resource value: 0x7f0800f8
			public const int iv_current_prog_icon = 2131230968;
			
			// aapt resource value: 0x7f0800f9
			public const int label_current_intervals = 2131230969;
			
			// aapt resource value: 0x7f0800fa
			public const int label_option = 2131230970;
			
			// aapt resource value: 0x7f0800fb
			public const int label_startingdate = 2131230971;
			
			// aapt resource value: 0x7f0800fc
			public const int layout_advancedSettings = 2131230972;
			
			// aapt resource value: 0x7f0800fd
			public const int layout_andmoedontequalother_inscheme = 2131230973;
			
			// aapt resource value: 0x7f0800fe
			public const int layout_behaviourStart = 2131230974;
			
			// aapt resource value: 0x7f0800ff
			public const int layout_behaviourStop = 2131230975;
			
			// aapt resource value: 0x7f080100
			public const int layout_boostTimeValue = 2131230976;
			
			// aapt resource value: 0x7f080101
			public const int layout_calendarinfo_inscheme = 2131230977;
			
			// aapt resource value: 0x7f080102
			public const int layout_condition = 2131230978;
			
			// aapt resource value: 0x7f080103
			public const int layout_condition_mets_startBehaviour = 2131230979;
			
			// aapt resource value: 0x7f080104
			public const int layout_condition_mets_stopBehaviour = 2131230980;
			
			// aapt resource value: 0x7f080105
			public const int layout_condition_not_mets_startBehaviour = 2131230981;
			
			// aapt resource value: 0x7f080106
			public const int layout_condition_not_mets_stopBehaviour = 2131230982;
			
			// aapt resource value: 0x7f080107
			public const int layout_content = 2131230983;
			
			// aapt resource value: 0x7f080108
			public const int layout_interval = 2131230984;
			
			// aapt resource value: 0x7f080109
			public const int layout_monthly = 2131230985;
			
			// aapt resource value: 0x7f08010a
			public const int layout_next = 2131230986;
			
			// aapt resource value: 0x7f08010b
			public const int layout_occurence = 2131230987;
			
			// aapt resource value: 0x7f08010c
			public const int layout_occurencephone = 2131230988;
			
			// aapt resource value: 0x7f08010d
			public const int layout_phone_weekly = 2131230989;
			
			// aapt resource value: 0x7f08010e
			public const int layout_place_value_container = 2131230990;
			
			// aapt resource value: 0x7f08010f
			public const int layout_prev = 2131230991;
			
			// aapt resource value: 0x7f080110
			public const int layout_scheme = 2131230992;
			
			// aapt resource value: 0x7f080111
			public const int layout_seperated = 2131230993;
			
			// aapt resource value: 0x7f080112
			public const int layout_slider_content = 2131230994;
			
			// aapt resource value: 0x7f080113
			public const int layout_slider_graph = 2131230995;
			
			// aapt resource value: 0x7f080114
			public const int layout_slider_previousNavigation = 2131230996;
			
			// aapt resource value: 0x7f080115
			public const int layout_startBehaviour = 2131230997;
			
			// aapt resource value: 0x7f080116
			public const int layout_startdate_inscheme = 2131230998;
			
			// aapt resource value: 0x7f080117
			public const int layout_stopBehaviour = 2131230999;
			
			// aapt resource value: 0x7f080118
			public const int layout_weekly = 2131231000;
			
			// aapt resource value: 0x7f080119
			public const int layout_weeklyphone = 2131231001;
			
			// aapt resource value: 0x7f08011a
			public const int LayoutContentRelative = 2131231002;
			
			// aapt resource value: 0x7f08011b
			public const int LayoutLanguage = 2131231003;
			
			// aapt resource value: 0x7f08011c
			public const int LayoutSettings = 2131231004;
			
			// aapt resource value: 0x7f08011d
			public const int lb_control = 2131231005;
			
			// aapt resource value: 0x7f08011e
			public const int lb_current = 2131231006;
			
			// aapt resource value: 0x7f08011f
			public const int lb_language_label = 2131231007;
			
			// aapt resource value: 0x7f080120
			public const int lb_next_trans = 2131231008;
			
			// aapt resource value: 0x7f080121
			public const int lb_prev_trans = 2131231009;
			
			// aapt resource value: 0x7f080122
			public const int lb_reset_all_actions_content = 2131231010;
			
			// aapt resource value: 0x7f080123
			public const int lb_time_content = 2131231011;
			
			// aapt resource value: 0x7f080124
			public const int lb_to = 2131231012;
			
			// aapt resource value: 0x7f080125
			public const int lb_type = 2131231013;
			
			// aapt resource value: 0x7f080126
			public const int lbAlarmConditionalConditionsMet = 2131231014;
			
			// aapt resource value: 0x7f080127
			public const int lbAlarmConditionalConditionsNotMet = 2131231015;
			
			// aapt resource value: 0x7f080128
			public const int lbl_advancedSettings = 2131231016;
			
			// aapt resource value: 0x7f080129
			public const int lbl_canvas_movement_beschrijving = 2131231017;
			
			// aapt resource value: 0x7f08012a
			public const int lbl_condition_met = 2131231018;
			
			// aapt resource value: 0x7f08012b
			public const int lbl_condition_not_met = 2131231019;
			
			// aapt resource value: 0x7f08012c
			public const int lbl_draai_tijd_dicht = 2131231020;
			
			// aapt resource value: 0x7f08012d
			public const int lbl_draai_tijd_open = 2131231021;
			
			// aapt resource value: 0x7f08012e
			public const int lbl_garvetra_flavour = 2131231022;
			
			// aapt resource value: 0x7f08012f
			public const int lbl_message_with_imageview = 2131231023;
			
			// aapt resource value: 0x7f080130
			public const int lbl_motor_reaction_time = 2131231024;
			
			// aapt resource value: 0x7f080131
			public const int lbl_startBehaviour = 2131231025;
			
			// aapt resource value: 0x7f080132
			public const int lbl_stopBehaviour = 2131231026;
			
			// aapt resource value: 0x7f080133
			public const int lbl_tip = 2131231027;
			
			// aapt resource value: 0x7f080134
			public const int lbl_title = 2131231028;
			
			// aapt resource value: 0x7f080135
			public const int lblAlarmConditionalTrueStartBehaviorLabel = 2131231029;
			
			// aapt resource value: 0x7f080136
			public const int lblAlarmConditionalTrueStopBehaviourLabel = 2131231030;
			
			// aapt resource value: 0x7f080137
			public const int lblAlarmUnconditionalStartBehaviorLabel = 2131231031;
			
			// aapt resource value: 0x7f080138
			public const int lblAlarmUnconditionalStopBehaviourLabel = 2131231032;
			
			// aapt resource value: 0x7f080139
			public const int lblCalendar = 2131231033;
			
			// aapt resource value: 0x7f08013a
			public const int lblControlsName = 2131231034;
			
			// aapt resource value: 0x7f08013b
			public const int LblDate = 2131231035;
			
			// aapt resource value: 0x7f08013c
			public const int lblDescription = 2131231036;
			
			// aapt resource value: 0x7f08013d
			public const int lblLightThresholdValue = 2131231037;
			
			// aapt resource value: 0x7f08013e
			public const int lblLocationName = 2131231038;
			
			// aapt resource value: 0x7f08013f
			public const int LblOccurent = 2131231039;
			
			// aapt resource value: 0x7f080140
			public const int lblPercentageValue = 2131231040;
			
			// aapt resource value: 0x7f080141
			public const int lblScheme = 2131231041;
			
			// aapt resource value: 0x7f080142
			public const int LblSimulation = 2131231042;
			
			// aapt resource value: 0x7f080143
			public const int lblSpecialValue = 2131231043;
			
			// aapt resource value: 0x7f080144
			public const int lblSpeedValue = 2131231044;
			
			// aapt resource value: 0x7f080145
			public const int lblSymbol = 2131231045;
			
			// aapt resource value: 0x7f080146
			public const int lblVentilationValue = 2131231046;
			
			// aapt resource value: 0x7f080147
			public const int location_item_background = 2131231047;
			
			// aapt resource value: 0x7f080148
			public const int location_item_view = 2131231048;
			
			// aapt resource value: 0x7f080149
			public const int next_layout = 2131231049;
			
			// aapt resource value: 0x7f08014a
			public const int nextPage = 2131231050;
			
			// aapt resource value: 0x7f08014b
			public const int parent_draai_tijd_dicht = 2131231051;
			
			// aapt resource value: 0x7f08014c
			public const int parent_draai_tijd_open = 2131231052;
			
			// aapt resource value: 0x7f08014d
			public const int popup_footer_group_button = 2131231053;
			
			// aapt resource value: 0x7f08014e
			public const int popup_screen_container = 2131231054;
			
			// aapt resource value: 0x7f08014f
			public const int popupContainer = 2131231055;
			
			// aapt resource value: 0x7f080150
			public const int popupscreen_button_left = 2131231056;
			
			// aapt resource value: 0x7f080151
			public const int popupscreen_button_right = 2131231057;
			
			// aapt resource value: 0x7f080152
			public const int popupscreen_title = 2131231058;
			
			// aapt resource value: 0x7f080153
			public const int previous_layout = 2131231059;
			
			// aapt resource value: 0x7f080154
			public const int previousPage = 2131231060;
			
			// aapt resource value: 0x7f080155
			public const int progress_bar = 2131231061;
			
			// aapt resource value: 0x7f080156
			public const int questionMarkContainer = 2131231062;
			
			// aapt resource value: 0x7f080157
			public const int scheme_content = 2131231063;
			
			// aapt resource value: 0x7f080158
			public const int seekbar_draai_tijd_dicht = 2131231064;
			
			// aapt resource value: 0x7f080159
			public const int seekbar_draai_tijd_open = 2131231065;
			
			// aapt resource value: 0x7f08015a
			public const int seekbar_option = 2131231066;
			
			// aapt resource value: 0x7f08015b
			public const int SeekBarTime = 2131231067;
			
			// aapt resource value: 0x7f08015c
			public const int separator = 2131231068;
			
			// aapt resource value: 0x7f08015d
			public const int simulation_layout = 2131231069;
			
			// aapt resource value: 0x7f08015e
			public const int slider_body = 2131231070;
			
			// aapt resource value: 0x7f08015f
			public const int slider_left_image = 2131231071;
			
			// aapt resource value: 0x7f080160
			public const int slider_right_image = 2131231072;
			
			// aapt resource value: 0x7f080161
			public const int sliderVentilationValue = 2131231073;
			
			// aapt resource value: 0x7f080162
			public const int SvContent = 2131231074;
			
			// aapt resource value: 0x7f080163
			public const int text_location = 2131231075;
			
			// aapt resource value: 0x7f080164
			public const int TextControleName_edit = 2131231076;
			
			// aapt resource value: 0x7f080165
			public const int timeSlider = 2131231077;
			
			// aapt resource value: 0x7f080166
			public const int topContainer = 2131231078;
			
			// aapt resource value: 0x7f080167
			public const int txt_location_name = 2131231079;
			
			// aapt resource value: 0x7f080168
			public const int txtBoostTimeValue = 2131231080;
			
			// aapt resource value: 0x7f080169
			public const int txtPercentageValue = 2131231081;
			
			// aapt resource value: 0x7f08016a
			public const int vciveSeparatorButton = 2131231082;
			
			static Id() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Integer {
			
			// aapt resource value: 0x7f070000
			public const int location_button_width = 2131165184;
			
			static Integer() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		/// <summary>
		///  Resources layout.
		/// </summary>
		public class Layout {
			
			// aapt resource value: 0x7f030000
			public const int AlarmView = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int BreadCrumb = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int CalenderControlScreen = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int CalenderControlScreenPhone = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int ChangeLocationScreen = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int ConditionalPopup = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int CustomDialogView = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int CustomDialogViewPhone = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int CustomSliderControl = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int DelayValueControl = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int DiamondCalendarItem = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int DiamondCalendarItemPhone = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int ElementItemView = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int GalleryItem = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int HelpPopupScreen = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int HelpPopupScreenPhone = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int LocationItem = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int MotorGeneralValueControl = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int MotorGeneralValueControlPhone = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int MotorPercentageControl = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int NoBehaviorDefinedControl = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int NoParametterScreen = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int PopupScreen = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int ResettingDialogView = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int ResettingDialogViewPhone = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int SettingsScreen = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int SettingsScreenPhone = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int SpecialValueControl = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int SpeedValueControl = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int StartScreen = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int StartUpView = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int SwipeScreen = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int ThermostatValueControl = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int ThermostatValueControlPhone = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int TimeConditionItem = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int TimeConditionItemPhone = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int UnconditionalPopupScreen = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int VentilationGeneralValueControl = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int VentilationValueControl = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int _01_Components_LayoutNoBehavourDefined = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int alarm_control = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int AlarmConditionalLayout = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int AlarmUnConditionalLayout = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int ChangeLocationActivity = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int ConditionalControl = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int ControlMotorPercentageLayout = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int ControlSpeedValueLayout = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int ControlVentilationGeneralValueLayout = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int custom_dialog = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int custom_dialog_phone = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int custom_slider = 2130903090;
			
			// aapt resource value: 0x7f030033
			public const int Delay_Value = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int gallery_item = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int help_popup = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int help_popup_phone = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int light_threshold_control = 2130903095;
			
			// aapt resource value: 0x7f030038
			public const int loading = 2130903096;
			
			// aapt resource value: 0x7f030039
			public const int LocationView = 2130903097;
			
			// aapt resource value: 0x7f03003a
			public const int message_with_imageview = 2130903098;
			
			// aapt resource value: 0x7f03003b
			public const int Motor_Time_Configuration = 2130903099;
			
			// aapt resource value: 0x7f03003c
			public const int Motor_Time_Configuration_Phone = 2130903100;
			
			// aapt resource value: 0x7f03003d
			public const int Popup_Screen_layout = 2130903101;
			
			// aapt resource value: 0x7f03003e
			public const int resetting_dialog = 2130903102;
			
			// aapt resource value: 0x7f03003f
			public const int resetting_dialog_phone = 2130903103;
			
			// aapt resource value: 0x7f030040
			public const int Settings_Content_layout = 2130903104;
			
			// aapt resource value: 0x7f030041
			public const int Settings_Content_layout_phone = 2130903105;
			
			// aapt resource value: 0x7f030042
			public const int special_value_control = 2130903106;
			
			// aapt resource value: 0x7f030043
			public const int StartScreenLayout = 2130903107;
			
			// aapt resource value: 0x7f030044
			public const int Swipe_Layout = 2130903108;
			
			// aapt resource value: 0x7f030045
			public const int thermostat_value_control = 2130903109;
			
			// aapt resource value: 0x7f030046
			public const int thermostat_value_control_phone = 2130903110;
			
			// aapt resource value: 0x7f030047
			public const int time_automation_item_phone = 2130903111;
			
			// aapt resource value: 0x7f030048
			public const int time_automation_item_tablet = 2130903112;
			
			// aapt resource value: 0x7f030049
			public const int time_condition_item_phone = 2130903113;
			
			// aapt resource value: 0x7f03004a
			public const int time_condition_item_tablet = 2130903114;
			
			// aapt resource value: 0x7f03004b
			public const int UnconditionalControl = 2130903115;
			
			// aapt resource value: 0x7f03004c
			public const int ValuesCalendar = 2130903116;
			
			// aapt resource value: 0x7f03004d
			public const int ValuesCalendar_phone = 2130903117;
			
			// aapt resource value: 0x7f03004e
			public const int ventilation_value_control = 2130903118;
			
			static Layout() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
	}
}
#pragma warning restore 1591
