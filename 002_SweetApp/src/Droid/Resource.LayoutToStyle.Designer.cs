#pragma warning disable 1591

namespace SweetApp.Droid {
	
	
	/// <summary>
	/// Class containing all references to resources in the
	/// project.
	/// </summary>
	public partial class Resource {
		
		public partial class Layout {
			
			public const int abc_action_bar_title_item = 2130968576;
			
			public const int abc_action_bar_up_container = 2130968577;
			
			public const int abc_action_bar_view_list_nav_layout = 2130968578;
			
			public const int abc_action_menu_item_layout = 2130968579;
			
			public const int abc_action_menu_layout = 2130968580;
			
			public const int abc_action_mode_bar = 2130968581;
			
			public const int abc_action_mode_close_item_material = 2130968582;
			
			public const int abc_activity_chooser_view = 2130968583;
			
			public const int abc_activity_chooser_view_list_item = 2130968584;
			
			public const int abc_alert_dialog_button_bar_material = 2130968585;
			
			public const int abc_alert_dialog_material = 2130968586;
			
			public const int abc_alert_dialog_title_material = 2130968587;
			
			public const int abc_dialog_title_material = 2130968588;
			
			public const int abc_expanded_menu_layout = 2130968589;
			
			public const int abc_list_menu_item_checkbox = 2130968590;
			
			public const int abc_list_menu_item_icon = 2130968591;
			
			public const int abc_list_menu_item_layout = 2130968592;
			
			public const int abc_list_menu_item_radio = 2130968593;
			
			public const int abc_popup_menu_header_item_layout = 2130968594;
			
			public const int abc_popup_menu_item_layout = 2130968595;
			
			public const int abc_screen_content_include = 2130968596;
			
			public const int abc_screen_simple = 2130968597;
			
			public const int abc_screen_simple_overlay_action_mode = 2130968598;
			
			public const int abc_screen_toolbar = 2130968599;
			
			public const int abc_search_dropdown_item_icons_2line = 2130968600;
			
			public const int abc_search_view = 2130968601;
			
			public const int abc_select_dialog_material = 2130968602;
			
			public const int activity_webview = 2130968603;
			
			public const int change_pwd_fragment = 2130968604;
			
			public const int Activity_Connection = 2130968605;
			
			public const int fragment_forgot_pw = 2130968606;
			
			public const int fragment_login = 2130968607;
			
			public const int fragment_register = 2130968608;
			
			public const int content_emoji = 2130968609;
			
			public const int GifContentView = 2130968610;
			
			public const int LinkContentView = 2130968611;
			
			public const int PhotoContentView = 2130968612;
			
			public const int QuoteContentView = 2130968613;
			
			public const int Timeline_TextContent = 2130968614;
			
			public const int design_bottom_navigation_item = 2130968615;
			
			public const int design_bottom_sheet_dialog = 2130968616;
			
			public const int design_layout_snackbar = 2130968617;
			
			public const int design_layout_snackbar_include = 2130968618;
			
			public const int design_layout_tab_icon = 2130968619;
			
			public const int design_layout_tab_text = 2130968620;
			
			public const int design_menu_item_action_area = 2130968621;
			
			public const int design_navigation_item = 2130968622;
			
			public const int design_navigation_item_header = 2130968623;
			
			public const int design_navigation_item_separator = 2130968624;
			
			public const int design_navigation_item_subheader = 2130968625;
			
			public const int design_navigation_menu = 2130968626;
			
			public const int design_navigation_menu_item = 2130968627;
			
			public const int design_text_input_password_icon = 2130968628;
			
			public const int activity_edit_profile = 2130968629;
			
			public const int eval = 2130968630;
			
			public const int activity_firstloop = 2130968631;
			
			public const int firstloop_end = 2130968632;
			
			public const int firstloop_intro = 2130968633;
			
			public const int firstloop_name = 2130968634;
			
			public const int firstloop_photo = 2130968635;
			
			public const int firstloop_welcome = 2130968636;
			
			public const int fragment_friends = 2130968637;
			
			public const int friends_header_view = 2130968638;
			
