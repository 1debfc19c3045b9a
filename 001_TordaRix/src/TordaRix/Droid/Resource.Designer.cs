#pragma warning disable 1591

namespace TordaRix.Droid {
	
	
	public partial class Resource {
		
		// The ids are the app's: its generated Resource.UpdateIdValues() sets these fields at start-up.
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public partial class Animation {
			
			static Animation() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			public static int abc_fade_in, abc_fade_out, abc_grow_fade_in_from_bottom, abc_popup_enter, abc_popup_exit;
			public static int abc_shrink_fade_out_from_bottom, abc_slide_in_bottom, abc_slide_in_top, abc_slide_out_bottom;
			public static int abc_slide_out_top, design_bottom_sheet_slide_in, design_bottom_sheet_slide_out, design_snackbar_in;
			public static int design_snackbar_out;
			
			private Animation() {
			}
		}

		public partial class Animator {
			
			static Animator() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			public static int design_appbar_state_list_animator;
			
			private Animator() {
			}
		}

		public partial class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			public static int actionBarDivider, actionBarItemBackground, actionBarPopupTheme, actionBarSize, actionBarSplitStyle;
			public static int actionBarStyle, actionBarTabBarStyle, actionBarTabStyle, actionBarTabTextStyle, actionBarTheme;
			public static int actionBarWidgetTheme, actionButtonStyle, actionDropDownStyle, actionLayout, actionMenuTextAppearance;
			public static int actionMenuTextColor, actionModeBackground, actionModeCloseButtonStyle, actionModeCloseDrawable;
			public static int actionModeCopyDrawable, actionModeCutDrawable, actionModeFindDrawable, actionModePasteDrawable;
			public static int actionModePopupWindowStyle, actionModeSelectAllDrawable, actionModeShareDrawable, actionModeSplitBackground;
			public static int actionModeStyle, actionModeWebSearchDrawable, actionOverflowButtonStyle, actionOverflowMenuStyle;
			public static int actionProviderClass, actionViewClass, activityChooserViewStyle, alertDialogButtonGroupStyle;
			public static int alertDialogCenterButtons, alertDialogStyle, alertDialogTheme, allowStacking, alpha, ambientEnabled;
			public static int arrowHeadLength, arrowShaftLength, autoCompleteTextViewStyle, background, backgroundSplit, backgroundStacked;
			public static int backgroundTint, backgroundTintMode, barLength, behavior_autoHide, behavior_hideable, behavior_overlapTop;
			public static int behavior_peekHeight, behavior_skipCollapsed, borderTint, borderWidth, borderlessButtonStyle;
			public static int bottomSheetDialogTheme, bottomSheetStyle, buttonBarButtonStyle, buttonBarNegativeButtonStyle;
			public static int buttonBarNeutralButtonStyle, buttonBarPositiveButtonStyle, buttonBarStyle, buttonGravity;
			public static int buttonPanelSideLayout, buttonSize, buttonStyle, buttonStyleSmall, buttonTint, buttonTintMode, cameraBearing;
			public static int cameraMaxZoomPreference, cameraMinZoomPreference, cameraTargetLat, cameraTargetLng, cameraTilt, cameraZoom;
			public static int cardBackgroundColor, cardCornerRadius, cardElevation, cardMaxElevation, cardPreventCornerOverlap;
			public static int cardUseCompatPadding, checkboxStyle, checkedTextViewStyle, circleCrop, civ_border_color, civ_border_overlay;
			public static int civ_border_width, civ_fill_color, closeIcon, closeItemLayout, collapseContentDescription, collapseIcon;
			public static int collapsedTitleGravity, collapsedTitleTextAppearance, color, colorAccent, colorBackgroundFloating;
			public static int colorButtonNormal, colorControlActivated, colorControlHighlight, colorControlNormal, colorPrimary;
			public static int colorPrimaryDark, colorScheme, colorSwitchThumbNormal, commitIcon, contentInsetEnd;
			public static int contentInsetEndWithActions, contentInsetLeft, contentInsetRight, contentInsetStart;
			public static int contentInsetStartWithNavigation, contentPadding, contentPaddingBottom, contentPaddingLeft;
			public static int contentPaddingRight, contentPaddingTop, contentScrim, controlBackground, counterEnabled, counterMaxLength;
			public static int counterOverflowTextAppearance, counterTextAppearance, customNavigationLayout, defaultQueryHint;
			public static int dialogPreferredPadding, dialogTheme, displayOptions, divider, dividerHorizontal, dividerPadding;
			public static int dividerVertical, drawableSize, drawableTint, drawerArrowStyle, dropDownListViewStyle;
			public static int dropdownListPreferredItemHeight, editTextBackground, editTextColor, editTextStyle, elevation, errorEnabled;
			public static int errorTextAppearance, expandActivityOverflowButtonDrawable, expanded, expandedTitleGravity;
			public static int expandedTitleMargin, expandedTitleMarginBottom, expandedTitleMarginEnd, expandedTitleMarginStart;
			public static int expandedTitleMarginTop, expandedTitleTextAppearance, externalRouteEnabledDrawable, fabSize, fillColor;
			public static int foregroundInsidePadding, gapBetweenBars, goIcon, headerLayout, height, hideOnContentScroll;
			public static int hintAnimationEnabled, hintEnabled, hintTextAppearance, homeAsUpIndicator, homeLayout, icon;
			public static int iconifiedByDefault, imageAspectRatio, imageAspectRatioAdjust, imageButtonStyle, indeterminateProgressStyle;
			public static int initialActivityCount, insetForeground, isLightTheme, itemBackground, itemIconTint, itemPadding;
			public static int itemTextAppearance, itemTextColor, keylines, latLngBoundsNorthEastLatitude, latLngBoundsNorthEastLongitude;
			public static int latLngBoundsSouthWestLatitude, latLngBoundsSouthWestLongitude, layout, layoutManager, layout_anchor;
			public static int layout_anchorGravity, layout_behavior, layout_collapseMode, layout_collapseParallaxMultiplier;
			public static int layout_dodgeInsetEdges, layout_insetEdge, layout_keyline, layout_scrollFlags, layout_scrollInterpolator;
			public static int listChoiceBackgroundIndicator, listDividerAlertDialog, listItemLayout, listLayout, listMenuViewStyle;
			public static int listPopupWindowStyle, listPreferredItemHeight, listPreferredItemHeightLarge, listPreferredItemHeightSmall;
			public static int listPreferredItemPaddingLeft, listPreferredItemPaddingRight, liteMode, logo, logoDescription, mapType;
			public static int maxActionInlineWidth, maxButtonHeight, measureWithLargestChild, mediaRouteAudioTrackDrawable;
			public static int mediaRouteButtonStyle, mediaRouteCloseDrawable, mediaRouteControlPanelThemeOverlay;
			public static int mediaRouteDefaultIconDrawable, mediaRoutePauseDrawable, mediaRoutePlayDrawable;
			public static int mediaRouteSpeakerGroupIconDrawable, mediaRouteSpeakerIconDrawable, mediaRouteStopDrawable, mediaRouteTheme;
			public static int mediaRouteTvIconDrawable, menu, multiChoiceItemLayout, navigationContentDescription, navigationIcon;
			public static int navigationMode, overlapAnchor, paddingBottomNoButtons, paddingEnd, paddingStart, paddingTopNoTitle;
			public static int panelBackground, panelMenuListTheme, panelMenuListWidth, passwordToggleContentDescription;
			public static int passwordToggleDrawable, passwordToggleEnabled, passwordToggleTint, passwordToggleTintMode, popupMenuStyle;
			public static int popupTheme, popupWindowStyle, preserveIconSpacing, pressedTranslationZ, progressBarPadding, progressBarStyle;
			public static int queryBackground, queryHint, radioButtonStyle, ratingBarStyle, ratingBarStyleIndicator, ratingBarStyleSmall;
			public static int reverseLayout, rippleColor, scopeUris, scrimAnimationDuration, scrimVisibleHeightTrigger, searchHintIcon;
			public static int searchIcon, searchViewStyle, seekBarStyle, selectableItemBackground, selectableItemBackgroundBorderless;
			public static int showAsAction, showDividers, showText, showTitle, singleChoiceItemLayout, spanCount, spinBars;
			public static int spinnerDropDownItemStyle, spinnerStyle, splitTrack, srcCompat, stackFromEnd, state_above_anchor;
			public static int state_collapsed, state_collapsible, statusBarBackground, statusBarScrim, subMenuArrow, submitBackground;
			public static int subtitle, subtitleTextAppearance, subtitleTextColor, subtitleTextStyle, suggestionRowLayout, swipeLocked;
			public static int switchMinWidth, switchPadding, switchStyle, switchTextAppearance, tabBackground, tabContentStart, tabGravity;
			public static int tabIndicatorColor, tabIndicatorHeight, tabMaxWidth, tabMinWidth, tabMode, tabPadding, tabPaddingBottom;
			public static int tabPaddingEnd, tabPaddingStart, tabPaddingTop, tabSelectedTextColor, tabTextAppearance, tabTextColor;
			public static int textAllCaps, textAppearanceLargePopupMenu, textAppearanceListItem, textAppearanceListItemSmall;
			public static int textAppearancePopupMenuHeader, textAppearanceSearchResultSubtitle, textAppearanceSearchResultTitle;
			public static int textAppearanceSmallPopupMenu, textColorAlertDialogListItem, textColorError, textColorSearchUrl, theme;
			public static int thickness, thumbTextPadding, thumbTint, thumbTintMode, tickMark, tickMarkTint, tickMarkTintMode, title;
			public static int titleEnabled, titleMargin, titleMarginBottom, titleMarginEnd, titleMarginStart, titleMarginTop, titleMargins;
			public static int titleTextAppearance, titleTextColor, titleTextStyle, toolbarId, toolbarNavigationButtonStyle, toolbarStyle;
			public static int track, trackTint, trackTintMode, uiCompass, uiMapToolbar, uiRotateGestures, uiScrollGestures, uiTiltGestures;
			public static int uiZoomControls, uiZoomGestures, useCompatPadding, useViewLifecycle, voiceIcon, windowActionBar;
			public static int windowActionBarOverlay, windowActionModeOverlay, windowFixedHeightMajor, windowFixedHeightMinor;
			public static int windowFixedWidthMajor, windowFixedWidthMinor, windowMinWidthMajor, windowMinWidthMinor, windowNoTitle;
			public static int zOrderOnTop;
			
			private Attribute() {
			}
		}

		public partial class Boolean {
			
			static Boolean() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			public static int abc_action_bar_embed_tabs, abc_allow_stacked_button_bar, abc_config_actionMenuItemAllCaps;
			public static int abc_config_closeDialogWhenTouchOutside, abc_config_showMenuShortcutsWhenKeyboardPresent;
			
			private Boolean() {
			}
		}

