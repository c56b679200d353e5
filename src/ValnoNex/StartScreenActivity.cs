/*
 * Shows the location picker: one button per location that has actions, arranged in a scrolling
 * grid, plus settings and legal buttons. OnCreate wires the views and collects the eligible
 * locations. It then publishes them as GlobalInformation.LOCATIONS and creates the matching
 * LocationButton array. Each OnResume lays the buttons out again and recreates them on later
 * visits; on the first layout they drop in row by row. Tapping a button runs a chain of animations
 * while the other visible buttons shrink into the centre, then starts LocationScreenActivity with
 * the tapped index.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Shared.Localization;
using Shared.NhcRoot;
using Shared.Utilities;
using Shared.Model;
using RelativeLayout = Android.Widget.RelativeLayout;

namespace ValnoNex
{
    /// <summary>
    /// These ConfigChanges stop Android from recreating the activity on rotation or keyboard
    /// changes, so OnConfigurationChanged rebuilds the grid itself.
    /// </summary>
    [Activity(Label = "StartScreenActivity", ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class StartScreenActivity : RootActivity
    {
        public const string IS_CLICKED_BACK = "clickBack";
        public const int SIMULATION_TEXT_SIZE_PHONE = 22;
        private const int SIMULATION_LAYOUT_HEIGHT = 55;
        /// <summary>
        /// Milliseconds between the drop-in starts of consecutive buttons; MOVE_SPEED is the
        /// duration in milliseconds of every move, shrink and drop animation.
        /// </summary>
        private const int ELEMENT_BUTTON_DROP_DELAY_TIME = 180;
        private const int ELEMENT_BUTTON_MOVE_SPEED = 350;
        private const int LANDSCAPE_COLUM_PER_ROW = 3;
        private const int PORTRAIT_COLUM_PER_ROW = 2;
        private const int SETTING_LAYOUT_HEIGHT = 40;
       
        /// <summary>
        /// Indexed in parallel with GlobalInformation.LOCATIONS. RetrieveData sizes it and
        /// ShowLocations fills it.
        /// </summary>
        public  LocationButton[] _locationButtons;

        /// <summary>
        /// True from OnCreate until the first AddLocationButton completes. It enables the drop-in
        /// animation and keeps the first OnResume from recreating buttons that RetrieveData has
        /// just built.
        /// </summary>
        private bool _isFirstCome;
        /// <summary>
        /// Cleared while the open animation runs so further taps are ignored, and set again once
        /// LocationScreenActivity has been started.
        /// </summary>
        private bool isLocationOpened = true;
        private List<Location> _locations;
        private TextView _layoutSimulation;
        private RelativeLayout _contentLayout;
        private RelativeLayout _settingLayout;
        private RelativeLayout _blankButton;
        private Button _btnSettings;
        private Button _btnCondition;
        private ScrollView _scrollView;
        private int _buttonHeight;
        private int _buttonWidth;
        private int _columnPerRow;
        private int _buttonPosition;
        private int _settingLayoutHeight;
        private int _simulationLayoutHeight;

        /// <summary>
        /// The order matters: views must exist first, and GetLocations must fill _locations before
        /// RetrieveData publishes it and sizes the button array.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            _isFirstCome = true;
            SetContentView(Resource.Layout.StartScreenLayout);
            InitializeElement();
            GetLocations();
            RetrieveData();
        }

        private void InitializeElement()
        {
            _layoutSimulation = FindViewById<TextView>(Resource.Id.LblSimulation);
            _scrollView = FindViewById<ScrollView>(Resource.Id.SvContent);
            _settingLayout = FindViewById<RelativeLayout>(Resource.Id.LayoutContentRelative);
            _contentLayout = FindViewById<RelativeLayout>(Resource.Id.LayoutSettings);
            _btnSettings = FindViewById<Button>(Resource.Id.BtnSettings);
            _btnCondition = FindViewById<Button>(Resource.Id.BtnCondition);
            _btnSettings.Text = Localizer.GetText("Settings");
            _btnSettings.Typeface = GlobalInformation.ITALIC_FONT;
            _layoutSimulation.Typeface = GlobalInformation.ITALIC_FONT;
            _btnSettings.Click += OpenSettings;
            _btnCondition.Click += OpenTermAndConditions;
            if (!GlobalInformation.IS_TABLET)
            {
                _layoutSimulation.TextSize = SIMULATION_TEXT_SIZE_PHONE;
            }
            
            if (Root.IsSimulationModeActive)
                _layoutSimulation.Visibility = ViewStates.Visible;
        }

        private void OpenSettings(object sender, EventArgs e)
        {
            Intent intent = new Intent(this, typeof(SettingsActivity));
            intent.SetFlags(ActivityFlags.ClearTop);
            StartActivity(intent);
        }

        private void OpenTermAndConditions(object sender, EventArgs e)
        {
            Intent intent = new Intent(this, typeof (LegalActivity));
            StartActivity(intent);
        }
        /// <summary>
        /// Keeps only locations with at least one action: the default location first, then the
        /// normal locations in model order.
        /// </summary>
        private void GetLocations()
        {
            _locations = new List<Location>();
            LocationIconManager.Initialize(Root.Model.Locations);
            if (Root.Model.Locations.DefaultLocation.Actions != null && Root.Model.Locations.DefaultLocation.Actions.Count > 0)
            {
                _locations.Add(Root.Model.Locations.DefaultLocation);
            }

            foreach (Location location in Root.Model.Locations.NormalLocations)
            {
                if (location.Actions != null && location.Actions.Count > 0)
                {
                    _locations.Add(location);
                }
            }
        }

        /// <summary>
        /// Converts dp sizes to pixels, so on a phone with density 2.0 a button is 310 × 240 px.
        /// Each button gets the distinct id int.MaxValue - 100 - index, which AddLocationButton
        /// uses as a RelativeLayout anchor.
        /// </summary>
        private void ShowLocations()
        {
            _buttonWidth = (int) (GlobalInformation.DENSITY*(GlobalInformation.IS_TABLET ? 280 : 155));
            _buttonHeight = (int) (GlobalInformation.DENSITY*(GlobalInformation.IS_TABLET ? 220 : 120));
            for (int i = 0; i < GlobalInformation.LOCATIONS.Count; i++)
            {
                _locationButtons[i] = new LocationButton(this, GlobalInformation.LOCATIONS[i], i);
                _locationButtons[i].Id = int.MaxValue - i - 100;
                _locationButtons[i].ClickedButton += OpenLocationScreen;
            }
        }

        /// <summary>
        /// The tapped button runs three TranslateAnimations, each started from the previous one's
        /// AnimationEnd. The first moves nowhere and only waits one move duration; the second
        /// slides to the horizontal centre; the third slides up off the screen. Meanwhile every
        /// other visible button shrinks toward the centre. If no other button is visible, the wait
        /// is skipped.
        /// </summary>
        private void OpenLocationScreen(int position)
        {
            if (isLocationOpened)
            {
                List<Animation> animations = new List<Animation>();

                _buttonPosition = position;
                _locationButtons[position].BringToFront();
                isLocationOpened = false;
                _blankButton.Visibility = ViewStates.Gone;

                int[] locationOnScreen = new int[2];
                _locationButtons[position].GetLocationOnScreen(locationOnScreen);
                float xStart, xEnd;
                xStart = _locationButtons[position].Left;
                // For a 1080 px screen and a 310 px button, xEnd is 540 - 155 = 385, so a button
                // at Left 50 moves 335 px.
                xEnd = ((ResolutionHelper.GetCurrentWidth()/2) - _buttonWidth/2);

                TranslateAnimation animation = new TranslateAnimation(0, 0, 0, 0);
                animation.Duration = ELEMENT_BUTTON_MOVE_SPEED;
                TranslateAnimation moveToCenterAnimation = new TranslateAnimation(0, xEnd - xStart, 0, 0);
                moveToCenterAnimation.Duration = ELEMENT_BUTTON_MOVE_SPEED;
                // Keeps the horizontal offset reached so far and rises by the button's screen Y
                // plus its height, ending fully above the screen.
                TranslateAnimation moveToTopAnimation = new TranslateAnimation(xEnd - xStart, xEnd - xStart, 0, -locationOnScreen[1] - _buttonHeight);
                moveToTopAnimation.Duration = ELEMENT_BUTTON_MOVE_SPEED;

                animation.AnimationEnd += delegate
                {
                    _locationButtons[position].StartAnimation(moveToCenterAnimation);
                };
                moveToCenterAnimation.AnimationEnd += delegate
                {
                    _locationButtons[position].StartAnimation(moveToTopAnimation);
                };
                moveToTopAnimation.AnimationStart +=
                    delegate
                    {
                        // After one move duration, when the upward slide is done, all buttons are
                        // cleared of animations and hidden before the next activity starts.
                        new Handler().PostDelayed(delegate
                        {
                            for (int i = 0; i < _locationButtons.Length; i++)
                            {
                                _locationButtons[i].ClearAnimation();
                                _locationButtons[i].Visibility = ViewStates.Gone;
                            }

                            OpenLocationScreen();
                        }, moveToTopAnimation.Duration);
                    };
                moveToTopAnimation.AnimationEnd += delegate
                {

                    _locationButtons[position].Visibility = ViewStates.Invisible;
                };

                //Visible Area
                var visibleArea = new Rect();
                _scrollView.GetHitRect(visibleArea);

                for (int i = 0; i < _locationButtons.Length; i++)
                {
                    if (i == position)
                        continue;
                    // Only buttons with some part on screen animate; the rest are just kept
                    // Visible.
                    if (_locationButtons[i].GetLocalVisibleRect(visibleArea))
                    {
                        //startAnimation
                        float xFromTarget = _locationButtons[i].Left;
                        float yFromTarget = _locationButtons[i].Top;
                        float xToTarget = (ResolutionHelper.GetCurrentWidth()/2) - _buttonWidth/2;
                        // The screen's vertical centre, moved into content coordinates by removing
                        // the simulation bar height and adding the scroll offset.
                        float yToTarget = (ResolutionHelper.GetCurrentHeight()/2) - _buttonHeight/2 - _layoutSimulation.Height + _scrollView.ScrollY;

                        animations.Add(createAnimation(_locationButtons[i], xFromTarget, xToTarget, yFromTarget, yToTarget));
                    }
                    else
                    {
                        _locationButtons[i].Visibility = ViewStates.Visible;
                    }
                }


                foreach (Animation animation1 in animations)
                    animation1.Start();

                if (animations.Count > 0)
                    _locationButtons[position].StartAnimation(animation);
                else
                {
                    _locationButtons[position].StartAnimation(moveToCenterAnimation);
                }
            }
        }

        /// <summary>
        /// Moves the button by (toX - fromX, toY - fromY) while scaling it from full size to zero
        /// about its centre. FillAfter keeps it shrunk until the buttons are cleared. The set is
        /// attached to the button but not started here.
        /// </summary>
        private Animation createAnimation(LocationButton button, float fromX, float toX, float fromY, float toY)
        {
            AnimationSet animationSet = new AnimationSet(false);
            TranslateAnimation animation = new TranslateAnimation(0, toX - fromX, 0, toY - fromY);
            animation.Duration = ELEMENT_BUTTON_MOVE_SPEED;
            ScaleAnimation scaleAnimation = new ScaleAnimation(1, 0, 1, 0, Dimension.RelativeToSelf, 0.5f,
                Dimension.RelativeToSelf, 0.5f);
            scaleAnimation.Duration = ELEMENT_BUTTON_MOVE_SPEED;
            animationSet.AddAnimation(scaleAnimation);
            animationSet.AddAnimation(animation);
            animationSet.FillAfter = true;
            button.Animation = animationSet;
            return animationSet;
        }

        /// <summary>
        /// Passes the tapped index under the "Current location position" extra, then re-enables
        /// opening.
        /// </summary>
        private void OpenLocationScreen()
        {
            Intent intent = new Intent(this, typeof(LocationScreenActivity));
            intent.SetFlags(ActivityFlags.ClearTop);
            intent.PutExtra("Current location position", _buttonPosition);
            StartActivity(intent);
            OverridePendingTransition(Resource.Animation.slide_in, Resource.Animation.slide_in);
            _locationButtons[_buttonPosition].TriggerLongClickEvent();
            isLocationOpened = true;
        }

        /// <summary>
        /// Builds the grid with RelativeLayout rules, taking the column count from the orientation.
        /// Each button's RightOf and Below rules are first reset to anchor 0 (no anchor), so rules
        /// from a layout with another column count don't persist. The first row chains RightOf. The
        /// first button of each later row goes Below the previous button. Other buttons go Below
        /// the button one row up and RightOf their left neighbour; with 3 columns, button 4 is
        /// Below 1 and RightOf 3.
        /// </summary>
        private void AddLocationButton()
        {
            _columnPerRow = ResolutionHelper.IsPortraitMode() ? PORTRAIT_COLUM_PER_ROW : LANDSCAPE_COLUM_PER_ROW;
            _settingLayoutHeight = (int) (GlobalInformation.DENSITY*SETTING_LAYOUT_HEIGHT);
            _simulationLayoutHeight = (int)(GlobalInformation.DENSITY * SIMULATION_LAYOUT_HEIGHT);
            _contentLayout.RemoveAllViews();
            if (_blankButton != null)
                _blankButton = null;
            _blankButton = new RelativeLayout(BaseContext);
            for (int i = 0; i < GlobalInformation.LOCATIONS.Count; i++)
            {
                _contentLayout.AddView(_locationButtons[i]);
                ((RelativeLayout.LayoutParams) _locationButtons[i].LayoutParameters).AddRule(LayoutRules.RightOf, 0);
                ((RelativeLayout.LayoutParams) _locationButtons[i].LayoutParameters).AddRule(LayoutRules.Below, 0);
                if (i == 0)
                {
                    if (GlobalInformation.LOCATIONS.Count == 1)
                    {
                        RelativeLayout.LayoutParams layoutParams = new RelativeLayout.LayoutParams(0, 0);
                        layoutParams.AddRule(LayoutRules.RightOf, _locationButtons[0].Id);
                        _blankButton.LayoutParameters = layoutParams;
                        using (TranslateAnimation translateAnimation = new TranslateAnimation(0, 0, 0, 0))
                        {
                            _blankButton.Animation = translateAnimation;
                            _contentLayout.AddView(_blankButton);
                        }
                   
                    }
                }
                else if (i < _columnPerRow)
                {
                    ((RelativeLayout.LayoutParams) _locationButtons[i].LayoutParameters).AddRule(LayoutRules.RightOf, _locationButtons[i - 1].Id);
                }
                else if (i%_columnPerRow == 0)
                {
                    ((RelativeLayout.LayoutParams) _locationButtons[i].LayoutParameters).AddRule(LayoutRules.Below, _locationButtons[i - 1].Id);
                }
                else
                {
                    ((RelativeLayout.LayoutParams) _locationButtons[i].LayoutParameters).AddRule(LayoutRules.Below, _locationButtons[i - _columnPerRow].Id);
                    ((RelativeLayout.LayoutParams) _locationButtons[i].LayoutParameters).AddRule(LayoutRules.RightOf, _locationButtons[i - 1].Id);
                }
                // On the first layout only, buttons in rows that begin within the visible height
                // drop in from (row + 1) of their own heights above, each delayed by index × 180
                // ms. With 2 columns, button 3 sits in row 1, starts two heights up and begins
                // after 540 ms.
                if (_isFirstCome && (i / _columnPerRow) * _buttonHeight < ResolutionHelper.GetCurrentHeight() - _settingLayoutHeight - _simulationLayoutHeight)
                {
                    Animation animation = new TranslateAnimation(Dimension.RelativeToSelf, 0.0f, Dimension.RelativeToSelf, 0.0f,
                        Dimension.RelativeToSelf, -1.0f*(i/_columnPerRow + 1), Dimension.RelativeToSelf, 0.0f);
                    animation.Duration = ELEMENT_BUTTON_MOVE_SPEED;
                    animation.StartOffset = i*ELEMENT_BUTTON_DROP_DELAY_TIME;
                    _locationButtons[i].Animation = animation;
                }
            }
            _isFirstCome = false;
        }

        /// <summary>
        /// The first resume reuses the buttons made in RetrieveData; later resumes recreate them
        /// before layout.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            if (Root.IsSimulationModeActive)
            {
                _layoutSimulation.Text = Localizer.GetText("Simulation");
            }

            _contentLayout.RemoveAllViews();
            if (!_isFirstCome)
                ShowLocations();
            AddLocationButton();
            _btnSettings.Text = Localizer.GetText("Settings");
        }

        private void RetrieveData()
        {
            GlobalInformation.LOCATIONS = _locations;
            _locationButtons = new LocationButton[GlobalInformation.LOCATIONS.Count];
            ShowLocations();
        }

        /// <summary>
        /// Rebuilds the grid here because rotation doesn't recreate the activity, so the column
        /// count follows the new orientation.
        /// </summary>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            _contentLayout.RemoveAllViews();
            AddLocationButton();
        }

        /// <summary>
        /// Opens the home screen instead of finishing, which leaves this activity in place.
        /// </summary>
        public override void OnBackPressed()
        {
            Intent intent = new Intent(Intent.ActionMain);
            intent.AddCategory(Intent.CategoryHome);
            intent.SetFlags(ActivityFlags.NewTask);
            StartActivity(intent);
        }

        /// <summary>
        /// The loop uses GlobalInformation.LOCATIONS.Count as the array length, so both must still
        /// match at this point.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (_btnCondition != null)
            {
                _btnCondition.Click -= OpenTermAndConditions;
                _btnCondition = null;
            }

            if (_btnSettings != null)
            {
                _btnSettings.Click -= OpenSettings;
                _btnSettings = null;
            }

            for (int i = 0; i < GlobalInformation.LOCATIONS.Count; i++)
            {
                if (_locationButtons[i] != null)
                {
                    _locationButtons[i].ClickedButton -= OpenLocationScreen;
                    _locationButtons[i].Dispose();
                    _locationButtons[i] = null;
                }
            }
            _locationButtons = null;

            _layoutSimulation = null;

            _contentLayout = null;

            _settingLayout = null;

            _blankButton = null;
            _scrollView = null;

            GC.Collect();
        }
    }
}