			public const int friends_item_view = 2130968639;
			
			public const int GroupsActivity = 2130968640;
			
			public const int ConnectionItem = 2130968641;
			
			public const int gif_detail = 2130968642;
			
			public const int hud_fragment = 2130968643;
			
			public const int image_detail = 2130968644;
			
			public const int Activity_Legal = 2130968645;
			
			public const int Activity_Main = 2130968646;
			
			public const int mr_chooser_dialog = 2130968647;
			
			public const int mr_chooser_list_item = 2130968648;
			
			public const int mr_controller_material_dialog_b = 2130968649;
			
			public const int mr_controller_volume_item = 2130968650;
			
			public const int mr_playback_control = 2130968651;
			
			public const int mr_volume_control = 2130968652;
			
			public const int fragment_my_profile = 2130968653;
			
			public const int newsweet_activity = 2130968654;
			
			public const int new_sweet_base = 2130968655;
			
			public const int NewEmojitemView = 2130968656;
			
			public const int ContentEmojiFragment = 2130968657;
			
			public const int PostPickFragment = 2130968658;
			
			public const int newgif_fragment_item = 2130968659;
			
			public const int fragment_newgif = 2130968660;
			
			public const int NewSweetItemView = 2130968661;
			
			public const int newsweet_link_view = 2130968662;
			
			public const int newphoto_fragment_footeritem = 2130968663;
			
			public const int newphoto_fragment_headeritem = 2130968664;
			
			public const int newphoto_fragment_item = 2130968665;
			
			public const int fragment_new_photo = 2130968666;
			
			public const int newquote_fragment_item = 2130968667;
			
			public const int fragment_new_quote = 2130968668;
			
			public const int newsweet_text_view = 2130968669;
			
			public const int notation_view = 2130968670;
			
			public const int notification_action = 2130968671;
			
			public const int notification_action_tombstone = 2130968672;
			
			public const int NotificationItemView = 2130968673;
			
			public const int notification_media_action = 2130968674;
			
			public const int notification_media_cancel_action = 2130968675;
			
			public const int notification_template_big_media = 2130968676;
			
			public const int notification_template_big_media_custom = 2130968677;
			
			public const int notification_template_big_media_narrow = 2130968678;
			
			public const int notification_template_big_media_narrow_custom = 2130968679;
			
			public const int notification_template_custom_big = 2130968680;
			
			public const int notification_template_icon_group = 2130968681;
			
			public const int notification_template_lines_media = 2130968682;
			
			public const int notification_template_media = 2130968683;
			
			public const int notification_template_media_custom = 2130968684;
			
			public const int notification_template_part_chronometer = 2130968685;
			
			public const int notification_template_part_time = 2130968686;
			
			public const int NotificationsActivity = 2130968687;
			
			public const int place_autocomplete_fragment = 2130968688;
			
			public const int place_autocomplete_item_powered_by_google = 2130968689;
			
			public const int place_autocomplete_item_prediction = 2130968690;
			
			public const int place_autocomplete_progress = 2130968691;
			
			public const int public_profile_activity = 2130968692;
			
			public const int RecipientPickerActivity = 2130968693;
			
			public const int RecipientPickerItemView = 2130968694;
			
			public const int search_friends_activity = 2130968695;
			
			public const int search_friends_itemview = 2130968696;
			
			public const int search_friends_share_itemview = 2130968697;
			
			public const int select_dialog_item_material = 2130968698;
			
			public const int select_dialog_multichoice_material = 2130968699;
			
			public const int select_dialog_singlechoice_material = 2130968700;
			
			public const int settings_fragment = 2130968701;
			
			public const int settings_header_item = 2130968702;
			
			public const int settings_help_fragment = 2130968703;
			
			public const int settings_help_itemview = 2130968704;
			
			public const int settings_help_subitemview = 2130968705;
			
			public const int settings_item = 2130968706;
			
			public const int settings_notif_fragment = 2130968707;
			
			public const int settings_notif_itemview = 2130968708;
			
			public const int success_view = 2130968709;
			
			public const int support_simple_spinner_dropdown_item = 2130968710;
			
