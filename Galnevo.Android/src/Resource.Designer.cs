#pragma warning disable 1591

namespace Galnevo.Android
{
	
	
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues()
		{
			global::AndroidHUD.Resource.Attribute.ahBarColor = global::Galnevo.Android.Resource.Attribute.ahBarColor;
			global::AndroidHUD.Resource.Attribute.ahBarLength = global::Galnevo.Android.Resource.Attribute.ahBarLength;
			global::AndroidHUD.Resource.Attribute.ahBarWidth = global::Galnevo.Android.Resource.Attribute.ahBarWidth;
			global::AndroidHUD.Resource.Attribute.ahCircleColor = global::Galnevo.Android.Resource.Attribute.ahCircleColor;
			global::AndroidHUD.Resource.Attribute.ahDelayMillis = global::Galnevo.Android.Resource.Attribute.ahDelayMillis;
			global::AndroidHUD.Resource.Attribute.ahRadius = global::Galnevo.Android.Resource.Attribute.ahRadius;
			global::AndroidHUD.Resource.Attribute.ahRimColor = global::Galnevo.Android.Resource.Attribute.ahRimColor;
			global::AndroidHUD.Resource.Attribute.ahRimWidth = global::Galnevo.Android.Resource.Attribute.ahRimWidth;
			global::AndroidHUD.Resource.Attribute.ahSpinSpeed = global::Galnevo.Android.Resource.Attribute.ahSpinSpeed;
			global::AndroidHUD.Resource.Attribute.ahText = global::Galnevo.Android.Resource.Attribute.ahText;
			global::AndroidHUD.Resource.Attribute.ahTextColor = global::Galnevo.Android.Resource.Attribute.ahTextColor;
			global::AndroidHUD.Resource.Attribute.ahTextSize = global::Galnevo.Android.Resource.Attribute.ahTextSize;
			global::AndroidHUD.Resource.Drawable.ic_errorstatus = global::Galnevo.Android.Resource.Drawable.ic_errorstatus;
			global::AndroidHUD.Resource.Drawable.ic_successstatus = global::Galnevo.Android.Resource.Drawable.ic_successstatus;
			global::AndroidHUD.Resource.Drawable.roundedbg = global::Galnevo.Android.Resource.Drawable.roundedbg;
			global::AndroidHUD.Resource.Drawable.roundedbgdark = global::Galnevo.Android.Resource.Drawable.roundedbgdark;
			global::AndroidHUD.Resource.Id.loadingImage = global::Galnevo.Android.Resource.Id.loadingImage;
			global::AndroidHUD.Resource.Id.loadingProgressBar = global::Galnevo.Android.Resource.Id.loadingProgressBar;
			global::AndroidHUD.Resource.Id.loadingProgressWheel = global::Galnevo.Android.Resource.Id.loadingProgressWheel;
			global::AndroidHUD.Resource.Id.textViewStatus = global::Galnevo.Android.Resource.Id.textViewStatus;
			global::AndroidHUD.Resource.Layout.loading = global::Galnevo.Android.Resource.Layout.loading;
			global::AndroidHUD.Resource.Layout.loadingimage = global::Galnevo.Android.Resource.Layout.loadingimage;
			global::AndroidHUD.Resource.Layout.loadingprogress = global::Galnevo.Android.Resource.Layout.loadingprogress;
			global::AndroidHUD.Resource.String.library_name = global::Galnevo.Android.Resource.String.library_name;
			global::AndroidHUD.Resource.Styleable.ProgressWheel = global::Galnevo.Android.Resource.Styleable.ProgressWheel;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahBarColor = global::Galnevo.Android.Resource.Styleable.ProgressWheel_ahBarColor;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahBarLength = global::Galnevo.Android.Resource.Styleable.ProgressWheel_ahBarLength;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahBarWidth = global::Galnevo.Android.Resource.Styleable.ProgressWheel_ahBarWidth;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahCircleColor = global::Galnevo.Android.Resource.Styleable.ProgressWheel_ahCircleColor;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahDelayMillis = global::Galnevo.Android.Resource.Styleable.ProgressWheel_ahDelayMillis;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahRadius = global::Galnevo.Android.Resource.Styleable.ProgressWheel_ahRadius;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahRimColor = global::Galnevo.Android.Resource.Styleable.ProgressWheel_ahRimColor;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahRimWidth = global::Galnevo.Android.Resource.Styleable.ProgressWheel_ahRimWidth;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahSpinSpeed = global::Galnevo.Android.Resource.Styleable.ProgressWheel_ahSpinSpeed;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahText = global::Galnevo.Android.Resource.Styleable.ProgressWheel_ahText;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahTextColor = global::Galnevo.Android.Resource.Styleable.ProgressWheel_ahTextColor;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahTextSize = global::Galnevo.Android.Resource.Styleable.ProgressWheel_ahTextSize;
			global::Mindscape.Raygun4Net.Xamarin.Android.Resource.String.library_name = global::Galnevo.Android.Resource.String.library_name;
			global::ModernHttpClient.Resource.String.library_name = global::Galnevo.Android.Resource.String.library_name;
		}
		
		public class Animation
		{
			
			// aapt resource value: 0x7f040000
			public const int fadeIn = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int bookshelf_cover_fadein = 2130968577;
			
			static Animation()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation()
			{
			}
		}
		
		public class Array
		{
			
			// aapt resource value: 0x7f090000
			public const int displaySettingsFontFamilyItems = 2131296256;
			
			// aapt resource value: 0x7f090001
			public const int displaySettingsFontSizeItems = 2131296257;
			
			static Array()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array()
			{
			}
		}
		
		public class Attribute
		{
			
			// aapt resource value: 0x7f010003
			public const int ahBarColor = 2130771971;
			
			// aapt resource value: 0x7f01000b
			public const int ahBarLength = 2130771979;
			
			// aapt resource value: 0x7f01000a
			public const int ahBarWidth = 2130771978;
			
			// aapt resource value: 0x7f010008
			public const int ahCircleColor = 2130771976;
			
			// aapt resource value: 0x7f010007
			public const int ahDelayMillis = 2130771975;
			
			// aapt resource value: 0x7f010009
			public const int ahRadius = 2130771977;
			
			// aapt resource value: 0x7f010004
			public const int ahRimColor = 2130771972;
			
			// aapt resource value: 0x7f010005
			public const int ahRimWidth = 2130771973;
			
			// aapt resource value: 0x7f010006
			public const int ahSpinSpeed = 2130771974;
			
			// aapt resource value: 0x7f010000
			public const int ahText = 2130771968;
			
			// aapt resource value: 0x7f010001
			public const int ahTextColor = 2130771969;
			