		public partial class Color {
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			public static int abc_background_cache_hint_selector_material_dark, abc_background_cache_hint_selector_material_light;
			public static int abc_btn_colored_borderless_text_material, abc_btn_colored_text_material, abc_color_highlight_material;
			public static int abc_hint_foreground_material_dark, abc_hint_foreground_material_light, abc_input_method_navigation_guard;
			public static int abc_primary_text_disable_only_material_dark, abc_primary_text_disable_only_material_light;
			public static int abc_primary_text_material_dark, abc_primary_text_material_light, abc_search_url_text;
			public static int abc_search_url_text_normal, abc_search_url_text_pressed, abc_search_url_text_selected;
			public static int abc_secondary_text_material_dark, abc_secondary_text_material_light, abc_tint_btn_checkable, abc_tint_default;
			public static int abc_tint_edittext, abc_tint_seek_thumb, abc_tint_spinner, abc_tint_switch_track, accent_material_dark;
			public static int accent_material_light, background_floating_material_dark, background_floating_material_light;
			public static int background_material_dark, background_material_light, bright_foreground_disabled_material_dark;
			public static int bright_foreground_disabled_material_light, bright_foreground_inverse_material_dark;
			public static int bright_foreground_inverse_material_light, bright_foreground_material_dark, bright_foreground_material_light;
			public static int button_material_dark, button_material_light, cardview_dark_background, cardview_light_background;
			public static int cardview_shadow_end_color, cardview_shadow_start_color, common_google_signin_btn_text_dark;
			public static int common_google_signin_btn_text_dark_default, common_google_signin_btn_text_dark_disabled;
			public static int common_google_signin_btn_text_dark_focused, common_google_signin_btn_text_dark_pressed;
			public static int common_google_signin_btn_text_light, common_google_signin_btn_text_light_default;
			public static int common_google_signin_btn_text_light_disabled, common_google_signin_btn_text_light_focused;
			public static int common_google_signin_btn_text_light_pressed, common_google_signin_btn_tint;
			public static int design_bottom_navigation_shadow_color, design_error, design_fab_shadow_end_color, design_fab_shadow_mid_color;
			public static int design_fab_shadow_start_color, design_fab_stroke_end_inner_color, design_fab_stroke_end_outer_color;
			public static int design_fab_stroke_top_inner_color, design_fab_stroke_top_outer_color, design_snackbar_background_color;
			public static int design_tint_password_toggle, dim_foreground_disabled_material_dark, dim_foreground_disabled_material_light;
			public static int dim_foreground_material_dark, dim_foreground_material_light, foreground_material_dark;
			public static int foreground_material_light, highlighted_text_material_dark, highlighted_text_material_light;
			public static int material_blue_grey_800, material_blue_grey_900, material_blue_grey_950, material_deep_teal_200;
			public static int material_deep_teal_500, material_grey_100, material_grey_300, material_grey_50, material_grey_600;
			public static int material_grey_800, material_grey_850, material_grey_900, notification_action_color_filter;
			public static int notification_icon_bg_color, notification_material_background_media_default_color;
			public static int place_autocomplete_prediction_primary_text, place_autocomplete_prediction_primary_text_highlight;
			public static int place_autocomplete_prediction_secondary_text, place_autocomplete_search_hint, place_autocomplete_search_text;
			public static int place_autocomplete_separator, primary_dark_material_dark, primary_dark_material_light, primary_material_dark;
			public static int primary_material_light, primary_text_default_material_dark, primary_text_default_material_light;
			public static int primary_text_disabled_material_dark, primary_text_disabled_material_light, ripple_material_dark;
			public static int ripple_material_light, secondary_text_default_material_dark, secondary_text_default_material_light;
			public static int secondary_text_disabled_material_dark, secondary_text_disabled_material_light;
			public static int switch_thumb_disabled_material_dark, switch_thumb_disabled_material_light, switch_thumb_material_dark;
			public static int switch_thumb_material_light, switch_thumb_normal_material_dark, switch_thumb_normal_material_light;
			
			private Color() {
			}
		}

		public partial class Dimension {
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			public static int abc_action_bar_content_inset_material, abc_action_bar_content_inset_with_nav;
			public static int abc_action_bar_default_height_material, abc_action_bar_default_padding_end_material;
			public static int abc_action_bar_default_padding_start_material, abc_action_bar_elevation_material;
			public static int abc_action_bar_icon_vertical_padding_material, abc_action_bar_overflow_padding_end_material;
			public static int abc_action_bar_overflow_padding_start_material, abc_action_bar_progress_bar_size;
			public static int abc_action_bar_stacked_max_height, abc_action_bar_stacked_tab_max_width;
			public static int abc_action_bar_subtitle_bottom_margin_material, abc_action_bar_subtitle_top_margin_material;
			public static int abc_action_button_min_height_material, abc_action_button_min_width_material;
			public static int abc_action_button_min_width_overflow_material, abc_alert_dialog_button_bar_height;
			public static int abc_button_inset_horizontal_material, abc_button_inset_vertical_material;
			public static int abc_button_padding_horizontal_material, abc_button_padding_vertical_material;
			public static int abc_cascading_menus_min_smallest_width, abc_config_prefDialogWidth, abc_control_corner_material;
			public static int abc_control_inset_material, abc_control_padding_material, abc_dialog_fixed_height_major;
			public static int abc_dialog_fixed_height_minor, abc_dialog_fixed_width_major, abc_dialog_fixed_width_minor;
			public static int abc_dialog_list_padding_bottom_no_buttons, abc_dialog_list_padding_top_no_title, abc_dialog_min_width_major;
			public static int abc_dialog_min_width_minor, abc_dialog_padding_material, abc_dialog_padding_top_material;
			public static int abc_dialog_title_divider_material, abc_disabled_alpha_material_dark, abc_disabled_alpha_material_light;
			public static int abc_dropdownitem_icon_width, abc_dropdownitem_text_padding_left, abc_dropdownitem_text_padding_right;
			public static int abc_edit_text_inset_bottom_material, abc_edit_text_inset_horizontal_material;
			public static int abc_edit_text_inset_top_material, abc_floating_window_z, abc_list_item_padding_horizontal_material;
			public static int abc_panel_menu_list_width, abc_progress_bar_height_material, abc_search_view_preferred_height;
			public static int abc_search_view_preferred_width, abc_seekbar_track_background_height_material;
			public static int abc_seekbar_track_progress_height_material, abc_select_dialog_padding_start_material, abc_switch_padding;
			public static int abc_text_size_body_1_material, abc_text_size_body_2_material, abc_text_size_button_material;
			public static int abc_text_size_caption_material, abc_text_size_display_1_material, abc_text_size_display_2_material;
			public static int abc_text_size_display_3_material, abc_text_size_display_4_material, abc_text_size_headline_material;
			public static int abc_text_size_large_material, abc_text_size_medium_material, abc_text_size_menu_header_material;
			public static int abc_text_size_menu_material, abc_text_size_small_material, abc_text_size_subhead_material;
			public static int abc_text_size_subtitle_material_toolbar, abc_text_size_title_material, abc_text_size_title_material_toolbar;
			public static int cardview_compat_inset_shadow, cardview_default_elevation, cardview_default_radius, design_appbar_elevation;
			public static int design_bottom_navigation_active_item_max_width, design_bottom_navigation_active_text_size;
			public static int design_bottom_navigation_elevation, design_bottom_navigation_height, design_bottom_navigation_item_max_width;
			public static int design_bottom_navigation_item_min_width, design_bottom_navigation_margin;
			public static int design_bottom_navigation_shadow_height, design_bottom_navigation_text_size;
			public static int design_bottom_sheet_modal_elevation, design_bottom_sheet_peek_height_min, design_fab_border_width;
			public static int design_fab_elevation, design_fab_image_size, design_fab_size_mini, design_fab_size_normal;
			public static int design_fab_translation_z_pressed, design_navigation_elevation, design_navigation_icon_padding;
			public static int design_navigation_icon_size, design_navigation_max_width, design_navigation_padding_bottom;
			public static int design_navigation_separator_vertical_padding, design_snackbar_action_inline_max_width;
			public static int design_snackbar_background_corner_radius, design_snackbar_elevation, design_snackbar_extra_spacing_horizontal;
			public static int design_snackbar_max_width, design_snackbar_min_width, design_snackbar_padding_horizontal;
			public static int design_snackbar_padding_vertical, design_snackbar_padding_vertical_2lines, design_snackbar_text_size;
			public static int design_tab_max_width, design_tab_scrollable_min_width, design_tab_text_size, design_tab_text_size_2line;
			public static int disabled_alpha_material_dark, disabled_alpha_material_light, highlight_alpha_material_colored;
			public static int highlight_alpha_material_dark, highlight_alpha_material_light, hint_alpha_material_dark;
			public static int hint_alpha_material_light, hint_pressed_alpha_material_dark, hint_pressed_alpha_material_light;
			public static int item_touch_helper_max_drag_scroll_per_frame, item_touch_helper_swipe_escape_max_velocity;
			public static int item_touch_helper_swipe_escape_velocity, mr_controller_volume_group_list_item_height;
			public static int mr_controller_volume_group_list_item_icon_size, mr_controller_volume_group_list_max_height;
			public static int mr_controller_volume_group_list_padding_top, mr_dialog_fixed_width_major, mr_dialog_fixed_width_minor;
			public static int notification_action_icon_size, notification_action_text_size, notification_big_circle_margin;
			public static int notification_content_margin_start, notification_large_icon_height, notification_large_icon_width;
			public static int notification_main_column_padding_top, notification_media_narrow_margin, notification_right_icon_size;
			public static int notification_right_side_padding_top, notification_small_icon_background_padding;
			public static int notification_small_icon_size_as_large, notification_subtext_size, notification_top_pad;
			public static int notification_top_pad_large_text, place_autocomplete_button_padding;
			public static int place_autocomplete_powered_by_google_height, place_autocomplete_powered_by_google_start;
			public static int place_autocomplete_prediction_height, place_autocomplete_prediction_horizontal_margin;
			public static int place_autocomplete_prediction_primary_text, place_autocomplete_prediction_secondary_text;
			public static int place_autocomplete_progress_horizontal_margin, place_autocomplete_progress_size;
			public static int place_autocomplete_separator_start;
			
			private Dimension() {
			}
		}