			public const int sweet_detail = 2130968711;
			
			public const int text_detail = 2130968712;
			
			public const int item_timeline = 2130968713;
			
			public const int fragment_timeline = 2130968714;
			
			public const int item_timeline_loading = 2130968715;
			
			public const int item_timeline_nas = 2130968716;
			
			public const int tooltip = 2130968717;
			
			public const int activity_welcome = 2130968718;
			
			public const int ViewCellTutorial = 2130968719;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Mipmap {
			
			public const int ic_launcher = 2130903040;
			
			static Mipmap() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap() {
			}
		}
		
		public partial class String {
			
			public const int ApplicationName = 2131361875;
			
			public const int Hello = 2131361874;
			
			public const int abc_action_bar_home_description = 2131361833;
			
			public const int abc_action_bar_home_description_format = 2131361834;
			
			public const int abc_action_bar_home_subtitle_description_format = 2131361835;
			
			public const int abc_action_bar_up_description = 2131361836;
			
			public const int abc_action_menu_overflow_description = 2131361837;
			
			public const int abc_action_mode_done = 2131361838;
			
			public const int abc_activity_chooser_view_see_all = 2131361839;
			
			public const int abc_activitychooserview_choose_application = 2131361840;
			
			public const int abc_capital_off = 2131361841;
			
			public const int abc_capital_on = 2131361842;
			
			public const int abc_font_family_body_1_material = 2131361854;
			
			public const int abc_font_family_body_2_material = 2131361855;
			
			public const int abc_font_family_button_material = 2131361856;
			
			public const int abc_font_family_caption_material = 2131361857;
			
			public const int abc_font_family_display_1_material = 2131361858;
			
			public const int abc_font_family_display_2_material = 2131361859;
			
			public const int abc_font_family_display_3_material = 2131361860;
			
			public const int abc_font_family_display_4_material = 2131361861;
			
			public const int abc_font_family_headline_material = 2131361862;
			
			public const int abc_font_family_menu_material = 2131361863;
			
			public const int abc_font_family_subhead_material = 2131361864;
			
			public const int abc_font_family_title_material = 2131361865;
			
			public const int abc_search_hint = 2131361843;
			
			public const int abc_searchview_description_clear = 2131361844;
			
			public const int abc_searchview_description_query = 2131361845;
			
			public const int abc_searchview_description_search = 2131361846;
			
			public const int abc_searchview_description_submit = 2131361847;
			
			public const int abc_searchview_description_voice = 2131361848;
			
			public const int abc_shareactionprovider_share_with = 2131361849;
			
			public const int abc_shareactionprovider_share_with_application = 2131361850;
			
			public const int abc_toolbar_collapse_description = 2131361851;
			
			public const int DecisionAccept = 2131361887;
			
			public const int access_parameters = 2131361999;
			
			public const int friendProfileAskFriendText = 2131362046;
			
			public const int answer = 2131361886;
			
			public const int comment = 2131361984;
			
			public const int appbar_scrolling_view_behavior = 2131361866;
			
			public const int apply = 2131361890;
			
			public const int DoYouWantToBeFriendsWithUser = 2131362066;
			
			public const int new_sweet_back = 2131361893;
			
			public const int block = 2131362047;
			
			public const int friendProfileConfirmBlockPopupText = 2131362063;
			
			public const int friendProfileBlockUserText = 2131362109;
			
			public const int boost = 2131361962;
			
			public const int post_boost_target = 2131361983;
			
			public const int bottom_sheet_behavior = 2131361867;
			
			public const int cancel = 2131361894;
			
			public const int friendProfileCancelAskConfirmPopupText = 2131362065;
			
			public const int change_password_doesnt_match = 2131362082;
			
			public const int change_password_old_required = 2131362081;
			
			public const int change_password_title = 2131362077;
			
			public const int character_counter_pattern = 2131361868;
			
			public const int com_crashlytics_android_build_id = 2131361880;
			
			public const int common_google_play_services_enable_button = 2131361795;
			
			public const int common_google_play_services_enable_text = 2131361796;
			
