/*
 * Shows and edits up to four accessories of one accessory type, each in a row with a serial number
 * text box, a status image label and a delete button, under a caption panel with an add button.
 * The constructor registers add and remove commands keyed by the type, binds the add and delete
 * buttons to them as triggers, and subscribes to the static AccessoriesHelper.AccessoryChanged
 * event. It then prepares the text boxes and fills the rows. UpdateControls puts each accessory
 * node from the accessory manager into a row and stores the node in that row's text box Tag.
 * textBox_TextChanged reads the Tag back to write edits to the node. Dispose undoes the command
 * registrations, the trigger bindings and the event subscription, and OnLayout recolors the side
 * indicator from the current left and right selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.IAcP.Features;

using Button = ZalleRo.AppPlatform.Gui.Button;
using Label = ZalleRo.AppPlatform.Gui.Label;
using Panel = ZalleRo.AppPlatform.Gui.Panel;
using TextBox = ZalleRo.AppPlatform.Gui.TextBox;


namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Base control for all SmartAccessory controls.
    /// </summary>    
    public class SmartAccessoryControl : UserControl, ISupportInitialize
    {
        #region Member
        /// <summary>
        /// Key for everything type-specific: command keys, the caption text lookup, the caption
        /// picture, and the filter in AccessoriesHelper_AccessoryChanged.
        /// </summary>
        private string _accessoryType;
        /// <summary>
        /// Set once in the constructor, to the negation of AccessoriesHelper.NeedsToBeConfigured.
        /// It decides whether text boxes are enabled, whether edits are written to nodes, and
        /// whether status images are shown.
        /// </summary>
        private bool _serialNumberEditable;
        /// <summary>
        /// Guard so AddTriggerItems binds the buttons and subscribes to AccessoryChanged only once;
        /// RemoveTriggerItems clears it again.
        /// </summary>
        private bool _triggersAdded = false;

        /// <summary>
        /// The four arrays are parallel: index i in each refers to the same row, and UpdateControls
        /// and SetSynchronized depend on that alignment.
        /// </summary>
        private Button[] _deleteButtons;
        private TextBox[] _snNumberTextBoxes;
        private Label[] _statusLabels;
        private RowControl[] _rowItems;
        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent must run first because the arrays below are built from designer
        /// fields. _serialNumberEditable must be set before InitTextBoxes and UpdateControls, which
        /// both read it.
        /// </summary>
        public SmartAccessoryControl(string accType)
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            this._accessoryType = accType;

            // Row order here fixes which accessory lands in which row: the first accessory
            // returned goes to index 0, the first element of each array.
            this._deleteButtons = new Button[] { this.buttonDel1, this.buttonDel2, this.buttonDel3, this.buttonDel4 };
            this._snNumberTextBoxes = new TextBox[] { this.textBoxSn1, this.textBoxSn2, this.textBoxSn3, this.textBoxSn4 };
            this._statusLabels = new Label[] { this.labelStatus1, this.labelStatus2, this.labelStatus3, this.labelStatus4 };
            this._rowItems = new RowControl[] { this.rowControlSn1, this.rowControlSn2,this.rowControlSn3, this.rowControlSn4 };

            this.AddCommands();
            this.AddTriggerItems();

            this.buttonAdd.Image = Images.GetImage(16, Images.Names.AddItem);
            // The caption text is looked up under "Accessories." plus the type, so a type named X
            // reads the string "Accessories.X".
            this.captionPanel.Text = GuiStrings.GetString("Accessories." + this._accessoryType);
            this.captionPanel.BackgroundImage = ZalleRo.Resources.ElrotoResourceProvider.Instance.GetPicture(this._accessoryType);
            // A type that needs to be configured gets read-only serial numbers with status images;
            // any other type gets editable text boxes without images.
            this._serialNumberEditable = !AccessoriesHelper.NeedsToBeConfigured(accType);

            this.InitTextBoxes();
            this.UpdateControls();
        }
        #endregion

        #region Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public string AccessoryType
        {
            get { return _accessoryType; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RoundEdgeStyles RoundEdges
        {
            get { return this.captionPanel.RoundEdges; }
            set { this.captionPanel.RoundEdges = value; }
        }

        [DefaultValue(false)]
        public bool SerialNumberEditable
        {
            get { return _serialNumberEditable; }
        }
        #endregion

        #region Public Methods

        public void RefreshAccessoryDisplay()
        {
            this.UpdateControls();
        }

        /// <summary>
        /// Collects the non-empty texts in row order, so positions in the result need not match row
        /// indexes: rows "A", "", "B" give {"A", "B"}. Hidden rows contribute nothing because
        /// UpdateControls clears their text.
        /// </summary>
        public string[] SerialNumbers
        {
            get
            {
                List<string> snList = new List<string>();
                foreach (TextBox textBox in this._snNumberTextBoxes)
                {
                    if (!string.IsNullOrEmpty(textBox.Text))
                    {
                        snList.Add(textBox.Text);
                    }
                }
                string[] snArray = new string[snList.Count];
                snList.CopyTo(snArray, 0);
                return snArray;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Fills rows from the accessory sequence for this type in enumeration order, then hides
        /// the rest. Runs on construction, on RefreshAccessoryDisplay and on each matching
        /// AccessoryChanged event.
        /// </summary>
        private void UpdateControls()
        {
            int index = 0;
            foreach (IAccessoryNode acNode in CommonData.AccessoryManagerNode.GetAccessories(this._accessoryType))
            {
                this._rowItems[index].Visible = true;
                // The row shows as synchronized when the node reports it does not need to be
                // saved.
                this.SetSynchronized(index, !acNode.NeedsToBeSaved());
                this._snNumberTextBoxes[index].Tag = acNode;
                if (this.SerialNumberEditable)
                {
                    // The handler is detached while Text is assigned. Otherwise loading the stored
                    // serial number would raise textBox_TextChanged and write it back into
                    // SerialNumberCustom inside a command scope.
                    this._snNumberTextBoxes[index].TextChanged -= textBox_TextChanged;
                    // Falls back to 20 characters when no IDeviceA group is found. The limit comes
                    // from the newest accessory of the type, so every row gets the same limit.
                    int maxLength = 20;
                    IDeviceA deviceA = this.GetDeviceA(CommonData.AccessoryManagerNode.GetNewestAccessory(this._accessoryType));
                    if (deviceA != null)
                    {
                        maxLength = deviceA.SerialNumberCustomParam.DynamicRange.MaxLength;
                    }

                    this._snNumberTextBoxes[index].MaxLength = maxLength;
                    this._snNumberTextBoxes[index].Text = acNode.SerialNumber;
                    this._snNumberTextBoxes[index].TextChanged += textBox_TextChanged;
                }
                else
                {
                    this._snNumberTextBoxes[index].Text = acNode.SerialNumber;
                    // Puts the caret at the start so a long read-only serial number shows its
                    // beginning.
                    this._snNumberTextBoxes[index].SelectionStart = 0;
                }
                index++;
            }
            // Rows past the last accessory are hidden. Their Tag is nulled so textBox_TextChanged
            // ignores them, and their text is cleared so SerialNumbers skips them. With two
            // accessories, rows 2 and 3 are reset.
            for (int i = index; i < this._rowItems.Length; i++)
            {
                this._rowItems[i].Visible = false;
                this._snNumberTextBoxes[i].Tag = null;
                this._snNumberTextBoxes[i].Text = string.Empty;
            }
            // The column headers appear only when at least one row is filled. The status header
            // also requires read-only mode, because SetSynchronized shows images only then.
            this.labelSerialNr.Visible = index > 0;
            this.labelStatus.Visible = this.labelSerialNr.Visible && !this.SerialNumberEditable;
        }

        /// <summary>
        /// Searches a clone of the node's accessory, not the node's own accessory, for the first
        /// group supporting IDeviceA. The as cast yields null when the found object is not an
        /// IDeviceA.
        /// </summary>
        private IDeviceA GetDeviceA(IAccessoryNode accessoryNode)
        {
            return accessoryNode.CloneAccessory().Accessory.GetFirstGroupSupportingInterface(typeof(IDeviceA)) as IDeviceA;
        }

        /// <summary>
        /// Sets the editable or read-only look on all four boxes. Detaching before attaching leaves
        /// exactly one TextChanged subscription per box even if this runs more than once.
        /// </summary>
        private void InitTextBoxes()
        {
            int maxLength = 20;
            foreach (TextBox textBox in this._snNumberTextBoxes)
            {
                if (this.SerialNumberEditable)
                {
                    textBox.Enabled = true;
                    textBox.MaxLength = maxLength;
                    textBox.BackColor = System.Drawing.Color.White;
                }
                else
                {
                    textBox.Enabled = false;
                    textBox.DisabledBackColor = System.Drawing.Color.LightGray;
                    textBox.DisabledForeColor = System.Drawing.Color.Black;
                }
                textBox.TextChanged -= textBox_TextChanged;
                textBox.TextChanged += textBox_TextChanged;
            }
        }


        /// <summary>
        /// Writes the edited serial number to the associated accessory node, or restores the stored one when not editable.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            // Rows with a null Tag are the hidden ones reset by UpdateControls, so their text
            // changes are ignored.
            TextBox textBox = (TextBox)sender;
            if (textBox.Tag != null)
            {
                IAccessoryNode acNode = (IAccessoryNode)textBox.Tag;
                if (this.SerialNumberEditable)
                {
                    // The serial number is written inside the scope of the object returned by
                    // Command for both sides. That scope ends when the using block disposes the
                    // object.
                    using (CommonData.FacadeRoot.Command(Command.SetAccessorySerialNumber, Side.Both, false))
                    {
                        // Hidden rows have their Tag cleared by UpdateControls. The Visible check
                        // also stops a text change on a hidden row from writing to a node.
                        if (textBox.Visible)
                        {
                            acNode.SerialNumberCustom = textBox.Text;
                        }
                    }
                }
                else
                {
                    // In read-only mode any change is overwritten with the node's stored serial
                    // number, so the box cannot drift from the node.
                    textBox.Text = acNode.SerialNumber;
                }
            }
        }

        /// <summary>
        /// In editable mode the status image is cleared. In read-only mode it shows the
        /// synchronized or unsynchronized picture from ImagesMisc.
        /// </summary>
        private void SetSynchronized(int index, bool synchronized)
        {
            if (this.SerialNumberEditable)
            {
                this._statusLabels[index].Image = null;
            }
            else
            {
                this._statusLabels[index].Image = GuiTools.GetImage("ImagesMisc." + (synchronized ? "synchronized.png" : "unsynchronized.png"));
            }
        }

        /// <summary>
        /// A null argument refreshes unconditionally; otherwise only events for this control's
        /// accessory type cause a refresh.
        /// </summary>
        private void AccessoriesHelper_AccessoryChanged(object sender, AccessoriesHelper.AccessoryEventArgs e)
        {
            if (e == null || e.AccessoryType == this._accessoryType)
            {
                this.UpdateControls();
            }
        }
        #endregion

        #region Commands

        /// <summary>
        /// Existing keys for this type are removed first, so a second control of the same type
        /// replaces the commands in the shared manager instead of adding duplicates.
        /// </summary>
        private void AddCommands()
        {
            this.RemoveCommands();

            CommandKey key = Commands.CmdAddAccessory(this._accessoryType);
            Commands.Manager.AddCommand(new Commands.AddAccessoryCommand(key, this._accessoryType));

            key = Commands.CmdRemoveAccessory(this._accessoryType);
            Commands.Manager.AddCommand(new Commands.RemoveAccessoryCommand(key, this._accessoryType));
        }

        /// <summary>
        /// Each key is checked before removal, so calling this twice, as the constructor path and
        /// Dispose can, does nothing the second time.
        /// </summary>
        private void RemoveCommands()
        {
            CommandKey key = Commands.CmdAddAccessory(this._accessoryType);
            if (Commands.Manager.Commands.Contains(key))
            {
                Commands.Manager.RemoveCommand(key);
            }
            key = Commands.CmdRemoveAccessory(this._accessoryType);
            if (Commands.Manager.Commands.Contains(key))
            {
                Commands.Manager.RemoveCommand(key);
            }
        }

        /// <summary>
        /// Each delete button gets its row index, 0 to 3, in Tag, and all four are bound to the
        /// same remove command for this type.
        /// </summary>
        private void AddTriggerItems()
        {
            if (!this._triggersAdded)
            {
                Commands.AddTriggerItem(Commands.CmdAddAccessory(this._accessoryType), this.buttonAdd);
                
                int index = 0;
                foreach (Button delButton in this._deleteButtons)
                {
                    delButton.Tag = index;
                    delButton.Image = Images.GetImage(16, Images.Names.Delete);
                    Commands.AddTriggerItem(Commands.CmdRemoveAccessory(this._accessoryType), delButton);
                    index++;
                }
                AccessoriesHelper.AccessoryChanged += new AccessoriesHelper.AccessoryEventHandler(AccessoriesHelper_AccessoryChanged);
                this._triggersAdded = true;
            }
        }

        private void RemoveTriggerItems()
        {
            Commands.RemoveTriggerItem(Commands.CmdAddAccessory(this._accessoryType), this.buttonAdd);
            foreach (Button delButton in this._deleteButtons)
            {
                Commands.RemoveTriggerItem(Commands.CmdRemoveAccessory(this._accessoryType), delButton);
            }
            // Removing with a new delegate instance works because delegates compare equal by
            // target and method.
            AccessoriesHelper.AccessoryChanged -= new AccessoriesHelper.AccessoryEventHandler(AccessoriesHelper_AccessoryChanged);
            this._triggersAdded = false;
        }

        #endregion

        #region overridden methods
        /// <summary>
        /// The side indicator is recomputed on every layout pass, and Invalidate forces a repaint
        /// with the new colors.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            this.LayoutSideIndicator();
            this.Invalidate();
        }

        /// <summary>
        /// Command and trigger cleanup runs only on explicit disposal, not from a finalizer, and
        /// before the designer components are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.RemoveTriggerItems();
                this.RemoveCommands();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region SideIndicator
        /// <summary>
        /// One color drives the indicator border, the caption numbering and the caption text
        /// background. Color.Empty with false hides the indicator.
        /// </summary>
        private void ApplySideindicatingLayout(Color color, bool enable)
        {
            this.panelSideIndicator.BorderColor = color;
            this.panelSideIndicator.Visible = enable;
            this.captionPanel.NumberingForeColor = color;
            this.captionPanel.TextBackColor = color;
        }

        /// <summary>
        /// Highlights only when hearing instruments are selected on both sides. For example, left
        /// and right both selected with the accessory supported on Right gives the right border
        /// color; only Left selected gives no highlight.
        /// </summary>
        private void LayoutSideIndicator()
        {
            // default or first implementation will make no accessory changing side highlighted.
            Color colorDeactivated = Color.Empty;

            Color colorActivatedLeft = SideColor.GetBorderLeft();
            Color colorActivatedRight = SideColor.GetBorderRight();
            Side selectedSide = Side.NotSet;

            IHiSelectionInfo[] selInfos = AccessoriesHelper.HiSelectionInfoFromSides;
            if (selInfos[Side.Left] != null)
            {
                selectedSide = Side.Left;
            }
            if (selInfos[Side.Right] != null)
            {
                if (selectedSide == Side.Left)
                {
                    selectedSide = Side.Both;
                }
                else
                {
                    selectedSide = Side.Right;
                }
            }
            if (selectedSide == Side.Both)
            {
                // When both sides are selected but the helper returns a side other than Left or
                // Right, the indicator stays off.
                Side accessorySide = AccessoriesHelper.GetSideSupportingAccessory(this._accessoryType);
                if (accessorySide == Side.Left)
                {
                    this.ApplySideindicatingLayout(colorActivatedLeft, true);
                }
                else if (accessorySide == Side.Right)
                {
                    this.ApplySideindicatingLayout(colorActivatedRight, true);
                }
                else
                {
                    this.ApplySideindicatingLayout(colorDeactivated, false);
                }
            }
            else
            {
                this.ApplySideindicatingLayout(colorDeactivated, false);
            }
        }
        #endregion


        #region ISupportInitialize Members

        /// <summary>
        /// BeginInit and EndInit satisfy ISupportInitialize and do nothing.
        /// </summary>
        public void BeginInit(){
        }

        public void EndInit(){
        }

        #endregion

        #region Designer generated Code

        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code


        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmartAccessoryControl));
            this.tableControlSmartAccessory = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControlAccPict = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.captionPanel = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.panelSideIndicator = new ZalleRo.AppPlatform.Gui.Panel();
            this.rowControlAddAndLabel = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControlStatus = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.labelStatus = new ZalleRo.AppPlatform.Gui.Label();
            this.columnControlSN = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.labelSerialNr = new ZalleRo.AppPlatform.Gui.Label();
            this.columnControlAdd = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.buttonAdd = new ZalleRo.AppPlatform.Gui.Button();
            this.rowControlSn1 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControlSn1_2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.labelStatus1 = new ZalleRo.AppPlatform.Gui.Label();
            this.columnControlSn1_1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.textBoxSn1 = new ZalleRo.AppPlatform.Gui.TextBox();
            this.columnControlSn1_3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.buttonDel1 = new ZalleRo.AppPlatform.Gui.Button();
            this.rowControlSn2 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControlSn2_2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.labelStatus2 = new ZalleRo.AppPlatform.Gui.Label();
            this.columnControlSn2_1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.textBoxSn2 = new ZalleRo.AppPlatform.Gui.TextBox();
            this.columnControlSn2_3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.buttonDel2 = new ZalleRo.AppPlatform.Gui.Button();
            this.rowControlSn3 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControlSn3_2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.labelStatus3 = new ZalleRo.AppPlatform.Gui.Label();
            this.columnControlSn3_1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.textBoxSn3 = new ZalleRo.AppPlatform.Gui.TextBox();
            this.columnControlSn3_3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.buttonDel3 = new ZalleRo.AppPlatform.Gui.Button();
            this.rowControlSn4 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControlSn4_2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.labelStatus4 = new ZalleRo.AppPlatform.Gui.Label();
            this.columnControlSn4_1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.textBoxSn4 = new ZalleRo.AppPlatform.Gui.TextBox();
            this.columnControlSn4_3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.buttonDel4 = new ZalleRo.AppPlatform.Gui.Button();
            ((System.Windows.Forms.Control)(this.tableControlSmartAccessory)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.rowControlAccPict)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.columnControl1)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanel)).BeginInit();
            ((System.Windows.Forms.Control)(this.captionPanel)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.rowControlAddAndLabel)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.columnControlStatus)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.columnControlSN)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.columnControlAdd)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.rowControlSn1)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.columnControlSn1_2)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.columnControlSn1_1)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.columnControlSn1_3)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.rowControlSn2)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.columnControlSn2_2)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.columnControlSn2_1)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.columnControlSn2_3)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.rowControlSn3)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.columnControlSn3_2)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.columnControlSn3_1)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.columnControlSn3_3)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.rowControlSn4)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.columnControlSn4_2)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.columnControlSn4_1)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.columnControlSn4_3)).SuspendLayout();
            this.SuspendLayout();
            // 
            // tableControlSmartAccessory
            // 
            ((System.Windows.Forms.Control)(this.tableControlSmartAccessory)).Controls.Add((System.Windows.Forms.Control)(this.rowControlAccPict));
            ((System.Windows.Forms.Control)(this.tableControlSmartAccessory)).Controls.Add((System.Windows.Forms.Control)(this.rowControlAddAndLabel));
            ((System.Windows.Forms.Control)(this.tableControlSmartAccessory)).Controls.Add((System.Windows.Forms.Control)(this.rowControlSn1));
            ((System.Windows.Forms.Control)(this.tableControlSmartAccessory)).Controls.Add((System.Windows.Forms.Control)(this.rowControlSn2));
            ((System.Windows.Forms.Control)(this.tableControlSmartAccessory)).Controls.Add((System.Windows.Forms.Control)(this.rowControlSn3));
            ((System.Windows.Forms.Control)(this.tableControlSmartAccessory)).Controls.Add((System.Windows.Forms.Control)(this.rowControlSn4));
            resources.ApplyResources(this.tableControlSmartAccessory, "tableControlSmartAccessory");
            ((System.Windows.Forms.Control)(this.tableControlSmartAccessory)).Name = "tableControlSmartAccessory";
            this.tableControlSmartAccessory.Rows.Add(this.rowControlAccPict);
            this.tableControlSmartAccessory.Rows.Add(this.rowControlAddAndLabel);
            this.tableControlSmartAccessory.Rows.Add(this.rowControlSn1);
            this.tableControlSmartAccessory.Rows.Add(this.rowControlSn2);
            this.tableControlSmartAccessory.Rows.Add(this.rowControlSn3);
            this.tableControlSmartAccessory.Rows.Add(this.rowControlSn4);
            // 
            // rowControlAccPict
            // 
            resources.ApplyResources(this.rowControlAccPict, "rowControlAccPict");
            this.rowControlAccPict.Columns.Add(this.columnControl1);
            ((System.Windows.Forms.Control)(this.rowControlAccPict)).Controls.Add((System.Windows.Forms.Control)(this.columnControl1));
            ((System.Windows.Forms.Control)(this.rowControlAccPict)).Name = "rowControlAccPict";
            // 
            // columnControl1
            // 
            resources.ApplyResources(this.columnControl1, "columnControl1");
            ((System.Windows.Forms.Control)(this.columnControl1)).Controls.Add((System.Windows.Forms.Control)(this.captionPanel));
            ((System.Windows.Forms.Control)(this.columnControl1)).Name = "columnControl1";
            // 
            // captionPanel
            // 
            ((System.Windows.Forms.Control)(this.captionPanel)).BackColor = System.Drawing.Color.White;
            this.captionPanel.BorderSize = 1;
            this.captionPanel.BorderVisibility = ZalleRo.AppPlatform.Gui.BorderVisibility.Enable;
            this.captionPanel.ButtonImage = null;
            this.captionPanel.CaptionInflateSize = new System.Drawing.Size(2, 2);
            ((System.Windows.Forms.Control)(this.captionPanel)).Controls.Add((System.Windows.Forms.Control)(this.panelSideIndicator));
            resources.ApplyResources(this.captionPanel, "captionPanel");
            ((System.Windows.Forms.Control)(this.captionPanel)).Name = "captionPanel";
            this.captionPanel.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.Top;
            this.captionPanel.TextFontSize = ZalleRo.AppPlatform.Gui.FontSize.Default;
            this.captionPanel.TextHeight = 20;
            // 
            // panelSideIndicator
            // 
            resources.ApplyResources(this.panelSideIndicator, "panelSideIndicator");
            ((System.Windows.Forms.Control)(this.panelSideIndicator)).BackColor = System.Drawing.Color.Transparent;
            this.panelSideIndicator.EdgeSize = new System.Drawing.Size(1, 1);
            ((System.Windows.Forms.Control)(this.panelSideIndicator)).Name = "panelSideIndicator";
            // 
            // rowControlAddAndLabel
            // 
            resources.ApplyResources(this.rowControlAddAndLabel, "rowControlAddAndLabel");
            this.rowControlAddAndLabel.Columns.Add(this.columnControlStatus);
            this.rowControlAddAndLabel.Columns.Add(this.columnControlSN);
            this.rowControlAddAndLabel.Columns.Add(this.columnControlAdd);
            ((System.Windows.Forms.Control)(this.rowControlAddAndLabel)).Controls.Add((System.Windows.Forms.Control)(this.columnControlStatus));
            ((System.Windows.Forms.Control)(this.rowControlAddAndLabel)).Controls.Add((System.Windows.Forms.Control)(this.columnControlSN));
            ((System.Windows.Forms.Control)(this.rowControlAddAndLabel)).Controls.Add((System.Windows.Forms.Control)(this.columnControlAdd));
            this.rowControlAddAndLabel.HeightPixel = 45;
            this.rowControlAddAndLabel.HeightTypeInt = 2;
            ((System.Windows.Forms.Control)(this.rowControlAddAndLabel)).Name = "rowControlAddAndLabel";
            // 
            // columnControlStatus
            // 
            resources.ApplyResources(this.columnControlStatus, "columnControlStatus");
            ((System.Windows.Forms.Control)(this.columnControlStatus)).Controls.Add((System.Windows.Forms.Control)(this.labelStatus));
            ((System.Windows.Forms.Control)(this.columnControlStatus)).Name = "columnControlStatus";
            this.columnControlStatus.WidthPixel = 52;
            this.columnControlStatus.WidthTypInt = 2;
            // 
            // labelStatus
            // 
            resources.ApplyResources(this.labelStatus, "labelStatus");
            this.labelStatus.Image = null;
            ((System.Windows.Forms.Control)(this.labelStatus)).Name = "labelStatus";
            // 
            // columnControlSN
            // 
            resources.ApplyResources(this.columnControlSN, "columnControlSN");
            ((System.Windows.Forms.Control)(this.columnControlSN)).Controls.Add((System.Windows.Forms.Control)(this.labelSerialNr));
            ((System.Windows.Forms.Control)(this.columnControlSN)).Name = "columnControlSN";
            this.columnControlSN.WidthPercent = 50;
            // 
            // labelSerialNr
            // 
            resources.ApplyResources(this.labelSerialNr, "labelSerialNr");
            this.labelSerialNr.Image = null;
            ((System.Windows.Forms.Control)(this.labelSerialNr)).Name = "labelSerialNr";
            // 
            // columnControlAdd
            // 
            resources.ApplyResources(this.columnControlAdd, "columnControlAdd");
            ((System.Windows.Forms.Control)(this.columnControlAdd)).Controls.Add((System.Windows.Forms.Control)(this.buttonAdd));
            ((System.Windows.Forms.Control)(this.columnControlAdd)).Name = "columnControlAdd";
            this.columnControlAdd.WidthPixel = 40;
            this.columnControlAdd.WidthTypInt = 2;
            // 
            // buttonAdd
            // 
            this.buttonAdd.BorderSize = 3;
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.ImageAndTextPadding = new System.Drawing.Size(4, 2);
            this.buttonAdd.ImageSizeMode = ZalleRo.AppPlatform.Gui.ImageSizeMode.Zoom;
            ((System.Windows.Forms.Control)(this.buttonAdd)).Name = "buttonAdd";
            // 
            // rowControlSn1
            // 
            resources.ApplyResources(this.rowControlSn1, "rowControlSn1");
            this.rowControlSn1.Columns.Add(this.columnControlSn1_2);
            this.rowControlSn1.Columns.Add(this.columnControlSn1_1);
            this.rowControlSn1.Columns.Add(this.columnControlSn1_3);
            ((System.Windows.Forms.Control)(this.rowControlSn1)).Controls.Add((System.Windows.Forms.Control)(this.columnControlSn1_2));
            ((System.Windows.Forms.Control)(this.rowControlSn1)).Controls.Add((System.Windows.Forms.Control)(this.columnControlSn1_1));
            ((System.Windows.Forms.Control)(this.rowControlSn1)).Controls.Add((System.Windows.Forms.Control)(this.columnControlSn1_3));
            this.rowControlSn1.HeightPixel = 23;
            this.rowControlSn1.HeightTypeInt = 2;
            ((System.Windows.Forms.Control)(this.rowControlSn1)).Name = "rowControlSn1";
            // 
            // columnControlSn1_2
            // 
            resources.ApplyResources(this.columnControlSn1_2, "columnControlSn1_2");
            ((System.Windows.Forms.Control)(this.columnControlSn1_2)).Controls.Add((System.Windows.Forms.Control)(this.labelStatus1));
            ((System.Windows.Forms.Control)(this.columnControlSn1_2)).Name = "columnControlSn1_2";
            this.columnControlSn1_2.WidthPixel = 52;
            this.columnControlSn1_2.WidthTypInt = 2;
            // 
            // labelStatus1
            // 
            this.labelStatus1.Image = null;
            resources.ApplyResources(this.labelStatus1, "labelStatus1");
            ((System.Windows.Forms.Control)(this.labelStatus1)).Name = "labelStatus1";
            // 
            // columnControlSn1_1
            // 
            resources.ApplyResources(this.columnControlSn1_1, "columnControlSn1_1");
            ((System.Windows.Forms.Control)(this.columnControlSn1_1)).Controls.Add((System.Windows.Forms.Control)(this.textBoxSn1));
            ((System.Windows.Forms.Control)(this.columnControlSn1_1)).Name = "columnControlSn1_1";
            this.columnControlSn1_1.WidthPercent = 50;
            // 
            // textBoxSn1
            // 
            resources.ApplyResources(this.textBoxSn1, "textBoxSn1");
            ((System.Windows.Forms.Control)(this.textBoxSn1)).Name = "textBoxSn1";
            // 
            // columnControlSn1_3
            // 
            resources.ApplyResources(this.columnControlSn1_3, "columnControlSn1_3");
            ((System.Windows.Forms.Control)(this.columnControlSn1_3)).Controls.Add((System.Windows.Forms.Control)(this.buttonDel1));
            ((System.Windows.Forms.Control)(this.columnControlSn1_3)).Name = "columnControlSn1_3";
            this.columnControlSn1_3.WidthPixel = 40;
            this.columnControlSn1_3.WidthTypInt = 2;
            // 
            // buttonDel1
            // 
            this.buttonDel1.BorderSize = 3;
            resources.ApplyResources(this.buttonDel1, "buttonDel1");
            this.buttonDel1.ImageAndTextPadding = new System.Drawing.Size(4, 2);
            this.buttonDel1.ImageSizeMode = ZalleRo.AppPlatform.Gui.ImageSizeMode.Zoom;
            ((System.Windows.Forms.Control)(this.buttonDel1)).Name = "buttonDel1";
            // 
            // rowControlSn2
            // 
            resources.ApplyResources(this.rowControlSn2, "rowControlSn2");
            this.rowControlSn2.Columns.Add(this.columnControlSn2_2);
            this.rowControlSn2.Columns.Add(this.columnControlSn2_1);
            this.rowControlSn2.Columns.Add(this.columnControlSn2_3);
            ((System.Windows.Forms.Control)(this.rowControlSn2)).Controls.Add((System.Windows.Forms.Control)(this.columnControlSn2_2));
            ((System.Windows.Forms.Control)(this.rowControlSn2)).Controls.Add((System.Windows.Forms.Control)(this.columnControlSn2_1));
            ((System.Windows.Forms.Control)(this.rowControlSn2)).Controls.Add((System.Windows.Forms.Control)(this.columnControlSn2_3));
            this.rowControlSn2.HeightPixel = 23;
            this.rowControlSn2.HeightTypeInt = 2;
            ((System.Windows.Forms.Control)(this.rowControlSn2)).Name = "rowControlSn2";
            // 
            // columnControlSn2_2
            // 
            resources.ApplyResources(this.columnControlSn2_2, "columnControlSn2_2");
            ((System.Windows.Forms.Control)(this.columnControlSn2_2)).Controls.Add((System.Windows.Forms.Control)(this.labelStatus2));
            ((System.Windows.Forms.Control)(this.columnControlSn2_2)).Name = "columnControlSn2_2";
            this.columnControlSn2_2.WidthPixel = 52;
            this.columnControlSn2_2.WidthTypInt = 2;
            // 
            // labelStatus2
            // 
            this.labelStatus2.Image = null;
            resources.ApplyResources(this.labelStatus2, "labelStatus2");
            ((System.Windows.Forms.Control)(this.labelStatus2)).Name = "labelStatus2";
            // 
            // columnControlSn2_1
            // 
            resources.ApplyResources(this.columnControlSn2_1, "columnControlSn2_1");
            ((System.Windows.Forms.Control)(this.columnControlSn2_1)).Controls.Add((System.Windows.Forms.Control)(this.textBoxSn2));
            ((System.Windows.Forms.Control)(this.columnControlSn2_1)).Name = "columnControlSn2_1";
            this.columnControlSn2_1.WidthPercent = 50;
            // 
            // textBoxSn2
            // 
            resources.ApplyResources(this.textBoxSn2, "textBoxSn2");
            ((System.Windows.Forms.Control)(this.textBoxSn2)).Name = "textBoxSn2";
            // 
            // columnControlSn2_3
            // 
            resources.ApplyResources(this.columnControlSn2_3, "columnControlSn2_3");
            ((System.Windows.Forms.Control)(this.columnControlSn2_3)).Controls.Add((System.Windows.Forms.Control)(this.buttonDel2));
            ((System.Windows.Forms.Control)(this.columnControlSn2_3)).Name = "columnControlSn2_3";
            this.columnControlSn2_3.WidthPixel = 40;
            this.columnControlSn2_3.WidthTypInt = 2;
            // 
            // buttonDel2
            // 
            this.buttonDel2.BorderSize = 3;
            resources.ApplyResources(this.buttonDel2, "buttonDel2");
            this.buttonDel2.ImageAndTextPadding = new System.Drawing.Size(4, 2);
            this.buttonDel2.ImageSizeMode = ZalleRo.AppPlatform.Gui.ImageSizeMode.Zoom;
            ((System.Windows.Forms.Control)(this.buttonDel2)).Name = "buttonDel2";
            // 
            // rowControlSn3
            // 
            resources.ApplyResources(this.rowControlSn3, "rowControlSn3");
            this.rowControlSn3.Columns.Add(this.columnControlSn3_2);
            this.rowControlSn3.Columns.Add(this.columnControlSn3_1);
            this.rowControlSn3.Columns.Add(this.columnControlSn3_3);
            ((System.Windows.Forms.Control)(this.rowControlSn3)).Controls.Add((System.Windows.Forms.Control)(this.columnControlSn3_2));
            ((System.Windows.Forms.Control)(this.rowControlSn3)).Controls.Add((System.Windows.Forms.Control)(this.columnControlSn3_1));
            ((System.Windows.Forms.Control)(this.rowControlSn3)).Controls.Add((System.Windows.Forms.Control)(this.columnControlSn3_3));
            this.rowControlSn3.HeightPixel = 23;
            this.rowControlSn3.HeightTypeInt = 2;
            ((System.Windows.Forms.Control)(this.rowControlSn3)).Name = "rowControlSn3";
            // 
            // columnControlSn3_2
            // 
            resources.ApplyResources(this.columnControlSn3_2, "columnControlSn3_2");
            ((System.Windows.Forms.Control)(this.columnControlSn3_2)).Controls.Add((System.Windows.Forms.Control)(this.labelStatus3));
            ((System.Windows.Forms.Control)(this.columnControlSn3_2)).Name = "columnControlSn3_2";
            this.columnControlSn3_2.WidthPixel = 52;
            this.columnControlSn3_2.WidthTypInt = 2;
            // 
            // labelStatus3
            // 
            this.labelStatus3.Image = null;
            resources.ApplyResources(this.labelStatus3, "labelStatus3");
            ((System.Windows.Forms.Control)(this.labelStatus3)).Name = "labelStatus3";
            // 
            // columnControlSn3_1
            // 
            resources.ApplyResources(this.columnControlSn3_1, "columnControlSn3_1");
            ((System.Windows.Forms.Control)(this.columnControlSn3_1)).Controls.Add((System.Windows.Forms.Control)(this.textBoxSn3));
            ((System.Windows.Forms.Control)(this.columnControlSn3_1)).Name = "columnControlSn3_1";
            this.columnControlSn3_1.WidthPercent = 50;
            // 
            // textBoxSn3
            // 
            resources.ApplyResources(this.textBoxSn3, "textBoxSn3");
            ((System.Windows.Forms.Control)(this.textBoxSn3)).Name = "textBoxSn3";
            // 
            // columnControlSn3_3
            // 
            resources.ApplyResources(this.columnControlSn3_3, "columnControlSn3_3");
            ((System.Windows.Forms.Control)(this.columnControlSn3_3)).Controls.Add((System.Windows.Forms.Control)(this.buttonDel3));
            ((System.Windows.Forms.Control)(this.columnControlSn3_3)).Name = "columnControlSn3_3";
            this.columnControlSn3_3.WidthPixel = 40;
            this.columnControlSn3_3.WidthTypInt = 2;
            // 
            // buttonDel3
            // 
            this.buttonDel3.BorderSize = 3;
            resources.ApplyResources(this.buttonDel3, "buttonDel3");
            this.buttonDel3.ImageAndTextPadding = new System.Drawing.Size(4, 2);
            this.buttonDel3.ImageSizeMode = ZalleRo.AppPlatform.Gui.ImageSizeMode.Zoom;
            ((System.Windows.Forms.Control)(this.buttonDel3)).Name = "buttonDel3";
            // 
            // rowControlSn4
            // 
            resources.ApplyResources(this.rowControlSn4, "rowControlSn4");
            this.rowControlSn4.Columns.Add(this.columnControlSn4_2);
            this.rowControlSn4.Columns.Add(this.columnControlSn4_1);
            this.rowControlSn4.Columns.Add(this.columnControlSn4_3);
            ((System.Windows.Forms.Control)(this.rowControlSn4)).Controls.Add((System.Windows.Forms.Control)(this.columnControlSn4_2));
            ((System.Windows.Forms.Control)(this.rowControlSn4)).Controls.Add((System.Windows.Forms.Control)(this.columnControlSn4_1));
            ((System.Windows.Forms.Control)(this.rowControlSn4)).Controls.Add((System.Windows.Forms.Control)(this.columnControlSn4_3));
            this.rowControlSn4.HeightPixel = 23;
            this.rowControlSn4.HeightTypeInt = 2;
            ((System.Windows.Forms.Control)(this.rowControlSn4)).Name = "rowControlSn4";
            // 
            // columnControlSn4_2
            // 
            resources.ApplyResources(this.columnControlSn4_2, "columnControlSn4_2");
            ((System.Windows.Forms.Control)(this.columnControlSn4_2)).Controls.Add((System.Windows.Forms.Control)(this.labelStatus4));
            ((System.Windows.Forms.Control)(this.columnControlSn4_2)).Name = "columnControlSn4_2";
            this.columnControlSn4_2.WidthPixel = 52;
            this.columnControlSn4_2.WidthTypInt = 2;
            // 
            // labelStatus4
            // 
            this.labelStatus4.Image = null;
            resources.ApplyResources(this.labelStatus4, "labelStatus4");
            ((System.Windows.Forms.Control)(this.labelStatus4)).Name = "labelStatus4";
            // 
            // columnControlSn4_1
            // 
            resources.ApplyResources(this.columnControlSn4_1, "columnControlSn4_1");
            ((System.Windows.Forms.Control)(this.columnControlSn4_1)).Controls.Add((System.Windows.Forms.Control)(this.textBoxSn4));
            ((System.Windows.Forms.Control)(this.columnControlSn4_1)).Name = "columnControlSn4_1";
            this.columnControlSn4_1.WidthPercent = 50;
            // 
            // textBoxSn4
            // 
            resources.ApplyResources(this.textBoxSn4, "textBoxSn4");
            ((System.Windows.Forms.Control)(this.textBoxSn4)).Name = "textBoxSn4";
            // 
            // columnControlSn4_3
            // 
            resources.ApplyResources(this.columnControlSn4_3, "columnControlSn4_3");
            ((System.Windows.Forms.Control)(this.columnControlSn4_3)).Controls.Add((System.Windows.Forms.Control)(this.buttonDel4));
            ((System.Windows.Forms.Control)(this.columnControlSn4_3)).Name = "columnControlSn4_3";
            this.columnControlSn4_3.WidthPixel = 40;
            this.columnControlSn4_3.WidthTypInt = 2;
            // 
            // buttonDel4
            // 
            this.buttonDel4.BorderSize = 3;
            resources.ApplyResources(this.buttonDel4, "buttonDel4");
            this.buttonDel4.ImageAndTextPadding = new System.Drawing.Size(4, 2);
            this.buttonDel4.ImageSizeMode = ZalleRo.AppPlatform.Gui.ImageSizeMode.Zoom;
            ((System.Windows.Forms.Control)(this.buttonDel4)).Name = "buttonDel4";
            // 
            // SmartAccessoryControl
            // 
            ((System.Windows.Forms.Control)(this)).Controls.Add((System.Windows.Forms.Control)(this.tableControlSmartAccessory));
            this.Name = "SmartAccessoryControl";
            resources.ApplyResources(this, "$this");
            ((System.Windows.Forms.Control)(this.tableControlSmartAccessory)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.rowControlAccPict)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.columnControl1)).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.captionPanel)).EndInit();
            ((System.Windows.Forms.Control)(this.captionPanel)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.rowControlAddAndLabel)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.columnControlStatus)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.columnControlSN)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.columnControlAdd)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.rowControlSn1)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.columnControlSn1_2)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.columnControlSn1_1)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.columnControlSn1_1)).PerformLayout();
            ((System.Windows.Forms.Control)(this.columnControlSn1_3)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.rowControlSn2)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.columnControlSn2_2)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.columnControlSn2_1)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.columnControlSn2_1)).PerformLayout();
            ((System.Windows.Forms.Control)(this.columnControlSn2_3)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.rowControlSn3)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.columnControlSn3_2)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.columnControlSn3_1)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.columnControlSn3_1)).PerformLayout();
            ((System.Windows.Forms.Control)(this.columnControlSn3_3)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.rowControlSn4)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.columnControlSn4_2)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.columnControlSn4_1)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.columnControlSn4_1)).PerformLayout();
            ((System.Windows.Forms.Control)(this.columnControlSn4_3)).ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Designer-created child controls; the constructor collects the four per-row sets of these
        /// into the parallel arrays.
        /// </summary>
        private TableControl tableControlSmartAccessory;
        private RowControl rowControlAccPict;
        private ColumnControl columnControl1;
        private CaptionPanel captionPanel;
        private Panel panelSideIndicator;
        private RowControl rowControlAddAndLabel;
        private ColumnControl columnControlStatus;
        private Label labelStatus;
        private ColumnControl columnControlSN;
        private Label labelSerialNr;
        private ColumnControl columnControlAdd;
        private Button buttonAdd;
        private RowControl rowControlSn1;
        private ColumnControl columnControlSn1_2;
        private Label labelStatus1;
        private ColumnControl columnControlSn1_1;
        private TextBox textBoxSn1;
        private ColumnControl columnControlSn1_3;
        private Button buttonDel1;
        private RowControl rowControlSn2;
        private ColumnControl columnControlSn2_2;
        private Label labelStatus2;
        private ColumnControl columnControlSn2_1;
        private TextBox textBoxSn2;
        private ColumnControl columnControlSn2_3;
        private Button buttonDel2;
        private RowControl rowControlSn3;
        private ColumnControl columnControlSn3_2;
        private Label labelStatus3;
        private ColumnControl columnControlSn3_1;
        private TextBox textBoxSn3;
        private ColumnControl columnControlSn3_3;
        private Button buttonDel3;
        private RowControl rowControlSn4;
        private ColumnControl columnControlSn4_2;
        private Label labelStatus4;
        private ColumnControl columnControlSn4_1;
        private TextBox textBoxSn4;
        private ColumnControl columnControlSn4_3;
        private Button buttonDel4;


        #endregion
    }
}