		public partial class Drawable {
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			public static int abc_ab_share_pack_mtrl_alpha, abc_action_bar_item_background_material, abc_btn_borderless_material;
			public static int abc_btn_check_material, abc_btn_check_to_on_mtrl_000, abc_btn_check_to_on_mtrl_015, abc_btn_colored_material;
			public static int abc_btn_default_mtrl_shape, abc_btn_radio_material, abc_btn_radio_to_on_mtrl_000;
			public static int abc_btn_radio_to_on_mtrl_015, abc_btn_switch_to_on_mtrl_00001, abc_btn_switch_to_on_mtrl_00012;
			public static int abc_cab_background_internal_bg, abc_cab_background_top_material, abc_cab_background_top_mtrl_alpha;
			public static int abc_control_background_material, abc_dialog_material_background, abc_edit_text_material;
			public static int abc_ic_ab_back_material, abc_ic_arrow_drop_right_black_24dp, abc_ic_clear_material;
			public static int abc_ic_commit_search_api_mtrl_alpha, abc_ic_go_search_api_material, abc_ic_menu_copy_mtrl_am_alpha;
			public static int abc_ic_menu_cut_mtrl_alpha, abc_ic_menu_overflow_material, abc_ic_menu_paste_mtrl_am_alpha;
			public static int abc_ic_menu_selectall_mtrl_alpha, abc_ic_menu_share_mtrl_alpha, abc_ic_search_api_material;
			public static int abc_ic_star_black_16dp, abc_ic_star_black_36dp, abc_ic_star_black_48dp, abc_ic_star_half_black_16dp;
			public static int abc_ic_star_half_black_36dp, abc_ic_star_half_black_48dp, abc_ic_voice_search_api_material;
			public static int abc_item_background_holo_dark, abc_item_background_holo_light, abc_list_divider_mtrl_alpha;
			public static int abc_list_focused_holo, abc_list_longpressed_holo, abc_list_pressed_holo_dark, abc_list_pressed_holo_light;
			public static int abc_list_selector_background_transition_holo_dark, abc_list_selector_background_transition_holo_light;
			public static int abc_list_selector_disabled_holo_dark, abc_list_selector_disabled_holo_light, abc_list_selector_holo_dark;
			public static int abc_list_selector_holo_light, abc_menu_hardkey_panel_mtrl_mult, abc_popup_background_mtrl_mult;
			public static int abc_ratingbar_indicator_material, abc_ratingbar_material, abc_ratingbar_small_material;
			public static int abc_scrubber_control_off_mtrl_alpha, abc_scrubber_control_to_pressed_mtrl_000;
			public static int abc_scrubber_control_to_pressed_mtrl_005, abc_scrubber_primary_mtrl_alpha, abc_scrubber_track_mtrl_alpha;
			public static int abc_seekbar_thumb_material, abc_seekbar_tick_mark_material, abc_seekbar_track_material;
			public static int abc_spinner_mtrl_am_alpha, abc_spinner_textfield_background_material, abc_switch_thumb_material;
			public static int abc_switch_track_mtrl_alpha, abc_tab_indicator_material, abc_tab_indicator_mtrl_alpha;
			public static int abc_text_cursor_material, abc_text_select_handle_left_mtrl_dark, abc_text_select_handle_left_mtrl_light;
			public static int abc_text_select_handle_middle_mtrl_dark, abc_text_select_handle_middle_mtrl_light;
			public static int abc_text_select_handle_right_mtrl_dark, abc_text_select_handle_right_mtrl_light;
			public static int abc_textfield_activated_mtrl_alpha, abc_textfield_default_mtrl_alpha;
			public static int abc_textfield_search_activated_mtrl_alpha, abc_textfield_search_default_mtrl_alpha;
			public static int abc_textfield_search_material, abc_vector_test, avd_hide_password, avd_hide_password_1, avd_hide_password_2;
			public static int avd_hide_password_3, avd_show_password, avd_show_password_1, avd_show_password_2, avd_show_password_3;
			public static int common_full_open_on_phone, common_google_signin_btn_icon_dark, common_google_signin_btn_icon_dark_focused;
			public static int common_google_signin_btn_icon_dark_normal, common_google_signin_btn_icon_dark_normal_background;
			public static int common_google_signin_btn_icon_disabled, common_google_signin_btn_icon_light;
			public static int common_google_signin_btn_icon_light_focused, common_google_signin_btn_icon_light_normal;
			public static int common_google_signin_btn_icon_light_normal_background, common_google_signin_btn_text_dark;
			public static int common_google_signin_btn_text_dark_focused, common_google_signin_btn_text_dark_normal;
			public static int common_google_signin_btn_text_dark_normal_background, common_google_signin_btn_text_disabled;
			public static int common_google_signin_btn_text_light, common_google_signin_btn_text_light_focused;
			public static int common_google_signin_btn_text_light_normal, common_google_signin_btn_text_light_normal_background;
			public static int design_bottom_navigation_item_background, design_fab_background, design_ic_visibility;
			public static int design_ic_visibility_off, design_password_eye, design_snackbar_background, googleg_disabled_color_18;
			public static int googleg_standard_color_18, ic_audiotrack_dark, ic_audiotrack_light, ic_dialog_close_dark;
			public static int ic_dialog_close_light, ic_group_collapse_00, ic_group_collapse_01, ic_group_collapse_02, ic_group_collapse_03;
			public static int ic_group_collapse_04, ic_group_collapse_05, ic_group_collapse_06, ic_group_collapse_07, ic_group_collapse_08;
			public static int ic_group_collapse_09, ic_group_collapse_10, ic_group_collapse_11, ic_group_collapse_12, ic_group_collapse_13;
			public static int ic_group_collapse_14, ic_group_collapse_15, ic_group_expand_00, ic_group_expand_01, ic_group_expand_02;
			public static int ic_group_expand_03, ic_group_expand_04, ic_group_expand_05, ic_group_expand_06, ic_group_expand_07;
			public static int ic_group_expand_08, ic_group_expand_09, ic_group_expand_10, ic_group_expand_11, ic_group_expand_12;
			public static int ic_group_expand_13, ic_group_expand_14, ic_group_expand_15, ic_media_pause_dark, ic_media_pause_light;
			public static int ic_media_play_dark, ic_media_play_light, ic_media_stop_dark, ic_media_stop_light;
			public static int ic_mr_button_connected_00_dark, ic_mr_button_connected_00_light, ic_mr_button_connected_01_dark;
			public static int ic_mr_button_connected_01_light, ic_mr_button_connected_02_dark, ic_mr_button_connected_02_light;
			public static int ic_mr_button_connected_03_dark, ic_mr_button_connected_03_light, ic_mr_button_connected_04_dark;
			public static int ic_mr_button_connected_04_light, ic_mr_button_connected_05_dark, ic_mr_button_connected_05_light;
			public static int ic_mr_button_connected_06_dark, ic_mr_button_connected_06_light, ic_mr_button_connected_07_dark;
			public static int ic_mr_button_connected_07_light, ic_mr_button_connected_08_dark, ic_mr_button_connected_08_light;
			public static int ic_mr_button_connected_09_dark, ic_mr_button_connected_09_light, ic_mr_button_connected_10_dark;
			public static int ic_mr_button_connected_10_light, ic_mr_button_connected_11_dark, ic_mr_button_connected_11_light;
			public static int ic_mr_button_connected_12_dark, ic_mr_button_connected_12_light, ic_mr_button_connected_13_dark;
			public static int ic_mr_button_connected_13_light, ic_mr_button_connected_14_dark, ic_mr_button_connected_14_light;
			public static int ic_mr_button_connected_15_dark, ic_mr_button_connected_15_light, ic_mr_button_connected_16_dark;
			public static int ic_mr_button_connected_16_light, ic_mr_button_connected_17_dark, ic_mr_button_connected_17_light;
			public static int ic_mr_button_connected_18_dark, ic_mr_button_connected_18_light, ic_mr_button_connected_19_dark;
			public static int ic_mr_button_connected_19_light, ic_mr_button_connected_20_dark, ic_mr_button_connected_20_light;
			public static int ic_mr_button_connected_21_dark, ic_mr_button_connected_21_light, ic_mr_button_connected_22_dark;
			public static int ic_mr_button_connected_22_light, ic_mr_button_connecting_00_dark, ic_mr_button_connecting_00_light;
			public static int ic_mr_button_connecting_01_dark, ic_mr_button_connecting_01_light, ic_mr_button_connecting_02_dark;
			public static int ic_mr_button_connecting_02_light, ic_mr_button_connecting_03_dark, ic_mr_button_connecting_03_light;
			public static int ic_mr_button_connecting_04_dark, ic_mr_button_connecting_04_light, ic_mr_button_connecting_05_dark;
			public static int ic_mr_button_connecting_05_light, ic_mr_button_connecting_06_dark, ic_mr_button_connecting_06_light;
			public static int ic_mr_button_connecting_07_dark, ic_mr_button_connecting_07_light, ic_mr_button_connecting_08_dark;
			public static int ic_mr_button_connecting_08_light, ic_mr_button_connecting_09_dark, ic_mr_button_connecting_09_light;
			public static int ic_mr_button_connecting_10_dark, ic_mr_button_connecting_10_light, ic_mr_button_connecting_11_dark;
			public static int ic_mr_button_connecting_11_light, ic_mr_button_connecting_12_dark, ic_mr_button_connecting_12_light;
			public static int ic_mr_button_connecting_13_dark, ic_mr_button_connecting_13_light, ic_mr_button_connecting_14_dark;
			public static int ic_mr_button_connecting_14_light, ic_mr_button_connecting_15_dark, ic_mr_button_connecting_15_light;
			public static int ic_mr_button_connecting_16_dark, ic_mr_button_connecting_16_light, ic_mr_button_connecting_17_dark;
			public static int ic_mr_button_connecting_17_light, ic_mr_button_connecting_18_dark, ic_mr_button_connecting_18_light;
			public static int ic_mr_button_connecting_19_dark, ic_mr_button_connecting_19_light, ic_mr_button_connecting_20_dark;
			public static int ic_mr_button_connecting_20_light, ic_mr_button_connecting_21_dark, ic_mr_button_connecting_21_light;
			public static int ic_mr_button_connecting_22_dark, ic_mr_button_connecting_22_light, ic_mr_button_disabled_dark;
			public static int ic_mr_button_disabled_light, ic_mr_button_disconnected_dark, ic_mr_button_disconnected_light;
			public static int ic_mr_button_grey, ic_vol_type_speaker_dark, ic_vol_type_speaker_group_dark, ic_vol_type_speaker_group_light;
			public static int ic_vol_type_speaker_light, ic_vol_type_tv_dark, ic_vol_type_tv_light, mr_button_connected_dark;
			public static int mr_button_connected_light, mr_button_connecting_dark, mr_button_connecting_light, mr_button_dark;
			public static int mr_button_light, mr_dialog_close_dark, mr_dialog_close_light, mr_dialog_material_background_dark;
			public static int mr_dialog_material_background_light, mr_group_collapse, mr_group_expand, mr_media_pause_dark;
			public static int mr_media_pause_light, mr_media_play_dark, mr_media_play_light, mr_media_stop_dark, mr_media_stop_light;
			public static int mr_vol_type_audiotrack_dark, mr_vol_type_audiotrack_light, navigation_empty_icon;
			public static int notification_action_background, notification_bg, notification_bg_low, notification_bg_low_normal;
			public static int notification_bg_low_pressed, notification_bg_normal, notification_bg_normal_pressed;
			public static int notification_icon_background, notification_template_icon_bg, notification_template_icon_low_bg;
			public static int notification_tile_bg, notify_panel_notification_icon_bg, places_ic_clear, places_ic_search;
			public static int powered_by_google_dark, powered_by_google_light;
			
			private Drawable() {
			}
		}