			public const int common_google_play_services_enable_title = 2131361797;
			
			public const int common_google_play_services_install_button = 2131361798;
			
			public const int common_google_play_services_install_text = 2131361799;
			
			public const int common_google_play_services_install_title = 2131361800;
			
			public const int common_google_play_services_notification_ticker = 2131361801;
			
			public const int common_google_play_services_unknown_issue = 2131361794;
			
			public const int common_google_play_services_unsupported_text = 2131361802;
			
			public const int common_google_play_services_update_button = 2131361803;
			
			public const int common_google_play_services_update_text = 2131361804;
			
			public const int common_google_play_services_update_title = 2131361805;
			
			public const int common_google_play_services_updating_text = 2131361806;
			
			public const int common_google_play_services_wear_update_text = 2131361807;
			
			public const int common_open_on_phone = 2131361808;
			
			public const int common_signin_button_text = 2131361809;
			
			public const int common_signin_button_text_long = 2131361810;
			
			public const int config_api_version_acceptable = 2131361909;
			
			public const int config_api_version_rejected = 2131361910;
			
			public const int confirmation_ph = 2131362080;
			
			public const int connection_answer = 2131362060;
			
			public const int login_canceled = 2131361921;
			
			public const int login_error = 2131361922;
			
			public const int signing_in_message = 2131361943;
			
			public const int signing_up_message = 2131361944;
			
			public const int connections_no_content = 2131362061;
			
			public const int connections_title = 2131362059;
			
			public const int create = 2131361885;
			
			public const int no_account_yet = 2131361927;
			
			public const int current_password_ph = 2131362078;
			
			public const int delete = 2131361892;
			
			public const int delete_block = 2131362049;
			
			public const int delete_sweet = 2131362110;
			
			public const int friendProfileConfirmDeletePopupText = 2131362062;
			
			public const int edit_my_profile = 2131362027;
			
			public const int take_photo_from = 2131362037;
			
			public const int edit_profile_title = 2131362036;
			
			public const int email_ph = 2131361931;
			
			public const int emoji = 2131361988;
			
			public const int end = 2131361891;
			
			public const int error_notifications = 2131362071;
			
			public const int text_percent = 2131362019;
			
			public const int eval_15 = 2131362020;
			
			public const int eval_40 = 2131362021;
			
			public const int eval_60 = 2131362022;
			
			public const int eval_85 = 2131362023;
			
			public const int eval_100 = 2131362024;
			
			public const int first_name = 2131362042;
			
			public const int firstloop_end_title = 2131361960;
			
			public const int firstloop_firstname_label = 2131361953;
			
			public const int firstloop_intro_text = 2131361951;
			
			public const int firstloop_intro_title = 2131361950;
			
			public const int firstloop_lastname_label = 2131361954;
			
			public const int firstloop_name_bottomlabel = 2131361955;
			
			public const int firstloop_name_title = 2131361952;
			
			public const int firstloop_name_error = 2131361956;
			
			public const int firstloop_photo_bottom_label = 2131361959;
			
			public const int firstloop_photo_subtitle = 2131361958;
			
			public const int firstloop_photo_title = 2131361957;
			
			public const int firstloop_welcome_text = 2131361949;
			
			public const int firstloop_welcome_title = 2131361948;
			
			public const int forgot_pwd_desc = 2131361946;
			
			public const int forgot_pwd_send = 2131361947;
			
			public const int forgot_pwd_title = 2131361945;
			
			public const int friendProfileIsFriendText = 2131362045;
			
			public const int friends_no_content = 2131362044;
			
			public const int general_error = 2131361900;
			
			public const int general_decode_error = 2131361907;
			
			public const int alert_message_errorgeneric = 2131361903;
			
			public const int general_unknown_error = 2131361908;
			
			public const int general_network_error = 2131361906;
			
			public const int general_internal_error = 2131361904;
			
			public const int general_info = 2131361902;
			
			public const int general_warning = 2131361901;
			
			public const int gif = 2131361985;
			
			public const int gif_nocontent_label = 2131362010;
			
