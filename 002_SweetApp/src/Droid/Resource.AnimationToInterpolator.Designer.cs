#pragma warning disable 1591

namespace SweetApp.Droid {
	
	
	/// <summary>
	///  Application Resource Class
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		public partial class Animation {
			
			public const int fade_in = 2131034130;
			
			public const int left_in = 2131034131;
			
			public const int left_out = 2131034132;
			
			public const int pop_increase_enter = 2131034133;
			
			public const int pop_increase_exit = 2131034134;
			
			public const int right_in = 2131034135;
			
			public const int right_out = 2131034136;
			
			public const int scale_and_fade_out = 2131034137;
			
			public const int slide_in_down = 2131034138;
			
			public const int slide_in_up = 2131034139;
			
			public const int slide_out_down = 2131034140;
			
			public const int slide_out_up = 2131034141;
			
			public const int stay = 2131034142;
			
			static Animation() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation() {
			}
		}
		
		public partial class Color {
			
			public const int app_color_background_grad_1 = 2131230858;
			
			public const int app_color_background_grad_2 = 2131230859;
			
			public const int blue1 = 2131230860;
			
			public const int blue2 = 2131230861;
			
			public const int colorGrey = 2131230862;
			
			public const int colorPrimary = 2131230863;
			
			public const int colorTurquoise = 2131230864;
			
			public const int colorViolet = 2131230865;
			
			public const int gold = 2131230866;
			
			public const int grey = 2131230867;
			
			public const int grey_transparent = 2131230868;
			
			public const int greyGradientBegin = 2131230869;
			
			public const int greyGradientEnd = 2131230870;
			
			public const int mainGradientEnd = 2131230871;
			
			public const int mainGradientStart = 2131230872;
			
			public const int orange = 2131230873;
			
			public const int primary_grad_end = 2131230874;
			
			public const int primary_grad_start = 2131230875;
			
			public const int progress_color_1 = 2131230876;
			
			public const int progress_color_2 = 2131230877;
			
			public const int red = 2131230878;
			
			public const int turquoise = 2131230879;
			