		public partial class Id {
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			public static int action0, action_bar, action_bar_activity_content, action_bar_container, action_bar_root, action_bar_spinner;
			public static int action_bar_subtitle, action_bar_title, action_container, action_context_bar, action_divider, action_image;
			public static int action_menu_divider, action_menu_presenter, action_mode_bar, action_mode_bar_stub, action_mode_close_button;
			public static int action_text, actions, activity_chooser_view_content, @add, adjust_height, adjust_width, alertTitle, all;
			public static int always, auto, beginning, bottom, buttonPanel, cancel_action, center, center_horizontal, center_vertical;
			public static int checkbox, chronometer, clip_horizontal, clip_vertical, collapseActionView, contentPanel, custom, customPanel;
			public static int dark, decor_content_parent, default_activity_button, design_bottom_sheet, design_menu_item_action_area;
			public static int design_menu_item_action_area_stub, design_menu_item_text, design_navigation_view, disableHome, edit_query;
			public static int end, end_padder, enterAlways, enterAlwaysCollapsed, exitUntilCollapsed, expand_activities_button;
			public static int expanded_menu, fill, fill_horizontal, fill_vertical, @fixed, home, homeAsUp, hybrid, icon, icon_group;
			public static int icon_only, ifRoom, image, info, item_touch_helper_previous_elevation, largeLabel, left, light, line1, line3;
			public static int listMode, list_item, masked, media_actions, middle, mini, mr_art, mr_chooser_list, mr_chooser_route_desc;
			public static int mr_chooser_route_icon, mr_chooser_route_name, mr_chooser_title, mr_close, mr_control_divider;
			public static int mr_control_playback_ctrl, mr_control_subtitle, mr_control_title, mr_control_title_container;
			public static int mr_custom_control, mr_default_control, mr_dialog_area, mr_expandable_area, mr_group_expand_collapse;
			public static int mr_media_main_control, mr_name, mr_playback_control, mr_title_bar, mr_volume_control, mr_volume_group_list;
			public static int mr_volume_item_icon, mr_volume_slider, multiply, navigation_header_container, never, none, normal;
			public static int notification_background, notification_main_column, notification_main_column_container, parallax, parentPanel;
			public static int pin, place_autocomplete_clear_button, place_autocomplete_powered_by_google;
			public static int place_autocomplete_prediction_primary_text, place_autocomplete_prediction_secondary_text;
			public static int place_autocomplete_progress, place_autocomplete_search_button, place_autocomplete_search_input;
			public static int place_autocomplete_separator, progress_circular, progress_horizontal, radio, right, right_icon, right_side;
			public static int satellite, screen, scroll, scrollIndicatorDown, scrollIndicatorUp, scrollView, scrollable, search_badge;
			public static int search_bar, search_button, search_close_btn, search_edit_frame, search_go_btn, search_mag_icon, search_plate;
			public static int search_src_text, search_voice_btn, select_dialog_listview, shortcut, showCustom, showHome, showTitle;
			public static int smallLabel, snackbar_action, snackbar_text, snap, spacer, split_action_bar, src_atop, src_in, src_over;
			public static int standard, start, status_bar_latest_event_content, submenuarrow, submit_area, tabMode, terrain, text, text2;
			public static int textSpacerNoButtons, textSpacerNoTitle, text_input_password_toggle, textinput_counter, textinput_error, time;
			public static int title, titleDividerNoCustom, title_template, top, topPanel, touch_outside, transition_current_scene;
			public static int transition_scene_layoutid_cache, up, useLogo, view_offset_helper, visible, volume_item_container, wide;
			public static int withText, wrap_content;
			
			private Id() {
			}
		}

		public partial class Integer {
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			public static int abc_config_activityDefaultDur, abc_config_activityShortDur, app_bar_elevation_anim_duration;
			public static int bottom_sheet_slide_duration, cancel_button_image_alpha, design_snackbar_text_max_lines;
			public static int google_play_services_version, hide_password_duration, mr_controller_volume_group_list_animation_duration_ms;
			public static int mr_controller_volume_group_list_fade_in_duration_ms, mr_controller_volume_group_list_fade_out_duration_ms;
			public static int show_password_duration, status_bar_notification_info_maxnum;
			
			private Integer() {
			}
		}

		public partial class Interpolator {
			
			static Interpolator() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			public static int mr_fast_out_slow_in, mr_linear_out_slow_in;
			
			private Interpolator() {
			}
		}

		public partial class Layout {
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			public static int abc_action_bar_title_item, abc_action_bar_up_container, abc_action_bar_view_list_nav_layout;
			public static int abc_action_menu_item_layout, abc_action_menu_layout, abc_action_mode_bar, abc_action_mode_close_item_material;
			public static int abc_activity_chooser_view, abc_activity_chooser_view_list_item, abc_alert_dialog_button_bar_material;
			public static int abc_alert_dialog_material, abc_alert_dialog_title_material, abc_dialog_title_material;
			public static int abc_expanded_menu_layout, abc_list_menu_item_checkbox, abc_list_menu_item_icon, abc_list_menu_item_layout;
			public static int abc_list_menu_item_radio, abc_popup_menu_header_item_layout, abc_popup_menu_item_layout;
			public static int abc_screen_content_include, abc_screen_simple, abc_screen_simple_overlay_action_mode, abc_screen_toolbar;
			public static int abc_search_dropdown_item_icons_2line, abc_search_view, abc_select_dialog_material;
			public static int design_bottom_navigation_item, design_bottom_sheet_dialog, design_layout_snackbar;
			public static int design_layout_snackbar_include, design_layout_tab_icon, design_layout_tab_text, design_menu_item_action_area;
			public static int design_navigation_item, design_navigation_item_header, design_navigation_item_separator;
			public static int design_navigation_item_subheader, design_navigation_menu, design_navigation_menu_item;
			public static int design_text_input_password_icon, mr_chooser_dialog, mr_chooser_list_item, mr_controller_material_dialog_b;
			public static int mr_controller_volume_item, mr_playback_control, mr_volume_control, notification_action;
			public static int notification_action_tombstone, notification_media_action, notification_media_cancel_action;
			public static int notification_template_big_media, notification_template_big_media_custom;
			public static int notification_template_big_media_narrow, notification_template_big_media_narrow_custom;
			public static int notification_template_custom_big, notification_template_icon_group, notification_template_lines_media;
			public static int notification_template_media, notification_template_media_custom, notification_template_part_chronometer;
			public static int notification_template_part_time, place_autocomplete_fragment, place_autocomplete_item_powered_by_google;
			public static int place_autocomplete_item_prediction, place_autocomplete_progress, select_dialog_item_material;
			public static int select_dialog_multichoice_material, select_dialog_singlechoice_material, support_simple_spinner_dropdown_item;
			
			private Layout() {
			}
		}

		public partial class String {
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			public static int ApplicationName, Hello, abc_action_bar_home_description, abc_action_bar_home_description_format;
			public static int abc_action_bar_home_subtitle_description_format, abc_action_bar_up_description;
			public static int abc_action_menu_overflow_description, abc_action_mode_done, abc_activity_chooser_view_see_all;
			public static int abc_activitychooserview_choose_application, abc_capital_off, abc_capital_on, abc_font_family_body_1_material;
			public static int abc_font_family_body_2_material, abc_font_family_button_material, abc_font_family_caption_material;
			public static int abc_font_family_display_1_material, abc_font_family_display_2_material, abc_font_family_display_3_material;
			public static int abc_font_family_display_4_material, abc_font_family_headline_material, abc_font_family_menu_material;
			public static int abc_font_family_subhead_material, abc_font_family_title_material, abc_search_hint;
			public static int abc_searchview_description_clear, abc_searchview_description_query, abc_searchview_description_search;
			public static int abc_searchview_description_submit, abc_searchview_description_voice, abc_shareactionprovider_share_with;
			public static int abc_shareactionprovider_share_with_application, abc_toolbar_collapse_description;
			public static int appbar_scrolling_view_behavior, bottom_sheet_behavior, character_counter_pattern;
			public static int common_google_play_services_enable_button, common_google_play_services_enable_text;
			public static int common_google_play_services_enable_title, common_google_play_services_install_button;
			public static int common_google_play_services_install_text, common_google_play_services_install_title;
			public static int common_google_play_services_notification_ticker, common_google_play_services_unknown_issue;
			public static int common_google_play_services_unsupported_text, common_google_play_services_update_button;
			public static int common_google_play_services_update_text, common_google_play_services_update_title;
			public static int common_google_play_services_updating_text, common_google_play_services_wear_update_text, common_open_on_phone;
			public static int common_signin_button_text, common_signin_button_text_long, google_api_client_connection_failed;
			public static int google_api_client_connection_suspended, library_name, mr_button_content_description, mr_cast_button_connected;
			public static int mr_cast_button_connecting, mr_cast_button_disconnected, mr_chooser_searching, mr_chooser_title;
			public static int mr_controller_album_art, mr_controller_casting_screen, mr_controller_close_description;
			public static int mr_controller_collapse_group, mr_controller_disconnect, mr_controller_expand_group;
			public static int mr_controller_no_info_available, mr_controller_no_media_selected, mr_controller_pause, mr_controller_play;
			public static int mr_controller_stop, mr_controller_stop_casting, mr_controller_volume_slider, mr_system_route_name;
			public static int mr_user_route_category_name, password_toggle_content_description, path_password_eye;
			public static int path_password_eye_mask_strike_through, path_password_eye_mask_visible, path_password_strike_through;
			public static int place_autocomplete_clear_button, place_autocomplete_search_hint, search_menu_title;
			public static int status_bar_notification_info_overflow;
			
			private String() {
			}
		}

