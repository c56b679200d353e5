/*
 * Shows a settings popup with a language selector, a button that sends the device's current time
 * to the controller and, when Root.IsSuitableAPIVersion holds, a reset-all-actions button. The six
 * language buttons come from _languageOptions. GetLanguageBasedOnIndex maps a button index to an
 * ISO code and GetLanguageButton maps a code back to a button, so the list order and both switches
 * must stay aligned. Picking a language calls Localizer.ChangeLanguage and then ShowText, which
 * relabels the screen in place. The time request is asynchronous; a failure is logged and reported
 * through Root.NotifyCommunicationError.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using System.Collections.Generic;
using Shared.NhcRoot;
using Shared.Localization;
using Shared.Utilities;
using Android.Graphics;
using Shared.Model;
using IIpInterfaceProxy.IpProxyResponse;
using ValnoNex.Utilities.Logging;

namespace ValnoNex
{
	[Activity(Label = "SettingsActivity")]
	public class SettingsActivity : PopupScreenActivity
	{
		#region private variables

		/// <summary>
		/// Display names whose order fixes each button's index: 0 English through 5 svenska.
		/// </summary>
		private List<string> _languageOptions;

		private LinearLayout _layoutLanguage;

		private Button _btnTime;

		private TextView _lblTime;

		private TextView _lblLanguage;

		private LayoutInflater _inflater;

		private CalendarToggleButton[] _listLanguageButton;

		private TextView _resetLabel;

		private Button _resetButton;

		#endregion private variables

		#region Methods

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			PopupTitle = Localizer.GetText("Settings");

			InitializeElement();

			//Draw language button
			DrawLanguageButton(_languageOptions.Count);

			//Show LanguageName
			GetLanguageButton(Localizer.GetCurrentLanguage()).IsSelected = true;

			// Only the right button, labelled Close, stays in the button group.
			LayOutButtonGroup.FindViewById<Button>(Resource.Id.btnCancel).Visibility = ViewStates.Gone;
			LayOutButtonGroup.FindViewById<View>(Resource.Id.separator).Visibility = ViewStates.Gone;
		}

		private void InitializeElement()
		{
			// Filled only when empty, so an existing list keeps its contents.
			if (_languageOptions == null)
				_languageOptions = new List<string>
				{
					"English",
					"Nederlands",
					"français",
					"Deutsch",
					"Slovenčina",
					"svenska"
				};
			// Language
			_inflater = (LayoutInflater)GetSystemService(Context.LayoutInflaterService);
			// The layout must be inflated into ContentLayout before the FindViewById calls below,
			// or they would find nothing.
			_inflater.Inflate(GlobalInformation.IS_TABLET ? Resource.Layout.Settings_Content_layout :
									Resource.Layout.Settings_Content_layout_phone, ContentLayout);
			// Btn time
			_btnTime = FindViewById<Button>(Resource.Id.btn_update_time);
			_btnTime.Typeface = GlobalInformation.REGULAR_FONT;
			_lblTime = FindViewById<TextView>(Resource.Id.lb_time_content);
			_lblTime.Typeface = GlobalInformation.REGULAR_FONT;
			_lblLanguage = FindViewById<TextView>(Resource.Id.lb_language_label);
			_lblLanguage.Typeface = GlobalInformation.REGULAR_FONT;
			_layoutLanguage = FindViewById<LinearLayout>(Resource.Id.LayoutLanguage);

			// Reset Actions
			if (Root.IsSuitableAPIVersion)
			{
				_resetLabel = FindViewById<TextView>(Resource.Id.lb_reset_all_actions_content);
				_resetLabel.Typeface = GlobalInformation.REGULAR_FONT;
				_resetLabel.Visibility = ViewStates.Visible;

				_resetButton = FindViewById<Button>(Resource.Id.btn_reset_all_actions);
				_resetButton.Typeface = GlobalInformation.REGULAR_FONT;
				_resetButton.Visibility = ViewStates.Visible;
				_resetButton.Click += OnResetButtonClicked;
			}
			ShowText();
			_btnTime.Click += OnUpdateElvinixHomeControlTime;
		}

		//This event is to update Elvinix Home Control time
		private void OnUpdateElvinixHomeControlTime(Object sender, EventArgs e)
		{
			// Sends the phone's local clock time; SetTimeResponseCallback handles the reply.
			Root.Proxy.BeginSendRequest(new IIpInterfaceProxy.IpProxyRequest.IpProxyRequestSetTime()
			{
				Time = DateTime.Now
			}, SetTimeResponseCallback);
		}

		private void SetTimeResponseCallback(IpProxyResponse response)
		{
			// Only failure is acted on; a successful reply needs no update on this screen.
			if (!response.Success)
			{
				Log.WriteLog(LogMsgType.Error, "Setting the time failed, errorcode: {0}", response.ErrorCode);
				Root.NotifyCommunicationError();
			}
		}

		//Draw language button
		private void DrawLanguageButton(int buttonNumbers)
		{
			_listLanguageButton = new CalendarToggleButton[buttonNumbers];
			for (int i = 0; i < buttonNumbers; i++)
			{
				_listLanguageButton[i] = new CalendarToggleButton(this);
				// The position label ("First", "Last" or "Center") chooses the button's
				// background.
				_listLanguageButton[i].CurrentPosition = GetCurrentButtonPosition(i, buttonNumbers);
				// The size argument is 1/n on tablets, about 0.167 for six buttons, and 0.5 on
				// phones; i becomes the button's Index.
				_listLanguageButton[i].SetAttributes(_languageOptions[i], i, GlobalInformation.IS_TABLET ? 1f / buttonNumbers : 0.5f, false);
				_listLanguageButton[i].IsSelected = false;
				_listLanguageButton[i].Click += ClickLanguageButton;
				_layoutLanguage.AddView(_listLanguageButton[i]);
			}
		}

		//IsShow language button
		private CalendarToggleButton GetLanguageButton(string ISOCode)
		{
			// Any code not listed falls back to the English button.
			switch (ISOCode)
			{
				case "en":
					return _listLanguageButton[0];
				case "nl":
					return _listLanguageButton[1];
				case "fr":
					return _listLanguageButton[2];
				case "de":
					return _listLanguageButton[3];
				case "sk":
					return _listLanguageButton[4];
				case "sv":
					return _listLanguageButton[5];
				default:
					return _listLanguageButton[0];
			}
		}

		//Detect which language to be change by positioning
		private string GetLanguageBasedOnIndex(int index)
		{
			switch (index)
			{
				case 0:
					return "en";
				case 1:
					return "nl";
				case 2:
					return "fr";
				case 3:
					return "de";
				case 4:
					return "sk";
				case 5:
					return "sv";
				default:
					return "en";
			}
		}

		//Return the current position of button to set background
		private string GetCurrentButtonPosition(int position, int buttonNumbers)
		{
			// For six buttons, 0 is first, 5 is last and 1 to 4 are center; with a single button
			// it counts as first.
			if (position == 0)
				return "First position";
			else
				if (position == buttonNumbers - 1)
				return "Last position";
			return "Center position";
		}

		//On click language button
		private void ClickLanguageButton(object sender, EventArgs e)
		{
			var languageButton = sender as CalendarToggleButton;
			// Update
			GetLanguageButton(Localizer.GetCurrentLanguage().Substring(0, 2)).IsSelected = false;
			// Select the new
			languageButton.IsSelected = true;
			//Detect Language index
			int currentPos = 0;
			if (languageButton != null)
			{
				// Index was set from the loop counter in DrawLanguageButton, so it maps directly
				// to GetLanguageBasedOnIndex.
				currentPos = languageButton.Index;
				//Change language
				Localizer.ChangeLanguage(GetLanguageBasedOnIndex(currentPos));
			}
			//Finally text
			ShowText();
		}

		private void OnResetButtonClicked(object sender, EventArgs eventArgs)
		{
			var dialog = new ResetActionDialog(this, true);
			dialog.Show();
		}

		//Show upper text
		private void ShowText()
		{
			// Called again after each language change, so every label set here follows the new
			// language without reopening the screen.
			PopupTitle = Localizer.GetText("Settings");

			_btnTime.Text = Localizer.GetText("Update_Time");

			_lblLanguage.Text = Localizer.GetText("Language");

			_lblTime.Text = Localizer.GetText("Time");

			RightButtonName = Localizer.GetText("Close");

			if (Root.IsSuitableAPIVersion)
			{
				_resetLabel.Text = Localizer.GetText("ResetAllActionsLabel");
				_resetButton.Text = Localizer.GetText("ResetAllButonText");
			}
        }

		public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
		{
			base.OnConfigurationChanged(newConfig);
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			// Unsubscribes from the time, language and reset buttons, releases the language
			// buttons and drops references, then forces a garbage collection.
			if (_btnTime != null)
			{
				_btnTime.Click -= OnUpdateElvinixHomeControlTime;
				_btnTime = null;
			}
			if (_languageOptions != null)
			{
				for (int i = 0; i < _languageOptions.Count; i++)
				{
					if (_listLanguageButton[i] != null)
					{
						_listLanguageButton[i].Click -= ClickLanguageButton;
						_listLanguageButton[i] = null;
					}
				}
			}
			if (_listLanguageButton != null)
			{
				for (int i = 0; i < _listLanguageButton.Length; i++)
				{
					if (_listLanguageButton[i] != null)
					{
						_listLanguageButton[i].Dispose();
						_listLanguageButton[i] = null;
					}
				}
			}

			if (_resetButton != null)
			{
				_resetButton.Click -= OnResetButtonClicked;
				_resetButton = null;
			}

			_resetLabel = null;
			_listLanguageButton = null;
			_languageOptions = null;
			_layoutLanguage = null;
			_btnTime = null;
			_lblTime = null;
			_lblLanguage = null;
			_inflater = null;

			System.GC.Collect();
		}
		#endregion
	}
}