			public const int google_api_client_connection_failed = 2131361877;
			
			public const int google_api_client_connection_suspended = 2131361878;
			
			public const int group_details = 2131361977;
			
			public const int group_title = 2131361973;
			
			public const int happy = 2131362031;
			
			public const int help_eval = 2131362119;
			
			public const int help_filter = 2131362112;
			
			public const int help_friends = 2131362117;
			
			public const int help_global = 2131362125;
			
			public const int help_home = 2131362113;
			
			public const int help_home_answer = 2131362115;
			
			public const int help_home_eval = 2131362114;
			
			public const int help_home_global_mark = 2131362116;
			
			public const int help_nas = 2131362118;
			
			public const int help_new_sweet = 2131362120;
			
			public const int help_note_app = 2131362124;
			
			public const int help_notifs = 2131362122;
			
			public const int help_settings = 2131362121;
			
			public const int help_share = 2131362123;
			
			public const int help_title = 2131362111;
			
			public const int alert_message_connection_any = 2131361905;
			
			public const int internal_details = 2131361975;
			
			public const int internal_title = 2131361971;
			
			public const int connect_first_next = 2131361918;
			
			public const int connect_second_next = 2131361919;
			
			public const int connect_third_next = 2131361920;
			
			public const int welcome_onboarding_1 = 2131361915;
			
			public const int welcome_onboarding_2 = 2131361916;
			
			public const int welcome_onboarding_3 = 2131361917;
			
			public const int last_name = 2131362043;
			
			public const int later = 2131361895;
			
			public const int library_name = 2131361876;
			
			public const int link = 2131361987;
			
			public const int link_nocontent_label = 2131362016;
			
			public const int link_see = 2131362017;
			
			public const int message_loading = 2131361896;
			
			public const int login_button = 2131361930;
			
			public const int please_enter_password_message = 2131361923;
			
			public const int login_subtitle = 2131361929;
			
			public const int login_welcome = 2131361928;
			
			public const int logout_confirmation = 2131362025;
			
			public const int logout_confirmation_button = 2131362026;
			
			public const int more = 2131361898;
			
			public const int mr_button_content_description = 2131361812;
			
			public const int mr_cast_button_connected = 2131361813;
			
			public const int mr_cast_button_connecting = 2131361814;
			
			public const int mr_cast_button_disconnected = 2131361815;
			
			public const int mr_chooser_searching = 2131361816;
			
			public const int mr_chooser_title = 2131361817;
			
			public const int mr_controller_album_art = 2131361818;
			
			public const int mr_controller_casting_screen = 2131361819;
			
			public const int mr_controller_close_description = 2131361820;
			
			public const int mr_controller_collapse_group = 2131361821;
			
			public const int mr_controller_disconnect = 2131361822;
			
			public const int mr_controller_expand_group = 2131361823;
			
			public const int mr_controller_no_info_available = 2131361824;
			
			public const int mr_controller_no_media_selected = 2131361825;
			
			public const int mr_controller_pause = 2131361826;
			
			public const int mr_controller_play = 2131361827;
			
			public const int mr_controller_stop = 2131361828;
			
			public const int mr_controller_stop_casting = 2131361829;
			
			public const int mr_controller_volume_slider = 2131361830;
			
			public const int mr_system_route_name = 2131361831;
			
			public const int mr_user_route_category_name = 2131361832;
			
			public const int my_photo = 2131362038;
			
			public const int my_photo_certif = 2131362039;
			
			public const int my_profile_followed_tab = 2131362035;
			
			public const int sweets_no_content_inbox = 2131362040;
			
			public const int profile_mark = 2131362028;
			
			public const int my_profile_my_sweets_tab = 2131362034;
			
			public const int profile_mark_no_level = 2131362029;
			
			public const int my_profile_reception_tab = 2131362033;
			
			public const int sweets_no_content_my_sweets = 2131362041;
			
			public const int nas_changed_notif = 2131362093;
			
			public const int need_a_sweet = 2131361961;
			
			public const int title_emoji = 2131361994;
			
			public const int new_gif_keywords_ph = 2131362008;
			