		public partial class Style {
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			public static int AlertDialog_AppCompat, AlertDialog_AppCompat_Light, Animation_AppCompat_Dialog;
			public static int Animation_AppCompat_DropDownUp, Animation_Design_BottomSheetDialog, Base_AlertDialog_AppCompat;
			public static int Base_AlertDialog_AppCompat_Light, Base_Animation_AppCompat_Dialog, Base_Animation_AppCompat_DropDownUp;
			public static int Base_CardView, Base_DialogWindowTitle_AppCompat, Base_DialogWindowTitleBackground_AppCompat;
			public static int Base_TextAppearance_AppCompat, Base_TextAppearance_AppCompat_Body1, Base_TextAppearance_AppCompat_Body2;
			public static int Base_TextAppearance_AppCompat_Button, Base_TextAppearance_AppCompat_Caption;
			public static int Base_TextAppearance_AppCompat_Display1, Base_TextAppearance_AppCompat_Display2;
			public static int Base_TextAppearance_AppCompat_Display3, Base_TextAppearance_AppCompat_Display4;
			public static int Base_TextAppearance_AppCompat_Headline, Base_TextAppearance_AppCompat_Inverse;
			public static int Base_TextAppearance_AppCompat_Large, Base_TextAppearance_AppCompat_Large_Inverse;
			public static int Base_TextAppearance_AppCompat_Light_Widget_PopupMenu_Large;
			public static int Base_TextAppearance_AppCompat_Light_Widget_PopupMenu_Small, Base_TextAppearance_AppCompat_Medium;
			public static int Base_TextAppearance_AppCompat_Medium_Inverse, Base_TextAppearance_AppCompat_Menu;
			public static int Base_TextAppearance_AppCompat_SearchResult, Base_TextAppearance_AppCompat_SearchResult_Subtitle;
			public static int Base_TextAppearance_AppCompat_SearchResult_Title, Base_TextAppearance_AppCompat_Small;
			public static int Base_TextAppearance_AppCompat_Small_Inverse, Base_TextAppearance_AppCompat_Subhead;
			public static int Base_TextAppearance_AppCompat_Subhead_Inverse, Base_TextAppearance_AppCompat_Title;
			public static int Base_TextAppearance_AppCompat_Title_Inverse, Base_TextAppearance_AppCompat_Widget_ActionBar_Menu;
			public static int Base_TextAppearance_AppCompat_Widget_ActionBar_Subtitle;
			public static int Base_TextAppearance_AppCompat_Widget_ActionBar_Subtitle_Inverse;
			public static int Base_TextAppearance_AppCompat_Widget_ActionBar_Title;
			public static int Base_TextAppearance_AppCompat_Widget_ActionBar_Title_Inverse;
			public static int Base_TextAppearance_AppCompat_Widget_ActionMode_Subtitle;
			public static int Base_TextAppearance_AppCompat_Widget_ActionMode_Title, Base_TextAppearance_AppCompat_Widget_Button;
			public static int Base_TextAppearance_AppCompat_Widget_Button_Borderless_Colored;
			public static int Base_TextAppearance_AppCompat_Widget_Button_Colored, Base_TextAppearance_AppCompat_Widget_Button_Inverse;
			public static int Base_TextAppearance_AppCompat_Widget_DropDownItem, Base_TextAppearance_AppCompat_Widget_PopupMenu_Header;
			public static int Base_TextAppearance_AppCompat_Widget_PopupMenu_Large, Base_TextAppearance_AppCompat_Widget_PopupMenu_Small;
			public static int Base_TextAppearance_AppCompat_Widget_Switch, Base_TextAppearance_AppCompat_Widget_TextView_SpinnerItem;
			public static int Base_TextAppearance_Widget_AppCompat_ExpandedMenu_Item, Base_TextAppearance_Widget_AppCompat_Toolbar_Subtitle;
			public static int Base_TextAppearance_Widget_AppCompat_Toolbar_Title, Base_Theme_AppCompat, Base_Theme_AppCompat_CompactMenu;
			public static int Base_Theme_AppCompat_Dialog, Base_Theme_AppCompat_Dialog_Alert, Base_Theme_AppCompat_Dialog_FixedSize;
			public static int Base_Theme_AppCompat_Dialog_MinWidth, Base_Theme_AppCompat_DialogWhenLarge, Base_Theme_AppCompat_Light;
			public static int Base_Theme_AppCompat_Light_DarkActionBar, Base_Theme_AppCompat_Light_Dialog;
			public static int Base_Theme_AppCompat_Light_Dialog_Alert, Base_Theme_AppCompat_Light_Dialog_FixedSize;
			public static int Base_Theme_AppCompat_Light_Dialog_MinWidth, Base_Theme_AppCompat_Light_DialogWhenLarge;
			public static int Base_ThemeOverlay_AppCompat, Base_ThemeOverlay_AppCompat_ActionBar, Base_ThemeOverlay_AppCompat_Dark;
			public static int Base_ThemeOverlay_AppCompat_Dark_ActionBar, Base_ThemeOverlay_AppCompat_Dialog;
			public static int Base_ThemeOverlay_AppCompat_Dialog_Alert, Base_ThemeOverlay_AppCompat_Light, Base_V11_Theme_AppCompat_Dialog;
			public static int Base_V11_Theme_AppCompat_Light_Dialog, Base_V11_ThemeOverlay_AppCompat_Dialog;
			public static int Base_V12_Widget_AppCompat_AutoCompleteTextView, Base_V12_Widget_AppCompat_EditText, Base_V21_Theme_AppCompat;
			public static int Base_V21_Theme_AppCompat_Dialog, Base_V21_Theme_AppCompat_Light, Base_V21_Theme_AppCompat_Light_Dialog;
			public static int Base_V21_ThemeOverlay_AppCompat_Dialog, Base_V22_Theme_AppCompat, Base_V22_Theme_AppCompat_Light;
			public static int Base_V23_Theme_AppCompat, Base_V23_Theme_AppCompat_Light, Base_V7_Theme_AppCompat;
			public static int Base_V7_Theme_AppCompat_Dialog, Base_V7_Theme_AppCompat_Light, Base_V7_Theme_AppCompat_Light_Dialog;
			public static int Base_V7_ThemeOverlay_AppCompat_Dialog, Base_V7_Widget_AppCompat_AutoCompleteTextView;
			public static int Base_V7_Widget_AppCompat_EditText, Base_Widget_AppCompat_ActionBar, Base_Widget_AppCompat_ActionBar_Solid;
			public static int Base_Widget_AppCompat_ActionBar_TabBar, Base_Widget_AppCompat_ActionBar_TabText;
			public static int Base_Widget_AppCompat_ActionBar_TabView, Base_Widget_AppCompat_ActionButton;
			public static int Base_Widget_AppCompat_ActionButton_CloseMode, Base_Widget_AppCompat_ActionButton_Overflow;
			public static int Base_Widget_AppCompat_ActionMode, Base_Widget_AppCompat_ActivityChooserView;
			public static int Base_Widget_AppCompat_AutoCompleteTextView, Base_Widget_AppCompat_Button;
			public static int Base_Widget_AppCompat_Button_Borderless, Base_Widget_AppCompat_Button_Borderless_Colored;
			public static int Base_Widget_AppCompat_Button_ButtonBar_AlertDialog, Base_Widget_AppCompat_Button_Colored;
			public static int Base_Widget_AppCompat_Button_Small, Base_Widget_AppCompat_ButtonBar;
			public static int Base_Widget_AppCompat_ButtonBar_AlertDialog, Base_Widget_AppCompat_CompoundButton_CheckBox;
			public static int Base_Widget_AppCompat_CompoundButton_RadioButton, Base_Widget_AppCompat_CompoundButton_Switch;
			public static int Base_Widget_AppCompat_DrawerArrowToggle, Base_Widget_AppCompat_DrawerArrowToggle_Common;
			public static int Base_Widget_AppCompat_DropDownItem_Spinner, Base_Widget_AppCompat_EditText, Base_Widget_AppCompat_ImageButton;
			public static int Base_Widget_AppCompat_Light_ActionBar, Base_Widget_AppCompat_Light_ActionBar_Solid;
			public static int Base_Widget_AppCompat_Light_ActionBar_TabBar, Base_Widget_AppCompat_Light_ActionBar_TabText;
			public static int Base_Widget_AppCompat_Light_ActionBar_TabText_Inverse, Base_Widget_AppCompat_Light_ActionBar_TabView;
			public static int Base_Widget_AppCompat_Light_PopupMenu, Base_Widget_AppCompat_Light_PopupMenu_Overflow;
			public static int Base_Widget_AppCompat_ListMenuView, Base_Widget_AppCompat_ListPopupWindow, Base_Widget_AppCompat_ListView;
			public static int Base_Widget_AppCompat_ListView_DropDown, Base_Widget_AppCompat_ListView_Menu, Base_Widget_AppCompat_PopupMenu;
			public static int Base_Widget_AppCompat_PopupMenu_Overflow, Base_Widget_AppCompat_PopupWindow;
			public static int Base_Widget_AppCompat_ProgressBar, Base_Widget_AppCompat_ProgressBar_Horizontal;
			public static int Base_Widget_AppCompat_RatingBar, Base_Widget_AppCompat_RatingBar_Indicator;
			public static int Base_Widget_AppCompat_RatingBar_Small, Base_Widget_AppCompat_SearchView;
			public static int Base_Widget_AppCompat_SearchView_ActionBar, Base_Widget_AppCompat_SeekBar;
			public static int Base_Widget_AppCompat_SeekBar_Discrete, Base_Widget_AppCompat_Spinner;
			public static int Base_Widget_AppCompat_Spinner_Underlined, Base_Widget_AppCompat_TextView_SpinnerItem;
			public static int Base_Widget_AppCompat_Toolbar, Base_Widget_AppCompat_Toolbar_Button_Navigation;
			public static int Base_Widget_Design_AppBarLayout, Base_Widget_Design_TabLayout, CardView, CardView_Dark, CardView_Light;
			public static int Platform_AppCompat, Platform_AppCompat_Light, Platform_ThemeOverlay_AppCompat;
			public static int Platform_ThemeOverlay_AppCompat_Dark, Platform_ThemeOverlay_AppCompat_Light, Platform_V11_AppCompat;
			public static int Platform_V11_AppCompat_Light, Platform_V14_AppCompat, Platform_V14_AppCompat_Light, Platform_V21_AppCompat;
			public static int Platform_V21_AppCompat_Light, Platform_V25_AppCompat, Platform_V25_AppCompat_Light;
			public static int Platform_Widget_AppCompat_Spinner, RtlOverlay_DialogWindowTitle_AppCompat;
			public static int RtlOverlay_Widget_AppCompat_ActionBar_TitleItem, RtlOverlay_Widget_AppCompat_DialogTitle_Icon;
			public static int RtlOverlay_Widget_AppCompat_PopupMenuItem, RtlOverlay_Widget_AppCompat_PopupMenuItem_InternalGroup;
			public static int RtlOverlay_Widget_AppCompat_PopupMenuItem_Text, RtlOverlay_Widget_AppCompat_Search_DropDown;
			public static int RtlOverlay_Widget_AppCompat_Search_DropDown_Icon1, RtlOverlay_Widget_AppCompat_Search_DropDown_Icon2;
			public static int RtlOverlay_Widget_AppCompat_Search_DropDown_Query, RtlOverlay_Widget_AppCompat_Search_DropDown_Text;
			public static int RtlOverlay_Widget_AppCompat_SearchView_MagIcon, RtlUnderlay_Widget_AppCompat_ActionButton;
			public static int RtlUnderlay_Widget_AppCompat_ActionButton_Overflow, TextAppearance_AppCompat, TextAppearance_AppCompat_Body1;
			public static int TextAppearance_AppCompat_Body2, TextAppearance_AppCompat_Button, TextAppearance_AppCompat_Caption;
			public static int TextAppearance_AppCompat_Display1, TextAppearance_AppCompat_Display2, TextAppearance_AppCompat_Display3;
			public static int TextAppearance_AppCompat_Display4, TextAppearance_AppCompat_Headline, TextAppearance_AppCompat_Inverse;
			public static int TextAppearance_AppCompat_Large, TextAppearance_AppCompat_Large_Inverse;
			public static int TextAppearance_AppCompat_Light_SearchResult_Subtitle, TextAppearance_AppCompat_Light_SearchResult_Title;
			public static int TextAppearance_AppCompat_Light_Widget_PopupMenu_Large, TextAppearance_AppCompat_Light_Widget_PopupMenu_Small;
			public static int TextAppearance_AppCompat_Medium, TextAppearance_AppCompat_Medium_Inverse, TextAppearance_AppCompat_Menu;
			public static int TextAppearance_AppCompat_Notification, TextAppearance_AppCompat_Notification_Info;
			public static int TextAppearance_AppCompat_Notification_Info_Media, TextAppearance_AppCompat_Notification_Line2;
			public static int TextAppearance_AppCompat_Notification_Line2_Media, TextAppearance_AppCompat_Notification_Media;
			public static int TextAppearance_AppCompat_Notification_Time, TextAppearance_AppCompat_Notification_Time_Media;
			public static int TextAppearance_AppCompat_Notification_Title, TextAppearance_AppCompat_Notification_Title_Media;
			public static int TextAppearance_AppCompat_SearchResult_Subtitle, TextAppearance_AppCompat_SearchResult_Title;
			public static int TextAppearance_AppCompat_Small, TextAppearance_AppCompat_Small_Inverse, TextAppearance_AppCompat_Subhead;
			public static int TextAppearance_AppCompat_Subhead_Inverse, TextAppearance_AppCompat_Title;
			public static int TextAppearance_AppCompat_Title_Inverse, TextAppearance_AppCompat_Widget_ActionBar_Menu;
			public static int TextAppearance_AppCompat_Widget_ActionBar_Subtitle;
			public static int TextAppearance_AppCompat_Widget_ActionBar_Subtitle_Inverse, TextAppearance_AppCompat_Widget_ActionBar_Title;
			public static int TextAppearance_AppCompat_Widget_ActionBar_Title_Inverse, TextAppearance_AppCompat_Widget_ActionMode_Subtitle;
			public static int TextAppearance_AppCompat_Widget_ActionMode_Subtitle_Inverse, TextAppearance_AppCompat_Widget_ActionMode_Title;
			public static int TextAppearance_AppCompat_Widget_ActionMode_Title_Inverse, TextAppearance_AppCompat_Widget_Button;
			public static int TextAppearance_AppCompat_Widget_Button_Borderless_Colored, TextAppearance_AppCompat_Widget_Button_Colored;
			public static int TextAppearance_AppCompat_Widget_Button_Inverse, TextAppearance_AppCompat_Widget_DropDownItem;
			public static int TextAppearance_AppCompat_Widget_PopupMenu_Header, TextAppearance_AppCompat_Widget_PopupMenu_Large;
			public static int TextAppearance_AppCompat_Widget_PopupMenu_Small, TextAppearance_AppCompat_Widget_Switch;
			public static int TextAppearance_AppCompat_Widget_TextView_SpinnerItem, TextAppearance_Design_CollapsingToolbar_Expanded;
			public static int TextAppearance_Design_Counter, TextAppearance_Design_Counter_Overflow, TextAppearance_Design_Error;
			public static int TextAppearance_Design_Hint, TextAppearance_Design_Snackbar_Message, TextAppearance_Design_Tab;
			public static int TextAppearance_MediaRouter_PrimaryText, TextAppearance_MediaRouter_SecondaryText;
			public static int TextAppearance_MediaRouter_Title, TextAppearance_Widget_AppCompat_ExpandedMenu_Item;
			public static int TextAppearance_Widget_AppCompat_Toolbar_Subtitle, TextAppearance_Widget_AppCompat_Toolbar_Title;
			public static int Theme_AppCompat, Theme_AppCompat_CompactMenu, Theme_AppCompat_DayNight;
			public static int Theme_AppCompat_DayNight_DarkActionBar, Theme_AppCompat_DayNight_Dialog;
			public static int Theme_AppCompat_DayNight_Dialog_Alert, Theme_AppCompat_DayNight_Dialog_MinWidth;
			public static int Theme_AppCompat_DayNight_DialogWhenLarge, Theme_AppCompat_DayNight_NoActionBar, Theme_AppCompat_Dialog;
			public static int Theme_AppCompat_Dialog_Alert, Theme_AppCompat_Dialog_MinWidth, Theme_AppCompat_DialogWhenLarge;
			public static int Theme_AppCompat_Light, Theme_AppCompat_Light_DarkActionBar, Theme_AppCompat_Light_Dialog;
			public static int Theme_AppCompat_Light_Dialog_Alert, Theme_AppCompat_Light_Dialog_MinWidth;
			public static int Theme_AppCompat_Light_DialogWhenLarge, Theme_AppCompat_Light_NoActionBar, Theme_AppCompat_NoActionBar;
			public static int Theme_Design, Theme_Design_BottomSheetDialog, Theme_Design_Light, Theme_Design_Light_BottomSheetDialog;
			public static int Theme_Design_Light_NoActionBar, Theme_Design_NoActionBar, Theme_MediaRouter, Theme_MediaRouter_Light;
			public static int Theme_MediaRouter_Light_DarkControlPanel, Theme_MediaRouter_LightControlPanel, ThemeOverlay_AppCompat;
			public static int ThemeOverlay_AppCompat_ActionBar, ThemeOverlay_AppCompat_Dark, ThemeOverlay_AppCompat_Dark_ActionBar;
			public static int ThemeOverlay_AppCompat_Dialog, ThemeOverlay_AppCompat_Dialog_Alert, ThemeOverlay_AppCompat_Light;
			public static int ThemeOverlay_MediaRouter_Dark, ThemeOverlay_MediaRouter_Light, Widget_AppCompat_ActionBar;
			public static int Widget_AppCompat_ActionBar_Solid, Widget_AppCompat_ActionBar_TabBar, Widget_AppCompat_ActionBar_TabText;
			public static int Widget_AppCompat_ActionBar_TabView, Widget_AppCompat_ActionButton, Widget_AppCompat_ActionButton_CloseMode;
			public static int Widget_AppCompat_ActionButton_Overflow, Widget_AppCompat_ActionMode, Widget_AppCompat_ActivityChooserView;
			public static int Widget_AppCompat_AutoCompleteTextView, Widget_AppCompat_Button, Widget_AppCompat_Button_Borderless;
			public static int Widget_AppCompat_Button_Borderless_Colored, Widget_AppCompat_Button_ButtonBar_AlertDialog;
			public static int Widget_AppCompat_Button_Colored, Widget_AppCompat_Button_Small, Widget_AppCompat_ButtonBar;
			public static int Widget_AppCompat_ButtonBar_AlertDialog, Widget_AppCompat_CompoundButton_CheckBox;
			public static int Widget_AppCompat_CompoundButton_RadioButton, Widget_AppCompat_CompoundButton_Switch;
			public static int Widget_AppCompat_DrawerArrowToggle, Widget_AppCompat_DropDownItem_Spinner, Widget_AppCompat_EditText;
			public static int Widget_AppCompat_ImageButton, Widget_AppCompat_Light_ActionBar, Widget_AppCompat_Light_ActionBar_Solid;
			public static int Widget_AppCompat_Light_ActionBar_Solid_Inverse, Widget_AppCompat_Light_ActionBar_TabBar;
			public static int Widget_AppCompat_Light_ActionBar_TabBar_Inverse, Widget_AppCompat_Light_ActionBar_TabText;
			public static int Widget_AppCompat_Light_ActionBar_TabText_Inverse, Widget_AppCompat_Light_ActionBar_TabView;
			public static int Widget_AppCompat_Light_ActionBar_TabView_Inverse, Widget_AppCompat_Light_ActionButton;
			public static int Widget_AppCompat_Light_ActionButton_CloseMode, Widget_AppCompat_Light_ActionButton_Overflow;
			public static int Widget_AppCompat_Light_ActionMode_Inverse, Widget_AppCompat_Light_ActivityChooserView;
			public static int Widget_AppCompat_Light_AutoCompleteTextView, Widget_AppCompat_Light_DropDownItem_Spinner;
			public static int Widget_AppCompat_Light_ListPopupWindow, Widget_AppCompat_Light_ListView_DropDown;
			public static int Widget_AppCompat_Light_PopupMenu, Widget_AppCompat_Light_PopupMenu_Overflow;
			public static int Widget_AppCompat_Light_SearchView, Widget_AppCompat_Light_Spinner_DropDown_ActionBar;
			public static int Widget_AppCompat_ListMenuView, Widget_AppCompat_ListPopupWindow, Widget_AppCompat_ListView;
			public static int Widget_AppCompat_ListView_DropDown, Widget_AppCompat_ListView_Menu, Widget_AppCompat_PopupMenu;
			public static int Widget_AppCompat_PopupMenu_Overflow, Widget_AppCompat_PopupWindow, Widget_AppCompat_ProgressBar;
			public static int Widget_AppCompat_ProgressBar_Horizontal, Widget_AppCompat_RatingBar, Widget_AppCompat_RatingBar_Indicator;
			public static int Widget_AppCompat_RatingBar_Small, Widget_AppCompat_SearchView, Widget_AppCompat_SearchView_ActionBar;
			public static int Widget_AppCompat_SeekBar, Widget_AppCompat_SeekBar_Discrete, Widget_AppCompat_Spinner;
			public static int Widget_AppCompat_Spinner_DropDown, Widget_AppCompat_Spinner_DropDown_ActionBar;
			public static int Widget_AppCompat_Spinner_Underlined, Widget_AppCompat_TextView_SpinnerItem, Widget_AppCompat_Toolbar;
			public static int Widget_AppCompat_Toolbar_Button_Navigation, Widget_Design_AppBarLayout, Widget_Design_BottomNavigationView;
			public static int Widget_Design_BottomSheet_Modal, Widget_Design_CollapsingToolbar, Widget_Design_CoordinatorLayout;
			public static int Widget_Design_FloatingActionButton, Widget_Design_NavigationView, Widget_Design_ScrimInsetsFrameLayout;
			public static int Widget_Design_Snackbar, Widget_Design_TabLayout, Widget_Design_TextInputLayout;
			public static int Widget_MediaRouter_Light_MediaRouteButton, Widget_MediaRouter_MediaRouteButton;
			
