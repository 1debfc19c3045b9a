#pragma warning disable 1591

namespace SweetApp.Droid
{
	public partial class Resource
	{
		public partial class Styleable
		{
			public static int[] ActionBar;
			
			public static int[] ActionBarLayout;
			
			public static int[] ActionMenuItemView;
			
			public static int[] ActionMenuView = new int[0];
			
			public static int[] ActionMode;
			
			public static int[] ActivityChooserView;
			
			public static int[] AlertDialog;
			
			public static int[] AppBarLayout;
			
			public static int[] AppBarLayoutStates;
			
			public static int[] AppBarLayout_Layout;
			
			public static int[] AppCompatImageView;
			
			public static int[] AppCompatSeekBar;
			
			public static int[] AppCompatTextHelper;
			
			public static int[] AppCompatTextView;
			
			public static int[] AppCompatTheme;
			
			public static int[] AutofitTextView;
			
			public static int[] BottomNavigationView;
			
			public static int[] BottomSheetBehavior_Layout;
			
			public static int[] ButtonBarLayout;
			
			public static int[] CardView;
			
			public static int[] CenteredDrawablesButton;
			
			public static int[] CircleImageView;
			
			public static int[] CollapsingToolbarLayout;
			
			public static int[] CollapsingToolbarLayout_Layout;
			
			public static int[] ColorStateListItem;
			
			public static int[] CompoundButton;
			
			public static int[] CoordinatorLayout;
			
			public static int[] CoordinatorLayout_Layout;
			
			public static int[] DesignTheme;
			
			public static int[] DrawerArrowToggle;
			
			public static int[] FloatingActionButton;
			
			public static int[] FloatingActionButton_Behavior_Layout;
			
			public static int[] FontFamily;
			
			public static int[] FontFamilyFont;
			
			public static int[] ForegroundLinearLayout;
			
			public static int[] LinearLayoutCompat;
			
			public static int[] LinearLayoutCompat_Layout;
			
			public static int[] ListPopupWindow;
			
			public static int[] LoadingImageView;
			
			public static int[] LockableViewPager;
			
			public static int[] MapAttrs;
			
			public static int[] MediaRouteButton;
			
			public static int[] MenuGroup;
			
			public static int[] MenuItem;
			
			public static int[] MenuView;
			
			public static int[] NavigationView;
			
			public static int[] NotationView;
			
			public static int[] PercentLayout_Layout;
			
			public static int[] PopupWindow;
			
			public static int[] PopupWindowBackgroundState;
			
			public static int[] RecycleListView;
			
			public static int[] RecyclerView;
			
			public static int[] ScrimInsetsFrameLayout;
			
			public static int[] ScrollingViewBehavior_Layout;
			
			public static int[] SearchView;
			
			public static int[] SignInButton;
			
			public static int[] SnackbarLayout;
			
			public static int[] Spinner;
			
			public static int[] SwitchCompat;
			
			public static int[] TabItem;
			
			public static int[] TabLayout;
			
			public static int[] TextAppearance;
			
			public static int[] TextInputLayout;
			
			public static int[] TintDrawable;
			
			public static int[] Toolbar;
			
			public static int[] TriangleShapeView;
			
			public static int[] View;
			
			public static int[] ViewBackgroundHelper;
			
			public static int[] ViewStubCompat;
			