			public const int new_gif_subtitle = 2131362009;
			
			public const int title_gif = 2131361992;
			
			public const int new_link_keywords_ph = 2131362014;
			
			public const int new_link_subtitle = 2131362015;
			
			public const int Title_link = 2131361995;
			
			public const int new_password_ph = 2131362079;
			
			public const int new_photo_new = 2131361997;
			
			public const int new_photo_photo = 2131361998;
			
			public const int new_photo_camera_failed = 2131362000;
			
			public const int title_photo = 2131361991;
			
			public const int new_quote_keywords_ph = 2131362011;
			
			public const int new_quote_subtitle = 2131362012;
			
			public const int title_quote = 2131361993;
			
			public const int post_publish_me = 2131361981;
			
			public const int new_text_ph = 2131362018;
			
			public const int title_text = 2131361996;
			
			public const int new_sweet_next = 2131361884;
			
			public const int noButtonText = 2131361883;
			
			public const int new_photo_no_camera = 2131362004;
			
			public const int camera_not_available = 2131362005;
			
			public const int no_photo = 2131362003;
			
			public const int notif_permissions_ask = 2131362094;
			
			public const int notif_permissions_buttons = 2131362095;
			
			public const int notification_answer_text_format = 2131362096;
			
			public const int notification_eval_text_format = 2131362097;
			
			public const int notification_follow_answer_text_format = 2131362098;
			
			public const int notification_follow_eval_text_format = 2131362099;
			
			public const int notification_lili_text = 2131362101;
			
			public const int notification_nas_off = 2131362103;
			
			public const int notification_nas_on = 2131362102;
			
			public const int notification_sweet_received_text_format = 2131362100;
			
			public const int notifications_delete_all_confirmation = 2131362084;
			
			public const int notifications_no_content = 2131362085;
			
			public const int notifications_title = 2131362083;
			
			public const int ok = 2131361881;
			
			public const int password_conf_ph = 2131361933;
			
			public const int reset_password = 2131361934;
			
			public const int password_ph = 2131361932;
			
			public const int password_toggle_content_description = 2131361869;
			
			public const int path_password_eye = 2131361870;
			
			public const int path_password_eye_mask_strike_through = 2131361871;
			
			public const int path_password_eye_mask_visible = 2131361872;
			
			public const int path_password_strike_through = 2131361873;
			
			public const int friendProfileAskFriendPendingText = 2131362050;
			
			public const int permissions = 2131361897;
			
			public const int camera_needs_cards_access = 2131362001;
			
			public const int permissions_need_storage = 2131362002;
			
			public const int photo = 2131361986;
			
			public const int photo_add_legend_ph = 2131362007;
			
			public const int pick_photo = 2131362006;
			
			public const int place_autocomplete_clear_button = 2131361792;
			
			public const int place_autocomplete_search_hint = 2131361793;
			
			public const int private_details = 2131361976;
			
			public const int private_title = 2131361972;
			
			public const int public_details = 2131361974;
			
			public const int friendProfileMessageRobot = 2131362053;
			
			public const int noItemYet = 2131362052;
			
			public const int public_title = 2131361970;
			
			public const int quote = 2131361989;
			
			public const int quote_nocontent_label = 2131362013;
			
			public const int rainbow = 2131361979;
			
			public const int recipient = 2131361978;
			
			public const int please_enter_email_message = 2131361924;
			
			public const int register_fb_button = 2131361941;
			
			public const int register_g_button = 2131361942;
			
			public const int already_have_account = 2131361939;
			
			public const int register_or = 2131361940;
			
			public const int passwords_wrong_message = 2131361925;
			
			public const int register_register_button = 2131361938;
			
			public const int register_subtitle = 2131361936;
			
			public const int i_agree_to_tos = 2131361937;
			
			public const int tos_not_accepted = 2131361926;
			
			public const int register_welcome = 2131361935;
			
			public const int DecisionRefuse = 2131361888;
			
			public const int report = 2131362108;
			
			public const int sad = 2131362030;
			
			public const int sad_subtitle = 2131362032;
			
			public const int save = 2131361889;
			