			private Style() {
			}
		}

		public partial class Styleable {
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			public static int[] ActionBar;
			public static int ActionBar_background, ActionBar_backgroundSplit, ActionBar_backgroundStacked, ActionBar_contentInsetEnd;
			public static int ActionBar_contentInsetEndWithActions, ActionBar_contentInsetLeft, ActionBar_contentInsetRight;
			public static int ActionBar_contentInsetStart, ActionBar_contentInsetStartWithNavigation, ActionBar_customNavigationLayout;
			public static int ActionBar_displayOptions, ActionBar_divider, ActionBar_elevation, ActionBar_height;
			public static int ActionBar_hideOnContentScroll, ActionBar_homeAsUpIndicator, ActionBar_homeLayout, ActionBar_icon;
			public static int ActionBar_indeterminateProgressStyle, ActionBar_itemPadding, ActionBar_logo, ActionBar_navigationMode;
			public static int ActionBar_popupTheme, ActionBar_progressBarPadding, ActionBar_progressBarStyle, ActionBar_subtitle;
			public static int ActionBar_subtitleTextStyle, ActionBar_title, ActionBar_titleTextStyle;
			public static int[] ActionBarLayout;
			public static int ActionBarLayout_android_layout_gravity;
			public static int[] ActionMenuItemView;
			public static int ActionMenuItemView_android_minWidth;
			public static int[] ActionMenuView, ActionMode;
			public static int ActionMode_background, ActionMode_backgroundSplit, ActionMode_closeItemLayout, ActionMode_height;
			public static int ActionMode_subtitleTextStyle, ActionMode_titleTextStyle;
			public static int[] ActivityChooserView;
			public static int ActivityChooserView_expandActivityOverflowButtonDrawable, ActivityChooserView_initialActivityCount;
			public static int[] AlertDialog;
			public static int AlertDialog_android_layout, AlertDialog_buttonPanelSideLayout, AlertDialog_listItemLayout;
			public static int AlertDialog_listLayout, AlertDialog_multiChoiceItemLayout, AlertDialog_showTitle;
			public static int AlertDialog_singleChoiceItemLayout;
			public static int[] AppBarLayout;
			public static int AppBarLayout_android_background, AppBarLayout_elevation, AppBarLayout_expanded;
			public static int[] AppBarLayoutStates;
			public static int AppBarLayoutStates_state_collapsed, AppBarLayoutStates_state_collapsible;
			public static int[] AppBarLayout_Layout;
			public static int AppBarLayout_Layout_layout_scrollFlags, AppBarLayout_Layout_layout_scrollInterpolator;
			public static int[] AppCompatImageView;
			public static int AppCompatImageView_android_src, AppCompatImageView_srcCompat;
			public static int[] AppCompatSeekBar;
			public static int AppCompatSeekBar_android_thumb, AppCompatSeekBar_tickMark, AppCompatSeekBar_tickMarkTint;
			public static int AppCompatSeekBar_tickMarkTintMode;
			public static int[] AppCompatTextHelper;
			public static int AppCompatTextHelper_android_drawableBottom, AppCompatTextHelper_android_drawableEnd;
			public static int AppCompatTextHelper_android_drawableLeft, AppCompatTextHelper_android_drawableRight;
			public static int AppCompatTextHelper_android_drawableStart, AppCompatTextHelper_android_drawableTop;
			public static int AppCompatTextHelper_android_textAppearance;
			public static int[] AppCompatTextView;
			public static int AppCompatTextView_android_textAppearance, AppCompatTextView_textAllCaps;
			public static int[] AppCompatTheme;
			public static int AppCompatTheme_actionBarDivider, AppCompatTheme_actionBarItemBackground, AppCompatTheme_actionBarPopupTheme;
			public static int AppCompatTheme_actionBarSize, AppCompatTheme_actionBarSplitStyle, AppCompatTheme_actionBarStyle;
			public static int AppCompatTheme_actionBarTabBarStyle, AppCompatTheme_actionBarTabStyle, AppCompatTheme_actionBarTabTextStyle;
			public static int AppCompatTheme_actionBarTheme, AppCompatTheme_actionBarWidgetTheme, AppCompatTheme_actionButtonStyle;
			public static int AppCompatTheme_actionDropDownStyle, AppCompatTheme_actionMenuTextAppearance;
			public static int AppCompatTheme_actionMenuTextColor, AppCompatTheme_actionModeBackground;
			public static int AppCompatTheme_actionModeCloseButtonStyle, AppCompatTheme_actionModeCloseDrawable;
			public static int AppCompatTheme_actionModeCopyDrawable, AppCompatTheme_actionModeCutDrawable;
			public static int AppCompatTheme_actionModeFindDrawable, AppCompatTheme_actionModePasteDrawable;
			public static int AppCompatTheme_actionModePopupWindowStyle, AppCompatTheme_actionModeSelectAllDrawable;
			public static int AppCompatTheme_actionModeShareDrawable, AppCompatTheme_actionModeSplitBackground;
			public static int AppCompatTheme_actionModeStyle, AppCompatTheme_actionModeWebSearchDrawable;
			public static int AppCompatTheme_actionOverflowButtonStyle, AppCompatTheme_actionOverflowMenuStyle;
			public static int AppCompatTheme_activityChooserViewStyle, AppCompatTheme_alertDialogButtonGroupStyle;
			public static int AppCompatTheme_alertDialogCenterButtons, AppCompatTheme_alertDialogStyle, AppCompatTheme_alertDialogTheme;
			public static int AppCompatTheme_android_windowAnimationStyle, AppCompatTheme_android_windowIsFloating;
			public static int AppCompatTheme_autoCompleteTextViewStyle, AppCompatTheme_borderlessButtonStyle;
			public static int AppCompatTheme_buttonBarButtonStyle, AppCompatTheme_buttonBarNegativeButtonStyle;
			public static int AppCompatTheme_buttonBarNeutralButtonStyle, AppCompatTheme_buttonBarPositiveButtonStyle;
			public static int AppCompatTheme_buttonBarStyle, AppCompatTheme_buttonStyle, AppCompatTheme_buttonStyleSmall;
			public static int AppCompatTheme_checkboxStyle, AppCompatTheme_checkedTextViewStyle, AppCompatTheme_colorAccent;
			public static int AppCompatTheme_colorBackgroundFloating, AppCompatTheme_colorButtonNormal;
			public static int AppCompatTheme_colorControlActivated, AppCompatTheme_colorControlHighlight, AppCompatTheme_colorControlNormal;
			public static int AppCompatTheme_colorPrimary, AppCompatTheme_colorPrimaryDark, AppCompatTheme_colorSwitchThumbNormal;
			public static int AppCompatTheme_controlBackground, AppCompatTheme_dialogPreferredPadding, AppCompatTheme_dialogTheme;
			public static int AppCompatTheme_dividerHorizontal, AppCompatTheme_dividerVertical, AppCompatTheme_dropDownListViewStyle;
			public static int AppCompatTheme_dropdownListPreferredItemHeight, AppCompatTheme_editTextBackground;
			public static int AppCompatTheme_editTextColor, AppCompatTheme_editTextStyle, AppCompatTheme_homeAsUpIndicator;
			public static int AppCompatTheme_imageButtonStyle, AppCompatTheme_listChoiceBackgroundIndicator;
			public static int AppCompatTheme_listDividerAlertDialog, AppCompatTheme_listMenuViewStyle, AppCompatTheme_listPopupWindowStyle;
			public static int AppCompatTheme_listPreferredItemHeight, AppCompatTheme_listPreferredItemHeightLarge;
			public static int AppCompatTheme_listPreferredItemHeightSmall, AppCompatTheme_listPreferredItemPaddingLeft;
			public static int AppCompatTheme_listPreferredItemPaddingRight, AppCompatTheme_panelBackground;
			public static int AppCompatTheme_panelMenuListTheme, AppCompatTheme_panelMenuListWidth, AppCompatTheme_popupMenuStyle;
			public static int AppCompatTheme_popupWindowStyle, AppCompatTheme_radioButtonStyle, AppCompatTheme_ratingBarStyle;
			public static int AppCompatTheme_ratingBarStyleIndicator, AppCompatTheme_ratingBarStyleSmall, AppCompatTheme_searchViewStyle;
			public static int AppCompatTheme_seekBarStyle, AppCompatTheme_selectableItemBackground;
			public static int AppCompatTheme_selectableItemBackgroundBorderless, AppCompatTheme_spinnerDropDownItemStyle;
			public static int AppCompatTheme_spinnerStyle, AppCompatTheme_switchStyle, AppCompatTheme_textAppearanceLargePopupMenu;
			public static int AppCompatTheme_textAppearanceListItem, AppCompatTheme_textAppearanceListItemSmall;
			public static int AppCompatTheme_textAppearancePopupMenuHeader, AppCompatTheme_textAppearanceSearchResultSubtitle;
			public static int AppCompatTheme_textAppearanceSearchResultTitle, AppCompatTheme_textAppearanceSmallPopupMenu;
			public static int AppCompatTheme_textColorAlertDialogListItem, AppCompatTheme_textColorSearchUrl;
			public static int AppCompatTheme_toolbarNavigationButtonStyle, AppCompatTheme_toolbarStyle, AppCompatTheme_windowActionBar;
			public static int AppCompatTheme_windowActionBarOverlay, AppCompatTheme_windowActionModeOverlay;
			public static int AppCompatTheme_windowFixedHeightMajor, AppCompatTheme_windowFixedHeightMinor;
			public static int AppCompatTheme_windowFixedWidthMajor, AppCompatTheme_windowFixedWidthMinor;
			public static int AppCompatTheme_windowMinWidthMajor, AppCompatTheme_windowMinWidthMinor, AppCompatTheme_windowNoTitle;
			public static int[] BottomNavigationView;
			public static int BottomNavigationView_elevation, BottomNavigationView_itemBackground, BottomNavigationView_itemIconTint;
			public static int BottomNavigationView_itemTextColor, BottomNavigationView_menu;
			public static int[] BottomSheetBehavior_Layout;
			public static int BottomSheetBehavior_Layout_behavior_hideable, BottomSheetBehavior_Layout_behavior_peekHeight;
			public static int BottomSheetBehavior_Layout_behavior_skipCollapsed;
			public static int[] ButtonBarLayout;
			public static int ButtonBarLayout_allowStacking;
			public static int[] CardView;
			public static int CardView_android_minHeight, CardView_android_minWidth, CardView_cardBackgroundColor;
			public static int CardView_cardCornerRadius, CardView_cardElevation, CardView_cardMaxElevation;
			public static int CardView_cardPreventCornerOverlap, CardView_cardUseCompatPadding, CardView_contentPadding;
			public static int CardView_contentPaddingBottom, CardView_contentPaddingLeft, CardView_contentPaddingRight;
			public static int CardView_contentPaddingTop;
			public static int[] CenteredDrawablesButton;
			public static int CenteredDrawablesButton_android_drawableBottom, CenteredDrawablesButton_android_drawableLeft;
			public static int CenteredDrawablesButton_android_drawablePadding, CenteredDrawablesButton_android_drawableRight;
			public static int CenteredDrawablesButton_android_drawableTop, CenteredDrawablesButton_android_text;
			public static int CenteredDrawablesButton_android_textColor, CenteredDrawablesButton_android_textSize;
			public static int[] CircleImageView;
			public static int CircleImageView_civ_border_color, CircleImageView_civ_border_overlay, CircleImageView_civ_border_width;
			public static int CircleImageView_civ_fill_color;
			public static int[] CollapsingToolbarLayout;
			public static int CollapsingToolbarLayout_collapsedTitleGravity, CollapsingToolbarLayout_collapsedTitleTextAppearance;
			public static int CollapsingToolbarLayout_contentScrim, CollapsingToolbarLayout_expandedTitleGravity;
			public static int CollapsingToolbarLayout_expandedTitleMargin, CollapsingToolbarLayout_expandedTitleMarginBottom;
			public static int CollapsingToolbarLayout_expandedTitleMarginEnd, CollapsingToolbarLayout_expandedTitleMarginStart;
			public static int CollapsingToolbarLayout_expandedTitleMarginTop, CollapsingToolbarLayout_expandedTitleTextAppearance;
			public static int CollapsingToolbarLayout_scrimAnimationDuration, CollapsingToolbarLayout_scrimVisibleHeightTrigger;
			public static int CollapsingToolbarLayout_statusBarScrim, CollapsingToolbarLayout_title, CollapsingToolbarLayout_titleEnabled;
			public static int CollapsingToolbarLayout_toolbarId;
			public static int[] CollapsingToolbarLayout_Layout;
			public static int CollapsingToolbarLayout_Layout_layout_collapseMode;
			public static int CollapsingToolbarLayout_Layout_layout_collapseParallaxMultiplier;
			public static int[] ColorStateListItem;
			public static int ColorStateListItem_alpha, ColorStateListItem_android_alpha, ColorStateListItem_android_color;
			public static int[] CompoundButton;
			public static int CompoundButton_android_button, CompoundButton_buttonTint, CompoundButton_buttonTintMode;
			public static int[] CoordinatorLayout;
			public static int CoordinatorLayout_keylines, CoordinatorLayout_statusBarBackground;
			public static int[] CoordinatorLayout_Layout;
			public static int CoordinatorLayout_Layout_android_layout_gravity, CoordinatorLayout_Layout_layout_anchor;
			public static int CoordinatorLayout_Layout_layout_anchorGravity, CoordinatorLayout_Layout_layout_behavior;
			public static int CoordinatorLayout_Layout_layout_dodgeInsetEdges, CoordinatorLayout_Layout_layout_insetEdge;
			public static int CoordinatorLayout_Layout_layout_keyline;
			public static int[] DesignTheme;
			public static int DesignTheme_bottomSheetDialogTheme, DesignTheme_bottomSheetStyle, DesignTheme_textColorError;
			public static int[] DrawerArrowToggle;
			public static int DrawerArrowToggle_arrowHeadLength, DrawerArrowToggle_arrowShaftLength, DrawerArrowToggle_barLength;
			public static int DrawerArrowToggle_color, DrawerArrowToggle_drawableSize, DrawerArrowToggle_gapBetweenBars;
			public static int DrawerArrowToggle_spinBars, DrawerArrowToggle_thickness;
			public static int[] FloatingActionButton;
			public static int FloatingActionButton_backgroundTint, FloatingActionButton_backgroundTintMode;
			public static int FloatingActionButton_borderWidth, FloatingActionButton_elevation, FloatingActionButton_fabSize;
			public static int FloatingActionButton_pressedTranslationZ, FloatingActionButton_rippleColor;
			public static int FloatingActionButton_useCompatPadding;
			public static int[] FloatingActionButton_Behavior_Layout;
			public static int FloatingActionButton_Behavior_Layout_behavior_autoHide;
			public static int[] ForegroundLinearLayout;
			public static int ForegroundLinearLayout_android_foreground, ForegroundLinearLayout_android_foregroundGravity;
			public static int ForegroundLinearLayout_foregroundInsidePadding;
			public static int[] LinearLayoutCompat;
			public static int LinearLayoutCompat_android_baselineAligned, LinearLayoutCompat_android_baselineAlignedChildIndex;
			public static int LinearLayoutCompat_android_gravity, LinearLayoutCompat_android_orientation;
			public static int LinearLayoutCompat_android_weightSum, LinearLayoutCompat_divider, LinearLayoutCompat_dividerPadding;
			public static int LinearLayoutCompat_measureWithLargestChild, LinearLayoutCompat_showDividers;
			public static int[] LinearLayoutCompat_Layout;
			public static int LinearLayoutCompat_Layout_android_layout_gravity, LinearLayoutCompat_Layout_android_layout_height;
			public static int LinearLayoutCompat_Layout_android_layout_weight, LinearLayoutCompat_Layout_android_layout_width;
			public static int[] ListPopupWindow;
			public static int ListPopupWindow_android_dropDownHorizontalOffset, ListPopupWindow_android_dropDownVerticalOffset;
			public static int[] LoadingImageView;
			public static int LoadingImageView_circleCrop, LoadingImageView_imageAspectRatio, LoadingImageView_imageAspectRatioAdjust;
			public static int[] LockableViewPager;
			public static int LockableViewPager_swipeLocked;
			public static int[] MapAttrs;
			public static int MapAttrs_ambientEnabled, MapAttrs_cameraBearing, MapAttrs_cameraMaxZoomPreference;
			public static int MapAttrs_cameraMinZoomPreference, MapAttrs_cameraTargetLat, MapAttrs_cameraTargetLng, MapAttrs_cameraTilt;
			public static int MapAttrs_cameraZoom, MapAttrs_latLngBoundsNorthEastLatitude, MapAttrs_latLngBoundsNorthEastLongitude;
			public static int MapAttrs_latLngBoundsSouthWestLatitude, MapAttrs_latLngBoundsSouthWestLongitude, MapAttrs_liteMode;
			public static int MapAttrs_mapType, MapAttrs_uiCompass, MapAttrs_uiMapToolbar, MapAttrs_uiRotateGestures;
			public static int MapAttrs_uiScrollGestures, MapAttrs_uiTiltGestures, MapAttrs_uiZoomControls, MapAttrs_uiZoomGestures;
			public static int MapAttrs_useViewLifecycle, MapAttrs_zOrderOnTop;
			public static int[] MediaRouteButton;
			public static int MediaRouteButton_android_minHeight, MediaRouteButton_android_minWidth;
			public static int MediaRouteButton_externalRouteEnabledDrawable;
			public static int[] MenuGroup;
			public static int MenuGroup_android_checkableBehavior, MenuGroup_android_enabled, MenuGroup_android_id;
			public static int MenuGroup_android_menuCategory, MenuGroup_android_orderInCategory, MenuGroup_android_visible;
			public static int[] MenuItem;
			public static int MenuItem_actionLayout, MenuItem_actionProviderClass, MenuItem_actionViewClass;
			public static int MenuItem_android_alphabeticShortcut, MenuItem_android_checkable, MenuItem_android_checked;
			public static int MenuItem_android_enabled, MenuItem_android_icon, MenuItem_android_id, MenuItem_android_menuCategory;
			public static int MenuItem_android_numericShortcut, MenuItem_android_onClick, MenuItem_android_orderInCategory;
			public static int MenuItem_android_title, MenuItem_android_titleCondensed, MenuItem_android_visible, MenuItem_showAsAction;
			public static int[] MenuView;
			public static int MenuView_android_headerBackground, MenuView_android_horizontalDivider, MenuView_android_itemBackground;
			public static int MenuView_android_itemIconDisabledAlpha, MenuView_android_itemTextAppearance, MenuView_android_verticalDivider;
			public static int MenuView_android_windowAnimationStyle, MenuView_preserveIconSpacing, MenuView_subMenuArrow;
			public static int[] NavigationView;
			public static int NavigationView_android_background, NavigationView_android_fitsSystemWindows, NavigationView_android_maxWidth;
			public static int NavigationView_elevation, NavigationView_headerLayout, NavigationView_itemBackground;
			public static int NavigationView_itemIconTint, NavigationView_itemTextAppearance, NavigationView_itemTextColor;
			public static int NavigationView_menu;
			public static int[] PopupWindow;
			public static int PopupWindow_android_popupAnimationStyle, PopupWindow_android_popupBackground, PopupWindow_overlapAnchor;
			public static int[] PopupWindowBackgroundState;
			public static int PopupWindowBackgroundState_state_above_anchor;
			public static int[] RecycleListView;
			public static int RecycleListView_paddingBottomNoButtons, RecycleListView_paddingTopNoTitle;
			public static int[] RecyclerView;
			public static int RecyclerView_android_descendantFocusability, RecyclerView_android_orientation, RecyclerView_layoutManager;
			public static int RecyclerView_reverseLayout, RecyclerView_spanCount, RecyclerView_stackFromEnd;
			public static int[] ScrimInsetsFrameLayout;
			public static int ScrimInsetsFrameLayout_insetForeground;
			public static int[] ScrollingViewBehavior_Layout;
			public static int ScrollingViewBehavior_Layout_behavior_overlapTop;
			public static int[] SearchView;
			public static int SearchView_android_focusable, SearchView_android_imeOptions, SearchView_android_inputType;
			public static int SearchView_android_maxWidth, SearchView_closeIcon, SearchView_commitIcon, SearchView_defaultQueryHint;
			public static int SearchView_goIcon, SearchView_iconifiedByDefault, SearchView_layout, SearchView_queryBackground;
			public static int SearchView_queryHint, SearchView_searchHintIcon, SearchView_searchIcon, SearchView_submitBackground;
			public static int SearchView_suggestionRowLayout, SearchView_voiceIcon;
			public static int[] SignInButton;
			public static int SignInButton_buttonSize, SignInButton_colorScheme, SignInButton_scopeUris;
			public static int[] SnackbarLayout;
			public static int SnackbarLayout_android_maxWidth, SnackbarLayout_elevation, SnackbarLayout_maxActionInlineWidth;
			public static int[] Spinner;
			public static int Spinner_android_dropDownWidth, Spinner_android_entries, Spinner_android_popupBackground;
			public static int Spinner_android_prompt, Spinner_popupTheme;
			public static int[] SwitchCompat;
			public static int SwitchCompat_android_textOff, SwitchCompat_android_textOn, SwitchCompat_android_thumb, SwitchCompat_showText;
			public static int SwitchCompat_splitTrack, SwitchCompat_switchMinWidth, SwitchCompat_switchPadding;
			public static int SwitchCompat_switchTextAppearance, SwitchCompat_thumbTextPadding, SwitchCompat_thumbTint;
			public static int SwitchCompat_thumbTintMode, SwitchCompat_track, SwitchCompat_trackTint, SwitchCompat_trackTintMode;
			public static int[] TabItem;
			public static int TabItem_android_icon, TabItem_android_layout, TabItem_android_text;
			public static int[] TabLayout;
			public static int TabLayout_tabBackground, TabLayout_tabContentStart, TabLayout_tabGravity, TabLayout_tabIndicatorColor;
			public static int TabLayout_tabIndicatorHeight, TabLayout_tabMaxWidth, TabLayout_tabMinWidth, TabLayout_tabMode;
			public static int TabLayout_tabPadding, TabLayout_tabPaddingBottom, TabLayout_tabPaddingEnd, TabLayout_tabPaddingStart;
			public static int TabLayout_tabPaddingTop, TabLayout_tabSelectedTextColor, TabLayout_tabTextAppearance, TabLayout_tabTextColor;
			public static int[] TextAppearance;
			public static int TextAppearance_android_shadowColor, TextAppearance_android_shadowDx, TextAppearance_android_shadowDy;
			public static int TextAppearance_android_shadowRadius, TextAppearance_android_textColor, TextAppearance_android_textColorHint;
			public static int TextAppearance_android_textSize, TextAppearance_android_textStyle, TextAppearance_android_typeface;
			public static int TextAppearance_textAllCaps;
			public static int[] TextInputLayout;
			public static int TextInputLayout_android_hint, TextInputLayout_android_textColorHint, TextInputLayout_counterEnabled;
			public static int TextInputLayout_counterMaxLength, TextInputLayout_counterOverflowTextAppearance;
			public static int TextInputLayout_counterTextAppearance, TextInputLayout_errorEnabled, TextInputLayout_errorTextAppearance;
			public static int TextInputLayout_hintAnimationEnabled, TextInputLayout_hintEnabled, TextInputLayout_hintTextAppearance;
			public static int TextInputLayout_passwordToggleContentDescription, TextInputLayout_passwordToggleDrawable;
			public static int TextInputLayout_passwordToggleEnabled, TextInputLayout_passwordToggleTint;
			public static int TextInputLayout_passwordToggleTintMode;
			public static int[] TintDrawable;
			public static int TintDrawable_borderTint, TintDrawable_drawableTint;
			public static int[] Toolbar;
			public static int Toolbar_android_gravity, Toolbar_android_minHeight, Toolbar_buttonGravity, Toolbar_collapseContentDescription;
			public static int Toolbar_collapseIcon, Toolbar_contentInsetEnd, Toolbar_contentInsetEndWithActions, Toolbar_contentInsetLeft;
			public static int Toolbar_contentInsetRight, Toolbar_contentInsetStart, Toolbar_contentInsetStartWithNavigation, Toolbar_logo;
			public static int Toolbar_logoDescription, Toolbar_maxButtonHeight, Toolbar_navigationContentDescription;
			public static int Toolbar_navigationIcon, Toolbar_popupTheme, Toolbar_subtitle, Toolbar_subtitleTextAppearance;
			public static int Toolbar_subtitleTextColor, Toolbar_title, Toolbar_titleMargin, Toolbar_titleMarginBottom;
			public static int Toolbar_titleMarginEnd, Toolbar_titleMarginStart, Toolbar_titleMarginTop, Toolbar_titleMargins;
			public static int Toolbar_titleTextAppearance, Toolbar_titleTextColor;
			public static int[] TriangleShapeView;
			public static int TriangleShapeView_fillColor;
			public static int[] View;
			public static int View_android_focusable, View_android_theme, View_paddingEnd, View_paddingStart, View_theme;
			public static int[] ViewBackgroundHelper;
			public static int ViewBackgroundHelper_android_background, ViewBackgroundHelper_backgroundTint;
			public static int ViewBackgroundHelper_backgroundTintMode;
			public static int[] ViewStubCompat;
			public static int ViewStubCompat_android_id, ViewStubCompat_android_inflatedId, ViewStubCompat_android_layout;
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
