/*
 * Base control with one colour combo box per side, filled from CommonData.CurrentHiSelectionInfo.
 * The owner must call Initialize after construction, because cbColors is built there. Derived
 * classes override Initialize and UpdateColorPanel and listen to ColorChanged, which is raised for
 * the side whose selection changed. GetColor and SetColor translate between the side's default
 * colour and "", so the default is stored as an empty string. ApplyColorChange writes that value
 * through CommonData.UpdateShellColor. A choice committed in the right box is copied to the left.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.FittingApp.Fentanix
{
	public class HiSelector : System.Windows.Forms.UserControl
	{
        private ZalleRo.AppPlatform.Gui.TableControl tableControlColors;
        private ZalleRo.AppPlatform.Gui.RowControl rowControlColors;
        protected internal ZalleRo.AppPlatform.Gui.ColumnControl columnControl3;
        protected internal ZalleRo.AppPlatform.Gui.ColumnControl columnControl4;
        protected ZalleRo.AppPlatform.Gui.ComboBox comboBoxColorLeft;
        protected ZalleRo.AppPlatform.Gui.ComboBox comboBoxColorRight;
        private System.ComponentModel.Container components = null;

        protected ZalleRo.AppPlatform.Gui.ComboBox[] cbColors = null;
        /// <summary>
        /// Backing delegate for ColorChanged, invoked from cb_SelectedIndexChanged.
        /// </summary>
        private SideEventHandler colorChangedHandler;
        /// <summary>
        /// Default code per side, set by InitSide. It stays null for a side that InitColors
        /// disabled.
        /// </summary>
        private readonly string[] defaultColor = new string[2];

        public HiSelector()
		{
			InitializeComponent();
		}


        protected event SideEventHandler ColorChanged
        {
            // Synchronized locks the instance, so concurrent add and remove calls cannot lose a
            // handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.colorChangedHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this.colorChangedHandler -= value; }
        }

        public virtual void Initialize()
        {
            this.cbColors = new ZalleRo.AppPlatform.Gui.ComboBox[2] { this.comboBoxColorLeft, this.comboBoxColorRight };
            InitColors();
        }

        protected virtual void UpdateColorPanel(Side side)
        { }

        protected void InitColors()
        {
            foreach (ESide eSide in Side.Sides)
            {
                Side side = (Side)eSide;
                IHiSelectionInfo selInfo = CommonData.CurrentHiSelectionInfo[(int)side];
                // Without selection info or a colour range, the side's combo box stays empty and
                // disabled.
                if ((selInfo != null) && (selInfo.Colors != null))
                {
                    InitSide(side, selInfo.Colors, selInfo.Colors.DefaultValue);
                }
                else
                {
                    this.cbColors[(int)side].Enabled = false;
                }
            }
        }
        protected void InitSide(Side side, IEnumValueRange range, String defaultClr)
        {
            ZalleRo.AppPlatform.Gui.ComboBox cb = this.cbColors[(int)side];

            this.defaultColor[(int)side] = defaultClr;

            // The handler is detached while items are added, so picking the initial selection
            // raises no ColorChanged. Removing before re-adding also avoids a double subscription.
            // Items are appended, not cleared.
            cb.SelectedIndexChanged -= new EventHandler(cb_SelectedIndexChanged);
            int i = 0;
            foreach (string color in range.Values)
            {
                // Shows the colour name and the code without its first character: "F70" is shown
                // as its name followed by "(70)". The entry's value keeps the full code.
                cb.Items.Add(new ListEntry(String.Format("{0} ({1})", HiColor.GetName(color), color.Substring(1)), color));
                if (color == defaultClr)
                    cb.SelectedIndex = i;
                i++;
            }
            // If the default is not in the list, the first entry is selected. An empty range
            // leaves the index at -1.
            if (cb.SelectedIndex == -1 && cb.Items.Count > 0)
                cb.SelectedIndex = 0;
            cb.SelectedIndexChanged += new EventHandler(cb_SelectedIndexChanged);
        }

        protected String GetSelectedColor(Side side)
        {
            if(this.cbColors[(int)side].SelectedItem != null)
                return (((ListEntry)this.cbColors[(int)side].SelectedItem).Value).ToString();

            return "";
        }
        protected void InitColorPanels()
        {
            foreach (ESide eSide in Side.Sides)
            {
                Side side = (Side)eSide;
                this.UpdateColorPanel(side);
            }
        }
        /// <summary>
        /// An empty color selects the side's default. Other codes pass through GetNewColorCode
        /// first. If no item matches, the selection is unchanged. The loop does not break, so when
        /// values repeat, the last match wins.
        /// </summary>
        public void SetColor(Side side, String color)
        {
            //If no color is set, the default color is selected
            if (color == "")

            {
                color = this.defaultColor[(int)side];
            }
            else
            {
                color = GetNewColorCode(color);
            }

            foreach (ListEntry item in this.cbColors[(int)side].Items)
            {
                if (item.Value.ToString() == color)
                {
                    this.cbColors[(int)side].SelectedItem = item;
                }
            }
        }

        /// <summary>
        /// Returns "" both when nothing is selected and when the selection equals the default. For
        /// example, with default "F70" and "F70" selected, the result is "".
        /// </summary>
        public String GetColor(Side side)
        {
            if (this.cbColors[(int)side].SelectedItem != null)
            {
                string selectedColor = GetSelectedColor(side);
                if (selectedColor == this.defaultColor[(int)side])
                {
                    return "";
                }
                return selectedColor;
            }
            return "";
        }

        public void ApplyColorChange(Side side)
        {
            CommonData.UpdateShellColor(side, GetColor(side));
        }

        /// <summary>
        /// Maps two-part codes to single codes; for example, "F56/F06" becomes "F74". Any other
        /// code, such as "F70", is returned unchanged.
        /// </summary>
        private static String GetNewColorCode(String oldColorCode)
		{
			switch(oldColorCode)
			{
				case "F40/F06":  return "F70";
				case "F40/F36":  return "F71";
				case "F40/F37":  return "F76";
				case "F40/F38":  return "F73";
				case "F56/F06":  return "F74";
				case "F56/F41":  return "F75";
				case "F40/F41":  return "F76";

				default : return oldColorCode;

			}
		}

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HiSelector));
            this.tableControlColors = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControlColors = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.comboBoxColorRight = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.columnControl4 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.comboBoxColorLeft = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.tableControlColors.SuspendLayout();
            this.rowControlColors.SuspendLayout();
            this.columnControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxColorRight)).BeginInit();
            this.columnControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxColorLeft)).BeginInit();
            this.SuspendLayout();
            // 
            // tableControlColors
            // 
            this.tableControlColors.Controls.Add(this.rowControlColors);
            resources.ApplyResources(this.tableControlColors, "tableControlColors");
            this.tableControlColors.Name = "tableControlColors";
            this.tableControlColors.Rows.Add(this.rowControlColors);
            // 
            // rowControlColors
            // 
            resources.ApplyResources(this.rowControlColors, "rowControlColors");
            this.rowControlColors.Columns.Add(this.columnControl3);
            this.rowControlColors.Columns.Add(this.columnControl4);
            this.rowControlColors.Controls.Add(this.columnControl3);
            this.rowControlColors.Controls.Add(this.columnControl4);
            this.rowControlColors.Name = "rowControlColors";
            // 
            // columnControl3
            // 
            resources.ApplyResources(this.columnControl3, "columnControl3");
            this.columnControl3.Controls.Add(this.comboBoxColorRight);
            this.columnControl3.Name = "columnControl3";
            // 
            // comboBoxColorRight
            // 
            resources.ApplyResources(this.comboBoxColorRight, "comboBoxColorRight");
            this.comboBoxColorRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxColorRight.Name = "comboBoxColorRight";
            this.comboBoxColorRight.SelectionChangeCommitted += new System.EventHandler(this.comboBoxColorRight_SelectionChangeCommitted);
            // 
            // columnControl4
            // 
            resources.ApplyResources(this.columnControl4, "columnControl4");
            this.columnControl4.Controls.Add(this.comboBoxColorLeft);
            this.columnControl4.Name = "columnControl4";
            // 
            // comboBoxColorLeft
            // 
            resources.ApplyResources(this.comboBoxColorLeft, "comboBoxColorLeft");
            this.comboBoxColorLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxColorLeft.Name = "comboBoxColorLeft";
            // 
            // HiSelector
            // 
            this.Controls.Add(this.tableControlColors);
            this.Name = "HiSelector";
            resources.ApplyResources(this, "$this");
            this.tableControlColors.ResumeLayout(false);
            this.rowControlColors.ResumeLayout(false);
            this.columnControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxColorRight)).EndInit();
            this.columnControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxColorLeft)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private void comboBoxColorRight_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Only the right combo box is wired to this handler, in InitializeComponent. If the
            // right side is at its default, GetColor returns "", so the left side gets its own
            // default rather than the right side's code.
            this.SetColor(Side.Left, this.GetColor(Side.Right));
        }

        private void cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // cbColors[0] is the left box, and any other sender is reported as Right. The event is
            // raised with a null sender.
            if (sender == this.cbColors[0])
            {
                if (colorChangedHandler != null)
                    this.colorChangedHandler.Invoke(null, new SideEventArgs(Side.Left));

            }
            else
            {
                if (colorChangedHandler != null)
                    this.colorChangedHandler.Invoke(null, new SideEventArgs(Side.Right));
            }
        }
    }    
}
