using AxcomLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Web;
using System.Windows.Forms;
using midaTra.PluginInfrastructure.Exceptions;
using midaTra.PluginInfrastructure.Helpers;
using midaTra.Plugins.AntiPaper.Enums;
using midaTra.Plugins.AntiPaper.Helpers;
using midaTra.Plugins.AntiPaper.Models;
using midaTra.Plugins.AntiPaper.Models.Common;
using midaTra.Plugins.AntiPaper.Models.EventArguments;
using midaTra.Plugins.AntiPaper.Properties;

namespace midaTra.Plugins.AntiPaper
{
	public class frmScan : Form
	{
		#region Private members

		private frmLoading frmLoading;
		private PluginWrapper Plugin;

		/// <summary>
		/// Represents the default scanning parameters as they are set by the user
		/// </summary>
		private DefaultScanningParametersInfo DefaultScanningParameters;

		/// <summary>
		/// Represents the settings which are used for scanning and uploading (e.g. Upload Url, Session, etc.)
		/// </summary>
		private PluginSettingsInfo PluginSettings;

		/// <summary>
		/// The localization manager
		/// </summary>
		private PluginLocalizationManager LocalizationManager;

		/// <summary>
		/// The action to be called if an error occurs in the interctions with this plugin
		/// </summary>
		private Action<string> OnError;

		/// <summary>
		/// Using this variable in some cases we block the zooming functionality
		/// </summary>
		private bool Block;

		/// <summary>
		/// Determines whether the form has already been disposed
		/// </summary>
		private bool disposed;

		#endregion

		#region Form controls

		private IContainer components;
		private Label label1;
		private Label lblVersion;
		private RadioButton rbMain;
		private RadioButton rbAttachment;
		private GroupBox gbFileTypes;
		private Label lblName;
		private TextBox txtName;
		private TextBox txtComment;
		private Label lblComment;
		private Label lblDriverModel;
		private ComboBox cbDriverModels;
		private Button btnRefresh;
		private ComboBox cbScanners;
		private Label lblScanner;
		private Panel pnlParameters;
		private ComboBox cbPaperSources;
		private Label lblPaperSource;
		private ComboBox cbResolutions;
		private Label lblResolution;
		private ComboBox cbPageSize;
		private Label lblPageSize;
		private ComboBox cbPixelType;
		private Label lblPixelType;
		private ComboBox cbContrasts;
		private Label lblContrast;
		private Button btnScan;
		private ListView lvThumbnails;
		private ImageList ilThumbnails;
		private Button btnZoom;
		private ComboBox cbZoom;
		private Button btnPan;
		private Button btnRotate90ccw;
		private Button btnRotate90cw;
		private Button btnCrop;
		private Button btnMoveUp;
		private Button btnMoveDown;
		private Button btnDelete;
		private Button btnDoCrop;
		private Button btnFirst;
		private Button btnPrevious;
		private TextBox txtCurrentPage;
		private Button btnLast;
		private Button btnNext;
		private Button btnUpload;
		private Button btnClear;
		private Button btnSaveDefaultScanningParameters;
		private Panel pnlLowerParameters;
		private Panel pnlCustomPageSize;
		private TextBox txtPageHeight;
		private Label lblPageHeight;
		private TextBox txtPageWidth;
		private Label lblPageWidth;
		private AxScriptableControl axAntiPaper;

		#endregion

		#region Public delegates

		/// <summary>
		/// This delegate represents an event which uses one parameter
		/// </summary>
		/// <param name="defaultScanningParameters">The new default scanning parameters</param>
		public delegate void SaveDefaultScanningParameters(DefaultScanningParametersInfo defaultScanningParameters);

		/// <summary>
		/// This delegate represent sthe event handler which is triggered when the form is closed
		/// </summary>
		public delegate void Exit();

		#endregion

		#region Public events

		/// <summary>
		/// An event which occurs after clicking on Save button (changing the default parameters)
		/// </summary>
		public event SaveDefaultScanningParameters OnSaveDefaultScanningParameters;

		/// <summary>
		/// An event which occurs after the form is closed
		/// </summary>
		public event Exit OnExit;

		#endregion

		#region Constructor

		/// <summary>
		/// This method initializes the plugin form
		/// </summary>
		public frmScan()
		{
			// InitializeStartupParameters has to be called before the form loads, because
			// frmScan_Load reads PluginSettings, DefaultScanningParameters and
			// LocalizationManager.
			try
			{
				// Load the components of the plugin form
				InitializeComponent();

				// Create a wrapper of the plugin object
				Plugin = new PluginWrapper(axAntiPaper, LocalizationManager);
			}
			catch (Exception ex)
			{
				ShowError(ex);
			}
		}

		#endregion

		#region Form loading

		/// <summary>
		/// This method handles the load event of the form, which receives and represents the parameters and initializes the user interface of this form
		/// and interacts with AntiPaper object throug its wrapper
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void frmScan_Load(object sender, EventArgs e)
		{
			try
			{
				// Bring the form window forward using TopMost property
				this.TopMost = true;
				// Setting TopMost and clearing it again brings the window to the front without
				// leaving it pinned above other windows.
				this.TopMost = false;

				// Set the captions of the plugin
				SetControlCaptions();

				// Set the handler for the form close event
				this.FormClosed += frmScan_FormClosed;

				// Initialize the wait screen
				frmLoading = new frmLoading(LocalizationManager.GetMessage("CAPTION_WAIT"));

				// Hook up custom plugin events
				Plugin.OnImageAcquired += Plugin_OnImageAcquired;
				Plugin.OnZoomChanged += Plugin_OnZoomChanged;
				Plugin.OnSelectedImageChanged += Plugin_OnSelectedImageChanged;
				Plugin.OnUploadComplete += Plugin_OnUploadComplete;
				Plugin.OnScanComplete += Plugin_OnScanComplete;
				Plugin.OnErrorMessage += Plugin_OnErrorMessage;
				Plugin.OnDeviceState += Plugin_OnDeviceState;
				Plugin.OnImageCount += Plugin_OnImageCount;

				// Display plugin version
				lblVersion.Text = Plugin.GetVersion();

				// Set additional plugin parameters
				Plugin.SetAutoCompress(PluginSettings.AutoCompress);
				Plugin.SetAutoCompressInBackground(PluginSettings.BackgroundCompression);
				Plugin.SetAutoPause(PluginSettings.AutoPause);
				Plugin.SetThumbnailSize(PluginSettings.ThumbnailSize);
				Plugin.SetImageQuality(PluginSettings.ImageQuality);
				Plugin.SetUploadRetryCount(PluginSettings.UploadRetryCount);

				// Initialize file types (main, attachment), zoom values, pixel types, page sizes, driver models, contrast values
				InitializeFileTypes();
				InitializePredefinedZoomValues();
				InitializePixelTypes();
				InitializePageSizes();
				InitializeDriverModels();
				InitializeContrast();

				// Refresh the device list, each time the form is loaded
				RefreshDeviceList();
			}
			catch (Exception ex)
			{
				ShowError(ex);
			}
		}

		/// <summary>
		/// This method handles the form closing event, and if there is an exit event it raises the event to the caller using the OnExit handler
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void frmScan_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Call the onExit event handler
			if (OnExit != null)
			{
				OnExit();
			}

			// Remove the form closed handler
			this.FormClosed -= frmScan_FormClosed;
		}

		#endregion

		#region UI specific control events

		/// <summary>
		/// This method refreshes the devices list
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void btnRefresh_Click(object sender, EventArgs e)
		{
			RefreshDeviceList();
		}

		/// <summary>
		/// This method re-sets the device, after paper source change
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void cbPaperSources_SelectedIndexChanged(object sender, EventArgs e)
		{
			ChangePaperSource();
		}

		/// <summary>
		/// This method re-sets the device, after device change
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void cbScanners_SelectedIndexChanged(object sender, EventArgs e)
		{
			ChangeDevice();
		}

