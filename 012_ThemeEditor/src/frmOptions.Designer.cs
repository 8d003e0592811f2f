using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ThemeEditor
{
	[DesignerGenerated()]
	public class frmOptions : Form
	{
		private string oldWidth;
		private string oldheight;
		private bool bChange;
		private IContainer components;
		private Label _lblMainFontSize;
		private TextBox _txtMainFontSize;
		private CheckBox _chkShowSelectionText;
		private CheckBox _chkRightJustifyTitleText;
		private CheckBox _chkShowListNumbers;
		private GroupBox _grpSettings;
		private GroupBox _grpFonts;
		private TextBox _txtMainFontStyle;
		private Label _lblMainFontStyle;
		private TabControl _tabOptions;
		private TabPage _tabGeneral;
		private TabPage _tabFonts;
		private TabPage _tabSettings;
		private TabPage _tabEditor;
		private CheckBox _chkOutlineFonts;
		private CheckBox _chkLowerCaseTitleFont;
		private TextBox _txtTitleFontStyle;
		private Label _lblTitleFontStyle;
		private Label _lblTitleFontSize;
		private TextBox _txtTitleFontName;
		private TextBox _txtTitleFontSize;
		private Button _btnTitleFont;
		private Label _lblTitleFontName;
		private GroupBox _grpTheme;
		private Label _lbltimes;
		private Button _btnOk;
		private Button _btnCancel;
		private Button _btnMainFont;
		private TextBox _txtMainFontName;
		private TextBox _txtHeight;
		private TextBox _txtWidth;
		private Label _lblGrid;
		private Label _lblMainFontName;
		private Label _lblX2;
		private TextBox _txtResY;
		private TextBox _txtResX;
		private Label _lblSize;
		private Label _lblResolution;
		private TextBox _txtThemeName;
		private Label _lblThemeName;
		private CheckBox _chkBackgroundImage;
		private CheckBox _chkAnimateBackground;
		private CheckBox _chkAlphaBlendVideos;
		private CheckBox _chkWhiteDialogText;
		private Button _btnTextColor;
		private GroupBox _grpEditor;
		private Label _lblImageEditor;
		private TextBox _txtImageEditor;
		private Button _btnBrowseImageEditor;
		private Button _btnOutlineColor;
		private TextBox _txtGridSize;
		private CheckBox _chkBackgroundSnap;
		private CheckBox _chkAnimatedSelector;
		private CheckBox _chkShowButtons;
		private CheckBox _chkShowDateTime;
		private CheckBox _chkArcadeMode;
		private CheckBox _chkCustomEmulatorLayouts;
		private CheckBox _chkCustomControlPanel;
		private CheckBox _chkRotatePlus90;
		private CheckBox _chkDisplayTitleText;
		private CheckBox _chkDisplayEmulatorMenus;
		private CheckBox _chkCustomModuleLayouts;
		private CheckBox _chkShowWeather;
		private CheckBox _ChkAlpha;
		private CheckBox _chkDesc;
		private CheckBox _chkForeGround;
		private CheckBox _chkStaticStartPageList;
		private CheckBox _chkWeatherConditionICON;
		private CheckBox _ChkDontZoomStartPageLogos;

		internal virtual Label lblMainFontSize
		{
			get
			{
				return this._lblMainFontSize;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._lblMainFontSize = value;
			}
		}

		internal virtual TextBox txtMainFontSize
		{
			get
			{
				return this._txtMainFontSize;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._txtMainFontSize = value;
			}
		}

		internal virtual CheckBox chkShowSelectionText
		{
			get
			{
				return this._chkShowSelectionText;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._chkShowSelectionText = value;
			}
		}

		internal virtual CheckBox chkRightJustifyTitleText
		{
			get
			{
				return this._chkRightJustifyTitleText;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._chkRightJustifyTitleText = value;
			}
		}

		internal virtual CheckBox chkShowListNumbers
		{
			get
			{
				return this._chkShowListNumbers;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._chkShowListNumbers = value;
			}
		}

		internal virtual GroupBox grpSettings
		{
			get
			{
				return this._grpSettings;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._grpSettings = value;
			}
		}

		internal virtual GroupBox grpFonts
		{
			get
			{
				return this._grpFonts;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._grpFonts = value;
			}
		}

		internal virtual TextBox txtMainFontStyle
		{
			get
			{
				return this._txtMainFontStyle;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._txtMainFontStyle = value;
			}
		}

		internal virtual Label lblMainFontStyle
		{
			get
			{
				return this._lblMainFontStyle;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._lblMainFontStyle = value;
			}
		}

		internal virtual TabControl tabOptions
		{
			get
			{
				return this._tabOptions;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._tabOptions = value;
			}
		}

		internal virtual TabPage tabGeneral
		{
			get
			{
				return this._tabGeneral;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._tabGeneral = value;
			}
		}

		internal virtual TabPage tabFonts
		{
			get
			{
				return this._tabFonts;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._tabFonts = value;
			}
		}

		internal virtual TabPage tabSettings
		{
			get
			{
				return this._tabSettings;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._tabSettings = value;
			}
		}

		internal virtual TabPage tabEditor
		{
			get
			{
				return this._tabEditor;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._tabEditor = value;
			}
		}

		internal virtual CheckBox chkOutlineFonts
		{
			get
			{
				return this._chkOutlineFonts;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._chkOutlineFonts = value;
			}
		}

		internal virtual CheckBox chkLowerCaseTitleFont
		{
			get
			{
				return this._chkLowerCaseTitleFont;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._chkLowerCaseTitleFont = value;
			}
		}

		internal virtual TextBox txtTitleFontStyle
		{
			get
			{
				return this._txtTitleFontStyle;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._txtTitleFontStyle = value;
			}
		}

		internal virtual Label lblTitleFontStyle
		{
			get
			{
				return this._lblTitleFontStyle;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._lblTitleFontStyle = value;
			}
		}

		internal virtual Label lblTitleFontSize
		{
			get
			{
				return this._lblTitleFontSize;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._lblTitleFontSize = value;
			}
		}

		internal virtual TextBox txtTitleFontName
		{
			get
			{
				return this._txtTitleFontName;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._txtTitleFontName = value;
			}
		}

		internal virtual TextBox txtTitleFontSize
		{
			get
			{
				return this._txtTitleFontSize;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._txtTitleFontSize = value;
			}
		}

		internal virtual Button btnTitleFont
		{
			get
			{
				return this._btnTitleFont;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.btnTitleFont_Click);
				Button btnTitleFont = this._btnTitleFont;
				bool flag = btnTitleFont != null;
				if (flag)
				{
					btnTitleFont.Click -= value2;
				}
				this._btnTitleFont = value;
				btnTitleFont = this._btnTitleFont;
				flag = (btnTitleFont != null);
				if (flag)
				{
					btnTitleFont.Click += value2;
				}
			}
		}

		internal virtual Label lblTitleFontName
		{
			get
			{
				return this._lblTitleFontName;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._lblTitleFontName = value;
			}
		}

		internal virtual GroupBox grpTheme
		{
			get
			{
				return this._grpTheme;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._grpTheme = value;
			}
		}

		internal virtual Label lbltimes
		{
			get
			{
				return this._lbltimes;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._lbltimes = value;
			}
		}

		internal virtual Button btnOk
		{
			get
			{
				return this._btnOk;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.btnOk_Click);
				Button btnOk = this._btnOk;
				bool flag = btnOk != null;
				if (flag)
				{
					btnOk.Click -= value2;
				}
				this._btnOk = value;
				btnOk = this._btnOk;
				flag = (btnOk != null);
				if (flag)
				{
					btnOk.Click += value2;
				}
			}
		}

		internal virtual Button btnCancel
		{
			get
			{
				return this._btnCancel;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.btnCancel_Click);
				Button btnCancel = this._btnCancel;
				bool flag = btnCancel != null;
				if (flag)
				{
					btnCancel.Click -= value2;
				}
				this._btnCancel = value;
				btnCancel = this._btnCancel;
				flag = (btnCancel != null);
				if (flag)
				{
					btnCancel.Click += value2;
				}
			}
		}

		internal virtual Button btnMainFont
		{
			get
			{
				return this._btnMainFont;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.btnMainFont_Click);
				Button btnMainFont = this._btnMainFont;
				bool flag = btnMainFont != null;
				if (flag)
				{
					btnMainFont.Click -= value2;
				}
				this._btnMainFont = value;
				btnMainFont = this._btnMainFont;
				flag = (btnMainFont != null);
				if (flag)
				{
					btnMainFont.Click += value2;
				}
			}
		}

		internal virtual TextBox txtMainFontName
		{
			get
			{
				return this._txtMainFontName;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._txtMainFontName = value;
			}
		}

		internal virtual TextBox txtHeight
		{
			get
			{
				return this._txtHeight;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				KeyPressEventHandler value2 = new KeyPressEventHandler(this.txtHeight_KeyPress);
				EventHandler value3 = new EventHandler(this.txtheight_TextChanged);
				TextBox txtHeight = this._txtHeight;
				bool flag = txtHeight != null;
				if (flag)
				{
					txtHeight.KeyPress -= value2;
					txtHeight.TextChanged -= value3;
				}
				this._txtHeight = value;
				txtHeight = this._txtHeight;
				flag = (txtHeight != null);
				if (flag)
				{
					txtHeight.KeyPress += value2;
					txtHeight.TextChanged += value3;
				}
			}
		}

		internal virtual TextBox txtWidth
		{
			get
			{
				return this._txtWidth;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				KeyPressEventHandler value2 = new KeyPressEventHandler(this.txtWidth_KeyPress);
				EventHandler value3 = new EventHandler(this.txtWidth_TextChanged);
				TextBox txtWidth = this._txtWidth;
				bool flag = txtWidth != null;
				if (flag)
				{
					txtWidth.KeyPress -= value2;
					txtWidth.TextChanged -= value3;
				}
				this._txtWidth = value;
				txtWidth = this._txtWidth;
				flag = (txtWidth != null);
				if (flag)
				{
					txtWidth.KeyPress += value2;
					txtWidth.TextChanged += value3;
				}
			}
		}

		internal virtual Label lblGrid
		{
			get
			{
				return this._lblGrid;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._lblGrid = value;
			}
		}

		internal virtual Label lblMainFontName
		{
			get
			{
				return this._lblMainFontName;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._lblMainFontName = value;
			}
		}

		internal virtual Label lblX2
		{
			get
			{
				return this._lblX2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._lblX2 = value;
			}
		}

		internal virtual TextBox txtResY
		{
			get
			{
				return this._txtResY;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				KeyPressEventHandler value2 = new KeyPressEventHandler(this.txtResY_KeyPress);
				EventHandler value3 = new EventHandler(this.txtResY_TextChanged);
				TextBox txtResY = this._txtResY;
				bool flag = txtResY != null;
				if (flag)
				{
					txtResY.KeyPress -= value2;
					txtResY.TextChanged -= value3;
				}
				this._txtResY = value;
				txtResY = this._txtResY;
				flag = (txtResY != null);
				if (flag)
				{
					txtResY.KeyPress += value2;
					txtResY.TextChanged += value3;
				}
			}
		}

		internal virtual TextBox txtResX
		{
			get
			{
				return this._txtResX;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				KeyPressEventHandler value2 = new KeyPressEventHandler(this.txtResX_KeyPress);
				EventHandler value3 = new EventHandler(this.txtResX_TextChanged);
				TextBox txtResX = this._txtResX;
				bool flag = txtResX != null;
				if (flag)
				{
					txtResX.KeyPress -= value2;
					txtResX.TextChanged -= value3;
				}
				this._txtResX = value;
				txtResX = this._txtResX;
				flag = (txtResX != null);
				if (flag)
				{
					txtResX.KeyPress += value2;
					txtResX.TextChanged += value3;
				}
			}
		}

		internal virtual Label lblSize
		{
			get
			{
				return this._lblSize;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._lblSize = value;
			}
		}

		internal virtual Label lblResolution
		{
			get
			{
				return this._lblResolution;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._lblResolution = value;
			}
		}

		internal virtual TextBox txtThemeName
		{
			get
			{
				return this._txtThemeName;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.txtThemeName_TextChanged);
				TextBox txtThemeName = this._txtThemeName;
				bool flag = txtThemeName != null;
				if (flag)
				{
					txtThemeName.TextChanged -= value2;
				}
				this._txtThemeName = value;
				txtThemeName = this._txtThemeName;
				flag = (txtThemeName != null);
				if (flag)
				{
					txtThemeName.TextChanged += value2;
				}
			}
		}

		internal virtual Label lblThemeName
		{
			get
			{
				return this._lblThemeName;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._lblThemeName = value;
			}
		}

		internal virtual CheckBox chkBackgroundImage
		{
			get
			{
				return this._chkBackgroundImage;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._chkBackgroundImage = value;
			}
		}

		internal virtual CheckBox chkAnimateBackground
		{
			get
			{
				return this._chkAnimateBackground;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._chkAnimateBackground = value;
			}
		}

		internal virtual CheckBox chkAlphaBlendVideos
		{
			get
			{
				return this._chkAlphaBlendVideos;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._chkAlphaBlendVideos = value;
			}
		}

		internal virtual CheckBox chkWhiteDialogText
		{
			get
			{
				return this._chkWhiteDialogText;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._chkWhiteDialogText = value;
			}
		}

		internal virtual Button btnTextColor
		{
			get
			{
				return this._btnTextColor;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.btnTextColor_Click);
				Button btnTextColor = this._btnTextColor;
				bool flag = btnTextColor != null;
				if (flag)
				{
					btnTextColor.Click -= value2;
				}
				this._btnTextColor = value;
				btnTextColor = this._btnTextColor;
				flag = (btnTextColor != null);
				if (flag)
				{
					btnTextColor.Click += value2;
				}
			}
		}

		internal virtual GroupBox grpEditor
		{
			get
			{
				return this._grpEditor;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._grpEditor = value;
			}
		}

		internal virtual Label lblImageEditor
		{
			get
			{
				return this._lblImageEditor;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._lblImageEditor = value;
			}
		}

		internal virtual TextBox txtImageEditor
		{
			get
			{
				return this._txtImageEditor;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._txtImageEditor = value;
			}
		}

		internal virtual Button btnBrowseImageEditor
		{
			get
			{
				return this._btnBrowseImageEditor;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.btnBrowseImageEditor_Click);
				Button btnBrowseImageEditor = this._btnBrowseImageEditor;
				bool flag = btnBrowseImageEditor != null;
				if (flag)
				{
					btnBrowseImageEditor.Click -= value2;
				}
				this._btnBrowseImageEditor = value;
				btnBrowseImageEditor = this._btnBrowseImageEditor;
				flag = (btnBrowseImageEditor != null);
				if (flag)
				{
					btnBrowseImageEditor.Click += value2;
				}
			}
		}

		internal virtual Button btnOutlineColor
		{
			get
			{
				return this._btnOutlineColor;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.btnOutlineColor_Click);
				Button btnOutlineColor = this._btnOutlineColor;
				bool flag = btnOutlineColor != null;
				if (flag)
				{
					btnOutlineColor.Click -= value2;
				}
				this._btnOutlineColor = value;
				btnOutlineColor = this._btnOutlineColor;
				flag = (btnOutlineColor != null);
				if (flag)
				{
					btnOutlineColor.Click += value2;
				}
			}
		}

		internal virtual TextBox txtGridSize
		{
			get
			{
				return this._txtGridSize;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				KeyPressEventHandler value2 = new KeyPressEventHandler(this.txtGrid_KeyPress);
				EventHandler value3 = new EventHandler(this.txtGridSize_TextChanged);
				TextBox txtGridSize = this._txtGridSize;
				bool flag = txtGridSize != null;
				if (flag)
				{
					txtGridSize.KeyPress -= value2;
					txtGridSize.TextChanged -= value3;
				}
				this._txtGridSize = value;
				txtGridSize = this._txtGridSize;
				flag = (txtGridSize != null);
				if (flag)
				{
					txtGridSize.KeyPress += value2;
					txtGridSize.TextChanged += value3;
				}
			}
		}

		internal virtual CheckBox chkBackgroundSnap
		{
			get
			{
				return this._chkBackgroundSnap;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._chkBackgroundSnap = value;
			}
		}

		internal virtual CheckBox chkAnimatedSelector
		{
			get
			{
				return this._chkAnimatedSelector;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._chkAnimatedSelector = value;
			}
		}

		internal virtual CheckBox chkShowButtons
		{
			get
			{
				return this._chkShowButtons;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._chkShowButtons = value;
			}
		}

		internal virtual CheckBox chkShowDateTime
		{
			get
			{
				return this._chkShowDateTime;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._chkShowDateTime = value;
			}
		}

		internal virtual CheckBox chkArcadeMode
		{
			get
			{
				return this._chkArcadeMode;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._chkArcadeMode = value;
			}
		}

		internal virtual CheckBox chkCustomEmulatorLayouts
		{
			get
			{
				return this._chkCustomEmulatorLayouts;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.chkCustomEmulatorLayouts_CheckedChanged);
				CheckBox chkCustomEmulatorLayouts = this._chkCustomEmulatorLayouts;
				bool flag = chkCustomEmulatorLayouts != null;
				if (flag)
				{
					chkCustomEmulatorLayouts.CheckedChanged -= value2;
				}
				this._chkCustomEmulatorLayouts = value;
				chkCustomEmulatorLayouts = this._chkCustomEmulatorLayouts;
				flag = (chkCustomEmulatorLayouts != null);
				if (flag)
				{
					chkCustomEmulatorLayouts.CheckedChanged += value2;
				}
			}
		}

		internal virtual CheckBox chkCustomControlPanel
		{
			get
			{
				return this._chkCustomControlPanel;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._chkCustomControlPanel = value;
			}
		}

		internal virtual CheckBox chkRotatePlus90
		{
			get
			{
				return this._chkRotatePlus90;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._chkRotatePlus90 = value;
			}
		}

		internal virtual CheckBox chkDisplayTitleText
		{
			get
			{
				return this._chkDisplayTitleText;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._chkDisplayTitleText = value;
			}
		}

		internal virtual CheckBox chkDisplayEmulatorMenus
		{
			get
			{
				return this._chkDisplayEmulatorMenus;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._chkDisplayEmulatorMenus = value;
			}
		}

		internal virtual CheckBox chkCustomModuleLayouts
		{
			get
			{
				return this._chkCustomModuleLayouts;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._chkCustomModuleLayouts = value;
			}
		}

		internal virtual CheckBox chkShowWeather
		{
			get
			{
				return this._chkShowWeather;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.chkShowWeather_CheckedChanged);
				CheckBox chkShowWeather = this._chkShowWeather;
				bool flag = chkShowWeather != null;
				if (flag)
				{
					chkShowWeather.CheckedChanged -= value2;
				}
				this._chkShowWeather = value;
				chkShowWeather = this._chkShowWeather;
				flag = (chkShowWeather != null);
				if (flag)
				{
					chkShowWeather.CheckedChanged += value2;
				}
			}
		}

		internal virtual CheckBox ChkAlpha
		{
			get
			{
				return this._ChkAlpha;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ChkAlpha = value;
			}
		}

		internal virtual CheckBox chkDesc
		{
			get
			{
				return this._chkDesc;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._chkDesc = value;
			}
		}

		internal virtual CheckBox chkForeGround
		{
			get
			{
				return this._chkForeGround;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._chkForeGround = value;
			}
		}

		internal virtual CheckBox chkStaticStartPageList
		{
			get
			{
				return this._chkStaticStartPageList;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._chkStaticStartPageList = value;
			}
		}

		internal virtual CheckBox chkWeatherConditionICON
		{
			get
			{
				return this._chkWeatherConditionICON;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._chkWeatherConditionICON = value;
			}
		}

		internal virtual CheckBox ChkDontZoomStartPageLogos
		{
			get
			{
				return this._ChkDontZoomStartPageLogos;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ChkDontZoomStartPageLogos = value;
			}
		}

		public frmOptions()
		{
			base.Load += new EventHandler(this.frmOptions_Load);
			this.bChange = false;
			this.InitializeComponent();
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			bool flag = this.bChange;
			if (flag)
			{
				bool flag2 = Operators.CompareString(this.txtWidth.Text, "", false) == 0;
				if (flag2)
				{
					this.txtWidth.Text = "0";
				}
				flag2 = (Operators.CompareString(this.txtHeight.Text, "", false) == 0);
				if (flag2)
				{
					this.txtHeight.Text = "0";
				}
				flag2 = (Operators.CompareString(this.txtResX.Text, "", false) == 0);
				if (flag2)
				{
					this.txtResX.Text = "0";
				}
				flag2 = (Operators.CompareString(this.txtResY.Text, "", false) == 0);
				if (flag2)
				{
					this.txtResY.Text = "0";
				}
				flag2 = (Operators.CompareString(this.txtGridSize.Text, "", false) == 0);
				if (flag2)
				{
					this.txtGridSize.Text = "0";
				}
				int gridSize;
				flag2 = (!int.TryParse(this.txtGridSize.Text, out gridSize) || gridSize < 8);
				if (flag2)
				{
					this.txtGridSize.Text = "8";
				}
				Theme.Name = this.txtThemeName.Text;
				int value;
				Theme.Width = int.TryParse(this.txtWidth.Text, out value) ? value : Theme.Width;
				Theme.Height = int.TryParse(this.txtHeight.Text, out value) ? value : Theme.Height;
				Theme.ResX = int.TryParse(this.txtResX.Text, out value) ? value : Theme.ResX;
				Theme.ResY = int.TryParse(this.txtResY.Text, out value) ? value : Theme.ResY;

				Theme.MainFont = new Font(this.txtMainFontName.Text, Convert.StrToInt(this.txtMainFontSize.Text, 0), Convert.StrToFontStyle(this.txtMainFontStyle.Text));
				Theme.TitleFont = new Font(this.txtTitleFontName.Text, Convert.StrToInt(this.txtTitleFontSize.Text, 0), Convert.StrToFontStyle(this.txtTitleFontStyle.Text));
				Globals.MyObjects.SetMainFont(Theme.MainFont);

				Theme.TextColor = this.btnTextColor.BackColor;
				Theme.OutlineColor = this.btnOutlineColor.BackColor;
				Theme.ArcadeMode = this.chkArcadeMode.Checked;
				Theme.AlphaChannel = this.ChkAlpha.Checked;
				Theme.PopUpDescription = this.chkDesc.Checked;
				Theme.StaticStartPageList = this.chkStaticStartPageList.Checked;
				Theme.WeatherConditionIcon = this.chkWeatherConditionICON.Checked;
				Theme.DontZoomStartPageLogos = this.ChkDontZoomStartPageLogos.Checked;
				Theme.BackgroundImage = this.chkBackgroundImage.Checked;
				Theme.BackgroundSnap = this.chkBackgroundSnap.Checked;
				Theme.AnimateBackground = this.chkAnimateBackground.Checked;
				Theme.AlphaBlendVideos = this.chkAlphaBlendVideos.Checked;
				Theme.WhiteDialogText = this.chkWhiteDialogText.Checked;
				Theme.OutlineFonts = this.chkOutlineFonts.Checked;
				Theme.AnimatedSelector = this.chkAnimatedSelector.Checked;
				Theme.ShowButtons = this.chkShowButtons.Checked;
				Theme.ShowWeather = this.chkShowWeather.Checked;
				Theme.ForeGroundTopMost = this.chkForeGround.Checked;
				Theme.ShowDateTime = this.chkShowDateTime.Checked;
				Theme.DisplayTitleText = this.chkDisplayTitleText.Checked;
				Theme.ShowListNumbers = this.chkShowListNumbers.Checked;
				Theme.CustomEmulatorLayouts = this.chkCustomEmulatorLayouts.Checked;
				Theme.CustomModuleLayouts = this.chkCustomModuleLayouts.Checked;
				Theme.CustomControlPanel = this.chkCustomControlPanel.Checked;
				Theme.DisplayEmulatorMenus = this.chkDisplayEmulatorMenus.Checked;
				Theme.RotatePlus90 = this.chkRotatePlus90.Checked;
				Theme.LowerCaseTitleFont = this.chkLowerCaseTitleFont.Checked;
				Theme.ShowSelectionText = this.chkShowSelectionText.Checked;
				Theme.RightJustifyTitleText = this.chkRightJustifyTitleText.Checked;

				Editor.ImageEditor = this.txtImageEditor.Text;
				Editor.GridSize = Conversions.ToInteger(this.txtGridSize.Text);

				Globals.bSaveOnExit = true;
				Globals.MainForm.CheckTemplateObject();
			}
			base.Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void txtWidth_KeyPress(object sender, KeyPressEventArgs e)
		{
			bool flag = !Versioned.IsNumeric(e.KeyChar) && e.KeyChar != '\b';
			if (flag)
			{
				e.Handled = true;
			}
		}

		private void txtHeight_KeyPress(object sender, KeyPressEventArgs e)
		{
			bool flag = !Versioned.IsNumeric(e.KeyChar) && e.KeyChar != '\b';
			if (flag)
			{
				e.Handled = true;
			}
		}

		private void txtResX_KeyPress(object sender, KeyPressEventArgs e)
		{
			bool flag = !Versioned.IsNumeric(e.KeyChar) && e.KeyChar != '\b';
			if (flag)
			{
				e.Handled = true;
			}
		}

		private void txtResY_KeyPress(object sender, KeyPressEventArgs e)
		{
			bool flag = !Versioned.IsNumeric(e.KeyChar) && e.KeyChar != '\b';
			if (flag)
			{
				e.Handled = true;
			}
		}

		private void txtGrid_KeyPress(object sender, KeyPressEventArgs e)
		{
			bool flag = !Versioned.IsNumeric(e.KeyChar) && e.KeyChar != '\b';
			if (flag)
			{
				e.Handled = true;
			}
		}

		private void txtThemeName_TextChanged(object sender, EventArgs e)
		{
			this.bChange = true;
		}

		private void txtWidth_TextChanged(object sender, EventArgs e)
		{
			this.bChange = true;
		}

		private void txtheight_TextChanged(object sender, EventArgs e)
		{
			this.bChange = true;
		}

		private void txtResX_TextChanged(object sender, EventArgs e)
		{
			this.bChange = true;
		}

		private void txtResY_TextChanged(object sender, EventArgs e)
		{
			this.bChange = true;
		}

		private void txtGridSize_TextChanged(object sender, EventArgs e)
		{
			this.bChange = true;
		}

		private void btnMainFont_Click(object sender, EventArgs e)
		{
			FontDialog fontDialog = new FontDialog();
			fontDialog.Font = new Font(this.txtMainFontName.Text, Convert.StrToInt(this.txtMainFontSize.Text, 0), Convert.StrToFontStyle(this.txtMainFontStyle.Text));
			fontDialog.ShowDialog(this);
			this.txtMainFontName.Text = fontDialog.Font.Name;
			this.txtMainFontSize.Text = checked((int)Math.Round((double)fontDialog.Font.Size)).ToString();
			this.txtMainFontStyle.Text = Convert.FontStyleToStr(fontDialog.Font.Style);
		}

		private void btnTitleFont_Click(object sender, EventArgs e)
		{
			FontDialog fontDialog = new FontDialog();
			fontDialog.Font = new Font(this.txtTitleFontName.Text, Convert.StrToInt(this.txtTitleFontSize.Text, 0), Convert.StrToFontStyle(this.txtTitleFontStyle.Text));
			fontDialog.ShowDialog(this);
			this.txtTitleFontName.Text = fontDialog.Font.Name;
			this.txtTitleFontSize.Text = checked((int)Math.Round((double)fontDialog.Font.Size)).ToString();
			this.txtTitleFontStyle.Text = Convert.FontStyleToStr(fontDialog.Font.Style);
		}

		private void btnBrowseImageEditor_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			if (!string.IsNullOrEmpty(this.txtImageEditor.Text))
			{
				openFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(this.txtImageEditor.Text);
			}
			openFileDialog.Filter = "Exe Files (*.exe).|*.exe";
			bool flag = openFileDialog.ShowDialog(this) == DialogResult.OK && openFileDialog.CheckFileExists;
			if (flag)
			{
				this.txtImageEditor.Text = openFileDialog.FileName;
			}
		}

		private void btnTextColor_Click(object sender, EventArgs e)
		{
			ColorDialog colorDialog = new ColorDialog();
			colorDialog.Color = this.btnTextColor.BackColor;
			colorDialog.ShowDialog(this);
			this.btnTextColor.BackColor = colorDialog.Color;
		}

		private void btnOutlineColor_Click(object sender, EventArgs e)
		{
			ColorDialog colorDialog = new ColorDialog();
			colorDialog.Color = this.btnOutlineColor.BackColor;
			colorDialog.ShowDialog(this);
			this.btnOutlineColor.BackColor = colorDialog.Color;
		}

		private void frmOptions_Load(object sender, EventArgs e)
		{
			this.txtThemeName.Text = Theme.Name;
			this.txtWidth.Text = Theme.Width.ToString();
			this.txtHeight.Text = Theme.Height.ToString();
			this.txtResX.Text = Theme.ResX.ToString();
			this.txtResY.Text = Theme.ResY.ToString();
			this.txtMainFontName.Text = Theme.MainFont.Name;
			this.txtMainFontSize.Text = Theme.MainFont.Size.ToString();
			this.txtMainFontStyle.Text = Convert.FontStyleToStr(Theme.MainFont.Style);
			this.txtTitleFontName.Text = Theme.TitleFont.Name;
			this.txtTitleFontSize.Text = Theme.TitleFont.Size.ToString();
			this.txtTitleFontStyle.Text = Convert.FontStyleToStr(Theme.TitleFont.Style);

			this.btnTextColor.BackColor = Theme.TextColor;
			this.btnOutlineColor.BackColor = Theme.OutlineColor;
			this.chkArcadeMode.Checked = Theme.ArcadeMode;
			this.ChkAlpha.Checked = Theme.AlphaChannel;
			this.chkDesc.Checked = Theme.PopUpDescription;
			this.chkStaticStartPageList.Checked = Theme.StaticStartPageList;
			this.chkWeatherConditionICON.Checked = Theme.WeatherConditionIcon;
			this.ChkDontZoomStartPageLogos.Checked = Theme.DontZoomStartPageLogos;
			this.chkBackgroundImage.Checked = Theme.BackgroundImage;
			this.chkBackgroundSnap.Checked = Theme.BackgroundSnap;
			this.chkAnimateBackground.Checked = Theme.AnimateBackground;
			this.chkAlphaBlendVideos.Checked = Theme.AlphaBlendVideos;
			this.chkWhiteDialogText.Checked = Theme.WhiteDialogText;
			this.chkOutlineFonts.Checked = Theme.OutlineFonts;
			this.chkAnimatedSelector.Checked = Theme.AnimatedSelector;
			this.chkShowButtons.Checked = Theme.ShowButtons;
			this.chkShowWeather.Checked = Theme.ShowWeather;
			this.chkForeGround.Checked = Theme.ForeGroundTopMost;
			this.chkShowDateTime.Checked = Theme.ShowDateTime;
			this.chkDisplayTitleText.Checked = Theme.DisplayTitleText;
			this.chkShowListNumbers.Checked = Theme.ShowListNumbers;
			this.chkCustomEmulatorLayouts.Checked = Theme.CustomEmulatorLayouts;
			this.chkCustomModuleLayouts.Checked = Theme.CustomModuleLayouts;
			this.chkCustomControlPanel.Checked = Theme.CustomControlPanel;
			this.chkDisplayEmulatorMenus.Checked = Theme.DisplayEmulatorMenus;
			this.chkRotatePlus90.Checked = Theme.RotatePlus90;
			this.chkLowerCaseTitleFont.Checked = Theme.LowerCaseTitleFont;
			this.chkShowSelectionText.Checked = Theme.ShowSelectionText;
			this.chkRightJustifyTitleText.Checked = Theme.RightJustifyTitleText;

			this.txtImageEditor.Text = Editor.ImageEditor;
			this.txtGridSize.Text = Editor.GridSize.ToString();
		}

		private void chkCustomEmulatorLayouts_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void chkShowWeather_CheckedChanged(object sender, EventArgs e)
		{
		}

		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && this.components != null)
				{
					this.components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmOptions));
			this.grpTheme = new GroupBox();
			this.lblThemeName = new Label();
			this.txtThemeName = new TextBox();
			this.lblResolution = new Label();
			this.lblSize = new Label();
			this.lblX2 = new Label();
			this.txtResY = new TextBox();
			this.txtResX = new TextBox();
			this.lbltimes = new Label();
			this.txtHeight = new TextBox();
			this.txtWidth = new TextBox();
			this.chkRightJustifyTitleText = new CheckBox();
			this.chkShowSelectionText = new CheckBox();
			this.chkDisplayEmulatorMenus = new CheckBox();
			this.chkRotatePlus90 = new CheckBox();
			this.lblMainFontSize = new Label();
			this.txtMainFontSize = new TextBox();
			this.chkCustomControlPanel = new CheckBox();
			this.chkCustomEmulatorLayouts = new CheckBox();
			this.chkDisplayTitleText = new CheckBox();
			this.chkArcadeMode = new CheckBox();
			this.chkShowDateTime = new CheckBox();
			this.chkShowButtons = new CheckBox();
			this.chkAnimatedSelector = new CheckBox();
			this.chkBackgroundSnap = new CheckBox();
			this.btnOutlineColor = new Button();
			this.btnTextColor = new Button();
			this.chkWhiteDialogText = new CheckBox();
			this.chkAlphaBlendVideos = new CheckBox();
			this.chkAnimateBackground = new CheckBox();
			this.chkBackgroundImage = new CheckBox();
			this.lblMainFontName = new Label();
			this.txtMainFontName = new TextBox();
			this.btnMainFont = new Button();
			this.txtGridSize = new TextBox();
			this.btnOk = new Button();
			this.btnCancel = new Button();
			this.lblGrid = new Label();
			this.grpEditor = new GroupBox();
			this.btnBrowseImageEditor = new Button();
			this.txtImageEditor = new TextBox();
			this.lblImageEditor = new Label();
			this.chkShowListNumbers = new CheckBox();
			this.grpSettings = new GroupBox();
			this.chkWeatherConditionICON = new CheckBox();
			this.chkStaticStartPageList = new CheckBox();
			this.chkForeGround = new CheckBox();
			this.chkDesc = new CheckBox();
			this.ChkAlpha = new CheckBox();
			this.chkShowWeather = new CheckBox();
			this.chkCustomModuleLayouts = new CheckBox();
			this.grpFonts = new GroupBox();
			this.txtTitleFontStyle = new TextBox();
			this.lblTitleFontStyle = new Label();
			this.lblTitleFontSize = new Label();
			this.txtTitleFontName = new TextBox();
			this.txtTitleFontSize = new TextBox();
			this.btnTitleFont = new Button();
			this.lblTitleFontName = new Label();
			this.chkOutlineFonts = new CheckBox();
			this.chkLowerCaseTitleFont = new CheckBox();
			this.txtMainFontStyle = new TextBox();
			this.lblMainFontStyle = new Label();
			this.tabOptions = new TabControl();
			this.tabGeneral = new TabPage();
			this.tabFonts = new TabPage();
			this.tabSettings = new TabPage();
			this.tabEditor = new TabPage();
			this.ChkDontZoomStartPageLogos = new CheckBox();
			this.grpTheme.SuspendLayout();
			this.grpEditor.SuspendLayout();
			this.grpSettings.SuspendLayout();
			this.grpFonts.SuspendLayout();
			this.tabOptions.SuspendLayout();
			this.tabGeneral.SuspendLayout();
			this.tabFonts.SuspendLayout();
			this.tabSettings.SuspendLayout();
			this.tabEditor.SuspendLayout();
			this.SuspendLayout();
			//
			// grpTheme
			//
			this.grpTheme.Controls.Add(this.lblThemeName);
			this.grpTheme.Controls.Add(this.txtThemeName);
			this.grpTheme.Controls.Add(this.lblResolution);
			this.grpTheme.Controls.Add(this.lblSize);
			this.grpTheme.Controls.Add(this.lblX2);
			this.grpTheme.Controls.Add(this.txtResY);
			this.grpTheme.Controls.Add(this.txtResX);
			this.grpTheme.Controls.Add(this.lbltimes);
			this.grpTheme.Controls.Add(this.txtHeight);
			this.grpTheme.Controls.Add(this.txtWidth);
			this.grpTheme.Dock = DockStyle.Fill;
			this.grpTheme.Location = new Point(0, 0);
			this.grpTheme.Name = "grpTheme";
			this.grpTheme.Size = new Size(347, 226);
			this.grpTheme.TabIndex = 0;
			this.grpTheme.TabStop = false;
			this.grpTheme.Text = "Theme Options";
			//
			// lblThemeName
			//
			this.lblThemeName.Location = new Point(8, 23);
			this.lblThemeName.Name = "lblThemeName";
			this.lblThemeName.Size = new Size(80, 16);
			this.lblThemeName.TabIndex = 0;
			this.lblThemeName.Text = "Theme Name:";
			//
			// txtThemeName
			//
			this.txtThemeName.Enabled = false;
			this.txtThemeName.Location = new Point(88, 20);
			this.txtThemeName.Name = "txtThemeName";
			this.txtThemeName.ReadOnly = true;
			this.txtThemeName.Size = new Size(243, 20);
			this.txtThemeName.TabIndex = 1;
			//
			// lblResolution
			//
			this.lblResolution.Location = new Point(121, 82);
			this.lblResolution.Name = "lblResolution";
			this.lblResolution.Size = new Size(64, 16);
			this.lblResolution.TabIndex = 13;
			this.lblResolution.Text = "Resolution:";
			//
			// lblSize
			//
			this.lblSize.Location = new Point(149, 59);
			this.lblSize.Name = "lblSize";
			this.lblSize.Size = new Size(32, 16);
			this.lblSize.TabIndex = 7;
			this.lblSize.Text = "Size:";
			//
			// lblX2
			//
			this.lblX2.Location = new Point(251, 79);
			this.lblX2.Name = "lblX2";
			this.lblX2.Size = new Size(16, 16);
			this.lblX2.TabIndex = 15;
			this.lblX2.Text = "X";
			//
			// txtResY
			//
			this.txtResY.Enabled = false;
			this.txtResY.Location = new Point(275, 78);
			this.txtResY.Name = "txtResY";
			this.txtResY.ReadOnly = true;
			this.txtResY.Size = new Size(56, 20);
			this.txtResY.TabIndex = 16;
			this.txtResY.Text = "600";
			//
			// txtResX
			//
			this.txtResX.Enabled = false;
			this.txtResX.Location = new Point(187, 78);
			this.txtResX.Name = "txtResX";
			this.txtResX.ReadOnly = true;
			this.txtResX.Size = new Size(56, 20);
			this.txtResX.TabIndex = 14;
			this.txtResX.Text = "800";
			//
			// lbltimes
			//
			this.lbltimes.Location = new Point(251, 58);
			this.lbltimes.Name = "lbltimes";
			this.lbltimes.Size = new Size(16, 16);
			this.lbltimes.TabIndex = 9;
			this.lbltimes.Text = "X";
			//
			// txtHeight
			//
			this.txtHeight.Enabled = false;
			this.txtHeight.Location = new Point(275, 56);
			this.txtHeight.Name = "txtHeight";
			this.txtHeight.ReadOnly = true;
			this.txtHeight.Size = new Size(56, 20);
			this.txtHeight.TabIndex = 10;
			this.txtHeight.Text = "600";
			//
			// txtWidth
			//
			this.txtWidth.Enabled = false;
			this.txtWidth.Location = new Point(187, 56);
			this.txtWidth.Name = "txtWidth";
			this.txtWidth.ReadOnly = true;
			this.txtWidth.Size = new Size(56, 20);
			this.txtWidth.TabIndex = 8;
			this.txtWidth.Text = "800";
			//
			// chkRightJustifyTitleText
			//
			this.chkRightJustifyTitleText.AutoSize = true;
			this.chkRightJustifyTitleText.Location = new Point(190, 108);
			this.chkRightJustifyTitleText.Name = "chkRightJustifyTitleText";
			this.chkRightJustifyTitleText.Size = new Size(130, 17);
			this.chkRightJustifyTitleText.TabIndex = 36;
			this.chkRightJustifyTitleText.Text = "Right Justify Title Text";
			//
			// chkShowSelectionText
			//
			this.chkShowSelectionText.AutoSize = true;
			this.chkShowSelectionText.Location = new Point(190, 54);
			this.chkShowSelectionText.Name = "chkShowSelectionText";
			this.chkShowSelectionText.Size = new Size(124, 17);
			this.chkShowSelectionText.TabIndex = 35;
			this.chkShowSelectionText.Text = "Show Selection Text";
			//
			// chkDisplayEmulatorMenus
			//
			this.chkDisplayEmulatorMenus.AutoSize = true;
			this.chkDisplayEmulatorMenus.Location = new Point(206, 303);
			this.chkDisplayEmulatorMenus.Name = "chkDisplayEmulatorMenus";
			this.chkDisplayEmulatorMenus.Size = new Size(139, 17);
			this.chkDisplayEmulatorMenus.TabIndex = 31;
			this.chkDisplayEmulatorMenus.Text = "Display Emulator Menus";
			this.chkDisplayEmulatorMenus.Visible = false;
			//
			// chkRotatePlus90
			//
			this.chkRotatePlus90.AutoSize = true;
			this.chkRotatePlus90.Location = new Point(190, 126);
			this.chkRotatePlus90.Name = "chkRotatePlus90";
			this.chkRotatePlus90.Size = new Size(116, 17);
			this.chkRotatePlus90.TabIndex = 32;
			this.chkRotatePlus90.Text = "Rotate 90 Degrees";
			//
			// lblMainFontSize
			//
			this.lblMainFontSize.AutoSize = true;
			this.lblMainFontSize.Location = new Point(241, 19);
			this.lblMainFontSize.Name = "lblMainFontSize";
			this.lblMainFontSize.Size = new Size(30, 13);
			this.lblMainFontSize.TabIndex = 4;
			this.lblMainFontSize.Text = "Size:";
			//
			// txtMainFontSize
			//
			this.txtMainFontSize.Location = new Point(279, 17);
			this.txtMainFontSize.Name = "txtMainFontSize";
			this.txtMainFontSize.ReadOnly = true;
			this.txtMainFontSize.Size = new Size(50, 20);
			this.txtMainFontSize.TabIndex = 5;
			//
			// chkCustomControlPanel
			//
			this.chkCustomControlPanel.AutoSize = true;
			this.chkCustomControlPanel.Location = new Point(25, 303);
			this.chkCustomControlPanel.Name = "chkCustomControlPanel";
			this.chkCustomControlPanel.Size = new Size(127, 17);
			this.chkCustomControlPanel.TabIndex = 30;
			this.chkCustomControlPanel.Text = "Custom Control Panel";
			this.chkCustomControlPanel.Visible = false;
			//
			// chkCustomEmulatorLayouts
			//
			this.chkCustomEmulatorLayouts.AutoSize = true;
			this.chkCustomEmulatorLayouts.Location = new Point(190, 144);
			this.chkCustomEmulatorLayouts.Name = "chkCustomEmulatorLayouts";
			this.chkCustomEmulatorLayouts.Size = new Size(145, 17);
			this.chkCustomEmulatorLayouts.TabIndex = 28;
			this.chkCustomEmulatorLayouts.Text = "Custom Emulator Layouts";
			//
			// chkDisplayTitleText
			//
			this.chkDisplayTitleText.AutoSize = true;
			this.chkDisplayTitleText.Location = new Point(190, 90);
			this.chkDisplayTitleText.Name = "chkDisplayTitleText";
			this.chkDisplayTitleText.Size = new Size(107, 17);
			this.chkDisplayTitleText.TabIndex = 27;
			this.chkDisplayTitleText.Text = "Display Title Text";
			//
			// chkArcadeMode
			//
			this.chkArcadeMode.AutoSize = true;
			this.chkArcadeMode.Location = new Point(18, 36);
			this.chkArcadeMode.Name = "chkArcadeMode";
			this.chkArcadeMode.Size = new Size(90, 17);
			this.chkArcadeMode.TabIndex = 17;
			this.chkArcadeMode.Text = "Arcade Mode";
			//
			// chkShowDateTime
			//
			this.chkShowDateTime.AutoSize = true;
			this.chkShowDateTime.Location = new Point(190, 36);
			this.chkShowDateTime.Name = "chkShowDateTime";
			this.chkShowDateTime.Size = new Size(107, 17);
			this.chkShowDateTime.TabIndex = 26;
			this.chkShowDateTime.Text = "Show Date/Time";
			//
			// chkShowButtons
			//
			this.chkShowButtons.AutoSize = true;
			this.chkShowButtons.Location = new Point(18, 144);
			this.chkShowButtons.Name = "chkShowButtons";
			this.chkShowButtons.Size = new Size(92, 17);
			this.chkShowButtons.TabIndex = 25;
			this.chkShowButtons.Text = "Show Buttons";
			//
			// chkAnimatedSelector
			//
			this.chkAnimatedSelector.AutoSize = true;
			this.chkAnimatedSelector.Location = new Point(206, 303);
			this.chkAnimatedSelector.Name = "chkAnimatedSelector";
			this.chkAnimatedSelector.Size = new Size(112, 17);
			this.chkAnimatedSelector.TabIndex = 24;
			this.chkAnimatedSelector.Text = "Animated Selector";
			this.chkAnimatedSelector.Visible = false;
			//
			// chkBackgroundSnap
			//
			this.chkBackgroundSnap.AutoSize = true;
			this.chkBackgroundSnap.Location = new Point(42, 72);
			this.chkBackgroundSnap.Name = "chkBackgroundSnap";
			this.chkBackgroundSnap.Size = new Size(88, 17);
			this.chkBackgroundSnap.TabIndex = 19;
			this.chkBackgroundSnap.Text = "Display Snap";
			//
			// btnOutlineColor
			//
			this.btnOutlineColor.BackColor = Color.Black;
			this.btnOutlineColor.ForeColor = Color.White;
			this.btnOutlineColor.Location = new Point(180, 125);
			this.btnOutlineColor.Name = "btnOutlineColor";
			this.btnOutlineColor.Size = new Size(104, 24);
			this.btnOutlineColor.TabIndex = 12;
			this.btnOutlineColor.Text = "Outline Color...";
			this.btnOutlineColor.UseVisualStyleBackColor = false;
			//
			// btnTextColor
			//
			this.btnTextColor.BackColor = Color.White;
			this.btnTextColor.ForeColor = Color.Black;
			this.btnTextColor.Location = new Point(60, 125);
			this.btnTextColor.Name = "btnTextColor";
			this.btnTextColor.Size = new Size(104, 24);
			this.btnTextColor.TabIndex = 11;
			this.btnTextColor.Text = "Text Color...";
			this.btnTextColor.UseVisualStyleBackColor = false;
			//
			// chkWhiteDialogText
			//
			this.chkWhiteDialogText.AutoSize = true;
			this.chkWhiteDialogText.Location = new Point(18, 126);
			this.chkWhiteDialogText.Name = "chkWhiteDialogText";
			this.chkWhiteDialogText.Size = new Size(111, 17);
			this.chkWhiteDialogText.TabIndex = 22;
			this.chkWhiteDialogText.Text = "White Dialog Text";
			//
			// chkAlphaBlendVideos
			//
			this.chkAlphaBlendVideos.AutoSize = true;
			this.chkAlphaBlendVideos.Location = new Point(18, 108);
			this.chkAlphaBlendVideos.Name = "chkAlphaBlendVideos";
			this.chkAlphaBlendVideos.Size = new Size(118, 17);
			this.chkAlphaBlendVideos.TabIndex = 21;
			this.chkAlphaBlendVideos.Text = "Alpha Blend Videos";
			//
			// chkAnimateBackground
			//
			this.chkAnimateBackground.AutoSize = true;
			this.chkAnimateBackground.Location = new Point(18, 90);
			this.chkAnimateBackground.Name = "chkAnimateBackground";
			this.chkAnimateBackground.Size = new Size(125, 17);
			this.chkAnimateBackground.TabIndex = 20;
			this.chkAnimateBackground.Text = "Animate Background";
			//
			// chkBackgroundImage
			//
			this.chkBackgroundImage.AutoSize = true;
			this.chkBackgroundImage.Location = new Point(18, 54);
			this.chkBackgroundImage.Name = "chkBackgroundImage";
			this.chkBackgroundImage.Size = new Size(153, 17);
			this.chkBackgroundImage.TabIndex = 18;
			this.chkBackgroundImage.Text = "Display Background Image";
			//
			// lblMainFontName
			//
			this.lblMainFontName.AutoSize = true;
			this.lblMainFontName.Location = new Point(23, 19);
			this.lblMainFontName.Name = "lblMainFontName";
			this.lblMainFontName.Size = new Size(38, 13);
			this.lblMainFontName.TabIndex = 2;
			this.lblMainFontName.Text = "Name:";
			//
			// txtMainFontName
			//
			this.txtMainFontName.Location = new Point(64, 17);
			this.txtMainFontName.Name = "txtMainFontName";
			this.txtMainFontName.ReadOnly = true;
			this.txtMainFontName.Size = new Size(171, 20);
			this.txtMainFontName.TabIndex = 3;
			//
			// btnMainFont
			//
			this.btnMainFont.FlatStyle = FlatStyle.System;
			this.btnMainFont.Location = new Point(180, 38);
			this.btnMainFont.Name = "btnMainFont";
			this.btnMainFont.Size = new Size(149, 24);
			this.btnMainFont.TabIndex = 6;
			this.btnMainFont.Text = "Main Font...";
			//
			// txtGridSize
			//
			this.txtGridSize.Location = new Point(88, 50);
			this.txtGridSize.Name = "txtGridSize";
			this.txtGridSize.Size = new Size(56, 20);
			this.txtGridSize.TabIndex = 4;
			this.txtGridSize.Text = "16";
			//
			// btnOk
			//
			this.btnOk.FlatStyle = FlatStyle.System;
			this.btnOk.Location = new Point(12, 270);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new Size(96, 32);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "Ok";
			//
			// btnCancel
			//
			this.btnCancel.FlatStyle = FlatStyle.System;
			this.btnCancel.Location = new Point(267, 270);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(96, 32);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			//
			// lblGrid
			//
			this.lblGrid.Location = new Point(32, 50);
			this.lblGrid.Name = "lblGrid";
			this.lblGrid.Size = new Size(56, 16);
			this.lblGrid.TabIndex = 3;
			this.lblGrid.Text = "Grid Size:";
			//
			// grpEditor
			//
			this.grpEditor.Controls.Add(this.btnBrowseImageEditor);
			this.grpEditor.Controls.Add(this.txtImageEditor);
			this.grpEditor.Controls.Add(this.lblImageEditor);
			this.grpEditor.Controls.Add(this.txtGridSize);
			this.grpEditor.Controls.Add(this.lblGrid);
			this.grpEditor.Dock = DockStyle.Fill;
			this.grpEditor.Location = new Point(0, 0);
			this.grpEditor.Name = "grpEditor";
			this.grpEditor.Size = new Size(347, 226);
			this.grpEditor.TabIndex = 1;
			this.grpEditor.TabStop = false;
			this.grpEditor.Text = "Editor";
			//
			// btnBrowseImageEditor
			//
			this.btnBrowseImageEditor.FlatStyle = FlatStyle.System;
			this.btnBrowseImageEditor.Location = new Point(306, 20);
			this.btnBrowseImageEditor.Name = "btnBrowseImageEditor";
			this.btnBrowseImageEditor.Size = new Size(24, 20);
			this.btnBrowseImageEditor.TabIndex = 2;
			this.btnBrowseImageEditor.Text = "...";
			//
			// txtImageEditor
			//
			this.txtImageEditor.Location = new Point(88, 20);
			this.txtImageEditor.Name = "txtImageEditor";
			this.txtImageEditor.ReadOnly = true;
			this.txtImageEditor.RightToLeft = RightToLeft.No;
			this.txtImageEditor.Size = new Size(212, 20);
			this.txtImageEditor.TabIndex = 1;
			//
			// lblImageEditor
			//
			this.lblImageEditor.Location = new Point(16, 20);
			this.lblImageEditor.Name = "lblImageEditor";
			this.lblImageEditor.Size = new Size(72, 16);
			this.lblImageEditor.TabIndex = 0;
			this.lblImageEditor.Text = "Image Editor:";
			//
			// chkShowListNumbers
			//
			this.chkShowListNumbers.AutoSize = true;
			this.chkShowListNumbers.Location = new Point(190, 72);
			this.chkShowListNumbers.Name = "chkShowListNumbers";
			this.chkShowListNumbers.Size = new Size(117, 17);
			this.chkShowListNumbers.TabIndex = 37;
			this.chkShowListNumbers.Text = "Show List Numbers";
			//
			// grpSettings
			//
			this.grpSettings.Controls.Add(this.ChkDontZoomStartPageLogos);
			this.grpSettings.Controls.Add(this.chkWeatherConditionICON);
			this.grpSettings.Controls.Add(this.chkStaticStartPageList);
			this.grpSettings.Controls.Add(this.chkForeGround);
			this.grpSettings.Controls.Add(this.chkDesc);
			this.grpSettings.Controls.Add(this.ChkAlpha);
			this.grpSettings.Controls.Add(this.chkShowWeather);
			this.grpSettings.Controls.Add(this.chkCustomModuleLayouts);
			this.grpSettings.Controls.Add(this.chkShowListNumbers);
			this.grpSettings.Controls.Add(this.chkArcadeMode);
			this.grpSettings.Controls.Add(this.chkRightJustifyTitleText);
			this.grpSettings.Controls.Add(this.chkBackgroundImage);
			this.grpSettings.Controls.Add(this.chkShowSelectionText);
			this.grpSettings.Controls.Add(this.chkAnimateBackground);
			this.grpSettings.Controls.Add(this.chkAlphaBlendVideos);
			this.grpSettings.Controls.Add(this.chkRotatePlus90);
			this.grpSettings.Controls.Add(this.chkWhiteDialogText);
			this.grpSettings.Controls.Add(this.chkBackgroundSnap);
			this.grpSettings.Controls.Add(this.chkShowButtons);
			this.grpSettings.Controls.Add(this.chkShowDateTime);
			this.grpSettings.Controls.Add(this.chkCustomEmulatorLayouts);
			this.grpSettings.Controls.Add(this.chkDisplayTitleText);
			this.grpSettings.Dock = DockStyle.Fill;
			this.grpSettings.Location = new Point(0, 0);
			this.grpSettings.Name = "grpSettings";
			this.grpSettings.Size = new Size(347, 226);
			this.grpSettings.TabIndex = 4;
			this.grpSettings.TabStop = false;
			this.grpSettings.Text = "Settings";
			//
			// chkWeatherConditionICON
			//
			this.chkWeatherConditionICON.AutoSize = true;
			this.chkWeatherConditionICON.Location = new Point(18, 199);
			this.chkWeatherConditionICON.Name = "chkWeatherConditionICON";
			this.chkWeatherConditionICON.Size = new Size(143, 17);
			this.chkWeatherConditionICON.TabIndex = 44;
			this.chkWeatherConditionICON.Text = "Weather Condition ICON";
			//
			// chkStaticStartPageList
			//
			this.chkStaticStartPageList.AutoSize = true;
			this.chkStaticStartPageList.Location = new Point(190, 180);
			this.chkStaticStartPageList.Name = "chkStaticStartPageList";
			this.chkStaticStartPageList.Size = new Size(125, 17);
			this.chkStaticStartPageList.TabIndex = 43;
			this.chkStaticStartPageList.Text = "Static Start Page List";
			//
			// chkForeGround
			//
			this.chkForeGround.AutoSize = true;
			this.chkForeGround.Location = new Point(18, 180);
			this.chkForeGround.Name = "chkForeGround";
			this.chkForeGround.Size = new Size(128, 17);
			this.chkForeGround.TabIndex = 42;
			this.chkForeGround.Text = "Foreground Top Most";
			//
			// chkDesc
			//
			this.chkDesc.AutoSize = true;
			this.chkDesc.Location = new Point(190, 19);
			this.chkDesc.Name = "chkDesc";
			this.chkDesc.Size = new Size(154, 17);
			this.chkDesc.TabIndex = 41;
			this.chkDesc.Text = "Enable Popup Descriptions";
			//
			// ChkAlpha
			//
			this.ChkAlpha.AutoSize = true;
			this.ChkAlpha.Location = new Point(18, 19);
			this.ChkAlpha.Name = "ChkAlpha";
			this.ChkAlpha.Size = new Size(131, 17);
			this.ChkAlpha.TabIndex = 40;
			this.ChkAlpha.Text = "Enable Alpha Channel";
			//
			// chkShowWeather
			//
			this.chkShowWeather.AutoSize = true;
			this.chkShowWeather.Location = new Point(18, 162);
			this.chkShowWeather.Name = "chkShowWeather";
			this.chkShowWeather.Size = new Size(97, 17);
			this.chkShowWeather.TabIndex = 39;
			this.chkShowWeather.Text = "Show Weather";
			//
			// chkCustomModuleLayouts
			//
			this.chkCustomModuleLayouts.AutoSize = true;
			this.chkCustomModuleLayouts.Location = new Point(190, 162);
			this.chkCustomModuleLayouts.Name = "chkCustomModuleLayouts";
			this.chkCustomModuleLayouts.Size = new Size(139, 17);
			this.chkCustomModuleLayouts.TabIndex = 38;
			this.chkCustomModuleLayouts.Text = "Custom Module Layouts";
			//
			// grpFonts
			//
			this.grpFonts.Controls.Add(this.txtTitleFontStyle);
			this.grpFonts.Controls.Add(this.lblTitleFontStyle);
			this.grpFonts.Controls.Add(this.lblTitleFontSize);
			this.grpFonts.Controls.Add(this.txtTitleFontName);
			this.grpFonts.Controls.Add(this.txtTitleFontSize);
			this.grpFonts.Controls.Add(this.btnTitleFont);
			this.grpFonts.Controls.Add(this.lblTitleFontName);
			this.grpFonts.Controls.Add(this.chkOutlineFonts);
			this.grpFonts.Controls.Add(this.chkLowerCaseTitleFont);
			this.grpFonts.Controls.Add(this.txtMainFontStyle);
			this.grpFonts.Controls.Add(this.lblMainFontStyle);
			this.grpFonts.Controls.Add(this.btnOutlineColor);
			this.grpFonts.Controls.Add(this.lblMainFontSize);
			this.grpFonts.Controls.Add(this.btnTextColor);
			this.grpFonts.Controls.Add(this.txtMainFontName);
			this.grpFonts.Controls.Add(this.txtMainFontSize);
			this.grpFonts.Controls.Add(this.btnMainFont);
			this.grpFonts.Controls.Add(this.lblMainFontName);
			this.grpFonts.Dock = DockStyle.Fill;
			this.grpFonts.Location = new Point(0, 0);
			this.grpFonts.Name = "grpFonts";
			this.grpFonts.Size = new Size(347, 226);
			this.grpFonts.TabIndex = 5;
			this.grpFonts.TabStop = false;
			this.grpFonts.Text = "Fonts";
			//
			// txtTitleFontStyle
			//
			this.txtTitleFontStyle.Location = new Point(63, 94);
			this.txtTitleFontStyle.Name = "txtTitleFontStyle";
			this.txtTitleFontStyle.ReadOnly = true;
			this.txtTitleFontStyle.Size = new Size(101, 20);
			this.txtTitleFontStyle.TabIndex = 43;
			//
			// lblTitleFontStyle
			//
			this.lblTitleFontStyle.AutoSize = true;
			this.lblTitleFontStyle.Location = new Point(27, 96);
			this.lblTitleFontStyle.Name = "lblTitleFontStyle";
			this.lblTitleFontStyle.Size = new Size(33, 13);
			this.lblTitleFontStyle.TabIndex = 42;
			this.lblTitleFontStyle.Text = "Style:";
			//
			// lblTitleFontSize
			//
			this.lblTitleFontSize.AutoSize = true;
			this.lblTitleFontSize.Location = new Point(240, 74);
			this.lblTitleFontSize.Name = "lblTitleFontSize";
			this.lblTitleFontSize.Size = new Size(30, 13);
			this.lblTitleFontSize.TabIndex = 39;
			this.lblTitleFontSize.Text = "Size:";
			//
			// txtTitleFontName
			//
			this.txtTitleFontName.Location = new Point(63, 72);
			this.txtTitleFontName.Name = "txtTitleFontName";
			this.txtTitleFontName.ReadOnly = true;
			this.txtTitleFontName.Size = new Size(171, 20);
			this.txtTitleFontName.TabIndex = 38;
			//
			// txtTitleFontSize
			//
			this.txtTitleFontSize.Location = new Point(278, 72);
			this.txtTitleFontSize.Name = "txtTitleFontSize";
			this.txtTitleFontSize.ReadOnly = true;
			this.txtTitleFontSize.Size = new Size(50, 20);
			this.txtTitleFontSize.TabIndex = 40;
			//
			// btnTitleFont
			//
			this.btnTitleFont.FlatStyle = FlatStyle.System;
			this.btnTitleFont.Location = new Point(180, 93);
			this.btnTitleFont.Name = "btnTitleFont";
			this.btnTitleFont.Size = new Size(148, 24);
			this.btnTitleFont.TabIndex = 41;
			this.btnTitleFont.Text = "Title Font...";
			//
			// lblTitleFontName
			//
			this.lblTitleFontName.AutoSize = true;
			this.lblTitleFontName.Location = new Point(22, 74);
			this.lblTitleFontName.Name = "lblTitleFontName";
			this.lblTitleFontName.Size = new Size(38, 13);
			this.lblTitleFontName.TabIndex = 37;
			this.lblTitleFontName.Text = "Name:";
			//
			// chkOutlineFonts
			//
			this.chkOutlineFonts.AutoSize = true;
			this.chkOutlineFonts.Location = new Point(60, 157);
			this.chkOutlineFonts.Name = "chkOutlineFonts";
			this.chkOutlineFonts.Size = new Size(88, 17);
			this.chkOutlineFonts.TabIndex = 35;
			this.chkOutlineFonts.Text = "Outline Fonts";
			//
			// chkLowerCaseTitleFont
			//
			this.chkLowerCaseTitleFont.AutoSize = true;
			this.chkLowerCaseTitleFont.Location = new Point(180, 157);
			this.chkLowerCaseTitleFont.Name = "chkLowerCaseTitleFont";
			this.chkLowerCaseTitleFont.Size = new Size(129, 17);
			this.chkLowerCaseTitleFont.TabIndex = 36;
			this.chkLowerCaseTitleFont.Text = "Lower Case Title Font";
			//
			// txtMainFontStyle
			//
			this.txtMainFontStyle.Location = new Point(64, 39);
			this.txtMainFontStyle.Name = "txtMainFontStyle";
			this.txtMainFontStyle.ReadOnly = true;
			this.txtMainFontStyle.Size = new Size(101, 20);
			this.txtMainFontStyle.TabIndex = 14;
			//
			// lblMainFontStyle
			//
			this.lblMainFontStyle.AutoSize = true;
			this.lblMainFontStyle.Location = new Point(28, 41);
			this.lblMainFontStyle.Name = "lblMainFontStyle";
			this.lblMainFontStyle.Size = new Size(33, 13);
			this.lblMainFontStyle.TabIndex = 13;
			this.lblMainFontStyle.Text = "Style:";
			//
			// tabOptions
			//
			this.tabOptions.Controls.Add(this.tabGeneral);
			this.tabOptions.Controls.Add(this.tabFonts);
			this.tabOptions.Controls.Add(this.tabSettings);
			this.tabOptions.Controls.Add(this.tabEditor);
			this.tabOptions.Location = new Point(12, 12);
			this.tabOptions.Name = "tabOptions";
			this.tabOptions.SelectedIndex = 0;
			this.tabOptions.Size = new Size(355, 252);
			this.tabOptions.TabIndex = 6;
			//
			// tabGeneral
			//
			this.tabGeneral.Controls.Add(this.grpTheme);
			this.tabGeneral.Location = new Point(4, 22);
			this.tabGeneral.Name = "tabGeneral";
			this.tabGeneral.Size = new Size(347, 226);
			this.tabGeneral.TabIndex = 0;
			this.tabGeneral.Text = "General";
			this.tabGeneral.UseVisualStyleBackColor = true;
			//
			// tabFonts
			//
			this.tabFonts.Controls.Add(this.grpFonts);
			this.tabFonts.Location = new Point(4, 22);
			this.tabFonts.Name = "tabFonts";
			this.tabFonts.Size = new Size(347, 226);
			this.tabFonts.TabIndex = 1;
			this.tabFonts.Text = "Fonts";
			this.tabFonts.UseVisualStyleBackColor = true;
			//
			// tabSettings
			//
			this.tabSettings.Controls.Add(this.grpSettings);
			this.tabSettings.Location = new Point(4, 22);
			this.tabSettings.Name = "tabSettings";
			this.tabSettings.Size = new Size(347, 226);
			this.tabSettings.TabIndex = 2;
			this.tabSettings.Text = "Settings";
			this.tabSettings.UseVisualStyleBackColor = true;
			//
			// tabEditor
			//
			this.tabEditor.Controls.Add(this.grpEditor);
			this.tabEditor.Location = new Point(4, 22);
			this.tabEditor.Name = "tabEditor";
			this.tabEditor.Size = new Size(347, 226);
			this.tabEditor.TabIndex = 3;
			this.tabEditor.Text = "Editor";
			this.tabEditor.UseVisualStyleBackColor = true;
			//
			// ChkDontZoomStartPageLogos
			//
			this.ChkDontZoomStartPageLogos.AutoSize = true;
			this.ChkDontZoomStartPageLogos.Location = new Point(190, 199);
			this.ChkDontZoomStartPageLogos.Name = "ChkDontZoomStartPageLogos";
			this.ChkDontZoomStartPageLogos.Size = new Size(160, 17);
			this.ChkDontZoomStartPageLogos.TabIndex = 45;
			this.ChkDontZoomStartPageLogos.Text = "Fade Start Logos - No Zoom";
			//
			// frmOptions
			//
			this.AutoScaleBaseSize = new Size(5, 13);
			this.ClientSize = new Size(374, 314);
			this.Controls.Add(this.tabOptions);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.chkCustomControlPanel);
			this.Controls.Add(this.chkAnimatedSelector);
			this.Controls.Add(this.chkDisplayEmulatorMenus);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOptions";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Options";
			this.TopMost = true;
			this.grpTheme.ResumeLayout(false);
			this.grpTheme.PerformLayout();
			this.grpEditor.ResumeLayout(false);
			this.grpEditor.PerformLayout();
			this.grpSettings.ResumeLayout(false);
			this.grpSettings.PerformLayout();
			this.grpFonts.ResumeLayout(false);
			this.grpFonts.PerformLayout();
			this.tabOptions.ResumeLayout(false);
			this.tabGeneral.ResumeLayout(false);
			this.tabFonts.ResumeLayout(false);
			this.tabSettings.ResumeLayout(false);
			this.tabEditor.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