			// aapt resource value: 0x7f010002
			public const int ahTextSize = 2130771970;
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public class Color
		{
			
			// aapt resource value: 0x7f060004
			public const int bookshelf_category_separator = 2131099652;
			
			// aapt resource value: 0x7f060005
			public const int bookshelf_grid_item_background = 2131099653;
			
			// aapt resource value: 0x7f060006
			public const int bookshelf_list_item_background = 2131099654;
			
			// aapt resource value: 0x7f060002
			public const int bottompanel_background = 2131099650;
			
			// aapt resource value: 0x7f060003
			public const int bottompanel_background_highlighted = 2131099651;
			
			// aapt resource value: 0x7f060001
			public const int galnevo_blue = 2131099649;
			
			// aapt resource value: 0x7f060000
			public const int galnevo_grey = 2131099648;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		public class Dimension
		{
			
			// aapt resource value: 0x7f07001b
			public const int bookshelf_book_grid_dots_height = 2131165211;
			
			// aapt resource value: 0x7f07001a
			public const int bookshelf_book_grid_dots_width = 2131165210;
			
			// aapt resource value: 0x7f070011
			public const int bookshelf_book_grid_height = 2131165201;
			
			// aapt resource value: 0x7f070013
			public const int bookshelf_book_grid_image_height = 2131165203;
			
			// aapt resource value: 0x7f070012
			public const int bookshelf_book_grid_image_width = 2131165202;
			
			// aapt resource value: 0x7f070019
			public const int bookshelf_book_grid_progress_height = 2131165209;
			
			// aapt resource value: 0x7f070018
			public const int bookshelf_book_grid_progress_width = 2131165208;
			
			// aapt resource value: 0x7f070017
			public const int bookshelf_book_grid_subtitle_height = 2131165207;
			
			// aapt resource value: 0x7f070016
			public const int bookshelf_book_grid_subtitle_width = 2131165206;
			
			// aapt resource value: 0x7f070015
			public const int bookshelf_book_grid_title_height = 2131165205;
			
			// aapt resource value: 0x7f070014
			public const int bookshelf_book_grid_title_width = 2131165204;
			
			// aapt resource value: 0x7f070010
			public const int bookshelf_book_grid_width = 2131165200;
			
			// aapt resource value: 0x7f070024
			public const int bookshelf_book_list_dots_bottom_padding = 2131165220;
			
			// aapt resource value: 0x7f070020
			public const int bookshelf_book_list_dots_height = 2131165216;
			
			// aapt resource value: 0x7f070021
			public const int bookshelf_book_list_dots_left_padding = 2131165217;
			
			// aapt resource value: 0x7f070022
			public const int bookshelf_book_list_dots_right_padding = 2131165218;
			
			// aapt resource value: 0x7f070023
			public const int bookshelf_book_list_dots_top_padding = 2131165219;
			
			// aapt resource value: 0x7f07001f
			public const int bookshelf_book_list_dots_width = 2131165215;
			
			// aapt resource value: 0x7f07001d
			public const int bookshelf_book_list_image_height = 2131165213;
			
			// aapt resource value: 0x7f07001c
			public const int bookshelf_book_list_image_width = 2131165212;
			
			// aapt resource value: 0x7f07001e
			public const int bookshelf_book_list_progress_height = 2131165214;
			
			// aapt resource value: 0x7f07000e
			public const int bookshelf_books_horizontal_padding = 2131165198;
			
			// aapt resource value: 0x7f070009
			public const int bookshelf_books_listitem_margin = 2131165193;
			
			// aapt resource value: 0x7f07000d
			public const int bookshelf_books_top_margin = 2131165197;
			
			// aapt resource value: 0x7f07000f
			public const int bookshelf_books_vertical_padding = 2131165199;
			
			// aapt resource value: 0x7f07000b
			public const int bookshelf_category_height = 2131165195;
			
			// aapt resource value: 0x7f07000c
			public const int bookshelf_category_separator_height = 2131165196;
			
			// aapt resource value: 0x7f07000a
			public const int bookshelf_category_width = 2131165194;
			
			// aapt resource value: 0x7f070002
			public const int bottomPanel_borderMargin = 2131165186;
			
			// aapt resource value: 0x7f070003
			public const int bottomPanel_elementMargin = 2131165187;
			
			// aapt resource value: 0x7f070004
			public const int bottomPanel_textSize = 2131165188;
			
			// aapt resource value: 0x7f070008
			public const int dialog_leftSide_width = 2131165192;
			
			// aapt resource value: 0x7f070001
			public const int element_margin = 2131165185;
			
			// aapt resource value: 0x7f070000
			public const int reader_switchbutton_width = 2131165184;
			
			// aapt resource value: 0x7f070005
			public const int startScreen_portraitPadding = 2131165189;
			
			// aapt resource value: 0x7f070006
			public const int startScreen_portraitPaddingTopBottom = 2131165190;
			
			// aapt resource value: 0x7f070007
			public const int text_title_header = 2131165191;
			
			static Dimension()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension()
			{
			}
		}
		
		public class Drawable
		{
			
			// aapt resource value: 0x7f020000
			public const int add_book = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int AppIcon = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int arrow_left = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int arrow_left_big = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int arrow_right = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int arrow_right_big = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int attach = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int book_body = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int book_state_download = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int book_state_downloading = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int BookItemBorder = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int bookmark = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int close = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int collapse = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int content = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int customBottomPanelShape = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int customLoginButtonShape = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int customSearchButtonShape = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int default_cover = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int EditBoxShape = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int error = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int expand = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int file_default = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int filepicker_file = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int filepicker_folder = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int generalButtonShape = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int gridview = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int highlight = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int ic_action_overflow = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int ic_errorstatus = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int ic_successstatus = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int info = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int link = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int link_extern = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int listview = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int logo = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int menu_white = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int minus = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int monitor = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int navigation = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int plus = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int position = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int progressBar = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int roundedbg = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int roundedbgdark = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int search = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int sort = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int splashscreen = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int stack_optic_cover = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int TabShape = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int trashcan = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int trashcan_big = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int ViewAndEditNoteBackgroundShape = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int world = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int IconActionBarBookshelfLayout = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int IconActionBarBookshelfLayoutGard = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int btn_book_dots = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int down = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int ic_chevron_down = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int ic_chevron_up = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int ic_download = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int ic_downloading = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int icon_file = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int icon_folder = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int tab_button_active = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int up = 2130837569;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public class Id
		{
			
			public const int BookshelfCategorySpinnerTextView = 2131427366;
			
			public const int DRMConfig_activateOnlineMode = 2131427401;
			
			public const int DRMConfig_deviceListView = 2131427399;
			
			public const int DRMConfig_headerTitle = 2131427397;
			
			public const int DRMConfig_infoText1 = 2131427398;
			
			public const int DRMConfig_infoText2 = 2131427400;
			
			public const int DRMInfo_bulletPoint1 = 2131427406;
			
			public const int DRMInfo_bulletPoint2 = 2131427407;
			
			public const int DRMInfo_headerTitle = 2131427404;
			
			public const int DRMInfo_infoText = 2131427405;
			
			public const int DRMLeftTopSide = 2131427412;
			
			public const int DRMOffline_headerTitle = 2131427408;
			
			public const int DRMOffline_hint = 2131427410;
			
			public const int DRMOffline_offlineIcon = 2131427409;
			
			public const int DRMOffline_retry = 2131427411;
			
			public const int DRMRightBottomSide = 2131427413;
			
			public const int DRM_deviceName = 2131427403;
			
			public const int DRM_deviceReplace = 2131427402;
			
			public const int FileListView = 2131427416;
			
			public const int NewsFeedListView = 2131427461;
			
			public const int NotificationDialog_Message = 2131427482;
			
			public const int add_highlight = 2131427518;
			
			public const int add_note = 2131427517;
			
			public const int additionalFilesListItem_fileIcon = 2131427328;
			
			public const int additionalFilesListItem_fileName = 2131427329;
			
			public const int additionalFilesSidePanel_closeButton = 2131427331;
			
			public const int additionalFilesSidePanel_headerTitle = 2131427330;
			
			public const int additionalFilesSidePanel_listView = 2131427332;
			
			public const int bookImageView = 2131427336;
			
			public const int bookinfoSidePanel_bookAuthor = 2131427342;
			
			public const int bookinfoSidePanel_bookDescription = 2131427343;
			
			public const int bookinfoSidePanel_bookId = 2131427340;
			
			public const int bookinfoSidePanel_bookTitle = 2131427339;
			
			public const int bookinfoSidePanel_bookVersion = 2131427341;
			
			public const int bookinfoSidePanel_closeButton = 2131427338;
			
			public const int bookinfoSidePanel_headerTitle = 2131427337;
			
			public const int bookmarkDialog_descriptionInput = 2131427345;
			
			public const int bookmarkDialog_hint = 2131427344;
			
			public const int bookmarksSidePanel_closeButton = 2131427348;
			
			public const int bookmarksSidePanel_expandButton = 2131427347;
			
			public const int bookmarksSidePanel_headerTitle = 2131427346;
			
			public const int bookmarksSidePanel_listView = 2131427349;
			
			public const int booksEmptyBookshelfHintTextView = 2131427376;
			
			public const int booksEmptyBookshelfWelcomeHeaderTextView = 2131427375;
			
			public const int booksGridView = 2131427378;
			
			public const int booksListView = 2131427377;
			
			public const int booksdialog_gridview = 2131427352;
			
			public const int bookshelf_book_context_importfile = 2131427351;
			
			public const int bookshelf_book_context_openbook = 2131427333;
			
			public const int bookshelf_book_context_removebook = 2131427334;
			
			public const int bookshelf_book_context_startdownload = 2131427350;
			
			public const int bookshelf_book_context_stopdownload = 2131427335;
			
			public const int bookshelf_dots = 2131427367;
			
			public const int bookshelf_item_book_cover = 2131427356;
			
			public const int bookshelf_item_book_cover_border = 2131427358;
			
			public const int bookshelf_item_book_fade = 2131427357;
			
			public const int bookshelf_item_book_hiddencovers = 2131427354;
			
			public const int bookshelf_item_book_image_layout = 2131427353;
			
			public const int bookshelf_item_book_pre_cover = 2131427355;
			
			public const int bookshelf_item_book_progress_state = 2131427360;
			
			public const int bookshelf_item_book_progressbar = 2131427365;
			
			public const int bookshelf_item_book_stateindicator = 2131427359;
			
			public const int bookshelf_item_book_subtitle = 2131427362;
			
			public const int bookshelf_item_book_title = 2131427363;
			
			public const int bookshelf_item_currentlyreading = 2131427361;
			
			public const int bookshelf_item_dots = 2131427364;
			
			public const int bookshelf_logout = 2131427372;
			
			public const int bookshelf_sort = 2131427373;
			
			public const int bookshelf_toogle_layout = 2131427374;
			
			public const int bottomPanel = 2131427505;
			
			public const int bottomPanel_bookmarks = 2131427385;
			
			public const int bottomPanel_contents = 2131427383;
			
			public const int bottomPanel_goToPosition = 2131427386;
			
			public const int bottomPanel_highlightsAndNotes = 2131427384;
			
			public const int bottomPanel_position = 2131427387;
			
			public const int bottomPanel_readingPosition = 2131427388;
			
			public const int contentsSidePanel_closeButton = 2131427391;
			
			public const int contentsSidePanel_expandButton = 2131427390;
			
			public const int contentsSidePanel_headerTitle = 2131427389;
			
			public const int contentsSidePanel_listView = 2131427392;
			
			public const int datetime = 2131427469;
			
			public const int displaySettingsDialog_font = 2131427393;
			
			public const int displaySettingsDialog_fontSelection = 2131427394;
			
			public const int displaySettingsDialog_sizeSelection = 2131427396;
			
			public const int displaySettingsDialog_sizeText = 2131427395;
			
			public const int error_email = 2131427437;
			
			public const int error_password = 2131427441;
			
			public const int faq = 2131427445;
			
			public const int fileCancelButton = 2131427417;
			
			public const int file_picker_image = 2131427414;
			
			public const int file_picker_text = 2131427415;
			
			public const int forgottenPassword = 2131427444;
			
			public const int goToPositionDialog_example = 2131427420;
			
			public const int goToPositionDialog_exampleText = 2131427419;
			
			public const int goToPositionDialog_hint = 2131427418;
			
			public const int goToPositionDialog_positionCodeInput = 2131427421;
			
			public const int highlightsNotesSidePanel_checkbox_visiblityClassmates = 2131427427;
			
			public const int highlightsNotesSidePanel_checkbox_visiblityPersonal = 2131427425;
			
			public const int highlightsNotesSidePanel_checkbox_visiblityTrainer = 2131427426;
			
			public const int highlightsNotesSidePanel_closeButton = 2131427424;
			
			public const int highlightsNotesSidePanel_expandButton = 2131427423;
			
			public const int highlightsNotesSidePanel_headerTitle = 2131427422;
			
			public const int highlightsNotesSidePanel_listView = 2131427428;
			
			public const int hint1 = 2131427434;
			
			public const int hint2 = 2131427438;
			
			public const int hint_no_internet = 2131427524;
			
			public const int keepSignedInCheckbox = 2131427442;
			
			public const int latestNews = 2131427460;
			
			public const int left_side = 2131427456;
			
			public const int linearLayout1 = 2131427435;
			
			public const int linearLayout2 = 2131427439;
			
			public const int linearLayout_dummy1 = 2131427483;
			
			public const int linearLayout_dummy2 = 2131427485;
			
			public const int loadingImage = 2131427431;
			
			public const int loadingProgressBar = 2131427429;
			
			public const int loadingProgressWheel = 2131427432;
			
			public const int main_activityIndicator = 2131427458;
			
			public const int menu_language_chinese = 2131427455;
			
			public const int menu_language_english = 2131427449;
			
			public const int menu_language_espanol = 2131427450;
			
			public const int menu_language_francais = 2131427452;
			
			public const int menu_language_german = 2131427451;
			
			public const int menu_language_japanese = 2131427454;
			
			public const int menu_language_portugues = 2131427453;
			
			public const int menu_language_title = 2131427448;
			
			public const int newsFeed_rootLayout = 2131427459;
			
			public const int newsTitle = 2131427470;
			
			public const int news_noConnection = 2131427468;
			
			public const int news_offlineLayout = 2131427466;
			
			public const int news_progressBar = 2131427464;
			
			public const int news_progressLayout = 2131427462;
			
			public const int noteDialog_classAndTrainerRadio = 2131427472;
			
			public const int noteDialog_created = 2131427479;
			
			public const int noteDialog_createdLinearLayout = 2131427478;
			
			public const int noteDialog_editField = 2131427480;
			
			public const int noteDialog_noteText = 2131427481;
			
			public const int noteDialog_position = 2131427477;
			
			public const int noteDialog_privateRadio = 2131427473;
			
			public const int noteDialog_publicState = 2131427474;
			
			public const int noteDialog_publicStateIcon = 2131427475;
			
			public const int noteDialog_publicStateText = 2131427476;
			
			public const int noteDialog_radioGroup = 2131427471;
			
			public const int offline_hint_ = 2131427484;
			
			public const int offline_image = 2131427467;
			
			public const int password = 2131427440;
			
			public const int readerMenu_about = 2131427371;
			
			public const int readerMenu_book = 2131427491;
			
			public const int readerMenu_computer = 2131427493;
			
			public const int readerMenu_faq = 2131427368;
			
			public const int readerMenu_info = 2131427494;
			
			public const int readerMenu_logout = 2131427496;
			
			public const int readerMenu_loupe = 2131427492;
			
			public const int readerMenu_news = 2131427369;
			
			public const int readerMenu_paperclip = 2131427495;
			
			public const int readerMenu_settings = 2131427370;
			
			public const int reader_expandIcon = 2131427497;
			
			public const int reader_list_added = 2131427488;
			
			public const int reader_list_garbage = 2131427490;
			
			public const int reader_list_hint = 2131427487;
			
			public const int reader_list_message = 2131427486;
			
			public const int reader_list_rightSide = 2131427489;
			
			public const int reader_nextChapter = 2131427503;
			
			public const int reader_parentListTitle = 2131427498;
			
			public const int reader_previousChapter = 2131427502;
			
			public const int reader_shadow = 2131427500;
			
			public const int reader_toggleFullscreen = 2131427501;
			
			public const int reader_update_book_button = 2131427381;
			
			public const int reader_update_book_description = 2131427382;
			
			public const int reader_update_book_imageview = 2131427380;
			
			public const int reader_update_book_update_layout = 2131427379;
			
			public const int reader_webview = 2131427499;
			
			public const int registerNow = 2131427446;
			
			public const int right_side = 2131427457;
			
			public const int searchSidePanel_bookListView = 2131427515;
			
			public const int searchSidePanel_clearSearchTrashCan = 2131427511;
			
			public const int searchSidePanel_closeButton = 2131427508;
			
			public const int searchSidePanel_expandButton = 2131427507;
			
			public const int searchSidePanel_headerTitle = 2131427506;
			
			public const int searchSidePanel_notesListView = 2131427516;
			
			public const int searchSidePanel_searchButton = 2131427512;
			
			public const int searchSidePanel_searchEditView = 2131427509;
			
			public const int searchSidePanel_searchingSpinner = 2131427510;
			
			public const int searchSidePanel_tabBook = 2131427513;
			
			public const int searchSidePanel_tabNotes = 2131427514;
			
			public const int settings_clearCache = 2131427519;
			
			public const int settings_errorReporting = 2131427520;
			
			public const int settings_errorReporting_description = 2131427521;
			
			public const int settings_learnMore = 2131427522;
			
			public const int sidePanel = 2131427504;
			
			public const int signIn = 2131427433;
			
			public const int signInButton = 2131427443;
			
			public const int space1 = 2131427463;
			
			public const int space2 = 2131427465;
			
			public const int termsOfService = 2131427447;
			
			public const int textViewStatus = 2131427430;
			
			public const int username = 2131427436;
			
			public const int viewAndEditNote_trashCan = 2131427523;
			
			public const int webview_webview = 2131427525;
			
			public const int Additional_Files_ListView = 2131427526;
			
			public const int ArrowImageView = 2131427527;
			
			public const int BookInfo_Abstract = 2131427528;
			
			public const int BookInfo_Author = 2131427529;
			
			public const int BookInfo_Identifier = 2131427530;
			
			public const int BookInfo_Title = 2131427531;
			
			public const int BookInfo_Version = 2131427532;
			
			public const int BottomDetailSection = 2131427533;
			
			public const int HighlightDate = 2131427534;
			
			public const int HighlightHint = 2131427535;
			
			public const int HighlightText = 2131427536;
			
			public const int Intro_Fragment = 2131427537;
			
			public const int Login_KeepSignedInCheckbox = 2131427538;
			
			public const int Login_Language = 2131427539;
			
			public const int Login_Language_Chinese_CN = 2131427540;
			
			public const int Login_Language_French_FR = 2131427541;
			
			public const int Login_Language_German_DE = 2131427542;
			
			public const int Login_Language_Japanese_JP = 2131427543;
			
			public const int Login_Language_Portuguese_BR = 2131427544;
			
			public const int Login_Language_Spanish_ES = 2131427545;
			
			public const int Login_Password = 2131427546;
			
			public const int Login_Username = 2131427547;
			
			public const int Newsfeed_Fragment = 2131427548;
			
			public const int SideBar_Close = 2131427549;
			
			public const int TitleTextField = 2131427550;
			
			public const int TrashCanBin = 2131427551;
			
			public const int action_download = 2131427552;
			
			public const int action_import = 2131427553;
			
			public const int action_open = 2131427554;
			
			public const int action_remove = 2131427555;
			
			public const int action_stop_download = 2131427556;
			
			public const int body = 2131427557;
			
			public const int book_shelf_action_about = 2131427558;
			
			public const int book_shelf_action_help = 2131427559;
			
			public const int book_shelf_action_layout = 2131427560;
			
			public const int book_shelf_action_logout = 2131427561;
			
			public const int book_shelf_action_news = 2131427562;
			
			public const int book_shelf_action_settings = 2131427563;
			
			public const int book_shelf_action_sort = 2131427564;
			
			public const int bookmarksPanelCloseButton = 2131427565;
			
			public const int bookmarksSidePanelListView = 2131427566;
			
			public const int buttonClassmate = 2131427567;
			
			public const int buttonPersonal = 2131427568;
			
			public const int buttonTrainer = 2131427569;
			
			public const int cover = 2131427570;
			
			public const int cover_overlay = 2131427571;
			
			public const int cover_pre = 2131427572;
			
			public const int currently_reading = 2131427573;
			
			public const int dots = 2131427574;
			
			public const int drmInfoBullet1 = 2131427575;
			
			public const int drmInfoBullet2 = 2131427576;
			
			public const int drm_activate_online_mode = 2131427577;
			
			public const int drm_config_list = 2131427578;
			
			public const int drm_device_item_delete = 2131427579;
			
			public const int drm_device_item_title = 2131427580;
			
			public const int drm_info_fragment = 2131427581;
			
			public const int drm_more_info_fragment = 2131427582;
			
			public const int emailText = 2131427583;
			
			public const int emptyBookshelfHintTextView = 2131427584;
			
			public const int emptyBookshelfWelcomeHeaderTextView = 2131427585;
			
			public const int errorEmail = 2131427586;
			
			public const int errorPassword = 2131427587;
			
			public const int expandCollapseBookmarkToggleButton = 2131427588;
			
			public const int expandCollapseToggle = 2131427589;
			
			public const int expand_collapse_toggle_button = 2131427590;
			
			public const int fade = 2131427591;
			
			public const int fileList_fileName = 2131427592;
			
			public const int fileList_image = 2131427593;
			
			public const int fileList_listView = 2131427594;
			
			public const int fileList_okButton = 2131427595;
			
			public const int gridViewBooks = 2131427596;
			
			public const int hybridWebView = 2131427597;
			
			public const int imageHiddenCovers = 2131427598;
			
			public const int imageView_downloadState = 2131427599;
			
			public const int listViewBooks = 2131427600;
			
			public const int newsFeed_date = 2131427601;
			
			public const int newsFeed_entryTitle = 2131427602;
			
			public const int newsFeed_loading = 2131427603;
			
			public const int newsFeed_newsList = 2131427604;
			
			public const int newsFeed_offline = 2131427605;
			
			public const int passwordText = 2131427606;
			
			public const int passwordTextView = 2131427607;
			
			public const int progress = 2131427608;
			
			public const int progress_state = 2131427609;
			
			public const int settingsClearCache = 2131427610;
			
			public const int settingsErrorReporting = 2131427611;
			
			public const int settingsErrorReportingDescription = 2131427612;
			
			public const int settingsLearnMore = 2131427613;
			
			public const int sidePanelCloseButton = 2131427614;
			
			public const int sidepanel_book_listview = 2131427615;
			
			public const int sidepanel_clear_search_image_view = 2131427616;
			
			public const int sidepanel_close_view = 2131427617;
			
			public const int sidepanel_listview = 2131427618;
			
			public const int sidepanel_notes_listview = 2131427619;
			
			public const int sidepanel_search_button = 2131427620;
			
			public const int sidepanel_search_edit_view = 2131427621;
			
			public const int sidepanel_search_progressbar = 2131427622;
			
			public const int sidepanel_search_tabbar_buch_button = 2131427623;
			
			public const int sidepanel_search_tabbar_notizen_button = 2131427624;
			
			public const int subtitle = 2131427625;
			
			public const int title = 2131427626;
			
			public const int usernameText = 2131427627;
			
			public const int bottomPanel_addBookmark = 2131427628;
			
			public const int bottomPanel_textSize = 2131427629;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public class Integer
		{
			
			// aapt resource value: 0x7f080000
			public const int max_annotation_length = 2131230720;
			
			// aapt resource value: 0x7f080001
			public const int max_bookmark_length = 2131230721;
			
			// aapt resource value: 0x7f080002
			public const int max_marked_text_length = 2131230722;
			
			static Integer()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer()
			{
			}
		}
		
		public class Layout
		{
			
			// aapt resource value: 0x7f030000
			public const int AboutDialog = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int AdditionalFilesListItem = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int AdditionalFilesSidePanel = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int BookDownloadedContextMenu = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int BookDownloadingContextMenu = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int BookImageShowDialog = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int BookInformationSidePanel = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int BookmarkDialog = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int BookmarksSidePanel = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int BookNotDownloadedContextMenu = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int BooksDialog = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int BooksGridItem = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int BookshelfCategorySpinnerItemTextView = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int BookshelfCategorySpinnerTextView = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int BookShelfMenu = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int BookshelfScreen = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int BooksListItem = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int BottomPanel = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int ContentsSidePanel = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int DisplaySettingsDialog = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int DRMConfig = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int DRMDeviceListItem = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int DRMInfo = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int DRMOffline = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int DRMScreen = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int FileListViewItem = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int FileOpenDialog = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int GoToPositionDialog = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int HighlightsNotesSidePanel = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int loading = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int loadingimage = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int loadingprogress = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int Login = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int LoginMenu = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int LoginScreen = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int MainScreen = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int NewsFeed = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int NewsFeedListViewItem = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int NoConnectivityDialog = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int NoteDialog = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int NotificationDialog = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int Offline = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int ReaderListItem = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int ReaderMenu = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int ReaderParentListItem = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int ReaderScreen = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int SearchSidePanel = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int SelectedTextMenu = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int Settings = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int ViewAndEditHeader = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int WebView = 2130903090;
			
			// aapt resource value: 0x7f030033
			public const int WebViewScreen = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int Activity_Splash = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int DRMServiceInfo = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int Reader_Highlights_Child = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int Reader_Highlights_Parent = 2130903095;
			
			// aapt resource value: 0x7f030038
			public const int SettingsView = 2130903096;
			
			// aapt resource value: 0x7f030039
			public const int StartScreen = 2130903097;
			
			// aapt resource value: 0x7f03003a
			public const int aboutGalnevo = 2130903098;
			
			// aapt resource value: 0x7f03003b
			public const int book_category_dropdown_item = 2130903099;
			
			// aapt resource value: 0x7f03003c
			public const int book_category_item = 2130903100;
			
			// aapt resource value: 0x7f03003d
			public const int book_cell = 2130903101;
			
			// aapt resource value: 0x7f03003e
			public const int bookshelf = 2130903102;
			
			// aapt resource value: 0x7f03003f
			public const int bookstem_list_item = 2130903103;
			
			// aapt resource value: 0x7f030040
			public const int component_filelist_entry = 2130903104;
			
			// aapt resource value: 0x7f030041
			public const int component_newsfeed_entry = 2130903105;
			
			// aapt resource value: 0x7f030042
			public const int dialogfragment_filelist = 2130903106;
			
			// aapt resource value: 0x7f030043
			public const int drm_config_layout = 2130903107;
			
			// aapt resource value: 0x7f030044
			public const int drm_device_item = 2130903108;
			
			// aapt resource value: 0x7f030045
			public const int drm_info_layout = 2130903109;
			
			// aapt resource value: 0x7f030046
			public const int fragment_newsfeed = 2130903110;
			
			// aapt resource value: 0x7f030047
			public const int login = 2130903111;
			
			// aapt resource value: 0x7f030048
			public const int notification_alert = 2130903112;
			
			// aapt resource value: 0x7f030049
			public const int side_panel_contents = 2130903113;
			
			// aapt resource value: 0x7f03004a
			public const int side_panel_highlights_notes = 2130903114;
			
			// aapt resource value: 0x7f03004b
			public const int sidepanel_search = 2130903115;
			
			// aapt resource value: 0x7f03004c
			public const int transaction_failed_dialog = 2130903116;
			
			// aapt resource value: 0x7f03004d
			public const int webview = 2130903117;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public class Menu
		{
			
			// aapt resource value: 0x7f0c0000
			public const int Menu_Languages = 2131492864;
			
			// aapt resource value: 0x7f0c0001
			public const int book_shelf_action_menu = 2131492865;
			
			// aapt resource value: 0x7f0c0002
			public const int menu_bookshelf_item_downloadable = 2131492866;
			
			// aapt resource value: 0x7f0c0003
			public const int menu_bookshelf_item_downloading = 2131492867;
			
			// aapt resource value: 0x7f0c0004
			public const int menu_bookshelf_item_ready = 2131492868;
			
			static Menu()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu()
			{
			}
		}
		
		public class String
		{
			
			public const int ActivationOverlay_ActivationDeviceButton_Text = 2131035267;
			
			public const int ActivationOverlay_ActivationDeviceCancelButton_Text = 2131035268;
			
			public const int ActivationOverlay_ActivationDeviceHeader_Text = 2131035269;
			
			public const int ActivationOverlay_ActivationDeviceInfoLiteral_Text = 2131035270;
			
			public const int ActivationOverlay_ActivationIntroLiteral1_Text = 2131035271;
			
			public const int ActivationOverlay_ActivationIntroLiteral2_Text = 2131035272;
			
			public const int ActivationOverlay_Error_Text = 2131035273;
			
			public const int ActivationOverlay_Success_Text = 2131035274;
			
			public const int Activation_NewDeviceNameLabel_Text = 2131035263;
			
			public const int Activation_SelectDeviceToDeactivateLabel_Text = 2131035264;
			
			public const int Activation_Success_Text = 2131035265;
			
			public const int Activation_UseOnlineOnlyButton_Text = 2131035266;
			
			public const int AdditionalFiles_FileListCategoryPublicFiles_Text = 2131035275;
			
			public const int AdditionalFiles_FileListCategoryTrainerFiles_Text = 2131035276;
			
			public const int AdditionalFiles_HeaderLabel_Text = 2131035277;
			
			public const int AdminNewsCreation_AddNewsButton_Text = 2131034113;
			
			public const int AdminNewsCreation_AddTranslationButton_Text = 2131034114;
			
			public const int AdminNewsCreation_AddTranslationHeader_Text = 2131034115;
			
			public const int AdminNewsCreation_BackButton_Text = 2131034116;
			
			public const int AdminNewsCreation_CreationDateLabel_Text = 2131034117;
			
			public const int AdminNewsCreation_DateLabel_Text = 2131034118;
			
			public const int AdminNewsCreation_DeleteTranslationButton_Text = 2131034119;
			
			public const int AdminNewsCreation_EditButton_Text = 2131034120;
			
			public const int AdminNewsCreation_HasBannerLabel_Text = 2131034121;
			
			public const int AdminNewsCreation_Header_Text = 2131034122;
			
			public const int AdminNewsCreation_IsStickyInfo_Text = 2131034123;
			
			public const int AdminNewsCreation_IsStickyLabel_Text = 2131034124;
			
			public const int AdminNewsCreation_IsVisibleInfo_Text = 2131034125;
			
			public const int AdminNewsCreation_IsVisibleLabel_Text = 2131034126;
			
			public const int AdminNewsCreation_LanguageHeader_Text = 2131034127;
			
			public const int AdminNewsCreation_LanguageLabel_Text = 2131034128;
			
			public const int AdminNewsCreation_NewsHeader_Text = 2131034129;
			
			public const int AdminNewsCreation_NewsInfoParagraph_Text = 2131034130;
			
			public const int AdminNewsCreation_PreviewButton_Text = 2131034131;
			
			public const int AdminNewsCreation_SaveButton_Text = 2131034132;
			
			public const int AdminNewsCreation_TextLabel_Text = 2131034133;
			
			public const int AdminNewsCreation_TitleLabel_Text = 2131034134;
			
			public const int AdminNewsCreation_UploadImageButton_Text = 2131034135;
			
			public const int AdminNewsCreation_ValidationMandatoryFieldsErrorMessage_Text = 2131034136;
			
			public const int AdminNewsCreation_ValidationMandatoryFieldsFormatErrorMessage_Text = 2131034137;
			
			public const int AdminNewsCreation_ValidationSummary_Text = 2131034138;
			
			public const int AdminNewsCreation_ViewAllFilesButton_Text = 2131034139;
			
			public const int Annotation_All_Text = 2131034140;
			
			public const int Annotation_AppearCourseToAllUsers_Text = 2131034141;
			
			public const int Annotation_Bookmark_Text = 2131034142;
			
			public const int Annotation_Cancel_Text = 2131034143;
			
			public const int Annotation_ChapterNotFoundError_Text = 2131034144;
			
			public const int Annotation_Close_Text = 2131034145;
			
			public const int Annotation_Delete_Text = 2131034146;
			
			public const int Annotation_FilterCheckboxClassmates_Text = 2131034147;
			
			public const int Annotation_FilterCheckboxOwn_Text = 2131034148;
			
			public const int Annotation_FilterCheckboxTrainer_Text = 2131034149;
			
			public const int Annotation_FilterHighlight_Text = 2131034150;
			
			public const int Annotation_FilterNoResult_Text = 2131034151;
			
			public const int Annotation_FilterPrivateAndPublic_Text = 2131034152;
			
			public const int Annotation_Header_Text = 2131034153;
			
			public const int Annotation_Highlight_Text = 2131034154;
			
			public const int Annotation_HighlightsAndNotes_Text = 2131034156;
			
			public const int Annotation_Highlights_Text = 2131034155;
			
			public const int Annotation_NoAnnotationsLabel_Text = 2131034157;
			
			public const int Annotation_Note_Text = 2131034158;
			
			public const int Annotation_Notes_Text = 2131034159;
			
			public const int Annotation_PrivateHighlight_Text = 2131034161;
			
			public const int Annotation_PrivateNote_Text = 2131034162;
			
			public const int Annotation_Private_Text = 2131034160;
			
			public const int Annotation_PublicHighlight_Text = 2131034164;
			
			public const int Annotation_PublicNote_Text = 2131034165;
			
			public const int Annotation_PublicNotes_Text = 2131034166;
			
			public const int Annotation_Public_Text = 2131034163;
			
			public const int Annotation_ReloadAnnotations_Text = 2131034167;
			
			public const int Annotation_Save_Text = 2131034168;
			
			public const int AppAdditionalFiles_FileDescriptionLabel_Text = 2131035085;
			
			public const int AppAdditionalFiles_FileListCategoryPublicFiles_Text = 2131035086;
			
			public const int AppAdditionalFiles_FileListCategoryTrainerFiles_Text = 2131035087;
			
			public const int AppAdditionalFiles_FileNameLabel_Text = 2131035088;
			
			public const int AppAdditionalFiles_NoAdditionalFilesLabel_Text = 2131035089;
			
			public const int AppAdditionalFiles_Title_Text = 2131035090;
			
			public const int AppAnnotationsList_Added_Text = 2131035091;
			
			public const int AppAnnotationsList_By_Text = 2131035092;
			
			public const int AppAnnotationsList_DeleteButton_Text = 2131035093;
			
			public const int AppAnnotationsList_FilterCheckboxClassmatesIOS_Text = 2131035106;
			
			public const int AppAnnotationsList_FilterCheckboxClassmates_Text = 2131035094;
			
			public const int AppAnnotationsList_FilterCheckboxOwn_Text = 2131035095;
			
			public const int AppAnnotationsList_FilterCheckboxTrainer_Text = 2131035096;
			
			public const int AppAnnotationsList_FilterTitleLabel_Text = 2131035097;
			
			public const int AppAnnotationsList_Modified_Text = 2131035098;
			
			public const int AppAnnotationsList_PrivateHighlight_Text = 2131035099;
			
			public const int AppAnnotationsList_PrivateNote_Text = 2131035100;
			
			public const int AppAnnotationsList_PublicHighlight_Text = 2131035101;
			
			public const int AppAnnotationsList_PublicNote_Text = 2131035102;
			
			public const int AppAnnotationsList_ShowLessLink_Text = 2131035103;
			
			public const int AppAnnotationsList_ShowMoreLink_Text = 2131035104;
			
			public const int AppAnnotationsList_Title_Text = 2131035105;
			
			public const int AppBookInfo_AboutThisCourse_Text = 2131034172;
			
			public const int AppBookInfo_AuthorsLabel_Text = 2131034173;
			
			public const int AppBookInfo_CourseLabel_Text = 2131034169;
			
			public const int AppBookInfo_Title_Text = 2131034170;
			
			public const int AppBookInfo_Version_Text = 2131034171;
			
			public const int AppBookmarks_AddButton_Text = 2131034174;
			
			public const int AppBookmarks_BookmarkNameMandatory_Text = 2131034175;
			
			public const int AppBookmarks_BookmarkTitleTextBoxWatermark_Text = 2131034176;
			
			public const int AppBookmarks_DeleteButton_Text = 2131034177;
			
			public const int AppBookmarks_NoBookmarksLabel_Text = 2131034178;
			
			public const int AppBookmarks_SingleBookmark_Text = 2131034179;
			
			public const int AppBookmarks_Title_Text = 2131034180;
			
			public const int AppBookshelf_BookDownloadNoConnection_Text = 2131034185;
			
			public const int AppBookshelf_BookdownloadFailed_Text = 2131034181;
			
			public const int AppBookshelf_BookdownloadMobileInternetDescription_TextPattern = 2131034182;
			
			public const int AppBookshelf_BookdownloadMobileInternetTitle_Text = 2131034183;
			
			public const int AppBookshelf_BookdownloadMobileStartDownload_Text = 2131034184;
			
			public const int AppBookshelf_ByLongTitle_Text = 2131034186;
			
			public const int AppBookshelf_ByShortTitle_Text = 2131034187;
			
			public const int AppBookshelf_ChooseAllObjects_Text = 2131034188;
			
			public const int AppBookshelf_ChooseFile_TextPattern = 2131034189;
			
			public const int AppBookshelf_ChooseObjects_Text = 2131034190;
			
			public const int AppBookshelf_ChooseSorting_Text = 2131034191;
			
			public const int AppBookshelf_CloseApp_Text = 2131034192;
			
			public const int AppBookshelf_CloseWithActiveDownload_Text = 2131034193;
			
			public const int AppBookshelf_DeleteBooks_Text = 2131034212;
			
			public const int AppBookshelf_DifferentBook_Text = 2131034194;
			
			public const int AppBookshelf_DownloadBook_Text = 2131034195;
			
			public const int AppBookshelf_DownloadConfirmation_TextPattern = 2131034222;
			
			public const int AppBookshelf_DownloadNow_Text = 2131034221;
			
			public const int AppBookshelf_Downloaded_Text = 2131034196;
			
			public const int AppBookshelf_Downloading_TextPattern = 2131034197;
			
			public const int AppBookshelf_EmptyBookshelfWelcomeHint_Text = 2131034199;
			
			public const int AppBookshelf_EmptyBookshelfWelcomeheader_Text = 2131034198;
			
			public const int AppBookshelf_MultipleBookSelectHint_Text = 2131034217;
			
			public const int AppBookshelf_NoBooksSelectedHint_Text = 2131034218;
			
			public const int AppBookshelf_NotDownloaded_Text = 2131034200;
			
			public const int AppBookshelf_PrepareBookshelf_Text = 2131034201;
			
			public const int AppBookshelf_ReceiveBooksDescriptionLabel_Text = 2131034215;
			
			public const int AppBookshelf_ReceiveBooks_Text = 2131034214;
			
			public const int AppBookshelf_RemoveBooksConfirmation_Text = 2131034202;
			
			public const int AppBookshelf_RemoveConfirmation_Text = 2131034203;
			
			public const int AppBookshelf_RemoveDescription_Text = 2131034223;
			
			public const int AppBookshelf_RemoveFromDevice_Text = 2131034204;
			
			public const int AppBookshelf_ShareBooksDescriptionLabel_Text = 2131034216;
			
			public const int AppBookshelf_ShareBooks_Text = 2131034213;
			
			public const int AppBookshelf_ShareConfirmation_TextPattern = 2131034220;
			
			public const int AppBookshelf_ShareIdleTimerDisabledMessage_Text = 2131034225;
			
			public const int AppBookshelf_ShareIdleTimerDisabledTitle_Text = 2131034224;
			
			public const int AppBookshelf_ShareNow_Text = 2131034219;
			
			public const int AppBookshelf_GalnevoBookDownload_Text = 2131034205;
			
			public const int AppBookshelf_Sort_Text = 2131034206;
			
			public const int AppBookshelf_StopDownloadConfirmation_Text = 2131034208;
			
			public const int AppBookshelf_StopDownload_Text = 2131034207;
			
			public const int AppBookshelf_StopShare_Text = 2131034226;
			
			public const int AppBookshelf_UpdateAvailable_Text = 2131034209;
			
			public const int AppBookshelf_UpdateNow_Text = 2131034210;
			
			public const int AppBookshelf_View_Text = 2131034211;
			
			public const int AppBusy_ActivatingDevice_Text = 2131035107;
			
			public const int AppBusy_ApplicationClosing_Text = 2131035108;
			
			public const int AppBusy_ApplicationStartup_Text = 2131035109;
			
			public const int AppBusy_ApplyingCss_Text = 2131035110;
			
			public const int AppBusy_ChangingChapter_Text = 2131035111;
			
			public const int AppBusy_ChangingLanguage_Text = 2131035112;
			
			public const int AppBusy_CheckingLicense_Text = 2131035113;
			
			public const int AppBusy_CheckingServerConnection_Text = 2131035114;
			
			public const int AppBusy_DecompressingHtml_Text = 2131035115;
			
			public const int AppBusy_ExtractingBookInformation_Text = 2131035116;
			
			public const int AppBusy_FinishedChapterLoading_Text = 2131035117;
			
			public const int AppBusy_FinishedLoadingUserContent_Text = 2131035118;
			
			public const int AppBusy_FinishedPreparingBook_Text = 2131035119;
			
			public const int AppBusy_FinishedSyncUserContentWithServer_Text = 2131035120;
			
			public const int AppBusy_InitializingReader_Text = 2131035121;
			
			public const int AppBusy_LoadingAnnotations_Text = 2131035122;
			
			public const int AppBusy_LoadingBookContent_Text = 2131035124;
			
			public const int AppBusy_LoadingBook_Text = 2131035123;
			
			public const int AppBusy_LoadingChapter_Text = 2131035125;
			
			public const int AppBusy_LoadingMetaData_Text = 2131035126;
			
			public const int AppBusy_LoadingNews_Text = 2131035127;
			
			public const int AppBusy_LoadingToc_Text = 2131035128;
			
			public const int AppBusy_LoadingUserContent_Text = 2131035129;
			
			public const int AppBusy_LoggingIn_Text = 2131035130;
			
			public const int AppBusy_OpeningBook_Text = 2131035131;
			
			public const int AppBusy_PreparingBook_Text = 2131035132;
			
			public const int AppBusy_PreparingContent_Text = 2131035133;
			
			public const int AppBusy_SigningInAs_TextPattern = 2131035135;
			
			public const int AppBusy_SigningIn_Text = 2131035134;
			
			public const int AppBusy_SyncUserContentWithServer_Text = 2131035136;
			
			public const int AppBusy_UpdatingLicenses_Text = 2131035137;
			
			public const int AppBusy_UpdatingUserProfile_Text = 2131035138;
			
			public const int AppBusy_Userinfo_TextPattern = 2131035139;
			
			public const int AppBusy_VerifyingDeviceActivation_Text = 2131035140;
			
			public const int AppDeviceActivation_AccessManagement_Text = 2131035224;
			
			public const int AppDeviceActivation_ActivateDeviceButton_Text = 2131035225;
			
			public const int AppDeviceActivation_ChooseOnline_Text = 2131035226;
			
			public const int AppDeviceActivation_DeactivationRequiredDescriptionTitle_Text = 2131035228;
			
			public const int AppDeviceActivation_DeactivationRequiredDescription_Text = 2131035227;
			
			public const int AppDeviceActivation_DeleteConfirmation_Text = 2131035229;
			
			public const int AppDeviceActivation_DeviceActivationFailedTitle_Text = 2131035230;
			
			public const int AppDeviceActivation_DeviceActivationNameTitle_Text = 2131035231;
			
			public const int AppDeviceActivation_DeviceManagment_Text = 2131035232;
			
			public const int AppDeviceActivation_DeviceWithOfflineAccess_Text = 2131035233;
			
			public const int AppDeviceActivation_DrmHint_Text = 2131035234;
			
			public const int AppDeviceActivation_DrmOfflineDevicesHint_Text = 2131035235;
			
			public const int AppDeviceActivation_DrmOnlineHint_Text = 2131035236;
			
			public const int AppDeviceActivation_InternetConnectionNeeded_Text = 2131035237;
			
			public const int AppDeviceActivation_OfflineAccessDialog_Text = 2131035239;
			
			public const int AppDeviceActivation_OfflineAccess_Text = 2131035238;
			
			public const int AppDeviceActivation_OnlineAccess_Text = 2131035240;
			
			public const int AppDeviceActivation_OnlineModeButton_Text = 2131035241;
			
			public const int AppDeviceActivation_OnlineModeDescriptionTitle_Text = 2131035243;
			
			public const int AppDeviceActivation_OnlineModeDescription_Text = 2131035242;
			
			public const int AppDeviceActivation_ReplaceDevice_Text = 2131035245;
			
			public const int AppDeviceActivation_Replace_Text = 2131035244;
			
			public const int AppDeviceActivation_SelectDeauthorizedDeviceTitle_Text = 2131035246;
			
			public const int AppDeviceActivation_Title_Text = 2131035247;
			
			public const int AppError_AppStartupErrorTitle_Text = 2131034256;
			
			public const int AppError_AppStartupError_Text = 2131034255;
			
			public const int AppError_AuthenticationNeededTitle_Text = 2131034258;
			
			public const int AppError_AuthenticationNeeded_Text = 2131034257;
			
			public const int AppError_BookExtractionFailed_Text = 2131034259;
			
			public const int AppError_BookOpenAccessDeniedTitle_Text = 2131034228;
			
			public const int AppError_BookOpenAccessDenied_Text = 2131034227;
			
			public const int AppError_BookPreparationFailedTitle_Text = 2131034230;
			
			public const int AppError_BookPreparationFailed_Text = 2131034229;
			
			public const int AppError_BookshelfLoadingFailed_Text = 2131034231;
			
			public const int AppError_CancelButton_Text = 2131034232;
			
			public const int AppError_CheckSearchkeyLength_TextPattern = 2131034233;
			
			public const int AppError_CloseApplicationButton_Text = 2131034234;
			
			public const int AppError_CorruptedBookFileTitle_Text = 2131034236;
			
			public const int AppError_CorruptedBookFile_Text = 2131034235;
			
			public const int AppError_DeviceActivationFailedTitle_Text = 2131034237;
			
			public const int AppError_DeviceActivationGeneralErrorTitle_Text = 2131034281;
			
			public const int AppError_DeviceActivationGeneralError_Text = 2131034282;
			
			public const int AppError_DeviceActivationLimitException_Text = 2131034238;
			
			public const int AppError_DeviceActivationNoInternetConnectionTitle_Text = 2131034240;
			
			public const int AppError_DeviceActivationNoInternetConnection_Text = 2131034239;
			
			public const int AppError_GeneralExceptionTitle_Text = 2131034242;
			
			public const int AppError_GeneralException_Text = 2131034241;
			
			public const int AppError_GetProfileExceptionTitle_Text = 2131034244;
			
			public const int AppError_GetProfileException_Text = 2131034243;
			
			public const int AppError_GetProxyCredentialsTitle_Text = 2131034246;
			
			public const int AppError_GetProxyCredentials_Text = 2131034245;
			
			public const int AppError_GlobalUnhandledExceptionTitle_Text = 2131034248;
			
			public const int AppError_GlobalUnhandledException_Text = 2131034247;
			
			public const int AppError_LogoutButton_Text = 2131034249;
			
			public const int AppError_NewVersionOfBookAvailableText_Text = 2131034250;
			
			public const int AppError_NoInternetConnectionOnlineModeTitle_Text = 2131034261;
			
			public const int AppError_NoInternetConnectionOnlineMode_Text = 2131034260;
			
			public const int AppError_NoLicenseText_Text = 2131034262;
			
			public const int AppError_NoLicenseTitle_Text = 2131034263;
			
			public const int AppError_NoMailClient_Text = 2131034264;
			
			public const int AppError_NoValidPosition_Text = 2131034283;
			
			public const int AppError_NoValidSessionTitle_Text = 2131034266;
			
			public const int AppError_NoValidSession_Text = 2131034265;
			
			public const int AppError_OKButton_Text = 2131034267;
			
			public const int AppError_OpenBookUnknownErrorTitle_Text = 2131034269;
			
			public const int AppError_OpenBookUnknownError_Text = 2131034268;
			
			public const int AppError_ParsingFailed_Text = 2131034270;
			
			public const int AppError_RetrievingContents_Text = 2131034271;
			
			public const int AppError_RetryButton_Text = 2131034272;
			
			public const int AppError_SavingUserContentFailedTitle_Text = 2131034274;
			
			public const int AppError_SavingUserContentFailed_Text = 2131034273;
			
			public const int AppError_SidepanelNoContent_Text = 2131034275;
			
			public const int AppError_SlowDeviceTitle_Text = 2131034284;
			
			public const int AppError_SlowDevice_Text = 2131034285;
			
			public const int AppError_UnableToCommunicateWithServerDueToOutdatedReaderTitle_Text = 2131034276;
			
			public const int AppError_UnableToCommunicateWithServerDueToOutdatedReaderWinRt_Text = 2131034277;
			
			public const int AppError_UnableToLoadConfigurationText_Text = 2131034278;
			
			public const int AppError_UnableToLoadConfigurationTitle_Text = 2131034279;
			
			public const int AppError_UnableToLoginDueToUnknownError_Text = 2131034280;
			
			public const int AppError_UnableToLoginDueToUnknownErrorTitle_Text = 2131034251;
			
			public const int AppError_UnhandledException_Text = 2131034252;
			
			public const int AppError_UnhandledExceptionTitle_Text = 2131034253;
			
			public const int AppError_UnknownChapter_Text = 2131034254;
			
			public const int AppGeneralSettings_AboutGalnevoAndroid_Text = 2131034286;
			
			public const int AppGeneralSettings_BookCache_Text = 2131034287;
			
			public const int AppGeneralSettings_ButtonCancel_Text = 2131034288;
			
			public const int AppGeneralSettings_ButtonClose_Text = 2131034289;
			
			public const int AppGeneralSettings_ButtonOk_Text = 2131034290;
			
			public const int AppGeneralSettings_ClearBookCache_Text = 2131034291;
			
			public const int AppGeneralSettings_DeleteAllBooks_Dialog_Book_Open_Text = 2131034296;
			
			public const int AppGeneralSettings_DeleteAllBooks_Dialog_Text = 2131034295;
			
			public const int AppGeneralSettings_DeleteAllBooks_Text = 2131034293;
			
			public const int AppGeneralSettings_DeleteAllBooks_TextPattern = 2131034294;
			
			public const int AppGeneralSettings_Delete_Text = 2131034292;
			
			public const int AppGeneralSettings_ErrorReportingDescription_Text = 2131034297;
			
			public const int AppGeneralSettings_ErrorReportingState_TextPattern = 2131034298;
			
			public const int AppGeneralSettings_ErrorReportingState_disabled_Text = 2131034299;
			
			public const int AppGeneralSettings_ErrorReportingState_enabled_Text = 2131034300;
			
			public const int AppGeneralSettings_ErrorReportingTitle_Text = 2131034301;
			
			public const int AppGeneralSettings_ErrorReportingToggleDisabled_Text = 2131034302;
			
			public const int AppGeneralSettings_ErrorReportingToggleEnabled_Text = 2131034303;
			
			public const int AppGeneralSettings_ErrorReportingToggleLabelAndDisable_Text = 2131034305;
			
			public const int AppGeneralSettings_ErrorReportingToggleLabelAndDisabled_Text = 2131034306;
			
			public const int AppGeneralSettings_ErrorReportingToggleLabelAndEnable_Text = 2131034307;
			
			public const int AppGeneralSettings_ErrorReportingToggleLabelAndEnabled_Text = 2131034308;
			
			public const int AppGeneralSettings_ErrorReportingToggleLabel_Text = 2131034304;
			
			public const int AppGeneralSettings_LearnMorePageHint_Text = 2131034310;
			
			public const int AppGeneralSettings_LearnMore_Text = 2131034309;
			
			public const int AppGeneralSettings_Title_Text = 2131034311;
			
			public const int AppGeneralSettings_ToggleErrorReporting_Text = 2131034312;
			
			public const int AppLogin_CredentialsSectionTitleLabel_Text = 2131034313;
			
			public const int AppLogin_DisableExternalLogging_Text = 2131034314;
			
			public const int AppLogin_EmailLabel_Text = 2131034315;
			
			public const int AppLogin_ForgotPasswordLink_Text = 2131034316;
			
			public const int AppLogin_HelpSectionContactLink_Text = 2131034317;
			
			public const int AppLogin_HelpSectionDescriptionLabelWinRt_Text = 2131034319;
			
			public const int AppLogin_HelpSectionDescriptionLabel_Text = 2131034318;
			
			public const int AppLogin_HelpSectionFaqLink_Text = 2131034320;
			
			public const int AppLogin_HelpSectionTitleLabel_Text = 2131034321;
			
			public const int AppLogin_LogoutButtonTitle_Text = 2131034322;
			
			public const int AppLogin_NewsNoInternetConnection_Text = 2131034323;
			
			public const int AppLogin_NewsTitleLabelWinRT_Text = 2131034325;
			
			public const int AppLogin_NewsTitleLabel_Text = 2131034324;
			
			public const int AppLogin_NoInternetConnectionAutologinHint_Text = 2131034326;
			
			public const int AppLogin_PasswordLabel_Text = 2131034327;
			
			public const int AppLogin_RegisterLink_Text = 2131034328;
			
			public const int AppLogin_RememberMeCheckbox_Text = 2131034329;
			
			public const int AppLogin_SignInButton_Text = 2131034330;
			
			public const int AppLogin_SignInWhileOffline_Text = 2131034331;
			
			public const int AppLogin_ValidationEmailFormatErrorMessage_Text = 2131034332;
			
			public const int AppLogin_ValidationEmailPasswordIncorrectErrorMessage_Text = 2131034333;
			
			public const int AppLogin_ValidationMandatoryFieldsErrorMessage_Text = 2131034334;
			
			public const int AppLogin_ValidationPasswordMandatoryErrorMessage_Text = 2131034335;
			
			public const int AppLogin_ValidationUnableToCheckPasswordErrorMessage_Text = 2131034336;
			
			public const int AppLogin_ValidationUserNameMandatoryErrorMessage_Text = 2131034337;
			
			public const int AppNewBookVersion_DownloadNewVersionButton_Text = 2131035318;
			
			public const int AppNewBookVersion_NewUpdateRecommended_Text = 2131035319;
			
			public const int AppNewBookVersion_Title_Text = 2131035320;
			
			public const int AppNewBookVersion_WorkingWithOldVersion_Text = 2131035321;
			
			public const int AppPrint_ChooseAnnotationsToPrintLabel_Text = 2131035322;
			
			public const int AppPrint_FilterCheckboxClassmates_Text = 2131035323;
			
			public const int AppPrint_FilterCheckboxOwn_Text = 2131035324;
			
			public const int AppPrint_FilterCheckboxTrainer_Text = 2131035325;
			
			public const int AppPrint_FontLabel_Text = 2131035326;
			
			public const int AppPrint_FontSizeLabel_Text = 2131035327;
			
			public const int AppPrint_GeneratePreview_Text = 2131035328;
			
			public const int AppPrint_NagText1_TextPattern = 2131035329;
			
			public const int AppPrint_NagText2_Text = 2131035330;
			
			public const int AppPrint_PrintButton_Text = 2131035331;
			
			public const int AppPrint_Title_Text = 2131035332;
			
			public const int AppReaderPageMenu_AdditionalFiles_Text = 2131034374;
			
			public const int AppReaderPageMenu_AnnotationsList_Text = 2131034375;
			
			public const int AppReaderPageMenu_BookInfo_Text = 2131034376;
			
			public const int AppReaderPageMenu_Bookmarks_Text = 2131034377;
			
			public const int AppReaderPageMenu_Faq_Text = 2131034378;
			
			public const int AppReaderPageMenu_FilePickerFiletype_Text = 2131034379;
			
			public const int AppReaderPageMenu_FilePickerTitle_Text = 2131034380;
			
			public const int AppReaderPageMenu_GetBooksOnline_Text = 2131034381;
			
			public const int AppReaderPageMenu_GotoButton_Text = 2131034382;
			
			public const int AppReaderPageMenu_NewBookVersion_Text = 2131034383;
			
			public const int AppReaderPageMenu_NextChapterButton_Text = 2131034384;
			
			public const int AppReaderPageMenu_OpenBook_Text = 2131034385;
			
			public const int AppReaderPageMenu_PositionLabel_Text = 2131034386;
			
			public const int AppReaderPageMenu_PreviousChapterButton_Text = 2131034387;
			
			public const int AppReaderPageMenu_Print_Text = 2131034388;
			
			public const int AppReaderPageMenu_PrivacyStatement_Text = 2131034389;
			
			public const int AppReaderPageMenu_ReadingSettings_Text = 2131034390;
			
			public const int AppReaderPageMenu_Search_Text = 2131034391;
			
			public const int AppReaderPageMenu_Settings_Text = 2131034392;
			
			public const int AppReaderPageMenu_SignOut_Text = 2131034393;
			
			public const int AppReaderPageMenu_GalnevoForiOS_Text = 2131034394;
			
			public const int AppReaderPageMenu_StyleSettings_Text = 2131034395;
			
			public const int AppReaderPageMenu_ToC_Text = 2131034396;
			
			public const int AppReaderPageMenu_TocWinRt_Text = 2131034397;
			
			public const int AppReaderPage_AboutGalnevo_Text = 2131034353;
			
			public const int AppReaderPage_AboutThisApp_Text = 2131034354;
			
			public const int AppReaderPage_AddBookmarkDescription_Text = 2131034356;
			
			public const int AppReaderPage_AddBookmark_Text = 2131034355;
			
			public const int AppReaderPage_Apply_Text = 2131034357;
			
			public const int AppReaderPage_BookInformation_Text = 2131034358;
			
			public const int AppReaderPage_Content_Text = 2131034359;
			
			public const int AppReaderPage_DeleteNoteConfirmation_Text = 2131034361;
			
			public const int AppReaderPage_DeleteNote_Text = 2131034360;
			
			public const int AppReaderPage_DontShareNote_Text = 2131034362;
			
			public const int AppReaderPage_Example_Text = 2131034363;
			
			public const int AppReaderPage_ExternalLink_Text = 2131034364;
			
			public const int AppReaderPage_GoToPosition_Text = 2131034365;
			
			public const int AppReaderPage_HighlightsAndNotes_Text = 2131034366;
			
			public const int AppReaderPage_IndexingBook_Text = 2131034367;
			
			public const int AppReaderPage_KeepItPrivat_Text = 2131034368;
			
			public const int AppReaderPage_LoadingChapter_Text = 2131034369;
			
			public const int AppReaderPage_NoConnectivityHint_Text = 2131034371;
			
			public const int AppReaderPage_NoConnectivityRetry_Text = 2131034372;
			
			public const int AppReaderPage_NoConnectivity_Text = 2131034370;
			
			public const int AppReaderPage_NoInternetHint_Text = 2131034373;
			
			public const int AppReaderPage_OpenBookIntroductionPart1_Text = 2131034338;
			
			public const int AppReaderPage_OpenBookIntroductionPart2_Text = 2131034339;
			
			public const int AppReaderPage_OpenBookIntroductionShowLess_Text = 2131034340;
			
			public const int AppReaderPage_OpenBookIntroductionShowMore_Text = 2131034341;
			
			public const int AppReaderPage_OpenBookIntroductionStep1_Text = 2131034342;
			
			public const int AppReaderPage_OpenBookIntroductionStep2_Text = 2131034343;
			
			public const int AppReaderPage_OpenBookIntroductionStep3_Text = 2131034344;
			
			public const int AppReaderPage_OpenBookIntroductionStep4_Text = 2131034345;
			
			public const int AppReaderPage_PositionCode_Text = 2131034346;
			
			public const int AppReaderPage_SaveBookmark_Text = 2131034347;
			
			public const int AppReaderPage_ShareClassAndTrainer_Text = 2131034348;
			
			public const int AppReaderPage_ShareNote_Text = 2131034349;
			
			public const int AppReaderPage_GalnevoForAndroid_Text = 2131034350;
			
			public const int AppReaderPage_ViewAndEditNote_Text = 2131034351;
			
			public const int AppReaderPage_ViewNote_Text = 2131034352;
			
			public const int AppReadingSettings_FontLabel_Text = 2131035278;
			
			public const int AppReadingSettings_FontSizeLabel_Text = 2131035279;
			
			public const int AppReadingSettings_Title_Text = 2131035280;
			
			public const int AppRegistration_EmailDoesNotMatchErrorMessage_Text = 2131035335;
			
			public const int AppRegistration_RegisterButton_Text = 2131035336;
			
			public const int AppRegistration_RegisterTitle_Text = 2131035337;
			
			public const int AppSearch_FilterLabel_Text = 2131035281;
			
			public const int AppSearch_FoundMoreResultsThenShown_TextPattern = 2131035282;
			
			public const int AppSearch_FoundResults_TextPattern = 2131035283;
			
			public const int AppSearch_NoteResultLabel_Text = 2131035284;
			
			public const int AppSearch_ResetButton_Text = 2131035285;
			
			public const int AppSearch_ScopeFilterEntireCourse_Text = 2131035286;
			
			public const int AppSearch_SearchButton_Text = 2131035287;
			
			public const int AppSearch_SearchInLabel_Text = 2131035288;
			
			public const int AppSearch_SearchNotReady_Text = 2131035289;
			
			public const int AppSearch_SearchPhraseTextBoxWatermark_Text = 2131035290;
			
			public const int AppSearch_SearchResultsManyResults_TextPattern = 2131035291;
			
			public const int AppSearch_SearchResultsNoResult_Text = 2131035292;
			
			public const int AppSearch_SearchResultsSingleResult_Text = 2131035293;
			
			public const int AppSearch_TabInAnnotations_Text = 2131035294;
			
			public const int AppSearch_TabInBook_Text = 2131035295;
			
			public const int AppSearch_TextResultLabel_Text = 2131035296;
			
			public const int AppSearch_Title_Text = 2131035297;
			
			public const int AppSearch_TypeFilterAll_Text = 2131035298;
			
			public const int AppSearch_TypeFilterAnnotations_Text = 2131035299;
			
			public const int AppSearch_TypeFilterText_Text = 2131035300;
			
			public const int AppSettings_BookCacheBooksToBeDeletedNote_Text = 2131035301;
			
			public const int AppSettings_BookCacheBooksToBeDeletedRow_Text = 2131035302;
			
			public const int AppSettings_BookCacheHeadlineCachedBooksTitle_Text = 2131035303;
			
			public const int AppSettings_BookCacheHeadlineSpaceUsed_Text = 2131035304;
			
			public const int AppSettings_BookCacheTitle_Text = 2131035305;
			
			public const int AppSettings_BooksAreDeleted_Text = 2131035306;
			
			public const int AppSettings_ErrorReportingExplanation_Text = 2131035307;
			
			public const int AppSettings_ErrorReportingHeadline_Text = 2131035308;
			
			public const int AppSettings_TenantAppRestartNeeded_Text = 2131035309;
			
			public const int AppSettings_TenantCurrentStyling_Text = 2131035310;
			
			public const int AppSettings_TenantHeadline_Text = 2131035311;
			
			public const int AppSettings_TenantInvalidError_Text = 2131035312;
			
			public const int AppSettings_TenantNoServerConnectionError_Text = 2131035313;
			
			public const int AppSettings_TenantStylingExplanation_Text = 2131035314;
			
			public const int AppSettings_TenantSwitchButton_Text = 2131035315;
			
			public const int AppSplashScreen_StartingApplicationLabel_Text = 2131035316;
			
			public const int AppSplashScreen_WelcomeLabel_Text = 2131035317;
			
			public const int AppToC_CollapseAllButton_Text = 2131034400;
			
			public const int AppToC_CollapseButtonTooltip_Text = 2131034401;
			
			public const int AppToC_ExpandAllButton_Text = 2131034402;
			
			public const int AppToC_ExpandButtonTooltip_Text = 2131034403;
			
			public const int AppToC_ScrollToCurrentPositionButton_Text = 2131034398;
			
			public const int AppToC_Title_Text = 2131034399;
			
			public const int AppUIElements_AnnotationCreatedBy_TextPattern = 2131034404;
			
			public const int AppUIElements_AnnotationsCloseAll_Text = 2131034405;
			
			public const int AppUIElements_AnnotationsExpandAll_Text = 2131034406;
			
			public const int AppUIElements_FilePickerTitle_Text = 2131034407;
			
			public const int AppUIElements_LaunchingApp_Text = 2131034408;
			
			public const int AppUIElements_NewsDateFormat_Text = 2131034409;
			
			public const int AppUIElements_SettingsHelpTitle_Text = 2131034410;
			
			public const int AppUIElements_SettingsTitle_Text = 2131034411;
			
			public const int AppUIElements_ShowNotesWithin_Text = 2131034412;
			
			public const int AppUIElements_Title_Text = 2131034413;
			
			public const int AppUIElements_WindowTitle_Text = 2131034414;
			
			public const int BookDetails_Added_Text = 2131034415;
			
			public const int BookDetails_AnnotationCreatedPattern_Text = 2131034416;
			
			public const int BookDetails_By_Text = 2131034417;
			
			public const int BookDetails_CalculatingMessage_Text = 2131034418;
			
			public const int BookDetails_CancelNoteButton_Text = 2131034419;
			
			public const int BookDetails_CloseOverlayOuterClickTooltip_Text = 2131034420;
			
			public const int BookDetails_DeleteNoteButton_Text = 2131034421;
			
			public const int BookDetails_FilterOptionAll_Text = 2131034422;
			
			public const int BookDetails_FilterOptionHighlights_Text = 2131034423;
			
			public const int BookDetails_FilterOptionNotes_Text = 2131034424;
			
			public const int BookDetails_HighlightButton_Text = 2131034425;
			
			public const int BookDetails_LoadingModuleTooltip_Text = 2131034426;
			
			public const int BookDetails_Modified_Text = 2131034427;
			
			public const int BookDetails_NavigationAnnotationsAndHighlightsButtonTooltip_Text = 2131034428;
			
			public const int BookDetails_NavigationBookInfoandAdditionalFilesButtonTooltip_Text = 2131034429;
			
			public const int BookDetails_NavigationBookmarkButtonTooltip_Text = 2131034430;
			
			public const int BookDetails_NavigationFitPageButtonTooltip_Text = 2131034431;
			
			public const int BookDetails_NavigationFitPageHorizontalButtonTooltip_Text = 2131034432;
			
			public const int BookDetails_NavigationLibraryButtonTooltip_Text = 2131034433;
			
			public const int BookDetails_NavigationPrintButtonTooltip_Text = 2131034434;
			
			public const int BookDetails_NavigationSearchButtonTooltip_Text = 2131034435;
			
			public const int BookDetails_NavigationSettingsButtonTooltip_Text = 2131034436;
			
			public const int BookDetails_NavigationTableOfContentsButtonTooltip_Text = 2131034437;
			
			public const int BookDetails_NavigationZoomInButtonTooltip_Text = 2131034438;
			
			public const int BookDetails_NavigationZoomOutButtonTooltip_Text = 2131034439;
			
			public const int BookDetails_NextButtonTooltip_Text = 2131034440;
			
			public const int BookDetails_NextPageButtonTooltip_Text = 2131034441;
			
			public const int BookDetails_NoteAddedDaysAgo_TextPattern = 2131034442;
			
			public const int BookDetails_NoteAddedLiteral_Text = 2131034443;
			
			public const int BookDetails_NoteAddedtoday_Text = 2131034444;
			
			public const int BookDetails_NoteAddedyesterday_Text = 2131034445;
			
			public const int BookDetails_NoteButton_Text = 2131034446;
			
			public const int BookDetails_NotePrivacyPrivate_Text = 2131034447;
			
			public const int BookDetails_NotePrivacyPublic_Text = 2131034448;
			
			public const int BookDetails_PageLabelGoToButton_Text = 2131034449;
			
			public const int BookDetails_PageLabelOf_Text = 2131034450;
			
			public const int BookDetails_PageLabelPage_Text = 2131034451;
			
			public const int BookDetails_PageLabelPosition_Text = 2131034452;
			
			public const int BookDetails_PageOfLabel_TextPattern = 2131034453;
			
			public const int BookDetails_Position_Text = 2131034454;
			
			public const int BookDetails_PreviousButtonTooltip_Text = 2131034455;
			
			public const int BookDetails_PreviousPageButtonTooltip_Text = 2131034456;
			
			public const int BookDetails_PrivacyInfoLiteralTooltip_Text = 2131034457;
			
			public const int BookDetails_PublicNoteAddedLiteral_Text = 2131034458;
			
			public const int BookDetails_SaveNoteButton_Text = 2131034459;
			
			public const int BookInfo_AboutThisCourse_Text = 2131035167;
			
			public const int BookInfo_Abstract_Text = 2131035168;
			
			public const int BookInfo_AdditionalFiles_Text = 2131035169;
			
			public const int BookInfo_AuthorBiography_Text = 2131035171;
			
			public const int BookInfo_AuthorList_Text = 2131035172;
			
			public const int BookInfo_Author_Text = 2131035170;
			
			public const int BookInfo_Categories_Text = 2131035173;
			
			public const int BookInfo_Close_Text = 2131035174;
			
			public const int BookInfo_Description_Text = 2131035175;
			
			public const int BookInfo_DownloadCancelled_TextPattern = 2131035176;
			
			public const int BookInfo_DownloadError_TextPattern = 2131035177;
			
			public const int BookInfo_DownloadHeader_Text = 2131035178;
			
			public const int BookInfo_DownloadSuccess_TextPattern = 2131035180;
			
			public const int BookInfo_DownloadTo_TextPattern = 2131035181;
			
			public const int BookInfo_Downloading_TextPattern = 2131035179;
			
			public const int BookInfo_Eula_Text = 2131035182;
			
			public const int BookInfo_FileName_Text = 2131035183;
			
			public const int BookInfo_Header_Text = 2131035184;
			
			public const int BookInfo_Publisher_Text = 2131035185;
			
			public const int BookInfo_ReleaseDate_Text = 2131035186;
			
			public const int BookInfo_YearOfPublication_Text = 2131035187;
			
			public const int Bookmark_EnterADescription_Text = 2131035188;
			
			public const int Bookmarks_AddBookmark_Text = 2131034465;
			
			public const int Bookmarks_Add_Text = 2131034464;
			
			public const int Bookmarks_AlreadyBookmarked_Text = 2131034466;
			
			public const int Bookmarks_AlreadyInUseHeader_Text = 2131034468;
			
			public const int Bookmarks_AlreadyInUse_Text = 2131034467;
			
			public const int Bookmarks_Close_Text = 2131034469;
			
			public const int Bookmarks_Delete_Text = 2131034460;
			
			public const int Bookmarks_Headline_Text = 2131034461;
			
			public const int Bookmarks_NoBookmarksLabel_Text = 2131034462;
			
			public const int Bookmarks_SetNewBookmark_Text = 2131034463;
			
			public const int Bookshelf_AddButton_Text = 2131034470;
			
			public const int Bookshelf_AddCategoryBar_Text = 2131034471;
			
			public const int Bookshelf_AllCoursesCategory_Text = 2131034472;
			
			public const int Bookshelf_AskGoOffline_Text = 2131034473;
			
			public const int Bookshelf_BookExists_TextPattern = 2131034474;
			
			public const int Bookshelf_BookUpdateHeadline_Text = 2131034475;
			
			public const int Bookshelf_BookUpdateLiteral_Text = 2131034476;
			
			public const int Bookshelf_BookUpdateSalutation_Text = 2131034477;
			
			public const int Bookshelf_CancelButton_Text = 2131034478;
			
			public const int Bookshelf_CancelMultipleSelect_Text = 2131034479;
			
			public const int Bookshelf_CategoryAlreadyExistError_Text = 2131034480;
			
			public const int Bookshelf_ChooseEdition_Text = 2131034481;
			
			public const int Bookshelf_CodeRedemptionInfoText_Text = 2131034482;
			
			public const int Bookshelf_ConfirmDeleteCategory_Text = 2131034483;
			
			public const int Bookshelf_Connected_Text = 2131034484;
			
			public const int Bookshelf_CurrentlyReadingLabel_Text = 2131034485;
			
			public const int Bookshelf_DefaultCategoryName_Text = 2131034486;
			
			public const int Bookshelf_DeleteButton_Text = 2131034487;
			
			public const int Bookshelf_DownloadDiskFullError_Text = 2131034489;
			
			public const int Bookshelf_DownloadError_Text = 2131034490;
			
			public const int Bookshelf_DownloadToolTip_Text = 2131034493;
			
			public const int Bookshelf_Download_Text = 2131034488;
			
			public const int Bookshelf_DownloadingBook_TextPattern = 2131034491;
			
			public const int Bookshelf_DownloadingUpdate_Text = 2131034492;
			
			public const int Bookshelf_EULAAdditionalContentHeadline_Text = 2131034495;
			
			public const int Bookshelf_EULAAdditionalContentLiteral_Text = 2131034496;
			
			public const int Bookshelf_EULACheckbox_Text = 2131034497;
			
			public const int Bookshelf_EULAHeadline_Text = 2131034498;
			
			public const int Bookshelf_EULALink_Text = 2131034499;
			
			public const int Bookshelf_EULALiteral_Text = 2131034500;
			
			public const int Bookshelf_EULAMainContent_Text = 2131034501;
			
			public const int Bookshelf_EULAOpenEBookButton_Text = 2131034502;
			
			public const int Bookshelf_EULAValidationAcceptEULAErrorMessage_Text = 2131034503;
			
			public const int Bookshelf_EditButton_Text = 2131034494;
			
			public const int Bookshelf_GoOffline_Text = 2131034504;
			
			public const int Bookshelf_GoOnline_Text = 2131034505;
			
			public const int Bookshelf_GridView_Text = 2131034515;
			
			public const int Bookshelf_IAccept_Text = 2131034516;
			
			public const int Bookshelf_IDontAccept_Text = 2131034517;
			
			public const int Bookshelf_ImportBookErrorDifferentBook_Text = 2131034520;
			
			public const int Bookshelf_ImportBookErrorHeader_Text = 2131034521;
			
			public const int Bookshelf_ImportBookError_Text = 2131034519;
			
			public const int Bookshelf_ImportBookFilter_Text = 2131034522;
			
			public const int Bookshelf_ImportBookOK_TextPattern = 2131034523;
			
			public const int Bookshelf_ImportBook_Text = 2131034518;
			
			public const int Bookshelf_InfoHeader_Text = 2131034524;
			
			public const int Bookshelf_InternalServerError_Text = 2131034525;
			
			public const int Bookshelf_ListView_Text = 2131034526;
			
			public const int Bookshelf_MaxDevicesCancelButton_Text = 2131034527;
			
			public const int Bookshelf_MaxDevicesChooseDeviceLabel_Text = 2131034528;
			
			public const int Bookshelf_MaxDevicesDeactivateButton_Text = 2131034529;
			
			public const int Bookshelf_MaxDevicesDropDownListValue_Text = 2131034530;
			
			public const int Bookshelf_MaxDevicesHeadline_Text = 2131034531;
			
			public const int Bookshelf_MaxDevicesLiteral_Text = 2131034532;
			
			public const int Bookshelf_MaxDevicesValidationSelectDeviceErrorMessage_Text = 2131034533;
			
			public const int Bookshelf_MoveMultipleDescription_Html = 2131034534;
			
			public const int Bookshelf_MoveToCategory_Text = 2131034535;
			
			public const int Bookshelf_MultipleSelect_Text = 2131034536;
			
			public const int Bookshelf_NextStepButton_Text = 2131034537;
			
			public const int Bookshelf_NoInternetConnectionNoServerErrorMessage_Text = 2131034538;
			
			public const int Bookshelf_PageTitle_Text = 2131034539;
			
			public const int Bookshelf_QuestionHeader_Text = 2131034540;
			
			public const int Bookshelf_ReadOnline_Text = 2131034541;
			
			public const int Bookshelf_RecentlyUpdatedLabel_Text = 2131034542;
			
			public const int Bookshelf_Reconnected_Text = 2131034543;
			
			public const int Bookshelf_RedemptionCodeAlreadyUsed_Text = 2131034544;
			
			public const int Bookshelf_RedemptionCodeCourseAlreadyBought_Text = 2131034545;
			
			public const int Bookshelf_RedemptionCodeHeadline_Text = 2131034546;
			
			public const int Bookshelf_RedemptionCodeInfoButton_Text = 2131034547;
			
			public const int Bookshelf_RedemptionCodeIsRequired_Text = 2131034506;
			
			public const int Bookshelf_RedemptionCodeLabel_Text = 2131034507;
			
			public const int Bookshelf_RedemptionCodeLiteral_Text = 2131034508;
			
			public const int Bookshelf_RedemptionCodeSubmitButton_Text = 2131034509;
			
			public const int Bookshelf_RedemptionCodeTextbox_Text = 2131034510;
			
			public const int Bookshelf_RedemptionCodeValidationEnterCodeErrorMessage_Text = 2131034511;
			
			public const int Bookshelf_RedemptionCodeValidationInvalidCodeErrorMessage_Text = 2131034512;
			
			public const int Bookshelf_RedemptionEULACheckbox_TextPattern = 2131034514;
			
			public const int Bookshelf_RedemptionEULAMicrosoftLink_Text = 2131034548;
			
			public const int Bookshelf_RedemptionEULAarvatoLink_Text = 2131034513;
			
			public const int Bookshelf_ReleaseDate_Text = 2131034549;
			
			public const int Bookshelf_SaveButton_Text = 2131034550;
			
			public const int Bookshelf_SortAuthorName_Text = 2131034551;
			
			public const int Bookshelf_SortBookTitle_Text = 2131034552;
			
			public const int Bookshelf_SortByShortName_Text = 2131034553;
			
			public const int Bookshelf_SortLibraryLabel_Text = 2131034554;
			
			public const int Bookshelf_StarterManualLabel_Text = 2131034555;
			
			public const int Bookshelf_Step1Headline_Text = 2131034556;
			
			public const int Bookshelf_Step2Headline_Text = 2131034557;
			
			public const int Bookshelf_Synchronizing_Text = 2131034558;
			
			public const int Bookshelf_TakeTourButton_Text = 2131034559;
			
			public const int Bookshelf_TooManyDownloads_Text = 2131034560;
			
			public const int Bookshelf_UpdateLabel_Text = 2131034563;
			
			public const int Bookshelf_UpdatedSetupAvailable_TextPattern = 2131034561;
			
			public const int Bookshelf_UpdatedSetupAvailableHeader_Text = 2131034562;
			
			public const int Bookshelf_ValidationCategoryNameAllowedCharactersErrorMessage_Text = 2131034564;
			
			public const int Bookshelf_ValidationCategoryNameMaxCharactersErrorMessage_Text = 2131034565;
			
			public const int Bookshelf_YourCategoriesCapture_Text = 2131034566;
			
			public const int Captcha_NotMatchedCharactersErrorMessage_Text = 2131035065;
			
			public const int Captcha_PleaseRetypeCharactersFromPictureErrorMessage_Text = 2131035066;
			
			public const int Captcha_RetypingCharactersFromPictureErrorMessage_Text = 2131035067;
			
			public const int ChangePassword_Close_Text = 2131035068;
			
			public const int ChangePassword_ConfirmPasswordTextbox_Text = 2131035069;
			
			public const int ChangePassword_ContinueButton_Text = 2131035070;
			
			public const int ChangePassword_ErrorOccuredWhileChangingPasswordMessage_Text = 2131035071;
			
			public const int ChangePassword_Headline_Text = 2131035072;
			
			public const int ChangePassword_NewPasswordTextbox_Text = 2131035073;
			
			public const int ChangePassword_ReSetPasswordLiteral_HtmlPattern = 2131035074;
			
			public const int ChangePassword_SubmitButton_Text = 2131035075;
			
			public const int ChangePassword_SuccessHeadline_Text = 2131035076;
			
			public const int ChangePassword_SuccessLiteral_Text = 2131035077;
			
			public const int ChangePassword_ValidationInvalidChangePWLinkErrorMessage_Text = 2131035078;
			
			public const int ClientMessaging_VersionNotSupported_Text = 2131035189;
			
			public const int CodeRedeemedEmail_CourseNumberAndCourseTitleHyperLink_Text = 2131035190;
			
			public const int CodeRedeemedEmail_EnjoyLiteral_Text = 2131035191;
			
			public const int CodeRedeemedEmail_MailTitle_Text = 2131035192;
			
			public const int CodeRedeemedEmail_RedemptionRequestHyperLink_Text = 2131035193;
			
			public const int CodeRedeemedEmail_RedemptionRequestLiteral1_Text = 2131035194;
			
			public const int CodeRedeemedEmail_RedemptionRequestLiteral2_Text = 2131035195;
			
			public const int CodeRedeemedEmail_SignatureLiteral_Html = 2131035196;
			
			public const int CodeRedeemedEmail_SubjectHeadline_Text = 2131035197;
			
			public const int Common_ApplicationName_Text = 2131035198;
			
			public const int Common_ApplyingChangesPleaseWait_Text = 2131035199;
			
			public const int Common_InvalidCharacters_Text = 2131035200;
			
			public const int Common_LoadingPleaseWait_Text = 2131035201;
			
			public const int ContactPage_AddressHeadline_Text = 2131034635;
			
			public const int ContactPage_AmericaWorkingHours_Html = 2131034636;
			
			public const int ContactPage_AustraliaAddress_Html = 2131034637;
			
			public const int ContactPage_AustraliaWorkingHours_Html = 2131034638;
			
			public const int ContactPage_BrazilAddress_Html = 2131034567;
			
			public const int ContactPage_ChinaSingWorkingHours_Html = 2131034568;
			
			public const int ContactPage_ChinaWorkingHours_Html = 2131034569;
			
			public const int ContactPage_ContactAndFeedbackHeadline_Text = 2131034570;
			
			public const int ContactPage_ContactAndFeedbackLiteral_Text = 2131034571;
			
			public const int ContactPage_ContactEmailHeadline_Text = 2131034572;
			
			public const int ContactPage_ContactHeadline_Text = 2131034573;
			
			public const int ContactPage_ContactLiteral_Text = 2131034574;
			
			public const int ContactPage_CountryAEDropdownList_Text = 2131034575;
			
			public const int ContactPage_CountryAGDropdownList_Text = 2131034576;
			
			public const int ContactPage_CountryAIDropdownList_Text = 2131034577;
			
			public const int ContactPage_CountryANDropdownList_Text = 2131034578;
			
			public const int ContactPage_CountryARDropdownList_Text = 2131034579;
			
			public const int ContactPage_CountryATDropdownList_Text = 2131034580;
			
			public const int ContactPage_CountryAUDropdownList_Text = 2131034581;
			
			public const int ContactPage_CountryAWDropdownList_Text = 2131034582;
			
			public const int ContactPage_CountryBBDropdownList_Text = 2131034583;
			
			public const int ContactPage_CountryBDDropdownList_Text = 2131034584;
			
			public const int ContactPage_CountryBEDropdownList_Text = 2131034585;
			
			public const int ContactPage_CountryBLDropdownList_Text = 2131034586;
			
			public const int ContactPage_CountryBMDropdownList_Text = 2131034587;
			
			public const int ContactPage_CountryBNDropdownList_Text = 2131034588;
			
			public const int ContactPage_CountryBODropdownList_Text = 2131034589;
			
			public const int ContactPage_CountryBRDropdownList_Text = 2131034590;
			
			public const int ContactPage_CountryBSDropdownList_Text = 2131034591;
			
			public const int ContactPage_CountryBZDropdownList_Text = 2131034592;
			
			public const int ContactPage_CountryCADropdownList_Text = 2131034593;
			
			public const int ContactPage_CountryCHDEDropdownList_Text = 2131034594;
			
			public const int ContactPage_CountryCHFRDropdownList_Text = 2131034595;
			
			public const int ContactPage_CountryCLDropdownList_Text = 2131034596;
			
			public const int ContactPage_CountryCNDropdownList_Text = 2131034597;
			
			public const int ContactPage_CountryCODropdownList_Text = 2131034598;
			
			public const int ContactPage_CountryCRDropdownList_Text = 2131034599;
			
			public const int ContactPage_CountryDEDropdownList_Text = 2131034639;
			
			public const int ContactPage_CountryDKDropdownList_Text = 2131034640;
			
			public const int ContactPage_CountryDMDropdownList_Text = 2131034641;
			
			public const int ContactPage_CountryDODropdownList_Text = 2131034642;
			
			public const int ContactPage_CountryECDropdownList_Text = 2131034643;
			
			public const int ContactPage_CountryESDropdownList_Text = 2131034644;
			
			public const int ContactPage_CountryFIDropdownList_Text = 2131034645;
			
			public const int ContactPage_CountryFJDropdownList_Text = 2131034646;
			
			public const int ContactPage_CountryFRDropdownList_Text = 2131034647;
			
			public const int ContactPage_CountryGDDropdownList_Text = 2131034648;
			
			public const int ContactPage_CountryGFDropdownList_Text = 2131034649;
			
			public const int ContactPage_CountryGPDropdownList_Text = 2131034650;
			
			public const int ContactPage_CountryGSDropdownList_Text = 2131034651;
			
			public const int ContactPage_CountryGTDropdownList_Text = 2131034652;
			
			public const int ContactPage_CountryGUDropdownList_Text = 2131034653;
			
			public const int ContactPage_CountryHKDropdownList_Text = 2131034655;
			
			public const int ContactPage_CountryHNDropdownList_Text = 2131034656;
			
			public const int ContactPage_CountryHTDropdownList_Text = 2131034657;
			
			public const int ContactPage_CountryHeadline_Text = 2131034654;
			
			public const int ContactPage_CountryIDDropdownList_Text = 2131034658;
			
			public const int ContactPage_CountryIEDropdownList_Text = 2131034659;
			
			public const int ContactPage_CountryILDropdownList_Text = 2131034660;
			
			public const int ContactPage_CountryINDropdownList_Text = 2131034661;
			
			public const int ContactPage_CountryINTDropdownList_Text = 2131034662;
			
			public const int ContactPage_CountryITDropdownList_Text = 2131034663;
			
			public const int ContactPage_CountryJMDropdownList_Text = 2131034664;
			
			public const int ContactPage_CountryJPDropdownList_Text = 2131034665;
			
			public const int ContactPage_CountryKHDropdownList_Text = 2131034666;
			
			public const int ContactPage_CountryKNDropdownList_Text = 2131034667;
			
			public const int ContactPage_CountryKRDropdownList_Text = 2131034668;
			
			public const int ContactPage_CountryKYDropdownList_Text = 2131034669;
			
			public const int ContactPage_CountryLCDropdownList_Text = 2131034670;
			
			public const int ContactPage_CountryLKDropdownList_Text = 2131034671;
			
			public const int ContactPage_CountryMADropdownList_Text = 2131034672;
			
			public const int ContactPage_CountryMMDropdownList_Text = 2131034673;
			
			public const int ContactPage_CountryMODropdownList_Text = 2131034674;
			
			public const int ContactPage_CountryMQDropdownList_Text = 2131034675;
			
			public const int ContactPage_CountryMSDropdownList_Text = 2131034676;
			
			public const int ContactPage_CountryMVDropdownList_Text = 2131034677;
			
			public const int ContactPage_CountryMXDropdownList_Text = 2131034678;
			
			public const int ContactPage_CountryMYDropdownList_Text = 2131034679;
			
			public const int ContactPage_CountryNCDropdownList_Text = 2131034680;
			
			public const int ContactPage_CountryNIDropdownList_Text = 2131034681;
			
			public const int ContactPage_CountryNLDropdownList_Text = 2131034682;
			
			public const int ContactPage_CountryNODropdownList_Text = 2131034683;
			
			public const int ContactPage_CountryNPDropdownList_Text = 2131034684;
			
			public const int ContactPage_CountryNZDropdownList_Text = 2131034600;
			
			public const int ContactPage_CountryPADropdownList_Text = 2131034601;
			
			public const int ContactPage_CountryPEDropdownList_Text = 2131034602;
			
			public const int ContactPage_CountryPGDropdownList_Text = 2131034603;
			
			public const int ContactPage_CountryPHDropdownList_Text = 2131034604;
			
			public const int ContactPage_CountryPLDropdownList_Text = 2131034605;
			
			public const int ContactPage_CountryPRDropdownList_Text = 2131034606;
			
			public const int ContactPage_CountryPTDropdownList_Text = 2131034607;
			
			public const int ContactPage_CountryPYDropdownList_Text = 2131034608;
			
			public const int ContactPage_CountryRUDropdownList_Text = 2131034609;
			
			public const int ContactPage_CountrySBDropdownList_Text = 2131034610;
			
			public const int ContactPage_CountrySEDropdownList_Text = 2131034611;
			
			public const int ContactPage_CountrySGDropdownList_Text = 2131034612;
			
			public const int ContactPage_CountrySRDropdownList_Text = 2131034613;
			
			public const int ContactPage_CountrySVDropdownList_Text = 2131034614;
			
			public const int ContactPage_CountryTCDropdownList_Text = 2131034615;
			
			public const int ContactPage_CountryTHDropdownList_Text = 2131034616;
			
			public const int ContactPage_CountryTTDropdownList_Text = 2131034617;
			
			public const int ContactPage_CountryTWDropdownList_Text = 2131034618;
			
			public const int ContactPage_CountryUKDropdownList_Text = 2131034619;
			
			public const int ContactPage_CountryUSDropdownList_Text = 2131034620;
			
			public const int ContactPage_CountryUYDropdownList_Text = 2131034621;
			
			public const int ContactPage_CountryVCDropdownList_Text = 2131034622;
			
			public const int ContactPage_CountryVEDropdownList_Text = 2131034623;
			
			public const int ContactPage_CountryVGDropdownList_Text = 2131034624;
			
			public const int ContactPage_CountryVIDropdownList_Text = 2131034625;
			
			public const int ContactPage_CountryVNDropdownList_Text = 2131034626;
			
			public const int ContactPage_CountryVUDropdownList_Text = 2131034627;
			
			public const int ContactPage_CountryZADropdownList_Text = 2131034628;
			
			public const int ContactPage_EmailHeadline_Text = 2131034629;
			
			public const int ContactPage_EmeaAddress_Html = 2131034630;
			
			public const int ContactPage_EmeaWorkingHours_Text = 2131034631;
			
			public const int ContactPage_Headline_Text = 2131034632;
			
			public const int ContactPage_IndiaAddress_Html = 2131034633;
			
			public const int ContactPage_IndiaWorkingHours_Html = 2131034634;
			
			public const int ContactPage_JapanAddress_Html = 2131034685;
			
			public const int ContactPage_JapanWorkingHours_Html = 2131034686;
			
			public const int ContactPage_Literal_Text = 2131034687;
			
			public const int ContactPage_MarketPlaceQueryLink_Text = 2131034688;
			
			public const int ContactPage_NewZealandAddress_Html = 2131034689;
			
			public const int ContactPage_PageTitle_Text = 2131034690;
			
			public const int ContactPage_PhoneHeadline_Text = 2131034691;
			
			public const int ContactPage_SelectCountryDropdownList_Text = 2131034692;
			
			public const int ContactPage_SelectCountryExplanationLiteral_Text = 2131034693;
			
			public const int ContactPage_SingapurAddress_Html = 2131034694;
			
			public const int ContactPage_SubjectLineHeadline_Text = 2131034695;
			
			public const int ContactPage_SubmitButton_Text = 2131034696;
			
			public const int ContactPage_TaiwanAddress_Html = 2131034697;
			
			public const int ContactPage_TaiwanWorkingHours_Html = 2131034698;
			
			public const int ContactPage_UsaAddress_Html = 2131034699;
			
			public const int ContactPage_UsaCanadaWorkingHours_Text = 2131034700;
			
			public const int ContactPage_YourQuestionHeadline_Text = 2131034701;
			
			public const int Contact_PageTitle_Text = 2131035202;
			
			public const int DeactivationOverlay_ActivatedDevicesHeader_Text = 2131034708;
			
			public const int DeactivationOverlay_DeactivateDeviceButton_Text = 2131034702;
			
			public const int DeactivationOverlay_DeactivateDeviceCancelButton_Text = 2131034703;
			
			public const int DeactivationOverlay_DeactivationIntroLiteral1_Text = 2131034704;
			
			public const int DeactivationOverlay_DeactivationIntroLiteral2_Text = 2131034705;
			
			public const int DeactivationOverlay_Error_Text = 2131034706;
			
			public const int DeactivationOverlay_Success_Text = 2131034707;
			
			public const int Deactivation_Error_Text = 2131035333;
			
			public const int Deactivation_Success_Text = 2131035334;
			
			public const int Download_AndroidDevices_Text = 2131034709;
			
			public const int Download_AvailableFor_Text = 2131034710;
			
			public const int Download_DownloadButton_Text = 2131034711;
			
			public const int Download_FaqHint_HtmlPattern = 2131034712;
			
			public const int Download_Header_Html = 2131034713;
			
			public const int Download_InformationContent_Text = 2131034714;
			
			public const int Download_InformationHeader_Text = 2131034715;
			
			public const int Download_IosDevices_Text = 2131034716;
			
			public const int Download_PageTitle_Text = 2131034717;
			
			public const int Download_SubHeader_Text = 2131034719;
			
			public const int Download_SubHeader_Html = 2131034718;
			
			public const int Download_SubHeaderAndroid_Text = 2131034720;
			
			public const int Download_SubHeaderIos_Text = 2131034721;
			
			public const int Download_SubHeaderWin7Vista_Text = 2131034722;
			
			public const int Download_SubHeaderWin8_Text = 2131034723;
			
			public const int Download_TeaserHeaderAndroidApp_Text = 2131034724;
			
			public const int Download_TeaserHeaderNewMobileApps_Text = 2131034725;
			
			public const int Download_Win7_Html = 2131034726;
			
			public const int Download_Win8_Text = 2131034727;
			
			public const int Download_WinVista_Html = 2131034728;
			
			public const int Dummy_ForSetupTool_Text = 2131034729;
			
			public const int ErrorMessage_IE7PrintingNoSupport_Text = 2131034730;
			
			public const int ErrorMessage_IE7PrintingUpgrade_Text = 2131034731;
			
			public const int ErrorMessage_LicenseDeactivatedHeader_Text = 2131034733;
			
			public const int ErrorMessage_LicenseDeactivated_Text = 2131034732;
			
			public const int ErrorMessage_RedemptionCodeDeactivated_Text = 2131034734;
			
			public const int ErrorMessages_AgreementNotAccepted_Text = 2131034751;
			
			public const int ErrorMessages_ApplicationShutdown_Text = 2131034752;
			
			public const int ErrorMessages_ButtonCancel_Text = 2131034753;
			
			public const int ErrorMessages_ButtonNo_Text = 2131034754;
			
			public const int ErrorMessages_ButtonOK_Text = 2131034755;
			
			public const int ErrorMessages_ButtonYes_Text = 2131034756;
			
			public const int ErrorMessages_Cancel_Text = 2131034757;
			
			public const int ErrorMessages_Close_Text = 2131034758;
			
			public const int ErrorMessages_CreatedErrorReport_Text = 2131034759;
			
			public const int ErrorMessages_Headline_Text = 2131034760;
			
			public const int ErrorMessages_InternetExplorer8Header_Text = 2131034761;
			
			public const int ErrorMessages_InternetExplorer8Text_Text = 2131034762;
			
			public const int ErrorMessages_InternetExplorerUnsupported8Text_Text = 2131034763;
			
			public const int ErrorMessages_InternetExplorerVerison_Text = 2131034764;
			
			public const int ErrorMessages_JavaScriptRequired_Text = 2131034765;
			
			public const int ErrorMessages_LicenseDeactivatedHeader_Text = 2131034766;
			
			public const int ErrorMessages_NoCookiesLiteral_Text = 2131034767;
			
			public const int ErrorMessages_NoInternetConnectionNoServerErrorMessage_Text = 2131034768;
			
			public const int ErrorMessages_NoLicense_Text = 2131034735;
			
			public const int ErrorMessages_NoMobileSupportes_Text = 2131034736;
			
			public const int ErrorMessages_OldInternetExplorer_Text = 2131034737;
			
			public const int ErrorMessages_RedemptionCodeDeactivated_Text = 2131034738;
			
			public const int ErrorMessages_SaveToFile_Text = 2131034739;
			
			public const int ErrorMessages_SendErrorReport_Text = 2131034740;
			
			public const int ErrorMessages_SendExceptionsHome_Text = 2131034741;
			
			public const int ErrorMessages_SessionExpired_Text = 2131034742;
			
			public const int ErrorMessages_SessionExpiredErrorCode_Text = 2131034743;
			
			public const int ErrorMessages_SessionLost_Text = 2131034744;
			
			public const int ErrorMessages_SidePanel_NoContent_Text = 2131034745;
			
			public const int ErrorMessages_SidePanel_NoFilter_Text = 2131034746;
			
			public const int ErrorMessages_TellTheCompany_Text = 2131034747;
			
			public const int ErrorMessages_UnsupportedError_Text = 2131034748;
			
			public const int ErrorMessages_WindowSize_Text = 2131034749;
			
			public const int ErrorMessages_WindowSizeTitle_Text = 2131034750;
			
			public const int Exception_CrashReportSaveToMessage_Text = 2131034769;
			
			public const int Exception_MessageHeader_Text = 2131034770;
			
			public const int Exception_WeAreSorryMessage_Text = 2131034771;
			
			public const int FAQ_PageTitle_Text = 2131034772;
			
			public const int FaqPages_Headline_Text = 2131035141;
			
			public const int FaqPages_HideToC_Text = 2131035142;
			
			public const int FaqPages_PageTitle_Text = 2131035143;
			
			public const int FaqPages_ShowToC_Text = 2131035144;
			
			public const int Footer_PageTitle_Text = 2131035145;
			
			public const int ForgotPassword_Close_Text = 2131035146;
			
			public const int ForgotPassword_EmailLabel_Text = 2131035147;
			
			public const int ForgotPassword_EmailNotFoundErrorMessage_Text = 2131035148;
			
			public const int ForgotPassword_EmailOrPasswordIncorrectErrorMessage_Text = 2131035149;
			
			public const int ForgotPassword_EmailTextbox_Text = 2131035150;
			
			public const int ForgotPassword_Headline_Text = 2131035151;
			
			public const int ForgotPassword_InfoLiteral_Text = 2131035152;
			
			public const int ForgotPassword_SubmitButton_Text = 2131035153;
			
			public const int ForgotPassword_ValidationEmailFormatErrorMessage_Text = 2131035154;
			
			public const int ForgotPassword_ValidationMandatoryFieldsErrorMessage_Text = 2131035155;
			
			public const int ForgottenPasswordEmail_MailTitle_Text = 2131034775;
			
			public const int ForgottenPasswordEmail_RequestLiteral_Text = 2131034776;
			
			public const int ForgottenPasswordEmail_ResetPasswordHyperLink_Text = 2131034777;
			
			public const int ForgottenPasswordEmail_SignatureLiteral_Html = 2131034778;
			
			public const int ForgottenPasswordEmail_SubjectHeadline_Text = 2131034773;
			
			public const int ForgottenPasswordEmail_ThanksLiteral_Text = 2131034774;
			
			public const int ForgottenPassword_Close_Text = 2131035156;
			
			public const int ForgottenPassword_EmailGenerationLiteral_Text = 2131035157;
			
			public const int ForgottenPassword_EmailLabel_Text = 2131035158;
			
			public const int ForgottenPassword_EmailSentHeadline_Text = 2131035159;
			
			public const int ForgottenPassword_EmailSentInfoLiteral_Text = 2131035160;
			
			public const int ForgottenPassword_EmailTextbox_Text = 2131035161;
			
			public const int ForgottenPassword_ForgotPasswordLiteral_Html = 2131035162;
			
			public const int ForgottenPassword_Headline_Text = 2131035163;
			
			public const int ForgottenPassword_PageTitle_Text = 2131035164;
			
			public const int ForgottenPassword_PageTitleObsoleteTranslation_Text = 2131035165;
			
			public const int ForgottenPassword_SubmitButton_Text = 2131035166;
			
			public const int Imprint_PageTitle_Text = 2131034779;
			
			public const int JavaScript_AddHighlightTooltip_Text = 2131034781;
			
			public const int JavaScript_AddNoteTooltip_Text = 2131034782;
			
			public const int JavaScript_Added_Text = 2131034780;
			
			public const int JavaScript_AnnotationCreatedPattern_Text = 2131034783;
			
			public const int JavaScript_AnnotationLength_TextPattern = 2131034784;
			
			public const int JavaScript_AppearCourseToAllUsers_Text = 2131034785;
			
			public const int JavaScript_By_Text = 2131034786;
			
			public const int JavaScript_Cancel_Text = 2131034787;
			
			public const int JavaScript_Created_Text = 2131034788;
			
			public const int JavaScript_Date_Text = 2131034789;
			
			public const int JavaScript_DateModified_Text = 2131034790;
			
			public const int JavaScript_Delete_Text = 2131034791;
			
			public const int JavaScript_ExpandHighlight_Text = 2131034792;
			
			public const int JavaScript_ExpandHighlightTooltip_Text = 2131034793;
			
			public const int JavaScript_ExpandNote_Text = 2131034794;
			
			public const int JavaScript_ExpandNoteTooltip_Text = 2131034795;
			
			public const int JavaScript_Highlight_Text = 2131034796;
			
			public const int JavaScript_JustNow_Text = 2131034797;
			
			public const int JavaScript_Note_Text = 2131034798;
			
			public const int JavaScript_Position_Text = 2131034799;
			
			public const int JavaScript_PrettyTime1HourAgo_Text = 2131034800;
			
			public const int JavaScript_PrettyTime1HourFromNow_Text = 2131034801;
			
			public const int JavaScript_PrettyTime1MinuteAgo_Text = 2131034802;
			
			public const int JavaScript_PrettyTime1MinuteFromNow_Text = 2131034803;
			
			public const int JavaScript_PrettyTimeAgo_Text = 2131034804;
			
			public const int JavaScript_PrettyTimeDays_Text = 2131034805;
			
			public const int JavaScript_PrettyTimeFromNow_Text = 2131034806;
			
			public const int JavaScript_PrettyTimeHours_Text = 2131034807;
			
			public const int JavaScript_PrettyTimeLastMonth_Text = 2131034808;
			
			public const int JavaScript_PrettyTimeLastWeek_Text = 2131034809;
			
			public const int JavaScript_PrettyTimeLastYear_Text = 2131034810;
			
			public const int JavaScript_PrettyTimeMinutes_Text = 2131034811;
			
			public const int JavaScript_PrettyTimeMonths_Text = 2131034812;
			
			public const int JavaScript_PrettyTimeNextMonth_Text = 2131034813;
			
			public const int JavaScript_PrettyTimeNextWeek_Text = 2131034814;
			
			public const int JavaScript_PrettyTimeNextYear_Text = 2131034815;
			
			public const int JavaScript_PrettyTimePattern_Text = 2131034816;
			
			public const int JavaScript_PrettyTimeTomorrow_Text = 2131034817;
			
			public const int JavaScript_PrettyTimeWeeks_Text = 2131034818;
			
			public const int JavaScript_PrettyTimeYears_Text = 2131034819;
			
			public const int JavaScript_PrettyTimeYesterday_Text = 2131034820;
			
			public const int JavaScript_Private_Text = 2131034821;
			
			public const int JavaScript_PrivateHighlight_Text = 2131034822;
			
			public const int JavaScript_PrivateNote_Text = 2131034823;
			
			public const int JavaScript_Public_Text = 2131034824;
			
			public const int JavaScript_PublicHighlight_Text = 2131034825;
			
			public const int JavaScript_PublicNote_Text = 2131034826;
			
			public const int JavaScript_PublicNotes_Text = 2131034827;
			
			public const int JavaScript_Save_Text = 2131034828;
			
			public const int JavaScript_DetailedLabStepButtonText_Text = 2131034829;
			
			public const int JavaScript_InteractiveAssessmentsCheckAnswerButtonText_Text = 2131034830;
			
			public const int JavaScript_InteractiveAssessmentsShowSolutionButtonText_Text = 2131034831;
			
			public const int JavaScript_InteractiveAssessmentsResetButtonText_Text = 2131034832;
			
			public const int JavaScript_InteractiveAssessmentsWrongAnswerText_Text = 2131034833;
			
			public const int JavaScript_InteractiveAssessmentsBooleanTrueText_Text = 2131034834;
			
			public const int JavaScript_InteractiveAssessmentsBooleanFalseText_Text = 2131034835;
			
			public const int JavaScript_InteractiveAssessmentsDragTargetText_Text = 2131034836;
			
			public const int Languages_deDE_Text = 2131035057;
			
			public const int Languages_enGB_Text = 2131035058;
			
			public const int Languages_esES_Text = 2131035059;
			
			public const int Languages_frFR_Text = 2131035060;
			
			public const int Languages_jaJP_Text = 2131035061;
			
			public const int Languages_LocalLanguageName_Text = 2131035062;
			
			public const int Languages_ptBR_Text = 2131035063;
			
			public const int Languages_zhCN_Text = 2131035064;
			
			public const int Login_AvailableFor_Text = 2131034864;
			
			public const int Login_DownloadButtonWin7Button_Text = 2131034865;
			
			public const int Login_DownloadButtonWin8Button_Text = 2131034866;
			
			public const int Login_DownloadPageButton_Text = 2131034867;
			
			public const int Login_EditClassValidationMessage_Text = 2131034868;
			
			public const int Login_EmailLabel_Text = 2131034869;
			
			public const int Login_EmailNotAllowed_Text = 2131034870;
			
			public const int Login_EmailTextbox_Text = 2131034871;
			
			public const int Login_ForgotPasswordButton_Text = 2131034872;
			
			public const int Login_Headline_Text = 2131034873;
			
			public const int Login_LanguageChooserLiteral_Text = 2131034874;
			
			public const int Login_LatestNewsHeader_Text = 2131034875;
			
			public const int Login_LoginLiteral_Text = 2131034876;
			
			public const int Login_MessagePaneHeadline_Text = 2131034877;
			
			public const int Login_NextButton_Text = 2131034878;
			
			public const int Login_NotProductionEnvironmentHtml_Html = 2131034879;
			
			public const int Login_OfflineAppDescription_Text = 2131034880;
			
			public const int Login_OfflineAppHeader_Html = 2131034881;
			
			public const int Login_PageTitle_Text = 2131034882;
			
			public const int Login_PasswordLabel_Text = 2131034883;
			
			public const int Login_PasswordTextboxLabel_Text = 2131034837;
			
			public const int Login_PreviousButton_Text = 2131034838;
			
			public const int Login_ReaderAppButton_Text = 2131034839;
			
			public const int Login_RegisterButton_Text = 2131034840;
			
			public const int Login_RegisterLink_Text = 2131034841;
			
			public const int Login_RememberMeCheckbox_Text = 2131034842;
			
			public const int Login_SignInButton_Text = 2131034843;
			
			public const int Login_TeaserHeaderNoReaders_Text = 2131034844;
			
			public const int Login_TeaserHeaderWin8Reader_Text = 2131034845;
			
			public const int Login_TeaserHeaderWPFReader_Text = 2131034846;
			
			public const int Login_TeaserSubtitleNewMobileApps_Text = 2131034847;
			
			public const int Login_TeaserSubtitleNoReaders_Text = 2131034848;
			
			public const int Login_TeaserSubtitleWin8Reader_Text = 2131034849;
			
			public const int Login_TeaserSubtitleWPFReader_Text = 2131034850;
			
			public const int Login_TermsOfServiceButton_Text = 2131034851;
			
			public const int Login_ValidationEmailFormatErrorMessage_Text = 2131034852;
			
			public const int Login_ValidationEmailIsLockedErrorMessage_Text = 2131034853;
			
			public const int Login_ValidationEmailNotConfirmedErrorMessage_Text = 2131034854;
			
			public const int Login_ValidationEmailNotRegistered_Text = 2131034855;
			
			public const int Login_ValidationEmailNotRegisteredErrorMessage_Text = 2131034856;
			
			public const int Login_ValidationEmailPasswordIncorrectErrorMessage_Text = 2131034857;
			
			public const int Login_ValidationMandatoryFieldsErrorMessage_Text = 2131034858;
			
			public const int Login_ValidationPasswordRequirementsErrorMessage_Text = 2131034859;
			
			public const int Login_ValidationUnableToCheckPasswordErrorMessage_Text = 2131034860;
			
			public const int Login_Windows7_Text = 2131034861;
			
			public const int Login_Windows8_Text = 2131034862;
			
			public const int Login_WindowsVista_Html = 2131034863;
			
			public const int Manuals_AndroidReaderQuickstart_Text = 2131034884;
			
			public const int Manuals_AndroidReaderTab_Text = 2131034885;
			
			public const int Manuals_CloudReaderQuickstart_Text = 2131034886;
			
			public const int Manuals_CloudReaderTab_Text = 2131034887;
			
			public const int Manuals_HideToC_Text = 2131034888;
			
			public const int Manuals_PageTitle_Text = 2131034889;
			
			public const int Manuals_ShowToC_Text = 2131034890;
			
			public const int Manuals_Windows8ReaderQuickstart_Text = 2131034891;
			
			public const int Manuals_Windows8ReaderTab_Text = 2131034892;
			
			public const int Manuals_WindowsReaderQuickstart_Text = 2131034893;
			
			public const int Manuals_WindowsReaderTab_Text = 2131034894;
			
			public const int MarketplacesEmailFooter_FAQButton_Text = 2131034895;
			
			public const int MarketplacesEmailFooter_FooterImprintButton_Text = 2131034896;
			
			public const int MarketplacesEmailFooter_FooterPrivacyStatementButton_Text = 2131034897;
			
			public const int MasterPageFooter_ContactButton_Text = 2131035203;
			
			public const int MasterPageFooter_Copyright_Text = 2131035204;
			
			public const int MasterPageFooter_FAQButton_Text = 2131035205;
			
			public const int MasterPageFooter_ImprintButton_Text = 2131035206;
			
			public const int MasterPageFooter_ManualsButton_Text = 2131035207;
			
			public const int MasterPageFooter_MicrosoftPrivacyButton_Text = 2131035208;
			
			public const int MasterPageFooter_OpenBookDir_Text = 2131035209;
			
			public const int MasterPageFooter_PrivacyPolicyButton_Text = 2131035210;
			
			public const int MasterPageFooter_TermsConditions_Text = 2131035211;
			
			public const int MasterPageFooter_Version_Text = 2131035212;
			
			public const int MasterPageHeader_AddBookButton_Text = 2131035213;
			
			public const int MasterPageHeader_LoginButton_Text = 2131035214;
			
			public const int MasterPageHeader_LogoutButton_Text = 2131035215;
			
			public const int MasterPageHeader_OpenBookButton_Text = 2131035216;
			
			public const int MasterPageHeader_SettingsButton_Text = 2131035217;
			
			public const int MultipleEmailFooter_ZenrizoResellerManagement_Text = 2131035218;
			
			public const int MultipleEmailFooter_ZenrizoResellerManagementLabel_Text = 2131035219;
			
			public const int MultipleEmailFooter_ZenrizoResellerOffice_Text = 2131035220;
			
			public const int MultipleEmailFooter_ZenrizoResellerOfficeLabel_Text = 2131035221;
			
			public const int MultipleEmailFooter_ConfidentialityLiteral_Text = 2131035222;
			
			public const int MultipleEmailFooter_FooterCopyrightLiteral_Text = 2131035223;
			
			public const int MultipleEmails_CloseSalutation_Text = 2131034900;
			
			public const int MultipleEmails_CloseSender_Text = 2131034901;
			
			public const int MultipleEmails_FooterHelpfulLinksLabel_Text = 2131034902;
			
			public const int MultipleEmails_FooterServiceProvider_Text = 2131034903;
			
			public const int MultipleEmails_FormofAddress_TextPattern = 2131034904;
			
			public const int MultipleEmails_NoReplyInfo_HtmlPattern = 2131034898;
			
			public const int MultipleEmails_NoReplyInfoHtml_HtmlPattern = 2131034899;
			
			public const int MultiplePages_MaximumLengthErrorMessage_TextPattern = 2131034905;
			
			public const int MySettings_Cancel_Text = 2131034906;
			
			public const int MySettings_ChangePassword_Text = 2131034907;
			
			public const int MySettings_ConfirmNewPassword_Text = 2131034908;
			
			public const int MySettings_CurrentPassword_Text = 2131034909;
			
			public const int MySettings_HeaderLiteral_Text = 2131034910;
			
			public const int MySettings_Headline_Text = 2131034911;
			
			public const int MySettings_NewPassword_Text = 2131034912;
			
			public const int MySettings_RepeatNewPassword_Text = 2131034913;
			
			public const int MySettings_Submit_Text = 2131034914;
			
			public const int MySettings_ValidationConfirmPasswordFieldErrorMessage_Text = 2131034915;
			
			public const int MySettings_ValidationCurrentPasswordDoesntMatchErrorMessage_Text = 2131034916;
			
			public const int MySettings_ValidationCurrentPasswordFieldErrorMessage_Text = 2131034917;
			
			public const int MySettings_ValidationNewConfirmedPasswordDontMatchErrorMessage_Text = 2131034918;
			
			public const int MySettings_ValidationNewPasswordFieldErrorMessage_Text = 2131034919;
			
			public const int Notifications_LegacyReaderShutdown_Text = 2131035248;
			
			public const int Notifications_LegacyReaderShutdownTitle_Text = 2131035249;
			
			public const int Password_ForgottenPasswordLiteral_Text = 2131035250;
			
			public const int Password_Header_Text = 2131035251;
			
			public const int Print_Header_Text = 2131035252;
			
			public const int Print_NagText1_TextPattern = 2131035253;
			
			public const int Print_NagText2_Text = 2131035254;
			
			public const int Print_PrintButton_Text = 2131035255;
			
			public const int Question_CancelDownload_Text = 2131035256;
			
			public const int Question_CancelDownloadHeader_Text = 2131035257;
			
			public const int Question_DownloadBook_Text = 2131035258;
			
			public const int Question_DownloadBookHeader_Text = 2131035259;
			
			public const int Question_DownloadBookUpdate_Text = 2131035260;
			
			public const int ReaderPage_BusyLoadingAnnotationsLabel_Text = 2131035261;
			
			public const int ReaderPage_BusyLoadingBookLabel_Text = 2131035262;
			
			public const int RegistrationEmail_Activation_Text = 2131034978;
			
			public const int RegistrationEmail_ActivationHyperLink_Text = 2131034979;
			
			public const int RegistrationEmail_SubjectHeadline_Text = 2131034980;
			
			public const int RegistrationEmail_ThanksLiteral_Text = 2131034981;
			
			public const int Registration_AccountActivated_Text = 2131034939;
			
			public const int Registration_Cancel_Text = 2131034940;
			
			public const int Registration_ChangePassword_Text = 2131034941;
			
			public const int Registration_Close_Text = 2131034942;
			
			public const int Registration_ConfirmNewPasswordLabel_Text = 2131034943;
			
			public const int Registration_CountryOfResidenceLabel_Text = 2131034944;
			
			public const int Registration_CurrentPasswordLabel_Text = 2131034945;
			
			public const int Registration_DefaultLanguage_Text = 2131034946;
			
			public const int Registration_EmailConfirmationLabel_Text = 2131034947;
			
			public const int Registration_EmailInfo_Text = 2131034948;
			
			public const int Registration_EmailLabel_Text = 2131034949;
			
			public const int Registration_FirstNameLabel_Text = 2131034950;
			
			public const int Registration_GenderFemale_Text = 2131034951;
			
			public const int Registration_GenderLabel_Text = 2131034952;
			
			public const int Registration_GenderMale_Text = 2131034953;
			
			public const int Registration_Headline_Text = 2131034954;
			
			public const int Registration_Help_Text = 2131034955;
			
			public const int Registration_InvalidActivationLink_Text = 2131034956;
			
			public const int Registration_LanguageLabel_Text = 2131034957;
			
			public const int Registration_LastNameLabel_Text = 2131034920;
			
			public const int Registration_NewPasswordLabel_Text = 2131034921;
			
			public const int Registration_NewPasswordLengthCharactersErrorMessage_TextPattern = 2131034922;
			
			public const int Registration_PageTitle_Text = 2131034923;
			
			public const int Registration_PasswordLabel_Text = 2131034924;
			
			public const int Registration_Pending_Html = 2131034925;
			
			public const int Registration_PendingHeadline_Text = 2131034926;
			
			public const int Registration_PrivacyInfoLiteralTooltip_Text = 2131034927;
			
			public const int Registration_PrivacyPrivate_Text = 2131034928;
			
			public const int Registration_PrivacyPublic_Text = 2131034929;
			
			public const int Registration_PrivacySettingsLabel_Text = 2131034930;
			
			public const int Registration_RegisterButton_Text = 2131034931;
			
			public const int Registration_RegistrationLiteral_Text = 2131034932;
			
			public const int Registration_StrongPasswordHint_TextPattern = 2131034933;
			
			public const int Registration_Submit_Text = 2131034934;
			
			public const int Registration_TermsConditionsAcceptCheckbox_HtmlPattern = 2131034935;
			
			public const int Registration_TermsConditionsAcceptCheckboxErrorMessage_Text = 2131034936;
			
			public const int Registration_ValidationConfirmPasswordErrorMessage_Text = 2131034937;
			
			public const int Registration_ValidationConfirmPasswordRequired_Text = 2131034938;
			
			public const int Registration_ValidationEmailAlreadyExistsErrorMessage_Text = 2131034958;
			
			public const int Registration_ValidationEmailAlreadyRegisteredErrorMessage_Text = 2131034959;
			
			public const int Registration_ValidationEmailConfirmedEmailDontMatchErrorMessage_Text = 2131034960;
			
			public const int Registration_ValidationEmailFieldErrorMessage_Text = 2131034961;
			
			public const int Registration_ValidationEmailFormatErrorMessage_Text = 2131034962;
			
			public const int Registration_ValidationEmailLengthCharactersErrorMessage_Text = 2131034963;
			
			public const int Registration_ValidationEmailRequired_Text = 2131034964;
			
			public const int Registration_ValidationFirstNameFieldErrorMessage_Text = 2131034965;
			
			public const int Registration_ValidationFirstNameMaxCharactersErrorMessage_Text = 2131034966;
			
			public const int Registration_ValidationFirstNameRequired_Text = 2131034967;
			
			public const int Registration_ValidationLastNameFieldErrorMessage_Text = 2131034968;
			
			public const int Registration_ValidationLastNameMaxCharactersErrorMessage_Text = 2131034969;
			
			public const int Registration_ValidationMatchPasswordsErrorMessage_Text = 2131034970;
			
			public const int Registration_ValidationPasswordFieldErrorMessage_Text = 2131034971;
			
			public const int Registration_ValidationPasswordLengthErrorMessage_TextPattern = 2131034972;
			
			public const int Registration_ValidationPasswordRequired_Text = 2131034973;
			
			public const int Registration_ValidationStrongPasswordErrorMessage_Text = 2131034974;
			
			public const int Registration_ValidationSurNameRequired_Text = 2131034975;
			
			public const int Registration_ValidationUnknownErrorErrorMessage_Text = 2131034976;
			
			public const int Registration_ValidationUnsuccessfulLiteralErrorMessage_Text = 2131034977;
			
			public const int Search_ChapterTitleTooltip_TextPattern = 2131034982;
			
			public const int Search_CheckSearchkeyLength_TextPattern = 2131034983;
			
			public const int Search_Close_Text = 2131034984;
			
			public const int Search_EnterSearchPhrase_Text = 2131034985;
			
			public const int Search_ErrorLabel_Text = 2131034986;
			
			public const int Search_FilterDropDownListAll_Text = 2131034987;
			
			public const int Search_FilterDropDownListBookmark_Text = 2131034988;
			
			public const int Search_FilterDropDownListHighlight_Text = 2131034989;
			
			public const int Search_FilterDropDownListHighlightsAndNotes_Text = 2131034990;
			
			public const int Search_FilterDropDownListNote_Text = 2131034991;
			
			public const int Search_FilterDropDownListText_Text = 2131034992;
			
			public const int Search_FilterLabel_Text = 2131034993;
			
			public const int Search_FilterSearchResults_Text = 2131034994;
			
			public const int Search_Headline_Text = 2131034995;
			
			public const int Search_HighlightResultLabel_Text = 2131034996;
			
			public const int Search_LoadMoreResultsButton_Text = 2131034997;
			
			public const int Search_MaxCountOfResultsReached_TextPattern = 2131034998;
			
			public const int Search_NoResultsFoundFor_Text = 2131034999;
			
			public const int Search_NotAllResultsFromModulAreShownMessage_TextPattern = 2131035000;
			
			public const int Search_NotAllResultsFromModulAreShownTooltip_TextPattern = 2131035001;
			
			public const int Search_NoteResultLabel_Text = 2131035002;
			
			public const int Search_Reset_Text = 2131035003;
			
			public const int Search_ResetButton_Text = 2131035004;
			
			public const int Search_ResultLocationLabel_Text = 2131035005;
			
			public const int Search_ResultsCountLabel_Text = 2131035006;
			
			public const int Search_ResultsLabel_Text = 2131035007;
			
			public const int Search_Search_Text = 2131035008;
			
			public const int Search_SearchButton_Text = 2131035009;
			
			public const int Search_SearchIn_Text = 2131035010;
			
			public const int Search_SearchInCourse_Text = 2131035011;
			
			public const int Search_SearchInDropDownListChapter_Text = 2131035012;
			
			public const int Search_SearchInDropDownListEntireCourse_Text = 2131035013;
			
			public const int Search_SearchInLabel_Text = 2131035014;
			
			public const int Search_StartSearch_Text = 2131035015;
			
			public const int Search_TextResultLabel_Text = 2131035016;
			
			public const int Search_ValidationSearchTermErrorMessage_Text = 2131035017;
			
			public const int Settings_ActivateForOfflineUse_Text = 2131035018;
			
			public const int Settings_AnnotationsFilter_Text = 2131035019;
			
			public const int Settings_ApplyChangesButton_Text = 2131035020;
			
			public const int Settings_CancelButton_Text = 2131035021;
			
			public const int Settings_Close_Text = 2131035022;
			
			public const int Settings_ColourLabel_Text = 2131035023;
			
			public const int Settings_ColourModeBlack_Text = 2131035024;
			
			public const int Settings_ColourModeGrey_Text = 2131035025;
			
			public const int Settings_ColourModeWhite_Text = 2131035026;
			
			public const int Settings_DeactivateForOfflineUse_Text = 2131035027;
			
			public const int Settings_FontLabel_Text = 2131035028;
			
			public const int Settings_FontSizeLabel_Text = 2131035029;
			
			public const int Settings_Headline_Text = 2131035030;
			
			public const int Settings_NotesDisplayOffButton_Text = 2131035031;
			
			public const int Settings_NotesDisplayOnButton_Text = 2131035032;
			
			public const int Settings_NotesSettingsLabel_Text = 2131035033;
			
			public const int Settings_PreviewLabel_Text = 2131035034;
			
			public const int Settings_SampleTextLiteral_Text = 2131035035;
			
			public const int Settings_SampleTextLiteral1_Text = 2131035036;
			
			public const int Settings_SampleTextLiteral2_Text = 2131035037;
			
			public const int Settings_SampleTextLiteral3_Text = 2131035038;
			
			public const int Settings_ShowNotesAll_Text = 2131035039;
			
			public const int Settings_ShowNotesClass_Text = 2131035040;
			
			public const int Settings_ShowNotesClassAndTeacher_Text = 2131035041;
			
			public const int Settings_ShowNotesMyOwn_Text = 2131035042;
			
			public const int Settings_ShowNotesNone_Text = 2131035043;
			
			public const int Settings_ShowNotesTeacher_Text = 2131035044;
			
			public const int Settings_SwitchHlOnOff_Text = 2131035045;
			
			public const int GalnevoErrors_InternalServerErrorContinueHintFormatHtml_Html = 2131035079;
			
			public const int GalnevoErrors_InternalServerErrorMessage_Text = 2131035080;
			
			public const int GalnevoErrors_InternalServerErrorTitle_Text = 2131035081;
			
			public const int GalnevoErrors_PageNotFoundContinueHintFormatHtml_HtmlPattern = 2131035082;
			
			public const int GalnevoErrors_PageNotFoundMessage_Text = 2131035083;
			
			public const int GalnevoErrors_PageNotFoundTitle_Text = 2131035084;
			
			public const int GalnevoMaintenancePage_ExcuseLiteral_Text = 2131035047;
			
			public const int GalnevoMaintenancePage_ExplanationLiteral_Text = 2131035048;
			
			public const int GalnevoMaintenancePage_HeaderLiteral_Text = 2131035046;
			
			public const int StaticPages_BackOnTopButton_Text = 2131035049;
			
			public const int ToC_Close_Text = 2131035050;
			
			public const int ToC_Headline_Text = 2131035051;
			
			public const int ToC_NoBookLoadedLabel_Text = 2131035052;
			
			public const int ToC_ViewMainChaptersTextbox_Text = 2131035053;
			
			public const int ToC_ViewMainSubChaptersTextbox_Text = 2131035054;
			
			public const int Zoom_Header_Text = 2131035055;
			
			public const int Zoom_OK_Text = 2131035056;
			
			public const int library_name = 2131034112;
			
			public const int AbortDownloadsBody = 2131035338;
			
			public const int AbortDownloadsTitle = 2131035339;
			
			public const int AboutGalnevoTitle = 2131035340;
			
			public const int BookInfo_Authors = 2131035341;
			
			public const int BookInfo_Version = 2131035342;
			
			public const int Bookshelf = 2131035343;
			
			public const int BookshelfCouldNotBeLoaded = 2131035344;
			
			public const int ByAlphabet = 2131035345;
			
			public const int ByPurchaseDate = 2131035346;
			
			public const int CancelText = 2131035347;
			
			public const int ChacheClearedSuccessfully = 2131035348;
			
			public const int ClearCacheQuestion_Description = 2131035349;
			
			public const int ClearCacheQuestion_Description_AddlWarning = 2131035350;
			
			public const int ClearCacheQuestion_No = 2131035351;
			
			public const int ClearCacheQuestion_Title = 2131035352;
			
			public const int ClearCacheQuestion_Yes = 2131035353;
			
			public const int DRMActivationNoConnectionException = 2131035354;
			
			public const int DRMDeviceReplaceError = 2131035355;
			
			public const int DRMReplaceDeviceDialogMessage = 2131035356;
			
			public const int DRMReplaceDeviceDialogTitle = 2131035357;
			
			public const int DeleteBookFromBookShelfBody = 2131035358;
			
			public const int DeleteBookFromBookShelfTitle = 2131035359;
			
			public const int Dialog_Cancel = 2131035360;
			
			public const int Dialog_Warning_ExitGalnevo_Description = 2131035361;
			
			public const int Dialog_Warning_ExitGalnevo_Title = 2131035362;
			
			public const int EmptyLoginFields = 2131035363;
			
			public const int ErrorReportingDisabled = 2131035364;
			
			public const int ErrorReportingEnabled = 2131035365;
			
			public const int Help = 2131035366;
			
			public const int InvalidBdb2File = 2131035367;
			
			public const int InvalidBdb2FileId = 2131035368;
			
			public const int InvalidEmailAddress = 2131035369;
			
			public const int ListMode = 2131035370;
			
			public const int LoadingBookshelf = 2131035371;
			
			public const int LoadingChapterText = 2131035372;
			
			public const int LoginFailed = 2131035373;
			
			public const int MessageUnknownException = 2131035374;
			
			public const int NavigationCancel = 2131035375;
			
			public const int NavigationYes = 2131035376;
			
			public const int NetworkTimeout = 2131035377;
			
			public const int NewsTitle = 2131035378;
			
			public const int No = 2131035379;
			
			public const int NoInternet = 2131035380;
			
			public const int NoInternetConnection = 2131035381;
			
			public const int NoInternetConnectionAnymore = 2131035382;
			
			public const int OkText = 2131035383;
			
			public const int Progressbar_Download = 2131035384;
			
			public const int ProtectedFolder = 2131035385;
			
			public const int RequestAbortDownloadBody = 2131035386;
			
			public const int RequestAbortDownloadTitle = 2131035387;
			
			public const int Settings = 2131035388;
			
			public const int SettingsErrorReportingDescription = 2131035389;
			
			public const int SettingsErrorReportingDescriptionDisabled = 2131035390;
			
			public const int SettingsErrorReportingDescriptionEnabled = 2131035391;
			
			public const int UseMobileData = 2131035392;
			
			public const int UseMobileDataConfirm = 2131035393;
			
			public const int UseMobileDataHint = 2131035394;
			
			public const int ValidFileNameLabel = 2131035395;
			
			public const int Yes = 2131035396;
			
			public const int app_errorTitle = 2131035397;
			
			public const int app_ok = 2131035398;
			
			public const int book = 2131035399;
			
			public const int errorSearchFor = 2131035400;
			
			public const int global_splashScreen = 2131035401;
			
			public const int login_sessionkicked = 2131035402;
			
			public const int noResults = 2131035403;
			
			public const int no_connection_retry_button = 2131035404;
			
			public const int no_connection_retry_failed = 2131035405;
			
			public const int no_connection_start_button = 2131035406;
			
			public const int no_connection_title = 2131035407;
			
			public const int notes = 2131035408;
			
			public const int searchFor = 2131035409;
			
			public const int start_no_connection = 2131035410;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		public class Style
		{
			
			// aapt resource value: 0x7f0a000c
			public const int BookshelfBookDots = 2131361804;
			
			// aapt resource value: 0x7f0a000a
			public const int BookshelfBookImage = 2131361802;
			
			// aapt resource value: 0x7f0a000b
			public const int BookshelfBookProgressBar = 2131361803;
			
			// aapt resource value: 0x7f0a0007
			public const int BookshelfGridItemBookSubtitle = 2131361799;
			
			// aapt resource value: 0x7f0a0006
			public const int BookshelfGridItemBookTitle = 2131361798;
			
			// aapt resource value: 0x7f0a0009
			public const int BookshelfListItemBookSubtitle = 2131361801;
			
			// aapt resource value: 0x7f0a0008
			public const int BookshelfListItemBookTitle = 2131361800;
			
			// aapt resource value: 0x7f0a0003
			public const int Galnevo_ActionBar = 2131361795;
			
			// aapt resource value: 0x7f0a0004
			public const int Galnevo_ActionBar_TitleTextStyle = 2131361796;
			
			// aapt resource value: 0x7f0a0005
			public const int Galnevo_Menu_Item_TextAppearance = 2131361797;
			
			// aapt resource value: 0x7f0a0002
			public const int Theme_Galnevo = 2131361794;
			
			// aapt resource value: 0x7f0a0001
			public const int Theme_GalnevoActionBarOverlay = 2131361793;
			
			// aapt resource value: 0x7f0a0000
			public const int Theme_GalnevoSplash = 2131361792;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
		
		public class Styleable
		{
			
			// aapt resource value: { 2130771968, 2130771969, 2130771970, 2130771971, 2130771972, 2130771973, 2130771974, 2130771975, 2130771976, 2130771977, 2130771978, 2130771979 }
			public static int[] ProgressWheel = new int[] {
					2130771968,
					2130771969,
					2130771970,
					2130771971,
					2130771972,
					2130771973,
					2130771974,
					2130771975,
					2130771976,
					2130771977,
					2130771978,
					2130771979};
			
			// aapt resource value: 3
			public const int ProgressWheel_ahBarColor = 3;
			
			// aapt resource value: 11
			public const int ProgressWheel_ahBarLength = 11;
			
			// aapt resource value: 10
			public const int ProgressWheel_ahBarWidth = 10;
			
			// aapt resource value: 8
			public const int ProgressWheel_ahCircleColor = 8;
			
			// aapt resource value: 7
			public const int ProgressWheel_ahDelayMillis = 7;
			
			// aapt resource value: 9
			public const int ProgressWheel_ahRadius = 9;
			
			// aapt resource value: 4
			public const int ProgressWheel_ahRimColor = 4;
			
			// aapt resource value: 5
			public const int ProgressWheel_ahRimWidth = 5;
			
			// aapt resource value: 6
			public const int ProgressWheel_ahSpinSpeed = 6;
			
			// aapt resource value: 0
			public const int ProgressWheel_ahText = 0;
			
			// aapt resource value: 1
			public const int ProgressWheel_ahTextColor = 1;
			
			// aapt resource value: 2
			public const int ProgressWheel_ahTextSize = 2;
			
			static Styleable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable()
			{
			}
		}
	}
}
#pragma warning restore 1591