			public const int white = 2131230880;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public partial class Dimension {
			
			public const int margin = 2131296430;
			
			public const int nas_icon_width = 2131296431;
			
			public const int nas_icon_width_resized = 2131296432;
			
			public const int new_sweet_recipient_height = 2131296433;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		public partial class Drawable {
			
			public const int AdaptativeAddFriends = 2130837955;
			
			public const int AdaptativeAddFriendsRequest = 2130837956;
			
			public const int AdaptativeBlock = 2130837957;
			
			public const int Avatar = 2130837958;
			
			public const int avatar_default = 2130837959;
			
			public const int btn_global_mark = 2130837960;
			
			public const int defaultAvatar = 2130837961;
			
			public const int eval_user_heart = 2130837962;
			
			public const int filter_public_on = 2130837963;
			
			public const int ic_help_outline_black_24dp = 2130837964;
			
			public const int ic_lock_outline_black_24dp = 2130837965;
			
			public const int ic_phonelink_ring_black_24dp = 2130837966;
			
			public const int ic_power_settings_new_black_24dp = 2130837967;
			
			public const int ic_security_black_24dp = 2130837968;
			
			public const int ic_share_black_24dp = 2130837969;
			
			public const int ic_star_black_24dp = 2130837970;
			
			public const int icDefaultAvatar = 2130837973;
			
			public const int icon_profile_no_photo = 2130837974;
			
			public const int iconCommentReply = 2130837975;
			
			public const int iconNewChannel = 2130837976;
			
			public const int iconNewUser = 2130837977;
			
			public const int iconPostEmoji = 2130837978;
			
			public const int iconPostGif = 2130837979;
			
			public const int iconPostImage = 2130837980;
			
			public const int iconPostLink = 2130837981;
			
			public const int iconPostQuote = 2130837982;
			
			public const int IconPostText = 2130837983;
			
			public const int logo = 2130837984;
			
			public const int onboarding_1 = 2130837985;
			
			public const int onboarding_2 = 2130837986;
			
			public const int onboarding_3 = 2130837987;
			
			public const int placeholder_default = 2130837988;
			
			public const int quoteMark = 2130837989;
			
			public const int rainbow = 2130837990;
			
			public const int resweet_empty = 2130837991;
			
			public const int RoundedBackgroundAutoTintTransparent = 2130837992;
			
			public const int RoundedBackgroundAutoTintWhite = 2130837993;
			
			public const int sad = 2130837994;
			
			public const int sun = 2130837995;
			
			public const int sweet_fingers = 2130837996;
			
			public const int tab_add = 2130837997;
			
			public const int tab_friends = 2130837998;
			
			public const int tab_home = 2130837999;
			
			public const int user_square = 2130838000;
			
			public const int UserAvatarPlaceholder = 2130838001;
			
			public const int visibility_friends = 2130838002;
			
			public const int visibility_group = 2130838003;
			
			public const int visibility_public = 2130838004;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Id {
			
			public const int ALT = 2131492924;
			
			public const int CTRL = 2131492925;
			
			public const int FUNCTION = 2131492926;
			
			public const int FatBorder = 2131492963;
			
			public const int META = 2131492927;
			
			public const int NoBorder = 2131492964;
			
			public const int SHIFT = 2131492928;
			
			public const int SYM = 2131492929;
			
			public const int ThinBorder = 2131492965;
			
			public const int action0 = 2131493286;
			
			public const int action_bar = 2131493000;
			
			public const int action_bar_activity_content = 2131492865;
			
			public const int action_bar_container = 2131492999;
			
			public const int action_bar_root = 2131492995;
			
			public const int action_bar_spinner = 2131492866;
			
			public const int action_bar_subtitle = 2131492967;
			
			public const int action_bar_title = 2131492966;
			
			public const int action_container = 2131493278;
			
			public const int action_context_bar = 2131493001;
			
			public const int action_divider = 2131493290;
			
			public const int action_image = 2131493279;
			
			public const int action_menu_divider = 2131492867;
			
			public const int action_menu_presenter = 2131492868;
			
			public const int action_mode_bar = 2131492997;
			
			public const int action_mode_bar_stub = 2131492996;
			
			public const int action_mode_close_button = 2131492968;
			
			public const int action_text = 2131493280;
			
			public const int actions = 2131493299;
			
			public const int activity_chooser_view_content = 2131492969;
			
			public const int @add = 2131492918;
			
			public const int adjust_height = 2131492897;
			
			public const int adjust_width = 2131492898;
			
			public const int alertTitle = 2131492988;
			
			public const int all = 2131492955;
			
			public const int always = 2131492930;
			
			public const int @async = 2131492959;
			
			public const int auto = 2131492902;
			
			public const int beginning = 2131492921;
			
			public const int blocking = 2131492960;
			
			public const int bottom = 2131492935;
			
			public const int buttonPanel = 2131492975;
			
			public const int cancel_action = 2131493287;
			
			public const int center = 2131492942;
			
			public const int center_horizontal = 2131492943;
			
			public const int center_vertical = 2131492944;
			
			public const int change_pwd_back_button = 2131493017;
			
			public const int change_pwd_conf_pwd_edittext = 2131493020;
			
			public const int change_pwd_current_pwd_edittext = 2131493018;
			
			public const int change_pwd_main_layout = 2131493016;
			
			public const int change_pwd_new_pwd_edittext = 2131493019;
			
			public const int change_pwd_save_button = 2131493021;
			
			public const int checkbox = 2131492991;
			
			public const int chronometer = 2131493295;
			
			public const int clip_horizontal = 2131492951;
			
			public const int clip_vertical = 2131492952;
			
			public const int collapseActionView = 2131492931;
			
			public const int connection_fragment_container = 2131493022;
			
			public const int cancelButton = 2131493027;
			
			public const int email = 2131493026;
			
			public const int connection_forgot_pw_main_layout = 2131493023;
			
			public const int resetButton = 2131493028;
			
			public const int connection_forgot_pw_subtitle_textview = 2131493025;
			
			public const int connection_forgot_pw_title_textview = 2131493024;
			
			public const int loginButton = 2131493035;
			
			public const int registerButton = 2131493030;
			
			public const int connection_login_email_edittext = 2131493033;
			
			public const int fbLogin = 2131493037;
			
			public const int lostPwButton = 2131493036;
			
			public const int googleLogin = 2131493038;
			
			public const int connection_login_main_layout = 2131493029;
			
			public const int password = 2131493034;
			
			public const int connection_login_subtitle_textview = 2131493032;
			
			public const int connection_login_title_textview = 2131493031;
			
			public const int connection_register_email_edittext = 2131493042;
			
			public const int connection_register_facebook_button = 2131493048;
			
			public const int connection_register_googleplus_button = 2131493049;
			
			public const int accountButton = 2131493050;
			
			public const int connection_register_main_layout = 2131493039;
			
			public const int passwordConf = 2131493044;
			
			public const int connection_register_password_edittext = 2131493043;
			
			public const int connection_register_register_button = 2131493047;
			
			public const int connection_register_subtitle_textview = 2131493041;
			
			public const int connection_register_title_textview = 2131493040;
			
			public const int tosButton = 2131493045;
			
			public const int tosText = 2131493046;
			
			public const int container = 2131493069;
			
			public const int contentPanel = 2131492978;
			
			public const int imageView = 2131493052;
			
			public const int content_view_emoji_main_layout = 2131493051;
			
			public const int content_view_gif_imageview = 2131493054;
			
			public const int descTextView = 2131493060;
			
			public const int content_view_link_imageview = 2131493056;
			
			public const int content_view_link_main_layout = 2131493055;
			
			public const int seeView = 2131493061;
			
			public const int textLayout = 2131493057;
			
			public const int titleTextView = 2131493059;
			
			public const int urlTextView = 2131493058;
			
			public const int content_view_photo_imageview = 2131493062;
			
			public const int content_view_photo_main_layout = 2131493053;
			
			public const int annotationTextView = 2131493063;
			
			public const int authorTextView = 2131493065;
			
			public const int quoteTextView = 2131493064;
			
			public const int timeline_text_content_textview = 2131493066;
			
			public const int coordinator = 2131493070;
			
			public const int custom = 2131492985;
			
			public const int customPanel = 2131492984;
			
			public const int dark = 2131492903;
			
			public const int decor_content_parent = 2131492998;
			
			public const int default_activity_button = 2131492972;
			
			public const int design_bottom_sheet = 2131493072;
			
			public const int design_menu_item_action_area = 2131493079;
			
			public const int design_menu_item_action_area_stub = 2131493078;
			
			public const int design_menu_item_text = 2131493077;
			
			public const int design_navigation_view = 2131493076;
			
			public const int disableHome = 2131492907;
			
			public const int edit_profile_avatar = 2131493082;
			
			public const int edit_profile_cancel = 2131493085;
			
			public const int edit_profile_firstname = 2131493083;
			
			public const int edit_profile_lastname = 2131493084;
			
			public const int edit_profile_layout = 2131493081;
			
			public const int edit_profile_ok = 2131493086;
			
			public const int edit_query = 2131493002;
			
			public const int end = 2131492922;
			
			public const int end_padder = 2131493301;
			
			public const int enterAlways = 2131492937;
			
			public const int enterAlwaysCollapsed = 2131492938;
			
			public const int eval_activity_buttons_view = 2131493090;
			
			public const int Button_Cancel = 2131493091;
			
			public const int View_NotationView = 2131493087;
			
			public const int Button_Ok = 2131493092;
			
			public const int Text_State = 2131493088;
			
			public const int text_Progress = 2131493089;
			
			public const int exitUntilCollapsed = 2131492939;
			
			public const int expand_activities_button = 2131492970;
			
			public const int expanded_menu = 2131492990;
			
			public const int fill = 2131492953;
			
			public const int fill_horizontal = 2131492954;
			
			public const int fill_vertical = 2131492945;
			
			public const int firstloop_activity_buttons_view = 2131493099;
			
			public const int imageView1 = 2131493094;
			
			public const int imageView2 = 2131493095;
			
			public const int imageView3 = 2131493096;
			
			public const int imageView4 = 2131493097;
			
			public const int main_container = 2131493093;
			
			public const int nextButton = 2131493100;
			
			public const int viewPager = 2131493098;
			
			public const int firstNameEditText = 2131493102;
			
			public const int firstloop_name_firstname_textview = 2131493101;
			
			public const int lastNameEditText = 2131493104;
			
			public const int firstloop_name_lastname_textview = 2131493103;
			
			public const int firstloop_photo_imageview = 2131493105;
			
			public const int @fixed = 2131492957;
			
			public const int forever = 2131492961;
			
			public const int connectButton = 2131493108;
			
			public const int connectDotView = 2131493110;
			
			public const int friends_fragment_connect_imageview = 2131493109;
			
			public const int listView = 2131493113;
			
			public const int noContentView = 2131493114;
			
			public const int searchButton = 2131493107;
			
			public const int friends_fragment_separator = 2131493111;
			
			public const int swipeContainer = 2131493112;
			
			public const int friends_fragment_topbar = 2131493106;
			
			public const int title_textview = 2131493115;
			
			public const int avatar_imageview = 2131493116;
			
			public const int name_textview = 2131493117;
			
			public const int nas_imageview = 2131493118;
			
			public const int friendship_buttons_view = 2131493125;
			
			public const int CancelButton = 2131493128;
			
			public const int friendship_item_answer_button = 2131493131;
			
			public const int friendship_item_avatar_imageview = 2131493129;
			
			public const int friendship_item_name_textview = 2131493130;
			
			public const int friendship_main_layout = 2131493119;
			
			public const int NoContentView = 2131493127;
			
			public const int GroupsList = 2131493126;
			
			public const int friendship_separator = 2131493123;
			
			public const int GroupsRefreshLayout = 2131493124;
			
			public const int friendship_title_icon = 2131493121;
			
			public const int friendship_title_textview = 2131493122;
			
			public const int friendship_topbar = 2131493120;
			
			public const int ghost_view = 2131492874;
			
			public const int GifImageView_Content = 2131493132;
			
			public const int ProgressBar_GifDownload = 2131493133;
			
			public const int home = 2131492869;
			
			public const int homeAsUp = 2131492908;
			
			public const int hud_progressbar = 2131493134;
			
			public const int hud_textview = 2131493135;
			
			public const int hybrid = 2131492892;
			
			public const int icon = 2131492974;
			
			public const int icon_group = 2131493300;
			
			public const int icon_only = 2131492899;
			
			public const int ifRoom = 2131492932;
			
			public const int image = 2131492971;
			
			public const int PhotoView_Image = 2131493136;
			
			public const int info = 2131493296;
			
			public const int italic = 2131492962;
			
			public const int item_touch_helper_previous_elevation = 2131492864;
			
			public const int largeLabel = 2131493068;
			
			public const int left = 2131492946;
			
			public const int legal_web_view = 2131493137;
			
			public const int light = 2131492904;
			
			public const int line1 = 2131492887;
			
			public const int line3 = 2131492888;
			
			public const int listMode = 2131492905;
			
			public const int list_item = 2131492973;
			
			public const int main_tab_container = 2131493139;
			
			public const int main_activity_root_layout = 2131493138;
			
			public const int main_activity_tab_friends = 2131493145;
			
			public const int main_tab_friends_button_dot = 2131493146;
			
			public const int main_tab_friends_button = 2131493144;
			
			public const int main_activity_tab_layout = 2131493140;
			
			public const int main_tab_new_sweet_button = 2131493147;
			
			public const int main_tab_profile_button = 2131493148;
			
			public const int main_tab_selector = 2131493150;
			
			public const int main_tab_settings_button = 2131493149;
			
			public const int main_activity_tab_timeline = 2131493142;
			
			public const int main_tab_timeline_button_dot = 2131493143;
			
			public const int main_tab_timeline_button = 2131493141;
			
			public const int masked = 2131493443;
			
			public const int media_actions = 2131493289;
			
			public const int message = 2131493432;
			
			public const int middle = 2131492923;
			
			public const int mini = 2131492956;
			
			public const int mr_art = 2131493163;
			
			public const int mr_chooser_list = 2131493152;
			
			public const int mr_chooser_route_desc = 2131493155;
			
			public const int mr_chooser_route_icon = 2131493153;
			
			public const int mr_chooser_route_name = 2131493154;
			
			public const int mr_chooser_title = 2131493151;
			
			public const int mr_close = 2131493160;
			
			public const int mr_control_divider = 2131493166;
			
			public const int mr_control_playback_ctrl = 2131493172;
			
			public const int mr_control_subtitle = 2131493175;
			
			public const int mr_control_title = 2131493174;
			
			public const int mr_control_title_container = 2131493173;
			
			public const int mr_custom_control = 2131493161;
			
			public const int mr_default_control = 2131493162;
			
			public const int mr_dialog_area = 2131493157;
			
			public const int mr_expandable_area = 2131493156;
			
			public const int mr_group_expand_collapse = 2131493176;
			
			public const int mr_media_main_control = 2131493164;
			
			public const int mr_name = 2131493159;
			
			public const int mr_playback_control = 2131493165;
			
			public const int mr_title_bar = 2131493158;
			
			public const int mr_volume_control = 2131493167;
			
			public const int mr_volume_group_list = 2131493168;
			
			public const int mr_volume_item_icon = 2131493170;
			
			public const int mr_volume_slider = 2131493171;
			
			public const int multiply = 2131492913;
			
			public const int my_profile_avatar = 2131493177;
			
			public const int my_profile_edit = 2131493180;
			
			public const int my_profile_mark = 2131493179;
			
			public const int my_profile_name = 2131493178;
			
			public const int my_profile_nas_ko_image = 2131493182;
			
			public const int my_profile_nas_ko_layout = 2131493181;
			
			public const int my_profile_nas_ok_image = 2131493184;
			
			public const int my_profile_nas_ok_layout = 2131493183;
			
			public const int my_profile_nas_subtitle = 2131493185;
			
			public const int my_profile_card = 2131493194;
			
			public const int my_profile_card_text = 2131493195;
			
			public const int myprofile_recycler_background_view = 2131493191;
			
			public const int my_profile_recyclerview_layout = 2131493190;
			
			public const int my_profile_recyclerview = 2131493193;
			
			public const int my_profile_swipe_container = 2131493192;
			
			public const int my_profile_tab_inbox = 2131493187;
			
			public const int myprofile_tab_layout = 2131493186;
			
			public const int my_profile_tab_my_sweets = 2131493188;
			
			public const int my_profile_tab_selector = 2131493189;
			
			public const int navigation_header_container = 2131493075;
			
			public const int never = 2131492933;
			
			public const int newsweet_activity_main_layout = 2131493196;
			
			public const int buttons_layout = 2131493203;
			
			public const int cancel_button = 2131493212;
			
			public const int new_sweet_content_layout = 2131493202;
			
			public const int main_layout = 2131493197;
			
			public const int ok_button = 2131493213;
			
			public const int newsweet_base_fragment_separator = 2131493201;
			
			public const int setting_title_icon = 2131493199;
			
			public const int setting_title_text = 2131493200;
			
			public const int topbar = 2131493198;
			
			public const int EmojiGridView = 2131493216;
			
			public const int ImageView = 2131493214;
			
			public const int ProgressbarImage = 2131493215;
			
			public const int newsweet_fragment_buttons_view = 2131493227;
			
			public const int newsweet_fragment_cancel_button = 2131493228;
			
			public const int ComplextBoostText = 2131493222;
			
			public const int ComplexAvatardImageView = 2131493223;
			
			public const int ComplexTitleView = 2131493221;
			
			public const int ComplextNameText = 2131493224;
			
			public const int newsweet_fragment_main_layout = 2131493217;
			
			public const int RecyclerView = 2131493226;
			
			public const int newsweet_fragment_separator = 2131493225;
			
			public const int TitleIcon = 2131493219;
			
			public const int TitleText = 2131493220;
			
			public const int newsweet_fragment_topbar = 2131493218;
			
			public const int newgif_fragment_imageview = 2131493239;
			
			public const int newgif_fragment_item_imageview = 2131493229;
			
			public const int newgif_fragment_item_progressbar = 2131493230;
			
			public const int newgif_fragment_nocontentview = 2131493232;
			
			public const int newgif_fragment_recyclerview = 2131493231;
			
			public const int newgif_fragment_edittext = 2131493235;
			
			public const int newsweet_gif_search_giphy_mark = 2131493236;
			
			public const int newsweet_gif_search_icon = 2131493234;
			
			public const int newsweet_gif_search_subline = 2131493237;
			
			public const int newgif_fragment_subtitleview = 2131493238;
			
			public const int newgif_fragment_searchbarview = 2131493233;
			
			public const int IconImageView = 2131493240;
			
			public const int TitleTextView = 2131493241;
			
			public const int newsweet_link_content_imageview = 2131493247;
			
			public const int newsweet_link_content_textview = 2131493248;
			
			public const int newsweet_link_contentview = 2131493246;
			
			public const int newsweet_link_nocontent_view = 2131493242;
			
			public const int newsweet_link_search_edittext = 2131493244;
			
			public const int newsweet_link_search_subtitle_textview = 2131493245;
			
			public const int newsweet_link_search_view = 2131493243;
			
			public const int photo_annotation_edittext = 2131493252;
			
			public const int image_view = 2131493253;
			
			public const int newphoto_fragment_imageview = 2131493249;
			
			public const int new_photo_layout = 2131493250;
			
			public const int no_photo_textview = 2131493259;
			
			public const int parameters_button = 2131493258;
			
			public const int parameters_view = 2131493257;
			
			public const int pick_photo_textview = 2131493256;
			
			public const int new_photo_recyclerview = 2131493251;
			
			public const int rotate_left_btn = 2131493254;
			
			public const int rotate_right_btn = 2131493255;
			
			public const int new_quote_content_author_textview = 2131493271;
			
			public const int new_quote_content_textview = 2131493270;
			
			public const int new_quote_content_layout = 2131493268;
			
			public const int newsweet_quote_contentview_center_anchor = 2131493269;
			
			public const int newquote_fragment_authorview = 2131493261;
			
			public const int newquote_fragment_textview = 2131493260;
			
			public const int new_quote_no_result_layout = 2131493263;
			
			public const int new_quote_recyclerview = 2131493262;
			
			public const int new_quote_edittext = 2131493266;
			
			public const int newsweet_quote_search_icon = 2131493265;
			
			public const int new_quote_layout_textview = 2131493267;
			
			public const int new_quote_searchbar_layout = 2131493264;
			
			public const int recipient_dropdown = 2131493209;
			
			public const int recipient_visibility_image = 2131493207;
			
			public const int recipient_visibility_title = 2131493208;
			
			public const int recipient_select_view = 2131493206;
			
			public const int subline_view = 2131493210;
			
			public const int recipient_visibility_details = 2131493211;
			
			public const int newsweet_recipient_title = 2131493205;
			
			public const int new_sweet_recipient_layout = 2131493204;
			
			public const int newsweet_text_edittext = 2131493272;
			
			public const int none = 2131492893;
			
			public const int normal = 2131492894;
			
			public const int notation_background_bg = 2131493444;
			
			public const int notation_background_stroke_bg = 2131493445;
			
			public const int notationview_dotview = 2131493276;
			
			public const int notationview_logo_imageview = 2131493274;
			
			public const int notationview_percent_textview = 2131493275;
			
			public const int notationview_progressbar = 2131493273;
			
			public const int notationview_triangleview = 2131493277;
			
			public const int notification_background = 2131493298;
			
			public const int avatarImageView = 2131493282;
			
			public const int dateTextView = 2131493284;
			
			public const int notification_item_main_layout = 2131493281;
			
			public const int nameTextView = 2131493283;
			
			public const int timeTextView = 2131493285;
			
			public const int notification_main_column = 2131493292;
			
			public const int notification_main_column_container = 2131493291;
			
			public const int notifications_buttons_view = 2131493310;
			
			public const int notifications_cancel_button = 2131493313;
			
			public const int deleteAllButton = 2131493306;
			
			public const int notifications_main_layout = 2131493302;
			
			public const int notifications_nocontent_textview = 2131493312;
			
			public const int readAllButton = 2131493307;
			
			public const int recyclerView = 2131493311;
			
			public const int notifications_separator = 2131493308;
			
			public const int contactsSwipeContainer = 2131493309;
			
			public const int notifications_title_icon = 2131493304;
			
			public const int notifications_title_textview = 2131493305;
			
			public const int notifications_topbar = 2131493303;
			
			public const int parallax = 2131492949;
			
			public const int parentPanel = 2131492977;
			
			public const int parent_matrix = 2131492875;
			
			public const int pin = 2131492950;
			
			public const int place_autocomplete_clear_button = 2131493316;
			
			public const int place_autocomplete_powered_by_google = 2131493318;
			
			public const int place_autocomplete_prediction_primary_text = 2131493320;
			
			public const int place_autocomplete_prediction_secondary_text = 2131493321;
			
			public const int place_autocomplete_progress = 2131493319;
			
			public const int place_autocomplete_search_button = 2131493314;
			
			public const int place_autocomplete_search_input = 2131493315;
			
			public const int place_autocomplete_separator = 2131493317;
			
			public const int progress_circular = 2131492870;
			
			public const int progress_horizontal = 2131492871;
			
			public const int public_profile_avatar_imageview = 2131493326;
			
			public const int back_button = 2131493325;
			
			public const int button_layout = 2131493328;
			
			public const int description_textview = 2131493327;
			
			public const int friends_button = 2131493329;
			
			public const int public_profile_name_textview = 2131493323;
			
			public const int no_content_cardview = 2131493335;
			
			public const int no_content_textview = 2131493336;
			
			public const int mark_textview = 2131493324;
			
			public const int public_profile_recycler_background_view = 2131493332;
			
			public const int recycler_layout = 2131493331;
			
			public const int timeline_recyclerview = 2131493334;
			
			public const int root_linearlayout = 2131493322;
			
			public const int send_sweet_button = 2131493330;
			
			public const int swiperefresh = 2131493333;
			
			public const int radio = 2131492993;
			
			public const int recipient_picker_activity_cancel_button = 2131493338;
			
			public const int OkButton = 2131493339;
			
			public const int ChooseRecipientRecyclerView = 2131493337;
			
			public const int recipient_picker_item_title_icon = 2131493340;
			
			public const int recipient_picker_item_title_textview = 2131493341;
			
			public const int right = 2131492947;
			
			public const int right_icon = 2131493297;
			
			public const int right_side = 2131493293;
			
			public const int satellite = 2131492895;
			
			public const int save_image_matrix = 2131492876;
			
			public const int save_non_transition_alpha = 2131492877;
			
			public const int save_scale_type = 2131492878;
			
			public const int screen = 2131492914;
			
			public const int scroll = 2131492940;
			
			public const int scrollIndicatorDown = 2131492983;
			
			public const int scrollIndicatorUp = 2131492979;
			
			public const int scrollView = 2131492980;
			
			public const int scrollable = 2131492958;
			
			public const int search_badge = 2131493004;
			
			public const int search_bar = 2131493003;
			
			public const int search_button = 2131493005;
			
			public const int search_close_btn = 2131493010;
			
			public const int search_edit_frame = 2131493006;
			
			public const int search_friends_buttons_view = 2131493343;
			
			public const int search_friends_cancel_button = 2131493352;
			
			public const int search_friends_item_avatar_imageview = 2131493353;
			
			public const int search_friends_item_name_textview = 2131493354;
			
			public const int search_friends_item_nas_imageview = 2131493355;
			
			public const int search_friends_nocontent_imageview = 2131493346;
			
			public const int search_friends_nocontent_share_button = 2131493347;
			
			public const int search_friends_nocontent_view = 2131493345;
			
			public const int search_friends_recyclerview = 2131493342;
			
			public const int search_friends_search_edittext = 2131493350;
			
			public const int search_friends_search_icon = 2131493349;
			
			public const int search_friends_search_view = 2131493348;
			
			public const int search_friends_separator = 2131493344;
			
			public const int search_friends_share_textview = 2131493356;
			
			public const int search_friends_subtitle_textview = 2131493351;
			
			public const int search_go_btn = 2131493012;
			
			public const int search_mag_icon = 2131493007;
			
			public const int search_plate = 2131493008;
			
			public const int search_src_text = 2131493009;
			
			public const int search_voice_btn = 2131493013;
			
			public const int select_dialog_listview = 2131493014;
			
			public const int settings_fragment_listview = 2131493357;
			
			public const int settings_header_title_textview = 2131493358;
			
			public const int settings_help_back_button = 2131493359;
			
			public const int settings_help_item_content_textview = 2131493362;
			
			public const int settings_help_item_separator_view = 2131493363;
			
			public const int settings_help_item_title_imageview = 2131493361;
			
			public const int settings_help_recycler_view = 2131493360;
			
			public const int settings_help_subitem_separator_view = 2131493366;
			
			public const int settings_help_subitem_title_imageview = 2131493364;
			
			public const int settings_help_subitem_title_textview = 2131493365;
			
			public const int settings_item_icon_imageview = 2131493367;
			
			public const int name = 2131493368;
			
			public const int settings_notif_back_button = 2131493369;
			
			public const int settings_notif_item_active_button = 2131493372;
			
			public const int settings_notif_item_name_textview = 2131493371;
			
			public const int settings_notif_recycler_view = 2131493370;
			
			public const int shortcut = 2131492992;
			
			public const int showCustom = 2131492909;
			
			public const int showHome = 2131492910;
			
			public const int showTitle = 2131492911;
			
			public const int smallLabel = 2131493067;
			
			public const int snackbar_action = 2131493074;
			
			public const int snackbar_text = 2131493073;
			
			public const int snap = 2131492941;
			
			public const int spacer = 2131492976;
			
			public const int split_action_bar = 2131492872;
			
			public const int src_atop = 2131492915;
			
			public const int src_in = 2131492916;
			
			public const int src_over = 2131492917;
			
			public const int standard = 2131492900;
			
			public const int start = 2131492948;
			
			public const int status_bar_latest_event_content = 2131493288;
			
			public const int submenuarrow = 2131492994;
			
			public const int submit_area = 2131493011;
			
			public const int success_view_imageview = 2131493373;
			
			public const int success_view_textview = 2131493374;
			
			public const int View_Root = 2131493375;
			
			public const int Button_Answer = 2131493392;
			
			public const int GiphyImageView_Avatar = 2131493380;
			
			public const int Button_Back = 2131493379;
			
			public const int sweet_details_background_view = 2131493376;
			
			public const int View_TimelineItemHolder = 2131493384;
			
			public const int TextView_Date = 2131493382;
			
			public const int sweet_details_mark_bar = 2131493388;
			
			public const int TextView_Mark = 2131493390;
			
			public const int TextView_NbMessages = 2131493391;
			
			public const int TextView_Name = 2131493381;
			
			public const int View_NoContent = 2131493387;
			
			public const int NotationView_Notation = 2131493389;
			
			public const int Recycler_Elements = 2131493377;
			
			public const int sweet_details_separator = 2131493386;
			
			public const int View_SwipeToRefreshContainer = 2131493385;
			
			public const int sweet_details_topbar = 2131493378;
			
			public const int GiphyImageView_Visibility = 2131493383;
			
			public const int tabMode = 2131492906;
			
			public const int terrain = 2131492896;
			
			public const int text = 2131492889;
			
			public const int text2 = 2131492890;
			
			public const int textSpacerNoButtons = 2131492982;
			
			public const int textSpacerNoTitle = 2131492981;
			
			public const int TextView_Content = 2131493393;
			
			public const int text_input_password_toggle = 2131493080;
			
			public const int textinput_counter = 2131492884;
			
			public const int textinput_error = 2131492885;
			
			public const int time = 2131493294;
			
			public const int answersImageView = 2131493408;
			
			public const int answersLayout = 2131493407;
			
			public const int answersTextView = 2131493409;
			
			public const int recipientAvatarImageView = 2131493396;
			
			public const int timeline_card_buttons_separator = 2131493406;
			
			public const int buttonsView = 2131493402;
			
			public const int clipImageView = 2131493413;
			
			public const int mainContentView = 2131493400;
			
			public const int hourTextView = 2131493398;
			
			public const int globalMarkLayout = 2131493410;
			
			public const int globalMarkNotationView = 2131493411;
			
			public const int myMarkLayout = 2131493403;
			
			public const int myMarkNotationView = 2131493404;
			
			public const int myMarkTextView = 2131493405;
			
			public const int timeline_card_name_textview = 2131493397;
			
			public const int progressBar = 2131493412;
			
			public const int separator = 2131493401;
			
			public const int timeline_card_top_layout = 2131493395;
			
			public const int cardView = 2131493394;
			
			public const int visibilityAvatarImageView = 2131493399;
			
			public const int timeline_fragment_background_view = 2131493414;
			
			public const int filterPublicButton = 2131493417;
			
			public const int noContentCardView = 2131493423;
			
			public const int notifButton = 2131493418;
			
			public const int notifDotView = 2131493420;
			
			public const int timeline_fragment_notif_imageview = 2131493419;
			
			public const int timelineRecyclerView = 2131493415;
			
			public const int timeline_fragment_separator = 2131493421;
			
			public const int timeline_fragment_swipe_container = 2131493422;
			
			public const int timeline_fragment_topbar = 2131493416;
			
			public const int timeline_item_progressbar = 2131493424;
			
			public const int timeline_nas_card_avatar_imageview = 2131493426;
			
			public const int boostButton = 2131493430;
			
			public const int timeline_nas_card_clip_imageview = 2131493431;
			
			public const int timeline_nas_card_date_textview = 2131493428;
			
			public const int timeline_nas_card_name_textview = 2131493427;
			
			public const int timeline_nas_card_top_layout = 2131493425;
			
			public const int visibilityImageView = 2131493429;
			
			public const int title = 2131492891;
			
			public const int titleDividerNoCustom = 2131492989;
			
			public const int title_template = 2131492987;
			
			public const int top = 2131492936;
			
			public const int topPanel = 2131492986;
			
			public const int touch_outside = 2131493071;
			
			public const int transition_current_scene = 2131492879;
			
			public const int transition_layout_save = 2131492880;
			
			public const int transition_position = 2131492881;
			
			public const int transition_scene_layoutid_cache = 2131492882;
			
			public const int transition_transform = 2131492883;
			
			public const int uniform = 2131492919;
			
			public const int up = 2131492873;
			
			public const int useLogo = 2131492912;
			
			public const int view_offset_helper = 2131492886;
			
			public const int visible = 2131493442;
			
			public const int volume_item_container = 2131493169;
			
			public const int webview = 2131493015;
			
			public const int welcome_activity_buttons_view = 2131493434;
			
			public const int welcome_activity_progressbar = 2131493439;
			
			public const int welcome_activity_splash_imageview = 2131493437;
			
			public const int welcome_activity_splash_textview = 2131493438;
			
			public const int splashView = 2131493436;
			
			public const int welcome_activity_view_pager = 2131493433;
			
			public const int viewCellTutorial_image = 2131493440;
			
			public const int welcome_view_next_button = 2131493435;
			
			public const int viewCellTutorial_text = 2131493441;
			
			public const int wide = 2131492901;
			
			public const int withText = 2131492934;
			
			public const int wrap_content = 2131492920;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Integer {
			
			public const int abc_config_activityDefaultDur = 2131427332;
			
			public const int abc_config_activityShortDur = 2131427333;
			
			public const int design_snackbar_text_max_lines = 2131427336;
			
			public const int google_play_services_version = 2131427328;
			
			public const int hide_password_duration = 2131427339;
			
			public const int cancel_button_image_alpha = 2131427334;
			
			public const int app_bar_elevation_anim_duration = 2131427337;
			
			public const int bottom_sheet_slide_duration = 2131427338;
			
			public const int mr_controller_volume_group_list_animation_duration_ms = 2131427329;
			
			public const int mr_controller_volume_group_list_fade_in_duration_ms = 2131427330;
			
			public const int mr_controller_volume_group_list_fade_out_duration_ms = 2131427331;
			
			public const int show_password_duration = 2131427340;
			
			public const int status_bar_notification_info_maxnum = 2131427341;
			
			public const int card_flip_time_half = 2131427342;
			
			public const int card_flip_time_full = 2131427343;
			
			public const int config_tooltipAnimTime = 2131427335;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public class Interpolator {
			
			public const int mr_fast_out_slow_in = 2131165184;
			
			public const int mr_linear_out_slow_in = 2131165185;
			
			static Interpolator() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Interpolator() {
			}
		}
	}
}
#pragma warning restore 1591