		/// <summary>
		/// This method handles the visibility of custom page size controls (only in case the page size type is set to custom) on page size combo box changing
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void cbPageSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 is always the custom page size, because InitializePageSizes inserts it first
			// with zero width and height.
			if (cbPageSize.SelectedIndex == 0) // In case custom if selected
			{
				// Display the custom controls for page size
				ToggleCustomPageSize(true);
			}
			else
			{
				// Clear predefined page size types and hide the custom controls for page size
				txtPageHeight.Text = string.Empty;
				txtPageWidth.Text = string.Empty;
				ToggleCustomPageSize(false);
			}
		}

		/// <summary>
		/// This method validates the key press if it is a number (dot also available here)
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void txtPageWidth_KeyPress(object sender, KeyPressEventArgs e)
		{
			ValidateDecimalNumber(sender, e);
		}

		/// <summary>
		/// This method validates the key press if it is a number (dot also available here)
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void txtPageHeight_KeyPress(object sender, KeyPressEventArgs e)
		{
			ValidateDecimalNumber(sender, e);
		}

		/// <summary>
		/// This method handles the selection event of the thumbnails, so that if any is clicked, to navigate to this specific image
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void lvThumbnails_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lvThumbnails.SelectedItems.Count != 0)
			{
				ListViewItem selectedItem = lvThumbnails.SelectedItems[0];

				// A list view index equals a plugin image index, because SyncThumbnails adds items
				// in plugin order starting at 0.
				Plugin.SelectImage(selectedItem.Index);

				UpdateNavigationButtons();
			}
		}

		/// <summary>
		/// This method handles the zoom combo box selected index change, so that if any zoom is set to change its zoom value
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void cbZoom_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (Block)
			{
				return;
			}

			// Block stops Plugin_OnZoomChanged from rewriting the combo while SetZoom raises its
			// own zoom event.
			Block = true;

			if (cbZoom.SelectedItem != null && cbZoom.SelectedItem is ZoomInfo)
			{
				ZoomInfo zoom = cbZoom.SelectedItem as ZoomInfo;

				Plugin.SetZoom(zoom.ZoomValue);
				System.Threading.Thread.Sleep(10);
				Plugin.Focus();

				Block = false;
			}
		}

		/// <summary>
		/// This method performins a scanning operation, which sets the scanning settings to the plugin
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void btnScan_Click(object sender, EventArgs e)
		{
			// On success the wait screen stays up. It is closed later by Plugin_OnScanComplete or
			// Plugin_OnErrorMessage, and it is closed here only when validation or the scan call
			// throws.
			StartLoading();

			try
			{
				double pageWidth = 0;
				double pageHeight = 0;

				// Validate page width and page height
				if (cbPageSize.SelectedIndex == 0) // If cutom page size is selected
				{
					if (string.IsNullOrEmpty(txtPageWidth.Text))
					{
						throw new Exception(LocalizationManager.GetMessage("ERROR_PAGE_WIDTH_NOT_DEFINED"));
					}
					else if (string.IsNullOrEmpty(txtPageHeight.Text))
					{
						throw new Exception(LocalizationManager.GetMessage("ERROR_PAGE_HEIGHT_NOT_DEFINED"));
					}
					else if (!double.TryParse(txtPageWidth.Text, out pageWidth))
					{
						throw new Exception(LocalizationManager.GetMessage("ERROR_PAGE_WIDTH_DEFINED_NOT_CORRECTLY"));
					}
					else if (!double.TryParse(txtPageHeight.Text, out pageHeight))
					{
						throw new Exception(LocalizationManager.GetMessage("ERROR_PAGE_HEIGHT_DEFINED_NOT_CORRECTLY"));
					}
				}
				else if (cbPageSize.SelectedItem != null && cbPageSize.SelectedItem is PageSizeInfo)
				{
					PageSizeInfo pageSize = cbPageSize.SelectedItem as PageSizeInfo;

					pageWidth = pageSize.Width;
					pageHeight = pageSize.Height;
				}
				else
				{
					throw new Exception(LocalizationManager.GetMessage("ERROR_PAGE_SIZE_NOT_SELECTED"));
				}

				// Zero width or height is rejected for both custom and predefined sizes, so a
				// custom entry of "0" fails here even though it parses.
				if (pageHeight == 0 || pageWidth == 0)
				{
					throw new Exception(LocalizationManager.GetMessage("ERROR_IMAGE_SIZE_NOT_DEFINED"));
				}

				// Validate contrast
				int contrast = 0;
				if (cbContrasts.SelectedItem != null)
				{
					// The item is parsed from its text, so it must print as a plain integer.
					if (!int.TryParse(cbContrasts.SelectedItem.ToString(), out contrast))
					{
						throw new Exception(LocalizationManager.GetMessage("ERROR_CONTRAST_NOT_DEFINED"));
					}
					else if (contrast < -100 || contrast > 100)
					{
						throw new Exception(LocalizationManager.GetMessage("ERROR_CONTRAST_VALUE_INVALID"));
					}
				}
				else
				{
					throw new Exception(LocalizationManager.GetMessage("ERROR_CONTRAST_NOT_SELECTED"));
				}

				// Validate pixel type
				int pixelType = 0;
				if (cbPixelType.SelectedItem != null && cbPixelType.SelectedItem is EnumInfo)
				{
					pixelType = (cbPixelType.SelectedItem as EnumInfo).Id;
				}
				else
				{
					throw new Exception(LocalizationManager.GetMessage("ERROR_PIXELTYPE_NOT_SELECTED"));
				}

				// Validate resolution
				int resolution = 0;
				if (cbResolutions.SelectedItem != null)
				{
					// The resolution is parsed as an integer, so a fractional range end such as
					// 75.5 fails this check.
					if (!int.TryParse(cbResolutions.SelectedItem.ToString(), out resolution))
					{
						throw new Exception(LocalizationManager.GetMessage("ERROR_RESOLUTION_NOT_DEFINED"));
					}
				}
				else
				{
					throw new Exception(LocalizationManager.GetMessage("ERROR_RESOLUTION_NOT_SELECTED"));
				}

				// Validate paper source
				int paperSource = 0;
				if (cbPaperSources.SelectedItem != null && cbPaperSources.SelectedItem is EnumInfo)
				{
					paperSource = (cbPaperSources.SelectedItem as EnumInfo).Id;
				}
				else
				{
					throw new Exception(LocalizationManager.GetMessage("ERROR_PAPERSOURCE_NOT_SELECTED"));
				}

				// Set the scanning parameters to the plugin
				Plugin.SetPixelType(pixelType);
				Plugin.SetResolution(resolution);
				Plugin.SetPageWidth(pageWidth);
				Plugin.SetPageHeight(pageHeight);
				Plugin.SetImageQuality(PluginSettings.ImageQuality);
				Plugin.SetContrast(contrast);
				Plugin.SetPaperSource(paperSource);

				// Pixel type 1 switches the output filter to PDF with CCITT compression. Other
				// pixel types keep whatever filter the plugin already has.
				if (pixelType == 1)
				{
					// Set format to PDF; Compression is CCITT, CCITT FAX4; compression level remains default one
					Plugin.SetFilter("pdf", 1, 3);
				}

				Plugin.Focus();
				Plugin.Scan();
			}
			catch (Exception ex)
			{
				ShowError(ex);

				StopLoading();

				if (OnError != null)
				{
					OnError(ex.Message);
				}
			}
		}

		/// <summary>
		/// This method switches the zoom tool, while also switching other buttons states
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void btnZoom_Click(object sender, EventArgs e)
		{
			bool zoomToolActive = Plugin.GetZoomTool();

			Plugin.SetZoomTool(!zoomToolActive);
			Plugin.SetPanTool(false);
			Plugin.SetCropTool(false);

			btnZoom.BackColor = zoomToolActive ? SystemColors.Control : SystemColors.ControlLightLight;
			btnPan.BackColor = SystemColors.Control;
			btnCrop.BackColor = SystemColors.Control;

			Plugin.Focus();
		}

		/// <summary>
		/// This method switches the pan tool, while also switching other buttons states
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void btnPan_Click(object sender, EventArgs e)
		{
			bool panToolActive = Plugin.GetPanTool();

			Plugin.SetPanTool(!panToolActive);
			Plugin.SetZoomTool(false);
			Plugin.SetCropTool(false);

			btnPan.BackColor = panToolActive ? SystemColors.Control : SystemColors.ControlLightLight;
			btnZoom.BackColor = SystemColors.Control;
			btnCrop.BackColor = SystemColors.Control;

			Plugin.Focus();
		}

		/// <summary>
		/// This method rotates the current image 90 degrees counter clockwise (in other words it rotates it with 270 degrees clockwise) and refreshes the thumbnails
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void btnRotate90ccw_Click(object sender, EventArgs e)
		{
			// A rotation of 270 degrees clockwise is the same as 90 degrees counter clockwise.
			Plugin.Rotate(270);
			RefreshImagesInfo();

			Plugin.Focus();
		}

		/// <summary>
		/// This method rotates the current image 90 degrees clockwise and refreshes the thumbnails
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void btnRotate90cw_Click(object sender, EventArgs e)
		{
			Plugin.Rotate(90);
			RefreshImagesInfo();

			Plugin.Focus();
		}

		/// <summary>
		/// This method switches the crop tool, while also switching other buttons states
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void btnCrop_Click(object sender, EventArgs e)
		{
			bool cropToolActive = Plugin.GetCropTool();

			// The apply-crop button is enabled only while the crop tool is switched on.
			btnDoCrop.Enabled = !cropToolActive;
			Plugin.SetCropTool(!cropToolActive);
			Plugin.SetZoomTool(false);
			Plugin.SetPanTool(false);

			btnCrop.BackColor = cropToolActive ? SystemColors.Control : SystemColors.ControlLightLight;
			btnZoom.BackColor = SystemColors.Control;
			btnPan.BackColor = SystemColors.Control;

			Plugin.Focus();
		}

		/// <summary>
		/// This method crops the current image and refreshes the thumbnails
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void btnDoCrop_Click(object sender, EventArgs e)
		{
			btnCrop.BackColor = SystemColors.Control;
			btnDoCrop.Enabled = false;
			Plugin.Crop();
			RefreshImagesInfo();

			Plugin.Focus();
		}

		/// <summary>
		/// This method handles the left move of an image control (thumbnail), to move it to the left and refresh the thumbnails
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void btnMoveUp_Click(object sender, EventArgs e)
		{
			Plugin.ShiftImage(-1);
			RefreshImagesInfo();

			Plugin.Focus();
		}

		/// <summary>
		/// This method handles the right move of an image control (thumbnail), to move it to the right and refresh the thumbnails
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void btnMoveDown_Click(object sender, EventArgs e)
		{
			Plugin.ShiftImage(1);
			RefreshImagesInfo();

			Plugin.Focus();
		}

		/// <summary>
		/// This method handles the deletion of an image control (thumbnail), to delete it and refresh the thumbnails
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			Plugin.DeleteImage(-1);
			RefreshImagesInfo();

			Plugin.Focus();
		}

		/// <summary>
		/// This method selects the first image, if there is any, and updates the navigation buttons
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void btnFirst_Click(object sender, EventArgs e)
		{
			Plugin.SelectImage(0);
			UpdateNavigationButtons();
		}

		/// <summary>
		/// This method selects the preious image, and updates the navigation buttons
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void btnPrevious_Click(object sender, EventArgs e)
		{
			Plugin.SelectPreviousImage();
			UpdateNavigationButtons();
		}

		/// <summary>
		/// This method selects the next image, and updates the navigation buttons
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void btnNext_Click(object sender, EventArgs e)
		{
			Plugin.SelectNextImage();
			UpdateNavigationButtons();
		}

		/// <summary>
		/// This method selects the last image, if there is any, and updates the navigation buttons
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void btnLast_Click(object sender, EventArgs e)
		{
			// With no images, this selects index -1.
			Plugin.SelectImage(Plugin.GetImageCount() - 1);
			UpdateNavigationButtons();
		}

		/// <summary>
		/// This method uploads the scanned document, and if there is no image scanned, sends an alert message
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void btnUpload_Click(object sender, EventArgs e)
		{
			if (Plugin.GetImageCount() < 1)
			{
				// Upload is refused until at least one page exists.
				ShowError(LocalizationManager.GetMessage("ERROR_NO_IMAGES_SCANNED"));
			}
			else
			{
				// As with scanning, a successful Upload call leaves the wait screen open until
				// Plugin_OnUploadComplete or Plugin_OnErrorMessage fires.
				StartLoading();

				try
				{
					string uploadUrl = GenerateUploadUrl();

					Plugin.Upload(uploadUrl);
				}
				catch (Exception ex)
				{
					ShowError(ex);

					StopLoading();

					if (OnError != null)
					{
						OnError(ex.Message);
					}
				}
			}
		}

		/// <summary>
		/// This method handles the clearing images event, by calling the Clear method
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void btnClear_Click(object sender, EventArgs e)
		{
			Clear();
		}

		/// <summary>
		/// This methods performs a default close opration in case the cancel button is clicked
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// This event handler raises the OnSaveDefaultScanningParameters event, which sets the default scanning parameters in the host application
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void btnSaveDefaultScanningParameters_Click(object sender, EventArgs e)
		{
			try
			{
				if (OnSaveDefaultScanningParameters != null)
				{
					// A fresh object replaces the loaded defaults, and every Specified flag is set
					// to true. Any field whose combo has no matching item keeps its default value
					// but is still flagged as specified.
					DefaultScanningParameters = new DefaultScanningParametersInfo();
					DefaultScanningParameters.IsDriverModelSpecified = true;
					DefaultScanningParameters.IsScannerSpecified = true;
					DefaultScanningParameters.IsPaperSourceSpecified = true;
					DefaultScanningParameters.IsPixelTypeSpecified = true;
					DefaultScanningParameters.IsResolutionSpecified = true;
					DefaultScanningParameters.IsContrastSpecified = true;
					DefaultScanningParameters.IsPageSizeNameSpecified = true;

					if (cbDriverModels.SelectedItem != null && cbDriverModels.SelectedItem is DriverModelInfo)
					{
						DefaultScanningParameters.DriverModel = (cbDriverModels.SelectedItem as DriverModelInfo).Name;
					}

					if (cbScanners.SelectedItem != null && cbScanners.SelectedItem is DeviceInfo)
					{
						DefaultScanningParameters.Scanner = (cbScanners.SelectedItem as DeviceInfo).Index;
					}

					if (cbPaperSources.SelectedItem != null && cbPaperSources.SelectedItem is EnumInfo)
					{
						DefaultScanningParameters.PaperSource = (cbPaperSources.SelectedItem as EnumInfo).Id;
					}

					if (cbPixelType.SelectedItem != null && cbPixelType.SelectedItem is EnumInfo)
					{
						DefaultScanningParameters.PixelType = (cbPixelType.SelectedItem as EnumInfo).Id;
					}

					// Resolution items are stored as boxed doubles and contrast items as boxed
					// ints. These type checks have to match what SetResolutionType and
					// InitializeContrast add.
					if (cbResolutions.SelectedItem != null && cbResolutions.SelectedItem is double)
					{
						DefaultScanningParameters.Resolution = (double)cbResolutions.SelectedItem;
					}

					if (cbContrasts.SelectedItem != null && cbContrasts.SelectedItem is int)
					{
						DefaultScanningParameters.Contrast = (int)cbContrasts.SelectedItem;
					}

					if (cbPageSize.SelectedItem != null && cbPageSize.SelectedItem is PageSizeInfo)
					{
						DefaultScanningParameters.PageSizeName = (cbPageSize.SelectedItem as PageSizeInfo).Name;
					}

					OnSaveDefaultScanningParameters(DefaultScanningParameters);
				}
			}
			catch (Exception ex)
			{
				ShowError(ex);
			}
		}

		#endregion

		#region Events of the Plugin wrapper

		/// <summary>
		/// This method synchronizes the thumbnails, after an image is acquired
		/// </summary>
		/// <param name="e">The plugin event arguments, which represent the name of the plugin event and the result of the action</param>
		private void Plugin_OnImageAcquired(ImageAcquiredEventArgs e)
		{
			// Sync thumbnails
			this.SyncThumbnails();
		}

		/// <summary>
		/// This method synchronizes the zoom combo box and if there is zoom changing from the plugin itself, the method updates it after the event is fired
		/// </summary>
		/// <param name="e">The plugin event arguments, which represent the name of the plugin event and the result of the action</param>
		private void Plugin_OnZoomChanged(ZoomChangedEventArgs e)
		{
			// Blocked when we change the zoom combo box manually
			if (Block)
			{
				return;
			}

			// GetZoom returns a factor, and the combo stores percent. A factor of 1.5 becomes 150.
			double zoomValue = Plugin.GetZoom();
			int zoomIntValue = Convert.ToInt32(zoomValue * 100);

			// If the combo already shows this percent, nothing is reselected. This keeps a custom
			// zoom from being rewritten with the same value.
			if (cbZoom.SelectedItem != null && cbZoom.SelectedItem is ZoomInfo && Convert.ToInt32((cbZoom.SelectedItem as ZoomInfo).ZoomValue) == zoomIntValue)
			{
				// If the zoom value from the plugin event is equal to the selected custom zoom value in combo box, return from the method and no need to set a zoom value again
				return;
			}

			// These are the zoom factors behind combo indexes 1 to 6, so list position i maps to
			// combo index i + 1. For example, a factor of 4 sits at position 3 and selects index 4
			// (400%).
			List<int> predefinedZoomValues = new List<int>() { 1, 2, 3, 4, 8, 16 };
			// Check if the zoom is in the predefined zoom combobox options
			bool isPredefinedZoomValue = zoomValue % 1 == 0 && predefinedZoomValues.Contains((int)zoomValue);

			if (zoomIntValue != 0 && !isPredefinedZoomValue)
			{
				// Seven items means the custom slot does not exist yet, so it is appended as index
				// 7. Otherwise the existing slot is overwritten in place.
				if (cbZoom.Items.Count == 7)
				{
					// If a zoom value is not set yet, add it manually to the end of the predefined zoom values
					cbZoom.Items.Add(new ZoomInfo() { ZoomValue = zoomIntValue, ZoomName = zoomIntValue.ToString() + "%" });
				}
				else if (cbZoom.Items[7] is ZoomInfo)
				{
					// If the zoom value is not equal to one of the predefined zoom values, add it manually as Custom (according to the requirements it should be at the end of the predefined zoom values)
					cbZoom.Items[7] = new ZoomInfo() { ZoomValue = zoomIntValue, ZoomName = zoomIntValue.ToString() + "%" };
				}
			}

			// Block stays set while SelectedIndex is changed here. Without it,
			// cbZoom_SelectedIndexChanged would send the same zoom back to the plugin and could
			// loop through this handler again.
			Block = true;

			if (isPredefinedZoomValue)
			{
				// If the zoom value is a predefined zoom value, set it to the specific combo box index
				for (int index = 0; index < predefinedZoomValues.Count; index++)
				{
					if (predefinedZoomValues[index] == zoomValue)
					{
						cbZoom.SelectedIndex = (index + 1);
						break;
					}
				}
			}
			else if (zoomIntValue <= (Plugin.GetFitZoom() * 100))
			{
				// In case the zoom value is less or equal to fit zoom (the value obtained through the GetFitZoom method, set it to Fit Page option in the combo box
				cbZoom.SelectedIndex = 0;
			}
			else
			{
				// Else set it to custom zoom value
				cbZoom.SelectedIndex = 7;
			}

			Block = false;
		}

		/// <summary>
		/// This method updates the navigation buttons with every change of the selected image
		/// </summary>
		/// <param name="e">The plugin event arguments, which represent the name of the plugin event and the result of the action</param>
		private void Plugin_OnSelectedImageChanged(SelectedImageChangedEventArgs e)
		{
			// Update the navigation buttons
			UpdateNavigationButtons();
		}

		/// <summary>
		/// This method clears all images, after an image has been uplodaded
		/// </summary>
		/// <param name="e">The plugin event arguments, which represent the name of the plugin event and the result of the action</param>
		private void Plugin_OnUploadComplete(UploadCompleteEventArgs e)
		{
			StopLoading();

			// The fields and thumbnails are cleared only when ResultCode is 0. Any other code
			// keeps the scanned pages so the user can try again.
			if (e.ResultCode == 0)
			{
				ResetAfterUpload();

				// Clear the scanned images
				Clear();
			}
		}

		/// <summary>
		/// This method handles the callback from the API when the scan is complete, which stops the loading and shows the result message
		/// </summary>
		/// <param name="e">The plugin event arguments, which represent the name of the plugin event and the result of the action</param>
		private void Plugin_OnScanComplete(ScanCompleteEventArgs e)
		{
			StopLoading();

			// When the paper source id is above the flatbed's and no pages arrive, the user is told
			// to check the device. At the flatbed's id or below, an empty scan passes silently.
			if (Plugin.GetPaperSource() > (int)PaperSourceTypes.Flatbed && e.NumberOfScannedPages == 0)
			{
				// If option AutoFeed is used and no page is acquired, then show error
				ShowError(LocalizationManager.GetMessage("ERROR_NO_IMAGES_SCANNED_CHECK_DEVICE"));
			}
		}

		/// <summary>
		/// This method interrupts any operation if tere is an error, which is received from the event
		/// </summary>
		/// <param name="e">The plugin event arguments, which represent the name of the plugin event and the result of the action</param>
		private void Plugin_OnErrorMessage(ErrorMessageEventArgs e)
		{
			// Stop all operations (e.g. loading)
			StopLoading();

			// Localize the error message according to the error code
			string errorMessage = ProcessLocalizedMessage(e.ErrorCode);

			// Show an error message to the user
			ShowError(errorMessage);
		}

		/// <summary>
		/// This method refreshes the device list if the state of some device has been changed
		/// </summary>
		/// <param name="e">The plugin event arguments, which represent the name of the plugin event and the result of the action</param>
		private void Plugin_OnDeviceState(DeviceStateEventArgs e)
		{
			RefreshDeviceList();
		}

		/// <summary>
		/// This method refreshes the images after the method Clear has been invoked and all images deleted
		/// </summary>
		/// <param name="e">The plugin event arguments, which represent the name of the plugin event and the result of the action</param>
		private void Plugin_OnImageCount(ImageCountEventArgs e)
		{
			// Thumbnails are rebuilt here only when the count drops to zero. Other count changes
			// are handled by the image acquired handler and by the explicit refreshes after edits.
			if(Plugin.GetImageCount() == 0)
			{
				SyncThumbnails();
			}
		}
		#endregion

		#region Plugin GUI initialization methods

		/// <summary>
		/// This method initializes the startup parameters
		/// </summary>
		/// <param name="defaultScanningParameters">The scanning parameters (scanner, paper source, pixel type, resolution, contrast, etc.)</param>
		/// <param name="pluginSettings">Options in the settings file (upload url, session id, document id, file type, etc.)</param>
		/// <param name="localizationManager">The instance of the PluginLocalizationManager which returns the message according to the error code</param>
		/// <param name="supportedVersions">Represents the supported API versions by the plugin</param>
		/// <param name="onError">The error action which is raised to the plugin's host application</param>
		/// <returns>Returns the result of initializing the plugin, in terms of success or error message. </returns>
		public InitializeStartupResult InitializeStartupParameters(DefaultScanningParametersInfo defaultScanningParameters, PluginSettingsInfo pluginSettings, 
			PluginLocalizationManager localizationManager, List<string> supportedVersions, Action<string> onError)
		{
			InitializeStartupResult initResult = new InitializeStartupResult();

			try
			{
				// Save the localization manager instance
				this.LocalizationManager = localizationManager;

				// LocalizationManager is assigned first because every error message below is built
				// from it.
				if (supportedVersions == null || supportedVersions.Count == 0)
				{
					throw new PluginException(LocalizationManager.GetMessage("ERROR_PLUGIN_SUPPORTED_VERSIONS_NOT_SPECIFIED"));
				}
				else if (!supportedVersions.Contains(Plugin.GetVersion()))
				{
					// If the supported versions do not contain the version of the plugin, throw an exception and stop initializing the plugin
					throw new PluginException(LocalizationManager.GetMessage("ERROR_PLUGIN_VERSION_NOT_SUPPORTED"));
				}
				else if (defaultScanningParameters == null)
				{
					throw new PluginException(LocalizationManager.GetMessage("ERROR_FAILED_INITIALIZING_DEFAULT_SCANNING_PARAMETERS"));
				}
				else if (pluginSettings == null)
				{
					throw new PluginException(LocalizationManager.GetMessage("ERROR_FAILED_INITIALIZING_DOCUMENT_UPLOAD_SETTINGS"));
				}

				// Save the default scanning parameters, the plugin settings and assign the action to display error
				this.DefaultScanningParameters = defaultScanningParameters;
				this.PluginSettings = pluginSettings;
				this.OnError = onError;

				// IsSuccess is true only when every check above passes. Otherwise ErrorMessage
				// carries the reason.
				initResult.IsSuccess = true;
			}
			catch (PluginException ex)
			{
				// PluginException messages are already localized and are returned as they are. Any
				// other exception is passed in full to the error action, and the caller gets a
				// generic message instead.
				initResult.ErrorMessage = ex.Message;
			}
			catch (Exception ex)
			{
				// The parameter is used, as the field is not yet assigned when an early check throws.
				if (onError != null)
				{
					onError(ex.ToString());
				}

				initResult.ErrorMessage = LocalizationManager.GetMessage("ERROR_FAILED_INITIALIZING_PLUGIN");
			}

			// The method never throws. All failures are reported through the returned result.
			return initResult;
		}

		/// <summary>
		/// This method initializes the file types according to the settings option file type
		/// </summary>
		private void InitializeFileTypes()
		{
			// The configured file type locks the choice. Main allows only the main radio button.
			// Any other value forces attachment.
			if (PluginSettings.FileType == FileTypes.Main)
			{
				// Disable attachment radio button for the end user
				rbAttachment.Enabled = false;
			}
			else
			{
				// Disable main radio button for the end user
				rbMain.Enabled = false;
				rbAttachment.Checked = true;
			}
		}

		/// <summary>
		/// This method initializes predefined zoom values in the combo box
		/// </summary>
		private void InitializePredefinedZoomValues()
		{
			List<ZoomInfo> predefinedZoomValues = new List<ZoomInfo>();
			// The zoom combo layout is fixed. Index 0 is Fit Page with value 0. Indexes 1 to 6
			// hold 100 to 1600 percent. Index 7 is a single custom slot that Plugin_OnZoomChanged
			// adds or replaces. That handler's index arithmetic and its Items.Count == 7 test
			// depend on this order.
			predefinedZoomValues.Add(new ZoomInfo() { ZoomValue = 0, ZoomName = LocalizationManager.GetMessage("CAPTION_ZOOM_FIT_PAGE") });
			predefinedZoomValues.Add(new ZoomInfo() { ZoomValue = 100, ZoomName = "100%" });
			predefinedZoomValues.Add(new ZoomInfo() { ZoomValue = 200, ZoomName = "200%" });
			predefinedZoomValues.Add(new ZoomInfo() { ZoomValue = 300, ZoomName = "300%" });
			predefinedZoomValues.Add(new ZoomInfo() { ZoomValue = 400, ZoomName = "400%" });
			predefinedZoomValues.Add(new ZoomInfo() { ZoomValue = 800, ZoomName = "800%" });
			predefinedZoomValues.Add(new ZoomInfo() { ZoomValue = 1600, ZoomName = "1600%" });

			cbZoom.Items.AddRange(predefinedZoomValues.ToArray());

			// Set fit zoom value for default
			cbZoom.SelectedIndex = 0;
		}

		/// <summary>
		/// This method initializes the pixel types
		/// </summary>
		private void InitializePixelTypes()
		{
			List<EnumInfo> pixelTypes = new List<EnumInfo>();
			pixelTypes.Add(new EnumInfo(PixelTypes.BW));
			pixelTypes.Add(new EnumInfo(PixelTypes.Grayscale));
			pixelTypes.Add(new EnumInfo(PixelTypes.RGB));

			cbPixelType.Items.AddRange(pixelTypes.ToArray());
			// Black and white is the first and default pixel type.
			cbPixelType.SelectedItem = pixelTypes[0];
		}

		/// <summary>
		/// This method initializes all predefined page sizes (including custom), according to the page sizes in the plugin settings
		/// </summary>
		private void InitializePageSizes()
		{
			List<PageSizeInfo> predefinedPageSizes = new List<PageSizeInfo>();

			// Create custom page size information
			predefinedPageSizes.Add(new PageSizeInfo() { Name = LocalizationManager.GetMessage("CAPTION_PAGESIZE_CUSTOM"), Width = 0, Height = 0 });

			// A null or empty PageSizes setting leaves only the Custom entry.
			if (PluginSettings.PageSizes != null && PluginSettings.PageSizes.Count > 0)
			{
				// Configured sizes follow Custom, so their combo index is their list position plus
				// 1.
				foreach (PageSizeInfo pageSize in PluginSettings.PageSizes)
				{
					predefinedPageSizes.Add(pageSize);
				}
			}

			// Add all page sizes
			cbPageSize.Items.AddRange(predefinedPageSizes.ToArray());

			// Search for page size the user has previously set
			int selectedPageSizeIndex = predefinedPageSizes.Count - 1;
			if (DefaultScanningParameters.IsPageSizeNameSpecified)
			{
				for (int i = 0; i < predefinedPageSizes.Count; i++)
				{
					if (predefinedPageSizes[i].Name == DefaultScanningParameters.PageSizeName)
					{
						selectedPageSizeIndex = i;
						break;
					}
				}
			}

			// Set the selected page size value
			cbPageSize.SelectedItem = predefinedPageSizes[selectedPageSizeIndex];
		}

		/// <summary>
		/// This method initializes the driver models (twain, wia)
		/// </summary>
		private void InitializeDriverModels()
		{
			List<DriverModelInfo> driverModels = new List<DriverModelInfo>();
			driverModels.Add(new DriverModelInfo() { Id = 1, Name = "TWAIN" });
			driverModels.Add(new DriverModelInfo() { Id = 2, Name = "WIA" });

			cbDriverModels.Items.AddRange(driverModels.ToArray());

			// WIA at index 1 is the default. When a driver model is specified, any name other than
			// "TWAIN" also maps to WIA.
			int selectedDriverModelIndex = 1;
			if (DefaultScanningParameters.IsDriverModelSpecified)
			{
				// Select the index of the driver model
				selectedDriverModelIndex = DefaultScanningParameters.DriverModel == "TWAIN" ? 0 : 1;
			}

			cbDriverModels.SelectedItem = driverModels[selectedDriverModelIndex];
			// The driver model is sent to the plugin before RefreshDeviceList enumerates devices.
			Plugin.SetDriverModel(driverModels[selectedDriverModelIndex].Id);
		}

		/// <summary>
		/// This method initializes the contrast edit box values (from -100 to 100, with predefined interval of 10)
		/// </summary>
		private void InitializeContrast()
		{
			List<int> predefinedContrastValues = new List<int>();
			// This produces 21 values: -100, -90, and so on up to 100.
			for (int i = -100; i <= 100; i += 10)
			{
				predefinedContrastValues.Add(i);
			}

			foreach (int contrastValue in predefinedContrastValues)
			{
				cbContrasts.Items.Add(contrastValue);
			}

			// A boxed 0 equals the boxed contrast item 0, so the entry at index 10 is selected.
			cbContrasts.SelectedItem = 0;
		}

		#endregion

		#region Refreshing UI

		/// <summary>
		/// This method refreshes the list of attached devices and makes the interface visible if there are at least one
		/// </summary>
		private void RefreshDeviceList()
		{
			try
			{
				cbScanners.Items.Clear();

				// The scanner list stays empty when no driver model is selected.
				if (cbDriverModels.SelectedItem != null && cbDriverModels.SelectedItem is DriverModelInfo)
				{
					DriverModelInfo driverModelItem = cbDriverModels.SelectedItem as DriverModelInfo;

					// Set the driver model
					Plugin.SetDriverModel(driverModelItem.Id);

					// Get all attached devices
					List<DeviceInfo> devices = Plugin.GetDevices();
					cbScanners.Items.AddRange(devices.ToArray());

					// With no devices, the parameter panels stay hidden, so no scan settings can
					// be chosen.
					if (devices.Count > 0)
					{
						// Make the user interface visible
						ToggleParametersPanel(true);

						int selectedDeviceIndex = 0;

						// If the scanner is specified, then search for the corresponding device index
						if (DefaultScanningParameters.IsScannerSpecified && cbScanners.Items.Count -1 >= DefaultScanningParameters.Scanner)
						{
							selectedDeviceIndex = DefaultScanningParameters.Scanner;
						}

						// Set the selected device
						cbScanners.SelectedIndex = selectedDeviceIndex;

						// Change the device
						ChangeDevice();
					}
					else
					{
						// Make the user interface not visible
						ToggleParametersPanel(false);
					}
				}
			}
			catch (Exception ex)
			{
				ShowError(ex);
			}
		}

		/// <summary>
		/// This method handles the device index change, as well as paper source, pixel type, resolution and contrast
		/// </summary>
		private void ChangeDevice()
		{
			cbPaperSources.Items.Clear();

			// The combo index is passed to the plugin as the device index, which relies on
			// GetDevices order.
			Plugin.SetDeviceIndex(cbScanners.SelectedIndex);

			List<EnumInfo> paperSources = Plugin.GetPaperSources();
			cbPaperSources.Items.AddRange(paperSources.ToArray());
			if (paperSources.Count > 0)
			{
				int paperSourceIndex = 0;

				// Validate the paper source, the paper source type should be a base one
				if (DefaultScanningParameters.IsPaperSourceSpecified &&
					Enum.IsDefined(typeof(PaperSourceTypes), DefaultScanningParameters.PaperSource) &&
					paperSources.Exists(ps => ps.Id == DefaultScanningParameters.PaperSource))
				{
					// If the paper source is specified, then search for the corresponding paper source index
					paperSourceIndex = paperSources.FindIndex(ps => ps.Id == DefaultScanningParameters.PaperSource);
				}

				// The items were cleared above, so setting this index raises
				// cbPaperSources_SelectedIndexChanged. That fills cbResolutions before the saved
				// resolution is searched for below.
				cbPaperSources.SelectedIndex = paperSourceIndex;
			}

			// Validate the pixel type	
			if (DefaultScanningParameters.IsPixelTypeSpecified && Enum.IsDefined(typeof(PixelTypes), DefaultScanningParameters.PixelType))
			{
				// If the pixel type is specified, then search for the corresponding pixel type index
				for (int index = 0; index < cbPixelType.Items.Count; index++)
				{
					if (cbPixelType.Items[index] is EnumInfo && (cbPixelType.Items[index] as EnumInfo).Id == DefaultScanningParameters.PixelType)
					{
						cbPixelType.SelectedIndex = index;
						break;
					}
				}
			}

			// Validate the resolution
			if (DefaultScanningParameters.IsResolutionSpecified)
			{
				// If the resolution is specified, then search for the corresponding resolution
				for (int index = 0; index < cbResolutions.Items.Count; index++)
				{
					if (cbResolutions.Items[index] is double && (double)cbResolutions.Items[index] == DefaultScanningParameters.Resolution)
					{
						cbResolutions.SelectedIndex = index;
						break;
					}
				}
			}

			// Validate the contrast
			if (DefaultScanningParameters.IsContrastSpecified)
			{
				// If the contrast is specified, then search for the corresponding contrast
				for (int index = 0; index < cbContrasts.Items.Count; index++)
				{
					if (cbContrasts.Items[index] is int && (int)cbContrasts.Items[index] == DefaultScanningParameters.Contrast)
					{
						cbContrasts.SelectedIndex = index;
						break;
					}
				}
			}
		}

		/// <summary>
		/// This method handles the paper source change, which sets the device path, initializes the stream and gets the list of final resolution types 
		/// according to the chosen paper source
		/// </summary>
		private void ChangePaperSource()
		{
			// Clear the existing resolutions
			cbResolutions.Items.Clear();

			// When no paper source is selected, the resolution combo stays empty.
			if (cbPaperSources.SelectedItem != null && cbPaperSources.SelectedItem is EnumInfo)
			{
				// The plugin needs the paper source id before the device is initialized.
				EnumInfo paperSource = cbPaperSources.SelectedItem as EnumInfo;

				// Set the paper source to the API
				Plugin.SetPaperSource(paperSource.Id);

				// Initialize the device
				Plugin.InitializeDevice();

				try
				{
					// Get the device resolutions
					DeviceCapabilityInfo capability = Plugin.GetDeviceResolutions();
					if (capability.Resolutions != null)
					{
						// Resolution types other than List and Range leave the combo empty, and
						// scanning then reports that no resolution was selected.
						ResolutionTypes resolutionType = capability.Resolutions.ResolutionType;

						// List or range
						if (resolutionType == ResolutionTypes.List || resolutionType == ResolutionTypes.Range)
						{
							SetResolutionType(capability.Resolutions);
						}
					}
				}
				catch (Exception ex)
				{
					ShowError(ex.Message);
				}
			}
		}

		/// <summary>
		/// This methods sets the final resolution as either a range or a list
		/// </summary>
		/// <param name="deviceResolutions">The device resolutions received from the API</param>
		private void SetResolutionType(DeviceResolutionInfo deviceResolutions)
		{
			List<double> resolutionTypes = new List<double>();

			if (deviceResolutions.ResolutionType == ResolutionTypes.List)
			{
				// If it is a list, simply add all values to the resolutions
				resolutionTypes.AddRange(deviceResolutions.DiscreeteResolutions);
			}
			else
			{
				// A range shows its minimum, then each of 100, 150, 200 and 300 that lies strictly
				// inside the range, then the maximum when it is at least 300. For example, a range
				// of 75 to 600 gives 75, 100, 150, 200, 300 and 600.
				resolutionTypes.Add(deviceResolutions.MinResolution);
				if (100 > deviceResolutions.MinResolution && 100 < deviceResolutions.MaxResolution)
				{
					resolutionTypes.Add(100);
				}
				if (150 > deviceResolutions.MinResolution && 150 < deviceResolutions.MaxResolution)
				{
					resolutionTypes.Add(150);
				}
				if (200 > deviceResolutions.MinResolution && 200 < deviceResolutions.MaxResolution)
				{
					resolutionTypes.Add(200);
				}
				if (300 > deviceResolutions.MinResolution && 300 < deviceResolutions.MaxResolution)
				{
					resolutionTypes.Add(300);
				}
				if (deviceResolutions.MaxResolution >= 300)
				{
					resolutionTypes.Add(deviceResolutions.MaxResolution);
				}
			}

			foreach (double resolutionType in resolutionTypes)
			{
				cbResolutions.Items.Add(resolutionType);
			}

			// Set the resolution to 150DPI as default as we need, else to the first resolution
			if (resolutionTypes.Count > 0)
			{
				// 150 DPI is preferred. If it is not offered, the first entry is used.
				int indexOf150 = resolutionTypes.IndexOf(150);
				// An index of -1 from IndexOf means 150 is missing.
				cbResolutions.SelectedIndex = indexOf150 == -1 ? 0 : indexOf150;
			}
		}

		/// <summary>
		/// This method refreshes the thumbnails
		/// </summary>
		private void RefreshImagesInfo()
		{
			SyncThumbnails(false);
		}

		/// <summary>
		/// This method synchronizes the scanned images in the thumbnails list view and selects last thumbnail, if it is needed
		/// </summary>
		/// <param name="selectLast">Determines if the last scanned image to be selected, after all images are synchronized</param>
		private void SyncThumbnails(bool selectLast = true)
		{
			// Clear all items every time they change
			ilThumbnails.Images.Clear();
			// The whole list is rebuilt every time, so thumbnail positions and image keys always
			// match the plugin's current order.
			lvThumbnails.Items.Clear();

			int imageCount = Plugin.GetImageCount();
			if (imageCount != 0)
			{
				for (int i = 0; i < imageCount; i++)
				{
					// Get image url as base64String
					string base64String = Plugin.GetThumbnailUrl(i);

					// Transform the base64String into byte array
					byte[] image = Base64ToByteArray(base64String);

					// Add the images to the thumbnails
					AddImage(i, image, selectLast && i == imageCount - 1);
				}
			}
		}

		/// <summary>
		/// This method reset the name and comment text boxes after an upload has been made
		/// </summary>
		private void ResetAfterUpload()
		{
			// Reset name textbox after upload
			txtName.Text = string.Empty;

			// Reset comment textbox after upload
			txtComment.Text = string.Empty;

			// Reset the radio buttons
			rbMain.Enabled = false;
			// After a successful upload, only attachments can follow for the rest of the session,
			// whatever FileType was configured.
			rbAttachment.Enabled = true;
			rbAttachment.Checked = true;
		}

		/// <summary>
		/// This methd clears all images in the collection, as well as th elist of thumbnails
		/// </summary>
		private void Clear()
		{
			try
			{
				Plugin.Clear();

				ilThumbnails.Images.Clear();
				lvThumbnails.Items.Clear();

				// Disable navigation buttons
				btnFirst.Enabled = false;
				btnPrevious.Enabled = false;
				btnNext.Enabled = false;
				btnLast.Enabled = false;

				// The page box is emptied because no image is selected after clearing.
				txtCurrentPage.Text = "";
			}
			catch (Exception ex)
			{
				ShowError(ex);
			}
		}

		/// <summary>
		/// This method adds a new image in the image list of the plugin and adds the relevant thumbnail control in the image list view 
		/// </summary>
		/// <param name="index">The index of the new image in the array with images</param>
		/// <param name="image">The image which is transformed in a bitmap and displayed as thumbnail</param>
		/// <param name="selected">Determines whether the image should be selected in the list view (if it is selected, it is highlighted in the list view)</param>
		private void AddImage(int index, byte[] image, bool selected)
		{
			// The image key is the index as a string, and ImageIndex points at the same position.
			ilThumbnails.Images.Add(index.ToString(), Image.FromStream(new MemoryStream(image)));

			ListViewItem item = new ListViewItem();
			item.ImageIndex = index;
			item.Text = (index + 1).ToString();
			item.Selected = selected;

			lvThumbnails.Items.Add(item);
		}

		/// <summary>
		/// This method converts a base64 encoded string to a byte array
		/// </summary>
		/// <param name="base64String">The url of the thumbnail as a base64 encoded string</param>
		/// <returns>The byte array of the image</returns>
		private byte[] Base64ToByteArray(string base64String)
		{
			// The data URI prefix is removed before decoding. Only the JPEG prefix is stripped.
			return Convert.FromBase64String(base64String.Replace("data:image/jpeg;base64,", ""));
		}

		/// <summary>
		/// This method updates the navigation buttons to be enabled/disabled as per the needs
		/// </summary>
		private void UpdateNavigationButtons()
		{
			int selectedIndex = Plugin.GetSelectedIndex();
			int imageCount = Plugin.GetImageCount();
			bool isFirstImage = selectedIndex == 0;
			// With no images, GetSelectedIndex returning -1 would equal imageCount - 1, which is
			// also -1. In that case next and last are disabled and first and previous stay
			// enabled.
			bool isLastImage = selectedIndex == imageCount - 1;

			btnFirst.Enabled = !isFirstImage;
			btnPrevious.Enabled = !isFirstImage;
			btnNext.Enabled = !isLastImage;
			btnLast.Enabled = !isLastImage;

			txtCurrentPage.Text = (selectedIndex + 1).ToString();
		}

		/// <summary>
		/// This method generates the upload url which is needed for the scanner's upload functionality
		/// </summary>
		/// <returns>Returns the generated upload url with parameters</returns>
		private string GenerateUploadUrl()
		{
			// Get the type of the file user wants to upload
			int fileType = (int)(rbMain.Checked ? FileTypes.Main : FileTypes.Attachment);

			string fileName = txtName.Text;
			string fileComment = txtComment.Text;

			// Generate the upload url
			string uploadUrl = PluginSettings.UploadUrl + "?" +
				"sid=" + PluginSettings.SessionId + "&" +
				"docid=" + PluginSettings.DocumentId + "&" +
				"doctype=" + PluginSettings.DocumentType + "&" +
				"filetype=" + fileType + "&" +
				"uid=" + PluginSettings.UserId;

			// Add the file name and comment to the upload url
			if (!string.IsNullOrEmpty(fileName))
			{
				uploadUrl += "&fn=" + EncodeString(fileName);
			}
			// Empty names and comments are left out of the query.
			if (!string.IsNullOrEmpty(fileComment))
			{
				uploadUrl += "&fc=" + EncodeString(fileComment);
			}

			return uploadUrl;
		}

		/// <summary>
		/// This method encodes a string
		/// </summary>
		/// <param name="val">The value to be encoded</param>
		/// <returns>The encoded value</returns>
		private string EncodeString(string val)
		{
			// For example, "a b&c" becomes "a%20b%26c", so a name or comment cannot break the
			// query string.
			return Uri.EscapeDataString(val);
		}

		/// <summary>
		/// This method localizes a message according to the error code
		/// </summary>
		/// <param name="message">The error code, the message is an http server response, a localization key or just a simple message</param>
		/// <returns>The final localized message</returns>
		private string ProcessLocalizedMessage(string message)
		{
			// Get the localized message
			string localizedMessage = LocalizationManager.GetMessage(message);
			// A message with no localization entry is shown URL-decoded, because it can be a raw
			// server response.
			if (string.IsNullOrEmpty(localizedMessage))
			{
				// Decode the message if it has not been localized
				message = HttpUtility.UrlDecode(message);
			}
			else
			{
				// Set the message to the one to be returned
				message = localizedMessage;
			}

			return message;
		}

		/// <summary>
		/// This method toggles the visibility of the custom page size controls and adjusts the location of the lower panel
		/// </summary>
		/// <param name="visible">Determines whether the custom page size controls should be made visible</param>
		private void ToggleCustomPageSize(bool visible)
		{
			// Make the form controls visible if custom page size is chosen
			pnlCustomPageSize.Visible = visible;

			// Relocate the panel if there is custom page size
			pnlLowerParameters.Location = new Point(pnlLowerParameters.Location.X, (visible ? 420 : 395));
		}

		/// <summary>
		/// This method validates the key press in the edit control and allows only numbers and a dot
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event handler argument</param>
		private void ValidateDecimalNumber(object sender, KeyPressEventArgs e)
		{
			// Control characters such as Backspace are allowed, so editing still works.
			if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != '.')
			{
				e.Handled = true;
			}

			// only one decimal point is allowed
			if (e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1)
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// This method toggles the visibility of the parameters panel and the lower panel
		/// </summary>
		/// <param name="visible">Determines whether the parameters panel should be made visible</param>
		private void ToggleParametersPanel(bool visible)
		{
			// Both panels are toggled together, so settings are only visible when a device exists.
			pnlParameters.Visible = visible;
			pnlLowerParameters.Visible = visible;
		}

		#endregion

		#region Plugin GUI localization

		/// <summary>
		/// This method sets the captions of the control according to the language chosen
		/// </summary>
		private void SetControlCaptions()
		{
			this.Text = LocalizationManager.GetMessage("CAPTION_SCAN_WINDOW");
			rbMain.Text = LocalizationManager.GetMessage("CAPTION_FILETYPE_MAIN");
			rbAttachment.Text = LocalizationManager.GetMessage("CAPTION_FILETYPE_ATTACHMENT");
			lblName.Text = LocalizationManager.GetMessage("CAPTION_DOCUMENT_NAME");
			lblComment.Text = LocalizationManager.GetMessage("CAPTION_DOCUMENT_COMMENT");
			lblDriverModel.Text = LocalizationManager.GetMessage("CAPTION_DRIVER_MODEL");
			lblScanner.Text = LocalizationManager.GetMessage("CAPTION_SCANNER");
			lblPageHeight.Text = LocalizationManager.GetMessage("CAPTION_PAGE_HEIGHT");
			lblPageWidth.Text = LocalizationManager.GetMessage("CAPTION_PAGE_WIDTH");
			lblPageSize.Text = LocalizationManager.GetMessage("CAPTION_PAGE_SIZE");
			lblPaperSource.Text = LocalizationManager.GetMessage("CAPTION_PAPER_SOURCE");
			lblContrast.Text = LocalizationManager.GetMessage("CAPTION_CONTRAST");
			lblPixelType.Text = LocalizationManager.GetMessage("CAPTION_PIXELTYPE");
			lblResolution.Text = LocalizationManager.GetMessage("CAPTION_RESOLUTION");
			btnSaveDefaultScanningParameters.Text = LocalizationManager.GetMessage("CAPTION_SAVE_DEFAULT_SCANNING_PARAMETERS");
			btnRefresh.Text = LocalizationManager.GetMessage("CAPTION_REFRESH");
			btnDoCrop.Text = LocalizationManager.GetMessage("CAPTION_CROP");
			btnUpload.Text = LocalizationManager.GetMessage("CAPTION_UPLOAD");
			btnScan.Text = LocalizationManager.GetMessage("CAPTION_SCAN");
			btnClear.Text = LocalizationManager.GetMessage("CAPTION_CLEAR");
		}

		#endregion

		#region Busy mouse (loading)

		/// <summary>
		/// This method starts a loading screen, and disables the parent form
		/// </summary>
		private void StartLoading()
		{
			// Disable user interactions
			this.Enabled = false;

			// Set the position of the wait window
			frmLoading.StartPosition = FormStartPosition.Manual;
			// The wait screen is centered over this form. For example, a 969-wide form and a
			// 300-wide wait screen give an X offset of 334.
			frmLoading.Location = new Point(this.Location.X + ((this.Width - frmLoading.Width) / 2), this.Location.Y + ((this.Height - frmLoading.Height) / 2));

			frmLoading.Show();
		}

		/// <summary>
		/// This method stops a loading screen, and enables the parent form
		/// </summary>
		private void StopLoading()
		{
			// Enable user interactions
			this.Enabled = true;

			frmLoading.Hide();
		}

		#endregion

		#region Show error

		/// <summary>
		/// This method shows an error message to the end user
		/// </summary>
		/// <param name="exception">The exception which has been thrown</param>
		private void ShowError(Exception exception)
		{
			ShowError(exception.Message);
		}

		/// <summary>
		/// This method shows an error message to the end user
		/// </summary>
		/// <param name="message">The message to be shown in the message box</param>
		private void ShowError(string message)
		{
			// All errors share the localized error caption.
			MessageBox.Show(message, LocalizationManager.GetMessage("CAPTION_ERROR_WINDOW"), MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		#endregion

		#region Disposing

		/// <summary>
		/// This method releases all resources used by the form
		/// </summary>
		public new void Dispose()
		{
			// base.Dispose already calls Dispose(true) through the override. The following call
			// returns early because the disposed flag is already set.
			base.Dispose();
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The finalizer of the form
		/// </summary>
		~frmScan()
		{
			Dispose(false);
		}

		/// <summary>
		/// This method releases the controls, the event handlers and the plugin wrapper
		/// </summary>
		/// <param name="disposing">Determines whether managed resources should be released</param>
		protected override void Dispose(bool disposing)
		{
			// The guard makes repeated calls harmless. This matters because Dispose() reaches this
			// method twice.
			if (disposed)
			{
				return;
			}

			if (disposing)
			{
				try
				{
					// The load handler is detached so a disposed form cannot run initialization
					// again.
					this.Load -= frmScan_Load;

					if (cbZoom != null)
					{
						cbZoom.SelectedIndexChanged -= cbZoom_SelectedIndexChanged;
						cbZoom.SelectedItem = null;
						if (cbZoom.Items != null)
						{
							cbZoom.Items.Clear();
						}
					}

					if (cbPixelType != null)
					{
						cbPixelType.SelectedItem = null;
						if (cbPixelType.Items != null)
						{
							cbPixelType.Items.Clear();
						}
					}

					if (cbPaperSources != null && cbPaperSources.Items != null)
					{
						cbPaperSources.SelectedIndexChanged -= cbPaperSources_SelectedIndexChanged;
						cbPaperSources.SelectedItem = null;
						if (cbPaperSources.Items != null)
						{
							cbPaperSources.Items.Clear();
						}
					}

					if (cbPageSize != null)
					{
						cbPageSize.SelectedIndexChanged -= cbPageSize_SelectedIndexChanged;
						cbPageSize.SelectedItem = null;
						if (cbPageSize.Items != null)
						{
							cbPageSize.Items.Clear();
						}
					}

					if (cbScanners != null)
					{
						cbScanners.SelectedIndexChanged -= cbScanners_SelectedIndexChanged;
						cbScanners.SelectedItem = null;
						if (cbScanners.Items != null)
						{
							cbScanners.Items.Clear();
						}
					}

					if (cbDriverModels != null)
					{
						cbDriverModels.SelectedItem = null;
						if (cbDriverModels.Items != null)
						{
							cbDriverModels.Items.Clear();
						}
					}

					if (lvThumbnails != null)
					{
						if (lvThumbnails.Items != null)
						{
							lvThumbnails.Items.Clear();
						}
						lvThumbnails.Dispose();
						lvThumbnails = null;
					}

					// The localization manager is disposed here, so the caller must not reuse it
					// after the form is disposed.
					if (LocalizationManager != null)
					{
						LocalizationManager.Dispose();
						LocalizationManager = null;
					}

					PluginSettings = null;
					DefaultScanningParameters = null;

					if (components != null)
					{
						components.Dispose();
						components = null;
					}

					// Remove all subscribers of the save event
					if (OnSaveDefaultScanningParameters != null)
					{
						// Every subscriber is removed, so the host's handlers are no longer
						// referenced by this form.
						foreach (Delegate handler in OnSaveDefaultScanningParameters.GetInvocationList())
						{
							OnSaveDefaultScanningParameters -= handler as SaveDefaultScanningParameters;
						}
					}

					// Unhook the plugin events and release the plugin
					if (Plugin != null)
					{
						Plugin.OnImageAcquired -= Plugin_OnImageAcquired;
						Plugin.OnZoomChanged -= Plugin_OnZoomChanged;
						Plugin.OnSelectedImageChanged -= Plugin_OnSelectedImageChanged;
						Plugin.OnUploadComplete -= Plugin_OnUploadComplete;
						Plugin.OnScanComplete -= Plugin_OnScanComplete;
						Plugin.OnErrorMessage -= Plugin_OnErrorMessage;
						Plugin.OnDeviceState -= Plugin_OnDeviceState;
						Plugin.OnImageCount -= Plugin_OnImageCount;
						// The images are cleared before the wrapper is disposed.
						Plugin.Clear();
						Plugin.Dispose();
						Plugin = null;
					}

					if (frmLoading != null)
					{
						frmLoading.Dispose();
						frmLoading = null;
					}

					Resources.ResourceManager.ReleaseAllResources();

					GC.Collect();
					GC.WaitForPendingFinalizers();
					GC.Collect();
					GC.WaitForPendingFinalizers();
					GC.Collect();
					GC.WaitForPendingFinalizers();
				}
				catch
				{
					// Errors while releasing resources are ignored
				}
			}

			// The flag is set on the finalizer path too, so base.Dispose runs only once per
			// instance.
			disposed = true;
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmScan));
			this.label1 = new Label();
			this.lblVersion = new Label();
			this.rbMain = new RadioButton();
			this.rbAttachment = new RadioButton();
			this.gbFileTypes = new GroupBox();
			this.lblName = new Label();
			this.txtName = new TextBox();
			this.txtComment = new TextBox();
			this.lblComment = new Label();
			this.lblDriverModel = new Label();
			this.cbDriverModels = new ComboBox();
			this.btnRefresh = new Button();
			this.cbScanners = new ComboBox();
			this.lblScanner = new Label();
			this.pnlParameters = new Panel();
			this.pnlCustomPageSize = new Panel();
			this.txtPageHeight = new TextBox();
			this.lblPageHeight = new Label();
			this.txtPageWidth = new TextBox();
			this.lblPageWidth = new Label();
			this.cbPageSize = new ComboBox();
			this.lblPageSize = new Label();
			this.cbPaperSources = new ComboBox();
			this.lblPaperSource = new Label();
			this.btnSaveDefaultScanningParameters = new Button();
			this.cbContrasts = new ComboBox();
			this.lblContrast = new Label();
			this.cbPixelType = new ComboBox();
			this.lblPixelType = new Label();
			this.cbResolutions = new ComboBox();
			this.lblResolution = new Label();
			this.lvThumbnails = new ListView();
			this.ilThumbnails = new ImageList(this.components);
			this.cbZoom = new ComboBox();
			this.btnMoveUp = new Button();
			this.btnMoveDown = new Button();
			this.btnDoCrop = new Button();
			this.txtCurrentPage = new TextBox();
			this.btnUpload = new Button();
			this.btnLast = new Button();
			this.btnNext = new Button();
			this.btnPrevious = new Button();
			this.btnFirst = new Button();
			this.btnDelete = new Button();
			this.btnCrop = new Button();
			this.btnRotate90cw = new Button();
			this.btnRotate90ccw = new Button();
			this.btnPan = new Button();
			this.btnZoom = new Button();
			this.btnScan = new Button();
			this.btnClear = new Button();
			this.pnlLowerParameters = new Panel();
			this.axAntiPaper = new AxScriptableControl();
			this.gbFileTypes.SuspendLayout();
			this.pnlParameters.SuspendLayout();
			this.pnlCustomPageSize.SuspendLayout();
			this.pnlLowerParameters.SuspendLayout();
			((ISupportInitialize)(this.axAntiPaper)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(845, 9);
			this.label1.Name = "label1";
			this.label1.Size = new Size(65, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "AntiPaper v.";
			// 
			// lblVersion
			// 
			this.lblVersion.AutoSize = true;
			this.lblVersion.Location = new Point(905, 9);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new Size(0, 13);
			this.lblVersion.TabIndex = 2;
			// 
			// rbMain
			// 
			this.rbMain.AutoSize = true;
			this.rbMain.Checked = true;
			this.rbMain.Location = new Point(6, 15);
			this.rbMain.Name = "rbMain";
			this.rbMain.Size = new Size(14, 13);
			this.rbMain.TabIndex = 3;
			this.rbMain.TabStop = true;
			this.rbMain.UseVisualStyleBackColor = true;
			// 
			// rbAttachment
			// 
			this.rbAttachment.AutoSize = true;
			this.rbAttachment.Location = new Point(96, 15);
			this.rbAttachment.Name = "rbAttachment";
			this.rbAttachment.Size = new Size(14, 13);
			this.rbAttachment.TabIndex = 4;
			this.rbAttachment.UseVisualStyleBackColor = true;
			// 
			// gbFileTypes
			// 
			this.gbFileTypes.Controls.Add(this.rbMain);
			this.gbFileTypes.Controls.Add(this.rbAttachment);
			this.gbFileTypes.Location = new Point(598, 116);
			this.gbFileTypes.Name = "gbFileTypes";
			this.gbFileTypes.Size = new Size(179, 42);
			this.gbFileTypes.TabIndex = 5;
			this.gbFileTypes.TabStop = false;
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new Point(601, 170);
			this.lblName.Name = "lblName";
			this.lblName.Size = new Size(0, 13);
			this.lblName.TabIndex = 6;
			// 
			// txtName
			// 
			this.txtName.Location = new Point(598, 189);
			this.txtName.Name = "txtName";
			this.txtName.Size = new Size(356, 20);
			this.txtName.TabIndex = 7;
			// 
			// txtComment
			// 
			this.txtComment.Location = new Point(598, 235);
			this.txtComment.Multiline = true;
			this.txtComment.Name = "txtComment";
			this.txtComment.Size = new Size(356, 44);
			this.txtComment.TabIndex = 8;
			// 
			// lblComment
			// 
			this.lblComment.AutoSize = true;
			this.lblComment.Location = new Point(601, 218);
			this.lblComment.Name = "lblComment";
			this.lblComment.Size = new Size(0, 13);
			this.lblComment.TabIndex = 9;
			// 
			// lblDriverModel
			// 
			this.lblDriverModel.AutoSize = true;
			this.lblDriverModel.Location = new Point(598, 293);
			this.lblDriverModel.Name = "lblDriverModel";
			this.lblDriverModel.Size = new Size(0, 13);
			this.lblDriverModel.TabIndex = 10;
			// 
			// cbDriverModels
			// 
			this.cbDriverModels.DisplayMember = "Name";
			this.cbDriverModels.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbDriverModels.FormattingEnabled = true;
			this.cbDriverModels.Location = new Point(724, 289);
			this.cbDriverModels.Name = "cbDriverModels";
			this.cbDriverModels.Size = new Size(132, 21);
			this.cbDriverModels.TabIndex = 11;
			// 
			// btnRefresh
			// 
			this.btnRefresh.Location = new Point(862, 288);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new Size(92, 23);
			this.btnRefresh.TabIndex = 12;
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
			// 
			// cbScanners
			// 
			this.cbScanners.DisplayMember = "ProductName";
			this.cbScanners.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbScanners.FormattingEnabled = true;
			this.cbScanners.Location = new Point(724, 316);
			this.cbScanners.Name = "cbScanners";
			this.cbScanners.Size = new Size(230, 21);
			this.cbScanners.TabIndex = 14;
			this.cbScanners.SelectedIndexChanged += new EventHandler(this.cbScanners_SelectedIndexChanged);
			// 
			// lblScanner
			// 
			this.lblScanner.AutoSize = true;
			this.lblScanner.Location = new Point(598, 320);
			this.lblScanner.Name = "lblScanner";
			this.lblScanner.Size = new Size(0, 13);
			this.lblScanner.TabIndex = 13;
			// 
			// pnlParameters
			// 
			this.pnlParameters.Controls.Add(this.pnlCustomPageSize);
			this.pnlParameters.Controls.Add(this.cbPageSize);
			this.pnlParameters.Controls.Add(this.lblPageSize);
			this.pnlParameters.Controls.Add(this.cbPaperSources);
			this.pnlParameters.Controls.Add(this.lblPaperSource);
			this.pnlParameters.Location = new Point(595, 342);
			this.pnlParameters.Name = "pnlParameters";
			this.pnlParameters.Size = new Size(359, 219);
			this.pnlParameters.TabIndex = 15;
			this.pnlParameters.Visible = false;
			// 
			// pnlCustomPageSize
			// 
			this.pnlCustomPageSize.Controls.Add(this.txtPageHeight);
			this.pnlCustomPageSize.Controls.Add(this.lblPageHeight);
			this.pnlCustomPageSize.Controls.Add(this.txtPageWidth);
			this.pnlCustomPageSize.Controls.Add(this.lblPageWidth);
			this.pnlCustomPageSize.Location = new Point(129, 54);
			this.pnlCustomPageSize.Name = "pnlCustomPageSize";
			this.pnlCustomPageSize.Size = new Size(230, 26);
			this.pnlCustomPageSize.TabIndex = 21;
			// 
			// txtPageHeight
			// 
			this.txtPageHeight.Location = new Point(178, 3);
			this.txtPageHeight.Name = "txtPageHeight";
			this.txtPageHeight.Size = new Size(50, 20);
			this.txtPageHeight.TabIndex = 24;
			this.txtPageHeight.KeyPress += new KeyPressEventHandler(this.txtPageHeight_KeyPress);
			// 
			// lblPageHeight
			// 
			this.lblPageHeight.AutoSize = true;
			this.lblPageHeight.Location = new Point(124, 6);
			this.lblPageHeight.Name = "lblPageHeight";
			this.lblPageHeight.Size = new Size(0, 13);
			this.lblPageHeight.TabIndex = 23;
			// 
			// txtPageWidth
			// 
			this.txtPageWidth.Location = new Point(54, 3);
			this.txtPageWidth.Name = "txtPageWidth";
			this.txtPageWidth.Size = new Size(50, 20);
			this.txtPageWidth.TabIndex = 22;
			this.txtPageWidth.KeyPress += new KeyPressEventHandler(this.txtPageWidth_KeyPress);
			// 
			// lblPageWidth
			// 
			this.lblPageWidth.AutoSize = true;
			this.lblPageWidth.Location = new Point(3, 6);
			this.lblPageWidth.Name = "lblPageWidth";
			this.lblPageWidth.Size = new Size(0, 13);
			this.lblPageWidth.TabIndex = 21;
			// 
			// cbPageSize
			// 
			this.cbPageSize.DisplayMember = "Name";
			this.cbPageSize.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbPageSize.FormattingEnabled = true;
			this.cbPageSize.Location = new Point(129, 29);
			this.cbPageSize.Name = "cbPageSize";
			this.cbPageSize.Size = new Size(230, 21);
			this.cbPageSize.TabIndex = 20;
			this.cbPageSize.SelectedIndexChanged += new EventHandler(this.cbPageSize_SelectedIndexChanged);
			// 
			// lblPageSize
			// 
			this.lblPageSize.AutoSize = true;
			this.lblPageSize.Location = new Point(3, 32);
			this.lblPageSize.Name = "lblPageSize";
			this.lblPageSize.Size = new Size(0, 13);
			this.lblPageSize.TabIndex = 19;
			// 
			// cbPaperSources
			// 
			this.cbPaperSources.DisplayMember = "Name";
			this.cbPaperSources.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbPaperSources.FormattingEnabled = true;
			this.cbPaperSources.Location = new Point(129, 2);
			this.cbPaperSources.Name = "cbPaperSources";
			this.cbPaperSources.Size = new Size(230, 21);
			this.cbPaperSources.TabIndex = 16;
			this.cbPaperSources.SelectedIndexChanged += new EventHandler(this.cbPaperSources_SelectedIndexChanged);
			// 
			// lblPaperSource
			// 
			this.lblPaperSource.AutoSize = true;
			this.lblPaperSource.Location = new Point(3, 5);
			this.lblPaperSource.Name = "lblPaperSource";
			this.lblPaperSource.Size = new Size(0, 13);
			this.lblPaperSource.TabIndex = 0;
			// 
			// btnSaveDefaultScanningParameters
			// 
			this.btnSaveDefaultScanningParameters.Location = new Point(5, 93);
			this.btnSaveDefaultScanningParameters.Name = "btnSaveDefaultScanningParameters";
			this.btnSaveDefaultScanningParameters.Size = new Size(169, 23);
			this.btnSaveDefaultScanningParameters.TabIndex = 25;
			this.btnSaveDefaultScanningParameters.UseVisualStyleBackColor = true;
			this.btnSaveDefaultScanningParameters.Click += new EventHandler(this.btnSaveDefaultScanningParameters_Click);
			// 
			// cbContrasts
			// 
			this.cbContrasts.DisplayMember = "Name";
			this.cbContrasts.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbContrasts.FormattingEnabled = true;
			this.cbContrasts.Location = new Point(129, 57);
			this.cbContrasts.Name = "cbContrasts";
			this.cbContrasts.Size = new Size(230, 21);
			this.cbContrasts.TabIndex = 24;
			// 
			// lblContrast
			// 
			this.lblContrast.AutoSize = true;
			this.lblContrast.Location = new Point(3, 60);
			this.lblContrast.Name = "lblContrast";
			this.lblContrast.Size = new Size(0, 13);
			this.lblContrast.TabIndex = 23;
			// 
			// cbPixelType
			// 
			this.cbPixelType.DisplayMember = "Name";
			this.cbPixelType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbPixelType.FormattingEnabled = true;
			this.cbPixelType.Location = new Point(129, 5);
			this.cbPixelType.Name = "cbPixelType";
			this.cbPixelType.Size = new Size(230, 21);
			this.cbPixelType.TabIndex = 22;
			// 
			// lblPixelType
			// 
			this.lblPixelType.AutoSize = true;
			this.lblPixelType.Location = new Point(3, 8);
			this.lblPixelType.Name = "lblPixelType";
			this.lblPixelType.Size = new Size(0, 13);
			this.lblPixelType.TabIndex = 21;
			// 
			// cbResolutions
			// 
			this.cbResolutions.DisplayMember = "Name";
			this.cbResolutions.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbResolutions.FormattingEnabled = true;
			this.cbResolutions.Location = new Point(129, 32);
			this.cbResolutions.Name = "cbResolutions";
			this.cbResolutions.Size = new Size(230, 21);
			this.cbResolutions.TabIndex = 18;
			// 
			// lblResolution
			// 
			this.lblResolution.AutoSize = true;
			this.lblResolution.Location = new Point(3, 35);
			this.lblResolution.Name = "lblResolution";
			this.lblResolution.Size = new Size(0, 13);
			this.lblResolution.TabIndex = 17;
			// 
			// lvThumbnails
			// 
			this.lvThumbnails.LargeImageList = this.ilThumbnails;
			this.lvThumbnails.Location = new Point(12, 89);
			this.lvThumbnails.MultiSelect = false;
			this.lvThumbnails.Name = "lvThumbnails";
			this.lvThumbnails.Size = new Size(158, 535);
			this.lvThumbnails.TabIndex = 17;
			this.lvThumbnails.UseCompatibleStateImageBehavior = false;
			this.lvThumbnails.SelectedIndexChanged += new EventHandler(this.lvThumbnails_SelectedIndexChanged);
			// 
			// ilThumbnails
			// 
			this.ilThumbnails.ColorDepth = ColorDepth.Depth32Bit;
			this.ilThumbnails.ImageSize = new Size(90, 128);
			this.ilThumbnails.TransparentColor = Color.Transparent;
			// 
			// cbZoom
			// 
			this.cbZoom.DisplayMember = "ZoomName";
			this.cbZoom.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbZoom.Font = new Font("Microsoft Sans Serif", 9.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.cbZoom.FormattingEnabled = true;
			this.cbZoom.Location = new Point(221, 91);
			this.cbZoom.Name = "cbZoom";
			this.cbZoom.Size = new Size(96, 24);
			this.cbZoom.TabIndex = 19;
			this.cbZoom.SelectedIndexChanged += new EventHandler(this.cbZoom_SelectedIndexChanged);
			// 
			// btnMoveUp
			// 
			this.btnMoveUp.Location = new Point(497, 90);
			this.btnMoveUp.Name = "btnMoveUp";
			this.btnMoveUp.Size = new Size(30, 26);
			this.btnMoveUp.TabIndex = 24;
			this.btnMoveUp.Text = "˄";
			this.btnMoveUp.UseVisualStyleBackColor = true;
			this.btnMoveUp.Click += new EventHandler(this.btnMoveUp_Click);
			// 
			// btnMoveDown
			// 
			this.btnMoveDown.Location = new Point(528, 90);
			this.btnMoveDown.Name = "btnMoveDown";
			this.btnMoveDown.Size = new Size(30, 26);
			this.btnMoveDown.TabIndex = 25;
			this.btnMoveDown.Text = "˅";
			this.btnMoveDown.UseVisualStyleBackColor = true;
			this.btnMoveDown.Click += new EventHandler(this.btnMoveDown_Click);
			// 
			// btnDoCrop
			// 
			this.btnDoCrop.Enabled = false;
			this.btnDoCrop.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.btnDoCrop.Location = new Point(444, 90);
			this.btnDoCrop.Name = "btnDoCrop";
			this.btnDoCrop.Size = new Size(52, 26);
			this.btnDoCrop.TabIndex = 27;
			this.btnDoCrop.UseVisualStyleBackColor = true;
			this.btnDoCrop.Click += new EventHandler(this.btnDoCrop_Click);
			// 
			// txtCurrentPage
			// 
			this.txtCurrentPage.Enabled = false;
			this.txtCurrentPage.Location = new Point(253, 604);
			this.txtCurrentPage.Name = "txtCurrentPage";
			this.txtCurrentPage.Size = new Size(35, 20);
			this.txtCurrentPage.TabIndex = 31;
			this.txtCurrentPage.TextAlign = HorizontalAlignment.Center;
			// 
			// btnUpload
			// 
			this.btnUpload.Image = Resources.tools_save;
			this.btnUpload.ImageAlign = ContentAlignment.TopCenter;
			this.btnUpload.Location = new Point(92, 12);
			this.btnUpload.Name = "btnUpload";
			this.btnUpload.Size = new Size(70, 65);
			this.btnUpload.TabIndex = 34;
			this.btnUpload.TextAlign = ContentAlignment.BottomCenter;
			this.btnUpload.UseVisualStyleBackColor = true;
			this.btnUpload.Click += new EventHandler(this.btnUpload_Click);
			// 
			// btnLast
			// 
			this.btnLast.Enabled = false;
			this.btnLast.Image = Resources.last1;
			this.btnLast.Location = new Point(323, 604);
			this.btnLast.Name = "btnLast";
			this.btnLast.Size = new Size(30, 20);
			this.btnLast.TabIndex = 33;
			this.btnLast.UseVisualStyleBackColor = true;
			this.btnLast.Click += new EventHandler(this.btnLast_Click);
			// 
			// btnNext
			// 
			this.btnNext.Enabled = false;
			this.btnNext.Image = Resources.next1;
			this.btnNext.Location = new Point(291, 604);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new Size(30, 20);
			this.btnNext.TabIndex = 32;
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Click += new EventHandler(this.btnNext_Click);
			// 
			// btnPrevious
			// 
			this.btnPrevious.Enabled = false;
			this.btnPrevious.Image = Resources.previous1;
			this.btnPrevious.Location = new Point(221, 604);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Size = new Size(30, 20);
			this.btnPrevious.TabIndex = 30;
			this.btnPrevious.UseVisualStyleBackColor = true;
			this.btnPrevious.Click += new EventHandler(this.btnPrevious_Click);
			// 
			// btnFirst
			// 
			this.btnFirst.Enabled = false;
			this.btnFirst.Image = Resources.first1;
			this.btnFirst.Location = new Point(189, 604);
			this.btnFirst.Name = "btnFirst";
			this.btnFirst.Size = new Size(30, 20);
			this.btnFirst.TabIndex = 29;
			this.btnFirst.UseVisualStyleBackColor = true;
			this.btnFirst.Click += new EventHandler(this.btnFirst_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Image = Resources.delete_;
			this.btnDelete.Location = new Point(559, 90);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new Size(30, 26);
			this.btnDelete.TabIndex = 26;
			this.btnDelete.Text = "˄";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
			// 
			// btnCrop
			// 
			this.btnCrop.Image = Resources.crop_16;
			this.btnCrop.Location = new Point(413, 90);
			this.btnCrop.Name = "btnCrop";
			this.btnCrop.Size = new Size(30, 26);
			this.btnCrop.TabIndex = 23;
			this.btnCrop.UseVisualStyleBackColor = true;
			this.btnCrop.Click += new EventHandler(this.btnCrop_Click);
			// 
			// btnRotate90cw
			// 
			this.btnRotate90cw.Image = Resources.rotate_90cw_g;
			this.btnRotate90cw.Location = new Point(382, 90);
			this.btnRotate90cw.Name = "btnRotate90cw";
			this.btnRotate90cw.Size = new Size(30, 26);
			this.btnRotate90cw.TabIndex = 22;
			this.btnRotate90cw.UseVisualStyleBackColor = true;
			this.btnRotate90cw.Click += new EventHandler(this.btnRotate90cw_Click);
			// 
			// btnRotate90ccw
			// 
			this.btnRotate90ccw.Image = Resources.rotate_90ccw;
			this.btnRotate90ccw.Location = new Point(350, 90);
			this.btnRotate90ccw.Name = "btnRotate90ccw";
			this.btnRotate90ccw.Size = new Size(30, 26);
			this.btnRotate90ccw.TabIndex = 21;
			this.btnRotate90ccw.UseVisualStyleBackColor = true;
			this.btnRotate90ccw.Click += new EventHandler(this.btnRotate90ccw_Click);
			// 
			// btnPan
			// 
			this.btnPan.Image = Resources.pan_16;
			this.btnPan.Location = new Point(319, 90);
			this.btnPan.Name = "btnPan";
			this.btnPan.Size = new Size(30, 26);
			this.btnPan.TabIndex = 20;
			this.btnPan.UseVisualStyleBackColor = true;
			this.btnPan.Click += new EventHandler(this.btnPan_Click);
			// 
			// btnZoom
			// 
			this.btnZoom.Image = ((Image)(resources.GetObject("btnZoom.Image")));
			this.btnZoom.Location = new Point(189, 90);
			this.btnZoom.Name = "btnZoom";
			this.btnZoom.Size = new Size(30, 26);
			this.btnZoom.TabIndex = 18;
			this.btnZoom.UseVisualStyleBackColor = true;
			this.btnZoom.Click += new EventHandler(this.btnZoom_Click);
			// 
			// btnScan
			// 
			this.btnScan.Image = Resources.tools_scan;
			this.btnScan.ImageAlign = ContentAlignment.TopCenter;
			this.btnScan.Location = new Point(12, 12);
			this.btnScan.Name = "btnScan";
			this.btnScan.Size = new Size(70, 65);
			this.btnScan.TabIndex = 16;
			this.btnScan.TextAlign = ContentAlignment.BottomCenter;
			this.btnScan.UseVisualStyleBackColor = true;
			this.btnScan.Click += new EventHandler(this.btnScan_Click);
			// 
			// btnClear
			// 
			this.btnClear.Image = Resources.tools_clear_fields;
			this.btnClear.ImageAlign = ContentAlignment.TopCenter;
			this.btnClear.Location = new Point(172, 12);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new Size(90, 65);
			this.btnClear.TabIndex = 35;
			this.btnClear.TextAlign = ContentAlignment.BottomCenter;
			this.btnClear.UseVisualStyleBackColor = true;
			this.btnClear.Click += new EventHandler(this.btnClear_Click);
			// 
			// pnlLowerParameters
			// 
			this.pnlLowerParameters.Controls.Add(this.btnSaveDefaultScanningParameters);
			this.pnlLowerParameters.Controls.Add(this.cbContrasts);
			this.pnlLowerParameters.Controls.Add(this.lblResolution);
			this.pnlLowerParameters.Controls.Add(this.lblContrast);
			this.pnlLowerParameters.Controls.Add(this.cbResolutions);
			this.pnlLowerParameters.Controls.Add(this.cbPixelType);
			this.pnlLowerParameters.Controls.Add(this.lblPixelType);
			this.pnlLowerParameters.Location = new Point(595, 420);
			this.pnlLowerParameters.Name = "pnlLowerParameters";
			this.pnlLowerParameters.Size = new Size(359, 128);
			this.pnlLowerParameters.TabIndex = 26;
			// 
			// axAntiPaper
			// 
			this.axAntiPaper.Enabled = true;
			this.axAntiPaper.Location = new Point(189, 122);
			this.axAntiPaper.Name = "axAntiPaper";
			this.axAntiPaper.OcxState = ((AxHost.State)(resources.GetObject("axAntiPaper.OcxState")));
			this.axAntiPaper.Size = new Size(400, 480);
			this.axAntiPaper.TabIndex = 28;
			// 
			// frmScan
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(969, 661);
			this.Controls.Add(this.axAntiPaper);
			this.Controls.Add(this.pnlLowerParameters);
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.btnUpload);
			this.Controls.Add(this.btnLast);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.txtCurrentPage);
			this.Controls.Add(this.btnPrevious);
			this.Controls.Add(this.btnFirst);
			this.Controls.Add(this.btnDoCrop);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnMoveDown);
			this.Controls.Add(this.btnMoveUp);
			this.Controls.Add(this.btnCrop);
			this.Controls.Add(this.btnRotate90cw);
			this.Controls.Add(this.btnRotate90ccw);
			this.Controls.Add(this.btnPan);
			this.Controls.Add(this.cbZoom);
			this.Controls.Add(this.btnZoom);
			this.Controls.Add(this.lvThumbnails);
			this.Controls.Add(this.btnScan);
			this.Controls.Add(this.pnlParameters);
			this.Controls.Add(this.cbScanners);
			this.Controls.Add(this.lblScanner);
			this.Controls.Add(this.btnRefresh);
			this.Controls.Add(this.cbDriverModels);
			this.Controls.Add(this.lblDriverModel);
			this.Controls.Add(this.lblComment);
			this.Controls.Add(this.txtComment);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.gbFileTypes);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "frmScan";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Load += new EventHandler(this.frmScan_Load);
			this.gbFileTypes.ResumeLayout(false);
			this.gbFileTypes.PerformLayout();
			this.pnlParameters.ResumeLayout(false);
			this.pnlParameters.PerformLayout();
			this.pnlCustomPageSize.ResumeLayout(false);
			this.pnlCustomPageSize.PerformLayout();
			this.pnlLowerParameters.ResumeLayout(false);
			this.pnlLowerParameters.PerformLayout();
			((ISupportInitialize)(this.axAntiPaper)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
