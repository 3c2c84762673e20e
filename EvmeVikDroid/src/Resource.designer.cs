#pragma warning disable 1591

namespace EvmeVik.Droid {
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
			global::ZXing.Mobile.Resource.Id.contentFrame = 2131165291;
			global::ZXing.Mobile.Resource.Layout.zxingscanneractivitylayout = 2130903050;
			global::ZXing.Mobile.Resource.Layout.zxingscannerfragmentlayout = 2130903051;
		}
		
		public class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int Melterex_standard_white_logo = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int ic_action_back2 = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int ic_action_backforDark = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int ic_action_barcode_error = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int ic_action_barcode_scan = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int ic_action_complete = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int ic_action_edit = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int ic_action_gearwheel = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int ic_action_history = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int ic_action_log_out = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int ic_action_notscanned = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int ic_action_refresh = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int ic_action_scanned = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int ic_cancel = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int ic_melterex = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int ic_melterex_icon_medium = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int ic_melterex_icon_small = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int ic_laptop = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int ic_save = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int ic_shelf_empty = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int ic_shelf_full = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int ic_sign_warning = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int ic_telescope = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int ic_tools = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int ic_user_mobilephone = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int Icon = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int vertical_divider_1 = 2130837530;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Id {
			
			// aapt resource value: 0x7f0700a4
			public const int BtnBegintakeStock = 2131165348;
			
			// aapt resource value: 0x7f0700a3
			public const int Category = 2131165347;
			
			// aapt resource value: 0x7f0700a6
			public const int Complete = 2131165350;
			
			// aapt resource value: 0x7f070079
			public const int CurrentIp = 2131165305;
			
			// aapt resource value: 0x7f070078
			public const int MessageText = 2131165304;
			
			// aapt resource value: 0x7f07007c
			public const int Password = 2131165308;
			
			// aapt resource value: 0x7f070015
			public const int RelativeLayout1 = 2131165205;
			
			// aapt resource value: 0x7f0700a2
			public const int SelectStatus = 2131165346;
			
			// aapt resource value: 0x7f0700a1
			public const int SpinnerShow = 2131165345;
			
			// aapt resource value: 0x7f07007a
			public const int UpdateIp = 2131165306;
			
			// aapt resource value: 0x7f07007b
			public const int Username = 2131165307;
			
			// aapt resource value: 0x7f07000b
			public const int actionMenuView1 = 2131165195;
			
			// aapt resource value: 0x7f070071
			public const int action_hist_Price = 2131165297;
			
			// aapt resource value: 0x7f070074
			public const int action_hist_SSB = 2131165300;
			
			// aapt resource value: 0x7f070072
			public const int action_hist_cost = 2131165298;
			
			// aapt resource value: 0x7f070075
			public const int action_hist_credits = 2131165301;
			
			// aapt resource value: 0x7f07006e
			public const int action_hist_laybye = 2131165294;
			
			// aapt resource value: 0x7f070070
			public const int action_hist_movement = 2131165296;
			
			// aapt resource value: 0x7f07006c
			public const int action_hist_purch = 2131165292;
			
			// aapt resource value: 0x7f070073
			public const int action_hist_quar = 2131165299;
			
			// aapt resource value: 0x7f07006f
			public const int action_hist_returns = 2131165295;
			
			// aapt resource value: 0x7f07006d
			public const int action_hist_sales = 2131165293;
			
			// aapt resource value: 0x7f070076
			public const int action_stock_price = 2131165302;
			
			// aapt resource value: 0x7f070077
			public const int action_stock_status = 2131165303;
			
			// aapt resource value: 0x7f070096
			public const int barcode = 2131165334;
			
			// aapt resource value: 0x7f07009d
			public const int btnCancel = 2131165341;
			
			// aapt resource value: 0x7f070017
			public const int btnMain = 2131165207;
			
			// aapt resource value: 0x7f070018
			public const int btnNewScan = 2131165208;
			
			// aapt resource value: 0x7f07009c
			public const int btnSubmit = 2131165340;
			
			// aapt resource value: 0x7f070019
			public const int btnedit = 2131165209;
			
			// aapt resource value: 0x7f07001a
			public const int btnhistory = 2131165210;
			
			// aapt resource value: 0x7f070094
			public const int btnnavi = 2131165332;
			
			// aapt resource value: 0x7f070095
			public const int btnscan = 2131165333;
			
			// aapt resource value: 0x7f070060
			public const int buttonBack = 2131165280;
			
			// aapt resource value: 0x7f07007d
			public const int buttonLogin = 2131165309;
			
			// aapt resource value: 0x7f07005d
			public const int cancelScan = 2131165277;
			
			// aapt resource value: 0x7f070065
			public const int cancelStockScan = 2131165285;
			
			// aapt resource value: 0x7f070037
			public const int catHead = 2131165239;
			
			// aapt resource value: 0x7f07008e
			public const int catalogue = 2131165326;
			
			// aapt resource value: 0x7f07004b
			public const int catalogueHead = 2131165259;
			
			// aapt resource value: 0x7f070038
			public const int category = 2131165240;
			
			// aapt resource value: 0x7f07008d
			public const int cathead = 2131165325;
			
			// aapt resource value: 0x7f07004c
			public const int catlText1 = 2131165260;
			
			// aapt resource value: 0x7f07004e
			public const int catlText2 = 2131165262;
			
			// aapt resource value: 0x7f070050
			public const int catlText3 = 2131165264;
			
			// aapt resource value: 0x7f0700a5
			public const int closeButton1 = 2131165349;
			
			// aapt resource value: 0x7f070064
			public const int completeStockScan = 2131165284;
			
			// aapt resource value: 0x7f07006b
			public const int contentFrame = 2131165291;
			
			// aapt resource value: 0x7f070053
			public const int dateText1 = 2131165267;
			
			// aapt resource value: 0x7f070055
			public const int dateText2 = 2131165269;
			
			// aapt resource value: 0x7f070057
			public const int dateText3 = 2131165271;
			
			// aapt resource value: 0x7f070052
			public const int datehead = 2131165266;
			
			// aapt resource value: 0x7f07005c
			public const int enterBarcode = 2131165276;
			
			// aapt resource value: 0x7f070036
			public const int fullDescription = 2131165238;
			
			// aapt resource value: 0x7f070086
			public const int fulldescription = 2131165318;
			
			// aapt resource value: 0x7f070009
			public const int gapCheck = 2131165193;
			
			// aapt resource value: 0x7f07008c
			public const int gp = 2131165324;
			
			// aapt resource value: 0x7f070002
			public const int gridLayout1 = 2131165186;
			
			// aapt resource value: 0x7f0700a0
			public const int header_text = 2131165344;
			
			// aapt resource value: 0x7f070006
			public const int highValue = 2131165190;
			
			// aapt resource value: 0x7f07000f
			public const int hist_header = 2131165199;
			
			// aapt resource value: 0x7f070010
			public const int hist_imageView1 = 2131165200;
			
			// aapt resource value: 0x7f07000e
			public const int hist_space1 = 2131165198;
			
			// aapt resource value: 0x7f070012
			public const int hist_stockCode = 2131165202;
			
			// aapt resource value: 0x7f07009e
			public const int homeButton = 2131165342;
			
			// aapt resource value: 0x7f070014
			public const int hscrll1 = 2131165204;
			
			// aapt resource value: 0x7f070081
			public const int ibtnHighvalue = 2131165313;
			
			// aapt resource value: 0x7f07009f
			public const int ibtnHistory = 2131165343;
			
			// aapt resource value: 0x7f070083
			public const int ibtnSearch = 2131165315;
			
			// aapt resource value: 0x7f070080
			public const int ibtnSscan = 2131165312;
			
			// aapt resource value: 0x7f070000
			public const int imageView1 = 2131165184;
			
			// aapt resource value: 0x7f070022
			public const int ipAddress = 2131165218;
			
			// aapt resource value: 0x7f070003
			public const int linearLayout1 = 2131165187;
			
			// aapt resource value: 0x7f07000d
			public const int linearLayout2 = 2131165197;
			
			// aapt resource value: 0x7f070024
			public const int linearLayout3 = 2131165220;
			
			// aapt resource value: 0x7f070028
			public const int linearLayout5 = 2131165224;
			
			// aapt resource value: 0x7f0700a8
			public const int listtype = 2131165352;
			
			// aapt resource value: 0x7f07007f
			public const int loader = 2131165311;
			
			// aapt resource value: 0x7f07001e
			public const int login = 2131165214;
			
			// aapt resource value: 0x7f07001b
			public const int loginlayout = 2131165211;
			
			// aapt resource value: 0x7f07000c
			public const int logout = 2131165196;
			
			// aapt resource value: 0x7f070034
			public const int mainHead = 2131165236;
			
			// aapt resource value: 0x7f070033
			public const int mainStockLayout = 2131165235;
			
			// aapt resource value: 0x7f070035
			public const int makeModel = 2131165237;
			
			// aapt resource value: 0x7f070085
			public const int makemodel = 2131165317;
			
			// aapt resource value: 0x7f070021
			public const int messagetext = 2131165217;
			
			// aapt resource value: 0x7f070026
			public const int newPrice = 2131165222;
			
			// aapt resource value: 0x7f07009a
			public const int newRrp = 2131165338;
			
			// aapt resource value: 0x7f07001d
			public const int password = 2131165213;
			
			// aapt resource value: 0x7f070025
			public const int priceHeading = 2131165221;
			
			// aapt resource value: 0x7f07002a
			public const int price_btnCancel = 2131165226;
			
			// aapt resource value: 0x7f070029
			public const int price_btnSave = 2131165225;
			
			// aapt resource value: 0x7f070027
			public const int price_reason = 2131165223;
			
			// aapt resource value: 0x7f07007e
			public const int progress = 2131165310;
			
			// aapt resource value: 0x7f070090
			public const int purchasedate = 2131165328;
			
			// aapt resource value: 0x7f070091
			public const int qrdate = 2131165329;
			
			// aapt resource value: 0x7f070007
			public const int quarenteenCheck = 2131165191;
			
			// aapt resource value: 0x7f070008
			public const int repairStockCheck = 2131165192;
			
			// aapt resource value: 0x7f07008b
			public const int retailprice = 2131165323;
			
			// aapt resource value: 0x7f070023
			public const int retry = 2131165219;
			
			// aapt resource value: 0x7f07006a
			public const int runStockTake = 2131165290;
			
			// aapt resource value: 0x7f070013
			public const int scrollView1 = 2131165203;
			
			// aapt resource value: 0x7f07001f
			public const int serverconprogress = 2131165215;
			
			// aapt resource value: 0x7f070020
			public const int serverprogress = 2131165216;
			
			// aapt resource value: 0x7f070089
			public const int soh = 2131165321;
			
			// aapt resource value: 0x7f070031
			public const int space1 = 2131165233;
			
			// aapt resource value: 0x7f070011
			public const int space2 = 2131165201;
			
			// aapt resource value: 0x7f070051
			public const int space3 = 2131165265;
			
			// aapt resource value: 0x7f070058
			public const int space4 = 2131165272;
			
			// aapt resource value: 0x7f07002c
			public const int spinFromStatus = 2131165228;
			
			// aapt resource value: 0x7f070068
			public const int spinStatus = 2131165288;
			
			// aapt resource value: 0x7f070067
			public const int spinStockType = 2131165287;
			
			// aapt resource value: 0x7f070069
			public const int spincategory = 2131165289;
			
			// aapt resource value: 0x7f07002d
			public const int statusQty = 2131165229;
			
			// aapt resource value: 0x7f07002e
			public const int status_Reason = 2131165230;
			
			// aapt resource value: 0x7f070030
			public const int status_btnCancel = 2131165232;
			
			// aapt resource value: 0x7f07002f
			public const int status_btnSave = 2131165231;
			
			// aapt resource value: 0x7f070061
			public const int stoProgressText = 2131165281;
			
			// aapt resource value: 0x7f070032
			public const int stockCode = 2131165234;
			
			// aapt resource value: 0x7f07005f
			public const int stockItems = 2131165279;
			
			// aapt resource value: 0x7f070004
			public const int stockQuery = 2131165188;
			
			// aapt resource value: 0x7f07000a
			public const int stockTake = 2131165194;
			
			// aapt resource value: 0x7f070066
			public const int stockTakeHeading = 2131165286;
			
			// aapt resource value: 0x7f070084
			public const int stockcode = 2131165316;
			
			// aapt resource value: 0x7f0700a9
			public const int stocklist = 2131165353;
			
			// aapt resource value: 0x7f070088
			public const int stockstatus = 2131165320;
			
			// aapt resource value: 0x7f070087
			public const int stocktype = 2131165319;
			
			// aapt resource value: 0x7f07008f
			public const int suppliersoh = 2131165327;
			
			// aapt resource value: 0x7f070016
			public const int table_main = 2131165206;
			
			// aapt resource value: 0x7f07003c
			public const int textStockType = 2131165244;
			
			// aapt resource value: 0x7f070001
			public const int textView1 = 2131165185;
			
			// aapt resource value: 0x7f070005
			public const int textView2 = 2131165189;
			
			// aapt resource value: 0x7f07003b
			public const int textView3 = 2131165243;
			
			// aapt resource value: 0x7f07003e
			public const int textView5 = 2131165246;
			
			// aapt resource value: 0x7f070041
			public const int textView7 = 2131165249;
			
			// aapt resource value: 0x7f070097
			public const int tt_history = 2131165335;
			
			// aapt resource value: 0x7f07004d
			public const int txtCatStatus = 2131165261;
			
			// aapt resource value: 0x7f070099
			public const int txtCurrRRP = 2131165337;
			
			// aapt resource value: 0x7f07004a
			public const int txtGP = 2131165258;
			
			// aapt resource value: 0x7f07005e
			public const int txtHeading = 2131165278;
			
			// aapt resource value: 0x7f070054
			public const int txtPurchaseDate = 2131165268;
			
			// aapt resource value: 0x7f070056
			public const int txtQrdate = 2131165270;
			
			// aapt resource value: 0x7f07009b
			public const int txtReason = 2131165339;
			
			// aapt resource value: 0x7f070047
			public const int txtRetailPrice = 2131165255;
			
			// aapt resource value: 0x7f0700a7
			public const int txtScanProgress = 2131165351;
			
			// aapt resource value: 0x7f070082
			public const int txtSearch = 2131165314;
			
			// aapt resource value: 0x7f070042
			public const int txtSoh = 2131165250;
			
			// aapt resource value: 0x7f070098
			public const int txtStockCode = 2131165336;
			
			// aapt resource value: 0x7f07003f
			public const int txtStockStatus = 2131165247;
			
			// aapt resource value: 0x7f07004f
			public const int txtSupplierSoh = 2131165263;
			
			// aapt resource value: 0x7f070045
			public const int txtUnitCost = 2131165253;
			
			// aapt resource value: 0x7f07005b
			public const int txtWarning = 2131165275;
			
			// aapt resource value: 0x7f070049
			public const int txtgplabel = 2131165257;
			
			// aapt resource value: 0x7f070039
			public const int typehead = 2131165241;
			
			// aapt resource value: 0x7f07003a
			public const int typetext1 = 2131165242;
			
			// aapt resource value: 0x7f07003d
			public const int typetext2 = 2131165245;
			
			// aapt resource value: 0x7f070040
			public const int typetext3 = 2131165248;
			
			// aapt resource value: 0x7f070043
			public const int unitHead = 2131165251;
			
			// aapt resource value: 0x7f070044
			public const int unitText1 = 2131165252;
			
			// aapt resource value: 0x7f070046
			public const int unitText2 = 2131165254;
			
			// aapt resource value: 0x7f070048
			public const int unitText3 = 2131165256;
			
			// aapt resource value: 0x7f07008a
			public const int unitcost = 2131165322;
			
			// aapt resource value: 0x7f07002b
			public const int update_textTargetStatus = 2131165227;
			
			// aapt resource value: 0x7f07001c
			public const int username = 2131165212;
			
			// aapt resource value: 0x7f070063
			public const int viewNotScanned = 2131165283;
			
			// aapt resource value: 0x7f070062
			public const int viewScanned = 2131165282;
			
			// aapt resource value: 0x7f070092
			public const int warning = 2131165330;
			
			// aapt resource value: 0x7f07005a
			public const int warningImage = 2131165274;
			
			// aapt resource value: 0x7f070059
			public const int warnings = 2131165273;
			
			// aapt resource value: 0x7f070093
			public const int warningtext = 2131165331;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Layout {
			
			// aapt resource value: 0x7f030000
			public const int CoreNavi = 2130903040;
			
			// aapt resource value: 0x7f03000c
			public const int CoreNaviPage = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int CustomOverlay = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int HistoryPage = 2130903054;
			
			// aapt resource value: 0x7f030002
			public const int Main = 2130903042;
			
			// aapt resource value: 0x7f03000f
			public const int Overlay = 2130903055;
			
			// aapt resource value: 0x7f030003
			public const int PriceUpdate = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int StatusUpdate = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int StockDetail = 2130903045;
			
			// aapt resource value: 0x7f030010
			public const int StockDetailPage = 2130903056;
			
			// aapt resource value: 0x7f030006
			public const int StockQuery = 2130903046;
			
			// aapt resource value: 0x7f030011
			public const int StockQueryPage = 2130903057;
			
			// aapt resource value: 0x7f030007
			public const int StockTakeItemList = 2130903047;
			
			// aapt resource value: 0x7f030012
			public const int StockTakeListPage = 2130903058;
			
			// aapt resource value: 0x7f030008
			public const int StockTakeOveraly = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int StockTakeSelection = 2130903049;
			
			// aapt resource value: 0x7f030001
			public const int history = 2130903041;
			
			// aapt resource value: 0x7f03000a
			public const int zxingscanneractivitylayout = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int zxingscannerfragmentlayout = 2130903051;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class Menu {
			
			// aapt resource value: 0x7f060000
			public const int historyMenu = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int stockfunction = 2131099649;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public class String {
			
			// aapt resource value: 0x7f040001
			public const int app_name = 2130968577;
			
			// aapt resource value: 0x7f040000
			public const int hello = 2130968576;
			
			// aapt resource value: 0x7f040002
			public const int planet_prompt = 2130968578;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public class Style {
			
			// aapt resource value: 0x7f050000
			public const int AppTheme = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int PopupMenu = 2131034113;
			
			// aapt resource value: 0x7f050002
			public const int PopupMenuTextAppearance = 2131034114;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