			static Styleable()
			{
				ActionBar = new int[] {
				    0x7f010040,
				    0x7f010042,
				    0x7f010043,
				    0x7f010044,
				    0x7f010045,
				    0x7f010046,
				    0x7f010047,
				    0x7f010048,
				    0x7f010049,
				    0x7f01004a,
				    0x7f01004b,
				    0x7f01004c,
				    0x7f01004d,
				    0x7f01004e,
				    0x7f01004f,
				    0x7f010050,
				    0x7f010051,
				    0x7f010052,
				    0x7f010053,
				    0x7f010054,
				    0x7f010055,
				    0x7f010056,
				    0x7f010057,
				    0x7f010058,
				    0x7f010059,
				    0x7f01005a,
				    0x7f01005b,
				    0x7f01005c,
				    0x7f0100a2 };
				ActionBarLayout = new int[] {
				    0x010100b3 };
				ActionMenuItemView = new int[] {
				    0x0101013f };
				ActionMode = new int[] {
				    0x7f010040,
				    0x7f010046,
				    0x7f010047,
				    0x7f01004b,
				    0x7f01004d,
				    0x7f01005d };
				ActivityChooserView = new int[] {
				    0x7f01005e,
				    0x7f01005f };
				AlertDialog = new int[] {
				    0x010100f2,
				    0x7f010060,
				    0x7f010061,
				    0x7f010062,
				    0x7f010063,
				    0x7f010064,
				    0x7f010065 };
				AppBarLayout = new int[] {
				    0x010100d4,
				    0x0101048f,
				    0x01010540,
				    0x7f01005b,
				    0x7f01013f };
				AppBarLayoutStates = new int[] {
				    0x7f010140,
				    0x7f010141 };
				AppBarLayout_Layout = new int[] {
				    0x7f010142,
				    0x7f010143 };
				AppCompatImageView = new int[] {
				    0x01010119,
				    0x7f010066,
				    0x7f010067,
				    0x7f010068 };
				AppCompatSeekBar = new int[] {
				    0x01010142,
				    0x7f010069,
				    0x7f01006a,
				    0x7f01006b };
				AppCompatTextHelper = new int[] {
				    0x01010034,
				    0x0101016d,
				    0x0101016e,
				    0x0101016f,
				    0x01010170,
				    0x01010392,
				    0x01010393 };
				AppCompatTextView = new int[] {
				    0x01010034,
				    0x7f01006c,
				    0x7f01006d,
				    0x7f01006e,
				    0x7f01006f,
				    0x7f010070,
				    0x7f010071,
				    0x7f010072 };
				AppCompatTheme = new int[] {
				    0x01010057,
				    0x010100ae,
				    0x7f010073,
				    0x7f010074,
				    0x7f010075,
				    0x7f010076,
				    0x7f010077,
				    0x7f010078,
				    0x7f010079,
				    0x7f01007a,
				    0x7f01007b,
				    0x7f01007c,
				    0x7f01007d,
				    0x7f01007e,
				    0x7f01007f,
				    0x7f010080,
				    0x7f010081,
				    0x7f010082,
				    0x7f010083,
				    0x7f010084,
				    0x7f010085,
				    0x7f010086,
				    0x7f010087,
				    0x7f010088,
				    0x7f010089,
				    0x7f01008a,
				    0x7f01008b,
				    0x7f01008c,
				    0x7f01008d,
				    0x7f01008e,
				    0x7f01008f,
				    0x7f010090,
				    0x7f010091,
				    0x7f010092,
				    0x7f010093,
				    0x7f010094,
				    0x7f010095,
				    0x7f010096,
				    0x7f010097,
				    0x7f010098,
				    0x7f010099,
				    0x7f01009a,
				    0x7f01009b,
				    0x7f01009c,
				    0x7f01009d,
				    0x7f01009e,
				    0x7f01009f,
				    0x7f0100a0,
				    0x7f0100a1,
				    0x7f0100a2,
				    0x7f0100a3,
				    0x7f0100a4,
				    0x7f0100a5,
				    0x7f0100a6,
				    0x7f0100a7,
				    0x7f0100a8,
				    0x7f0100a9,
				    0x7f0100aa,
				    0x7f0100ab,
				    0x7f0100ac,
				    0x7f0100ad,
				    0x7f0100ae,
				    0x7f0100af,
				    0x7f0100b0,
				    0x7f0100b1,
				    0x7f0100b2,
				    0x7f0100b3,
				    0x7f0100b4,
				    0x7f0100b5,
				    0x7f0100b6,
				    0x7f0100b7,
				    0x7f0100b8,
				    0x7f0100b9,
				    0x7f0100ba,
				    0x7f0100bb,
				    0x7f0100bc,
				    0x7f0100bd,
				    0x7f0100be,
				    0x7f0100bf,
				    0x7f0100c0,
				    0x7f0100c1,
				    0x7f0100c2,
				    0x7f0100c3,
				    0x7f0100c4,
				    0x7f0100c5,
				    0x7f0100c6,
				    0x7f0100c7,
				    0x7f0100c8,
				    0x7f0100c9,
				    0x7f0100ca,
				    0x7f0100cb,
				    0x7f0100cc,
				    0x7f0100cd,
				    0x7f0100ce,
				    0x7f0100cf,
				    0x7f0100d0,
				    0x7f0100d1,
				    0x7f0100d2,
				    0x7f0100d3,
				    0x7f0100d4,
				    0x7f0100d5,
				    0x7f0100d6,
				    0x7f0100d7,
				    0x7f0100d8,
				    0x7f0100d9,
				    0x7f0100da,
				    0x7f0100db,
				    0x7f0100dc,
				    0x7f0100dd,
				    0x7f0100de,
				    0x7f0100df,
				    0x7f0100e0,
				    0x7f0100e1,
				    0x7f0100e2,
				    0x7f0100e3,
				    0x7f0100e4,
				    0x7f0100e5,
				    0x7f0100e6,
				    0x7f0100e7 };
				AutofitTextView = new int[] {
				    0x7f0101a2,
				    0x7f0101a3,
				    0x7f0101a4 };
				BottomNavigationView = new int[] {
				    0x7f01005b,
				    0x7f01016a,
				    0x7f01016b,
				    0x7f01016c,
				    0x7f01016d };
				BottomSheetBehavior_Layout = new int[] {
				    0x7f010144,
				    0x7f010145,
				    0x7f010146 };
				ButtonBarLayout = new int[] {
				    0x7f0100e8 };
				CardView = new int[] {
				    0x0101013f,
				    0x01010140,
				    0x7f010034,
				    0x7f010035,
				    0x7f010036,
				    0x7f010037,
				    0x7f010038,
				    0x7f010039,
				    0x7f01003a,
				    0x7f01003b,
				    0x7f01003c,
				    0x7f01003d,
				    0x7f01003e };
				CenteredDrawablesButton = new int[] {
				    0x01010095,
				    0x01010098,
				    0x0101014f,
				    0x0101016d,
				    0x0101016e,
				    0x0101016f,
				    0x01010170,
				    0x01010171 };
				CircleImageView = new int[] {
				    0x7f01019a,
				    0x7f01019b,
				    0x7f01019c,
				    0x7f01019d };
				CollapsingToolbarLayout = new int[] {
				    0x7f010042,
				    0x7f010147,
				    0x7f010148,
				    0x7f010149,
				    0x7f01014a,
				    0x7f01014b,
				    0x7f01014c,
				    0x7f01014d,
				    0x7f01014e,
				    0x7f01014f,
				    0x7f010150,
				    0x7f010151,
				    0x7f010152,
				    0x7f010153,
				    0x7f010154,
				    0x7f010155 };
				CollapsingToolbarLayout_Layout = new int[] {
				    0x7f010156,
				    0x7f010157 };
				ColorStateListItem = new int[] {
				    0x010101a5,
				    0x0101031f,
				    0x7f0100e9 };
				CompoundButton = new int[] {
				    0x01010107,
				    0x7f0100ea,
				    0x7f0100eb };
				CoordinatorLayout = new int[] {
				    0x7f010158,
				    0x7f010159 };
				CoordinatorLayout_Layout = new int[] {
				    0x010100b3,
				    0x7f01015a,
				    0x7f01015b,
				    0x7f01015c,
				    0x7f01015d,
				    0x7f01015e,
				    0x7f01015f };
				DesignTheme = new int[] {
				    0x7f010160,
				    0x7f010161,
				    0x7f010162 };
				DrawerArrowToggle = new int[] {
				    0x7f0100ec,
				    0x7f0100ed,
				    0x7f0100ee,
				    0x7f0100ef,
				    0x7f0100f0,
				    0x7f0100f1,
				    0x7f0100f2,
				    0x7f0100f3 };
				FloatingActionButton = new int[] {
				    0x7f01005b,
				    0x7f010133,
				    0x7f010134,
				    0x7f010163,
				    0x7f010164,
				    0x7f010165,
				    0x7f010166,
				    0x7f010167 };
				FloatingActionButton_Behavior_Layout = new int[] {
				    0x7f010168 };
				FontFamily = new int[] {
				    0x7f010191,
				    0x7f010192,
				    0x7f010193,
				    0x7f010194,
				    0x7f010195,
				    0x7f010196 };
				FontFamilyFont = new int[] {
				    0x7f010197,
				    0x7f010198,
				    0x7f010199 };
				ForegroundLinearLayout = new int[] {
				    0x01010109,
				    0x01010200,
				    0x7f010169 };
				LinearLayoutCompat = new int[] {
				    0x010100af,
				    0x010100c4,
				    0x01010126,
				    0x01010127,
				    0x01010128,
				    0x7f01004a,
				    0x7f0100f4,
				    0x7f0100f5,
				    0x7f0100f6 };
				LinearLayoutCompat_Layout = new int[] {
				    0x010100b3,
				    0x010100f4,
				    0x010100f5,
				    0x01010181 };
				ListPopupWindow = new int[] {
				    0x010102ac,
				    0x010102ad };
				LoadingImageView = new int[] {
				    0x7f010017,
				    0x7f010018,
				    0x7f010019 };
				LockableViewPager = new int[] {
				    0x7f0101a0 };
				MapAttrs = new int[] {
				    0x7f010000,
				    0x7f010001,
				    0x7f010002,
				    0x7f010003,
				    0x7f010004,
				    0x7f010005,
				    0x7f010006,
				    0x7f010007,
				    0x7f010008,
				    0x7f010009,
				    0x7f01000a,
				    0x7f01000b,
				    0x7f01000c,
				    0x7f01000d,
				    0x7f01000e,
				    0x7f01000f,
				    0x7f010010,
				    0x7f010011,
				    0x7f010012,
				    0x7f010013,
				    0x7f010014,
				    0x7f010015,
				    0x7f010016 };
				MediaRouteButton = new int[] {
				    0x0101013f,
				    0x01010140,
				    0x7f010032,
				    0x7f010033 };
				MenuGroup = new int[] {
				    0x0101000e,
				    0x010100d0,
				    0x01010194,
				    0x010101de,
				    0x010101df,
				    0x010101e0 };
				MenuItem = new int[] {
				    0x01010002,
				    0x0101000e,
				    0x010100d0,
				    0x01010106,
				    0x01010194,
				    0x010101de,
				    0x010101df,
				    0x010101e1,
				    0x010101e2,
				    0x010101e3,
				    0x010101e4,
				    0x010101e5,
				    0x0101026f,
				    0x7f0100f7,
				    0x7f0100f8,
				    0x7f0100f9,
				    0x7f0100fa,
				    0x7f0100fb,
				    0x7f0100fc,
				    0x7f0100fd,
				    0x7f0100fe,
				    0x7f0100ff,
				    0x7f010100 };
				MenuView = new int[] {
				    0x010100ae,
				    0x0101012c,
				    0x0101012d,
				    0x0101012e,
				    0x0101012f,
				    0x01010130,
				    0x01010131,
				    0x7f010101,
				    0x7f010102 };
				NavigationView = new int[] {
				    0x010100d4,
				    0x010100dd,
				    0x0101011f,
				    0x7f01005b,
				    0x7f01016a,
				    0x7f01016b,
				    0x7f01016c,
				    0x7f01016d,
				    0x7f01016e,
				    0x7f01016f };
				NotationView = new int[] {
				    0x7f010072,
				    0x7f0101a1,
				    0x7f0101a5,
				    0x7f0101a6,
				    0x7f0101a7,
				    0x7f0101a8,
				    0x7f0101a9,
				    0x7f0101aa,
				    0x7f0101ab,
				    0x7f0101ac,
				    0x7f0101ad,
				    0x7f0101ae };
				PercentLayout_Layout = new int[] {
				    0x7f010135,
				    0x7f010136,
				    0x7f010137,
				    0x7f010138,
				    0x7f010139,
				    0x7f01013a,
				    0x7f01013b,
				    0x7f01013c,
				    0x7f01013d,
				    0x7f01013e };
				PopupWindow = new int[] {
				    0x01010176,
				    0x010102c9,
				    0x7f010103 };
				PopupWindowBackgroundState = new int[] {
				    0x7f010104 };
				RecycleListView = new int[] {
				    0x7f010105,
				    0x7f010106 };
				RecyclerView = new int[] {
				    0x010100c4,
				    0x010100f1,
				    0x7f01001d,
				    0x7f01001e,
				    0x7f01001f,
				    0x7f010020,
				    0x7f010021,
				    0x7f010022,
				    0x7f010023,
				    0x7f010024,
				    0x7f010025 };
				ScrimInsetsFrameLayout = new int[] {
				    0x7f010170 };
				ScrollingViewBehavior_Layout = new int[] {
				    0x7f010171 };
				SearchView = new int[] {
				    0x010100da,
				    0x0101011f,
				    0x01010220,
				    0x01010264,
				    0x7f010107,
				    0x7f010108,
				    0x7f010109,
				    0x7f01010a,
				    0x7f01010b,
				    0x7f01010c,
				    0x7f01010d,
				    0x7f01010e,
				    0x7f01010f,
				    0x7f010110,
				    0x7f010111,
				    0x7f010112,
				    0x7f010113 };
				SignInButton = new int[] {
				    0x7f01001a,
				    0x7f01001b,
				    0x7f01001c };
				SnackbarLayout = new int[] {
				    0x0101011f,
				    0x7f01005b,
				    0x7f010172 };
				Spinner = new int[] {
				    0x010100b2,
				    0x01010176,
				    0x0101017b,
				    0x01010262,
				    0x7f01005c };
				SwitchCompat = new int[] {
				    0x01010124,
				    0x01010125,
				    0x01010142,
				    0x7f010114,
				    0x7f010115,
				    0x7f010116,
				    0x7f010117,
				    0x7f010118,
				    0x7f010119,
				    0x7f01011a,
				    0x7f01011b,
				    0x7f01011c,
				    0x7f01011d,
				    0x7f01011e };
				TabItem = new int[] {
				    0x01010002,
				    0x010100f2,
				    0x0101014f };
				TabLayout = new int[] {
				    0x7f010173,
				    0x7f010174,
				    0x7f010175,
				    0x7f010176,
				    0x7f010177,
				    0x7f010178,
				    0x7f010179,
				    0x7f01017a,
				    0x7f01017b,
				    0x7f01017c,
				    0x7f01017d,
				    0x7f01017e,
				    0x7f01017f,
				    0x7f010180,
				    0x7f010181,
				    0x7f010182 };
				TextAppearance = new int[] {
				    0x01010095,
				    0x01010096,
				    0x01010097,
				    0x01010098,
				    0x0101009a,
				    0x0101009b,
				    0x01010161,
				    0x01010162,
				    0x01010163,
				    0x01010164,
				    0x010103ac,
				    0x7f01006c,
				    0x7f010072 };
				TextInputLayout = new int[] {
				    0x0101009a,
				    0x01010150,
				    0x7f010183,
				    0x7f010184,
				    0x7f010185,
				    0x7f010186,
				    0x7f010187,
				    0x7f010188,
				    0x7f010189,
				    0x7f01018a,
				    0x7f01018b,
				    0x7f01018c,
				    0x7f01018d,
				    0x7f01018e,
				    0x7f01018f,
				    0x7f010190 };
				TintDrawable = new int[] {
				    0x7f01019e,
				    0x7f01019f };
				Toolbar = new int[] {
				    0x010100af,
				    0x01010140,
				    0x7f010042,
				    0x7f010045,
				    0x7f010049,
				    0x7f010055,
				    0x7f010056,
				    0x7f010057,
				    0x7f010058,
				    0x7f010059,
				    0x7f01005a,
				    0x7f01005c,
				    0x7f01011f,
				    0x7f010120,
				    0x7f010121,
				    0x7f010122,
				    0x7f010123,
				    0x7f010124,
				    0x7f010125,
				    0x7f010126,
				    0x7f010127,
				    0x7f010128,
				    0x7f010129,
				    0x7f01012a,
				    0x7f01012b,
				    0x7f01012c,
				    0x7f01012d,
				    0x7f01012e,
				    0x7f01012f };
				TriangleShapeView = new int[] {
				    0x7f0101a1 };
				View = new int[] {
				    0x01010000,
				    0x010100da,
				    0x7f010130,
				    0x7f010131,
				    0x7f010132 };
				ViewBackgroundHelper = new int[] {
				    0x010100d4,
				    0x7f010133,
				    0x7f010134 };
				ViewStubCompat = new int[] {
				    0x010100d0,
				    0x010100f2,
				    0x010100f3 };
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable()
			{
			}
		}
	}
}
#pragma warning restore 1591