			public const int search_friends_no_results = 2131362056;
			
			public const int search_friends_ph = 2131362054;
			
			public const int search_friends_subtitle = 2131362055;
			
			public const int search_menu_title = 2131361852;
			
			public const int search_share = 2131362058;
			
			public const int select_photo = 2131362104;
			
			public const int friendProfileSendNewSweetText = 2131362051;
			
			public const int post_publish_target = 2131361982;
			
			public const int setting_change_password = 2131362068;
			
			public const int setting_confidential = 2131362075;
			
			public const int setting_help = 2131362072;
			
			public const int setting_logout = 2131362076;
			
			public const int setting_note = 2131362073;
			
			public const int setting_push_notifications = 2131362069;
			
			public const int setting_share = 2131362074;
			
			public const int settings_about = 2131362070;
			
			public const int settings_configuration = 2131362067;
			
			public const int share_sweet_title = 2131362106;
			
			public const int share_sweet = 2131362057;
			
			public const int menu_share = 2131362105;
			
			public const int sweet_share_template = 2131362107;
			
			public const int welcome_title1 = 2131361911;
			
			public const int welcome_title2 = 2131361912;
			
			public const int welcome_title3 = 2131361913;
			
			public const int welcome_title4 = 2131361914;
			
			public const int status_bar_notification_info_overflow = 2131361853;
			
			public const int sun = 2131361980;
			
			public const int sweet = 2131361879;
			
			public const int sweet_answered_notif = 2131362087;
			
			public const int sweet_connection_asked_notif = 2131362091;
			
			public const int sweet_details_no_content = 2131361965;
			
			public const int notation_no_note_presentation = 2131361967;
			
			public const int nb_message_no_note_presentation = 2131361969;
			
			public const int notation_presentation = 2131361966;
			
			public const int nb_message_presentation = 2131361968;
			
			public const int sweet_evaluated_notif = 2131362089;
			
			public const int sweet_followed_answer_notif = 2131362088;
			
			public const int sweet_followed_evaluated_notif = 2131362090;
			
			public const int sweet_lili_enabled_notif = 2131362092;
			
			public const int sweet_received_notif = 2131362086;
			
			public const int text = 2131361990;
			
			public const int must_participate_to_mark = 2131361963;
			
			public const int timeline_no_content = 2131361964;
			
			public const int title_activity_webview = 2131361811;
			
			public const int today = 2131361899;
			
			public const int friendProfileUnblockUserText = 2131362048;
			
			public const int friendProfileConfirmUnblockPopupText = 2131362064;
			
			public const int yesButtonText = 2131361882;
			
			public const int alert_message_unauthorized_user = 2131362126;
			
			public const int exception_http_error = 2131362127;
			
			public const int exception_request_error = 2131362128;
			
			public const int exception_json_serializer_error = 2131362129;
			
			public const int exception_generic_error = 2131362130;
			
			public const int Cancel = 2131362131;
			
			public const int markCurrentSeenXofYAverage = 2131362132;
			
			public const int _markTextUnknown = 2131362133;
			
			public const int deleteButtonText = 2131362134;
			
			public const int friendProfileBlockFriendText = 2131362135;
			
			public const int cancelButtonText = 2131362136;
			
			public const int all_fields_must_be_filled = 2131362137;
			
			public const int publish = 2131362138;
			
			public const int dialog_cancel = 2131362139;
			
			public const int button_next = 2131362140;
			
			public const int button_previous = 2131362141;
			
			public const int button_post = 2131362142;
			
			public const int new_sweet_ok = 2131362143;
			
			public const int new_sweet_cancel = 2131362144;
			
			public const int new_photo_gallery_intent_chooser_title = 2131362145;
			
			public const int test_content_by_timeline_item_notion = 2131362146;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Style {
			
			public const int AlertDialogStyle = 2131558802;
			
			public const int AlertDialogTheme = 2131558803;
			
			public const int AppTheme_Connection = 2131558804;
			
			public const int AppTheme_Light_AlertDialog = 2131558805;
			
			public const int MyDialogTheme = 2131558806;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
