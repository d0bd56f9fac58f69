/*
 * A dialog that compares the exported feature lists of a left and a right fitting node side by
 * side in a tree list. FillListView merges every export record of both sides into one table keyed
 * by program, feature and param, and then adds one row per key. The two cell handlers draw program
 * header rows in bold blue and, when both nodes exist, draw rows whose two values differ in
 * orange. Buttons for each side write a feature dump, an IO shape dump or curve display tests; the
 * last two use the program of the first selected row. Ctrl+C copies the selected rows to the
 * clipboard.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppFramework;

namespace ZalleRo.FittingApp.Fentanix
{
	public class FormDisplayFeatures : Form
	{
		#region Member Variablen

		/// <summary>
		/// Indexed by Side, so slot 0 and slot 1 hold the two sides; either slot may be null, which
		/// disables that side's buttons and leaves its value column empty.
		/// </summary>
		private IFittingNode[] _FittingNode = new IFittingNode[2];

		private System.Windows.Forms.Panel panel7;
		private ZalleRo.AppPlatform.Gui.TreeList treeListFitting;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListProgram;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListFeature;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListParam;
		private ZalleRo.AppPlatform.Gui.Button DumpFeatruesLeft;
		private ZalleRo.AppPlatform.Gui.Button DumpDisplayIOShapeLeft;
        private ZalleRo.AppPlatform.Gui.Button buttonLeftCurveDisplay;
		private ZalleRo.AppPlatform.Gui.Button DumpFeaturesRight;
		private ZalleRo.AppPlatform.Gui.Button DumpDisplayIOShapeRight;
        private ZalleRo.AppPlatform.Gui.Button buttonRightCurveDisplay;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListValueRight;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListValueLeft;
        private System.ComponentModel.Container components;

		#endregion

		public FormDisplayFeatures( IFittingNode left, IFittingNode right )
		{
			// Must run first because it creates the controls used below; the nodes are stored
			// before FillListView, which reads them.
			InitializeComponent();
			this._FittingNode[Side.Left] = left;
			this._FittingNode[Side.Right] = right;

			treeListFitting.GetCustomCellForeColor += new GetCustomCellColorHandler(treeListFitting_GetCustomCellForeColor);
			treeListFitting.GetCustomCellFontStyle += new GetCustomCellFontStyleHandler(treeListFitting_GetCustomCellFontStyle);

			DumpFeatruesLeft.Enabled = ( this._FittingNode[Side.Left] != null );
			DumpDisplayIOShapeLeft.Enabled = ( this._FittingNode[Side.Left] != null );
            buttonLeftCurveDisplay.Enabled = (this._FittingNode[Side.Left] != null);
			DumpFeaturesRight.Enabled = ( this._FittingNode[Side.Right] != null );
			DumpDisplayIOShapeRight.Enabled = ( this._FittingNode[Side.Right] != null );
            buttonRightCurveDisplay.Enabled = (this._FittingNode[Side.Right] != null);

			this.FillListView();
		}

		private void treeListFitting_GetCustomCellForeColor(object sender, GetCustomCellColorEventArgs e)
		{
			// Header rows made by FillListView have the feature "* "; the values are then compared
			// by column index, 3 being Value Right and 4 being Value Left, and FillListView always
			// fills both with strings.
			String param = e.Node["treeListFeature"] as String;
			if ( param.StartsWith( "* " ) )
			{
				e.Color = Color.Blue;
			}
			else
				if ( ( this._FittingNode[Side.Left] != null ) && ( this._FittingNode[Side.Right] != null ) )
			{
				String valueLeft = e.Node[3] as String;
				String valueRight = e.Node[4] as String;
				if ( !valueLeft.Equals( valueRight ) )
				{
					e.Color = Color.Orange;
				}
			}
		}

		private void treeListFitting_GetCustomCellFontStyle(object sender, GetCustomCellFontStyleEventArgs e)
		{
			String param = e.Node["treeListFeature"] as String;
			if ( param.StartsWith( "* " ) )
			{
				e.FontStyle = FontStyle.Bold;
			}
		}


		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDisplayFeatures));
			this.panel7 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonRightCurveDisplay = new ZalleRo.AppPlatform.Gui.Button();
			this.DumpDisplayIOShapeRight = new ZalleRo.AppPlatform.Gui.Button();
			this.DumpFeaturesRight = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonLeftCurveDisplay = new ZalleRo.AppPlatform.Gui.Button();
			this.DumpDisplayIOShapeLeft = new ZalleRo.AppPlatform.Gui.Button();
			this.DumpFeatruesLeft = new ZalleRo.AppPlatform.Gui.Button();
			this.treeListFitting = new ZalleRo.AppPlatform.Gui.TreeList();
			this.treeListProgram = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListFeature = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListParam = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListValueRight = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListValueLeft = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.panel7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeListFitting)).BeginInit();
			this.SuspendLayout();
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.label2);
			this.panel7.Controls.Add(this.label1);
			this.panel7.Controls.Add(this.buttonRightCurveDisplay);
			this.panel7.Controls.Add(this.DumpDisplayIOShapeRight);
			this.panel7.Controls.Add(this.DumpFeaturesRight);
			this.panel7.Controls.Add(this.buttonLeftCurveDisplay);
			this.panel7.Controls.Add(this.DumpDisplayIOShapeLeft);
			this.panel7.Controls.Add(this.DumpFeatruesLeft);
			this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel7.Location = new System.Drawing.Point(0, 576);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(982, 57);
			this.panel7.TabIndex = 16;
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.Red;
			this.label2.Location = new System.Drawing.Point(8, 1);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 22;
			this.label2.Text = "Right";
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.Blue;
			this.label1.Location = new System.Drawing.Point(872, 1);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 21;
			this.label1.Text = "Left";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// buttonRightCurveDisplay
			// 
			this.buttonRightCurveDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonRightCurveDisplay.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.buttonRightCurveDisplay.BorderSize = 3;
			this.buttonRightCurveDisplay.BuddyButton = null;
			this.buttonRightCurveDisplay.ForeColor = System.Drawing.Color.Red;
			this.buttonRightCurveDisplay.Location = new System.Drawing.Point(216, 17);
			this.buttonRightCurveDisplay.Name = "buttonRightCurveDisplay";
			this.buttonRightCurveDisplay.Size = new System.Drawing.Size(100, 35);
			this.buttonRightCurveDisplay.TabIndex = 20;
			this.buttonRightCurveDisplay.Text = "Dump Curve Display";
			this.buttonRightCurveDisplay.Click += new System.EventHandler(this.buttonRightCurveDisplay_Click);
			// 
			// DumpDisplayIOShapeRight
			// 
			this.DumpDisplayIOShapeRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.DumpDisplayIOShapeRight.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.DumpDisplayIOShapeRight.BorderSize = 3;
			this.DumpDisplayIOShapeRight.BuddyButton = null;
			this.DumpDisplayIOShapeRight.ForeColor = System.Drawing.Color.Red;
			this.DumpDisplayIOShapeRight.Location = new System.Drawing.Point(112, 17);
			this.DumpDisplayIOShapeRight.Name = "DumpDisplayIOShapeRight";
			this.DumpDisplayIOShapeRight.Size = new System.Drawing.Size(100, 35);
			this.DumpDisplayIOShapeRight.TabIndex = 19;
			this.DumpDisplayIOShapeRight.Text = "Dump Display IOShape";
			this.DumpDisplayIOShapeRight.Click += new System.EventHandler(this.DumpDisplayIOShapeRight_Click);
			// 
			// DumpFeaturesRight
			// 
			this.DumpFeaturesRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.DumpFeaturesRight.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.DumpFeaturesRight.BorderSize = 3;
			this.DumpFeaturesRight.BuddyButton = null;
			this.DumpFeaturesRight.ForeColor = System.Drawing.Color.Red;
			this.DumpFeaturesRight.Location = new System.Drawing.Point(8, 17);
			this.DumpFeaturesRight.Name = "DumpFeaturesRight";
			this.DumpFeaturesRight.Size = new System.Drawing.Size(100, 35);
			this.DumpFeaturesRight.TabIndex = 18;
			this.DumpFeaturesRight.Text = "Dump features";
			this.DumpFeaturesRight.Click += new System.EventHandler(this.DumpFeaturesRight_Click);
			// 
			// buttonLeftCurveDisplay
			// 
			this.buttonLeftCurveDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonLeftCurveDisplay.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.buttonLeftCurveDisplay.BorderSize = 3;
			this.buttonLeftCurveDisplay.BuddyButton = null;
			this.buttonLeftCurveDisplay.ForeColor = System.Drawing.Color.Blue;
			this.buttonLeftCurveDisplay.Location = new System.Drawing.Point(872, 17);
			this.buttonLeftCurveDisplay.Name = "buttonLeftCurveDisplay";
			this.buttonLeftCurveDisplay.Size = new System.Drawing.Size(100, 35);
			this.buttonLeftCurveDisplay.TabIndex = 16;
			this.buttonLeftCurveDisplay.Text = "Dump Curve Display";
			this.buttonLeftCurveDisplay.Click += new System.EventHandler(this.buttonLeftCurveDisplay_Click);
			// 
			// DumpDisplayIOShapeLeft
			// 
			this.DumpDisplayIOShapeLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.DumpDisplayIOShapeLeft.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.DumpDisplayIOShapeLeft.BorderSize = 3;
			this.DumpDisplayIOShapeLeft.BuddyButton = null;
			this.DumpDisplayIOShapeLeft.ForeColor = System.Drawing.Color.Blue;
			this.DumpDisplayIOShapeLeft.Location = new System.Drawing.Point(768, 17);
			this.DumpDisplayIOShapeLeft.Name = "DumpDisplayIOShapeLeft";
			this.DumpDisplayIOShapeLeft.Size = new System.Drawing.Size(100, 34);
			this.DumpDisplayIOShapeLeft.TabIndex = 15;
			this.DumpDisplayIOShapeLeft.Text = "Dump Display IOShape";
			this.DumpDisplayIOShapeLeft.Click += new System.EventHandler(this.DumpDisplayIOShapeLeft_Click);
			// 
			// DumpFeatruesLeft
			// 
			this.DumpFeatruesLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.DumpFeatruesLeft.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.DumpFeatruesLeft.BorderSize = 3;
			this.DumpFeatruesLeft.BuddyButton = null;
			this.DumpFeatruesLeft.ForeColor = System.Drawing.Color.Blue;
			this.DumpFeatruesLeft.Location = new System.Drawing.Point(664, 17);
			this.DumpFeatruesLeft.Name = "DumpFeatruesLeft";
			this.DumpFeatruesLeft.Size = new System.Drawing.Size(100, 36);
			this.DumpFeatruesLeft.TabIndex = 14;
			this.DumpFeatruesLeft.Text = "Dump features";
			this.DumpFeatruesLeft.Click += new System.EventHandler(this.DumpFeatruesLeft_Click);
			// 
			// treeListFitting
			// 
			this.treeListFitting.Appearance.Empty.Options.UseBackColor = true;
			this.treeListFitting.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
																										   this.treeListProgram,
																										   this.treeListFeature,
																										   this.treeListParam,
																										   this.treeListValueRight,
																										   this.treeListValueLeft});
			this.treeListFitting.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeListFitting.HoverNode = null;
			this.treeListFitting.IndicatorWidth = 4;
			this.treeListFitting.Location = new System.Drawing.Point(0, 0);
			this.treeListFitting.Name = "treeListFitting";
			this.treeListFitting.OptionsBehavior.Editable = false;
			this.treeListFitting.OptionsBehavior.ShowToolTips = false;
			this.treeListFitting.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeListFitting.OptionsSelection.MultiSelect = true;
			this.treeListFitting.OptionsView.ShowFocusedFrame = false;
			this.treeListFitting.OptionsView.ShowRoot = false;
			this.treeListFitting.RootValue = "0";
			this.treeListFitting.RowHeight = 15;
			this.treeListFitting.Size = new System.Drawing.Size(982, 576);
			this.treeListFitting.TabIndex = 22;
			this.treeListFitting.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeListFitting_KeyUp);
			// 
			// treeListProgram
			// 
			this.treeListProgram.Caption = "Program";
			this.treeListProgram.FieldName = "treeListProgram";
			this.treeListProgram.Name = "treeListProgram";
			this.treeListProgram.OptionsColumn.ReadOnly = true;
			this.treeListProgram.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			this.treeListProgram.Visible = true;
			this.treeListProgram.VisibleIndex = 0;
			this.treeListProgram.Width = 20;
			// 
			// treeListFeature
			// 
			this.treeListFeature.Caption = "Feature";
			this.treeListFeature.FieldName = "treeListFeature";
			this.treeListFeature.Name = "treeListFeature";
			this.treeListFeature.OptionsColumn.ReadOnly = true;
			this.treeListFeature.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			this.treeListFeature.Visible = true;
			this.treeListFeature.VisibleIndex = 1;
			this.treeListFeature.Width = 150;
			// 
			// treeListParam
			// 
			this.treeListParam.Caption = "Param";
			this.treeListParam.FieldName = "treeListParam";
			this.treeListParam.Name = "treeListParam";
			this.treeListParam.OptionsColumn.ReadOnly = true;
			this.treeListParam.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			this.treeListParam.Visible = true;
			this.treeListParam.VisibleIndex = 2;
			this.treeListParam.Width = 220;
			// 
			// treeListValueRight
			// 
			this.treeListValueRight.Caption = "Value Right";
			this.treeListValueRight.FieldName = "treeListValueRight";
			this.treeListValueRight.Name = "treeListValueRight";
			this.treeListValueRight.OptionsColumn.ReadOnly = true;
			this.treeListValueRight.Visible = true;
			this.treeListValueRight.VisibleIndex = 3;
			this.treeListValueRight.Width = 300;
			// 
			// treeListValueLeft
			// 
			this.treeListValueLeft.Caption = "Value Left";
			this.treeListValueLeft.FieldName = "treeListValueLeft";
			this.treeListValueLeft.Name = "treeListValueLeft";
			this.treeListValueLeft.OptionsColumn.ReadOnly = true;
			this.treeListValueLeft.Visible = true;
			this.treeListValueLeft.VisibleIndex = 4;
			this.treeListValueLeft.Width = 300;
			// 
			// FormDisplayFeatures
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(982, 633);
			this.Controls.Add(this.treeListFitting);
			this.Controls.Add(this.panel7);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(990, 500);
			this.Name = "FormDisplayFeatures";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormDisplayFeatures";
			this.Load += new System.EventHandler(this.FormDisplayFeatures_Load);
			this.panel7.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeListFitting)).EndInit();
			this.ResumeLayout(false);

		}

		private void FillListView()
		{
			string[] exportStrings;
			string[] defaultValues;
			Hashtable table = new Hashtable();
			foreach ( ESide eside in Side.Sides )
			{
				Side side = (Side)eside;
				if ( this._FittingNode[(int)side] != null )
				{
					string[] exportStringsPersoProgram;
					string[] exportStringsSystemProgram;
					exportStringsPersoProgram			= this._FittingNode[(int)side].GetExportList( ExportType.PROGRAM_SPECIFIC);
					exportStringsSystemProgram			= this._FittingNode[(int)side].GetExportList( ExportType.SYSTEM_PROGRAM );

					foreach ( string[] exportString in new String[][] { exportStringsPersoProgram, exportStringsSystemProgram } )
					{
						foreach ( string export in exportString )
						{
							// Newlines become "/" so a multi-line value stays in one cell; the two
							// version records get an extra empty field, so "0;HiSwVersion;1.2"
							// splits into "0", "HiSwVersion", "" and "1.2", putting the version in
							// the value slot.
							string exportTmp = export.
								Replace(System.Environment.NewLine, "/").
								Replace("0;ApplicationVersion;", "0;ApplicationVersion;;").
								Replace("0;HiSwVersion;", "0;HiSwVersion;;");
							exportStrings = exportTmp.Split( new Char[] { ';' } );
							// Records with fewer than three fields are skipped.
							if ( exportStrings.Length >= 3 ) 
							{
								// A value that itself contained one semicolon is rejoined:
								// "1;F;P;a;b" gives the value "a;b"; fields after the fifth are
								// dropped.
								if ( exportStrings.Length > 4 )
								{
									exportStrings[3] += ";";
									exportStrings[3] += exportStrings[4];
								}
								// If the patient's program manager lists this side, the
								// user-selected toggles are appended: the value "1" with the list
								// [2,3] becomes "1->2,3", while an empty value with the same list
								// becomes "2,3".
								if ( exportStrings[1].Equals( "ProgramToggle" ) && exportStrings[2].Equals( "ToggleEnable" ) )
								{																												
									IProgramManagerNode programManager = FittingUtils.CurrentPatient.ProgramManagerNode;
									if (programManager.HasProgramToggle.Contains(side))
									{
										ArrayList list = programManager.ProgToggleUserSelected;
										for (int j = 0; j < list.Count; j += 1)
										{
											if (exportStrings[3] != "")
											{
												if (j == 0)
												{
													exportStrings[3] += "->";
												}
												else
												{
													exportStrings[3] += ",";
												}
											}
											exportStrings[3] += list[j].ToString();
										}														
									}									
								}
								else if ( exportStrings[1].StartsWith( " *** Prog_" ) || exportStrings[1].StartsWith( " *** Streaming.Prog_" ) ) 
								{
									// Pads the record to four fields so the value slot exists
									// before the program type is appended to it.
									if ( exportStrings.Length < 4 )
									{
										exportStrings = new string[] { exportStrings[0], exportStrings[1], exportStrings[2], "" };
									}
									// Turns the record into the program's header row with the key
									// "n;* ;", so the color and font handlers can recognise it.
									exportStrings[1] = "* ";
									exportStrings[2] = "";

									IProgramNode p = this._FittingNode[(int)side].GetProgramNode( Convert.ToUInt16( exportStrings[0] ) );
									if (p != null)
									{
										exportStrings[3] += p.ProgramItem.Type.ToString();
										if (p.ProgramItem.Type == AppFramework.BusinessTypes.ProgramTypeBaseType.OMNI)
										{
											exportStrings[3] += " - ";
											exportStrings[3] += p.ProgramItem.BaseType.ToString();
											exportStrings[3] += " (";
											exportStrings[3] += p.ProgramItem.Variation;
											exportStrings[3] += ")";
										}
									}
									// Strips the prefixes from the value, so the name of a plain
									// program type shows without them.
									exportStrings[3] = exportStrings[3].Replace("Streaming.", "");
									exportStrings[3] = exportStrings[3].Replace("Prog_", "");
								}

								String index = exportStrings[0] + ";" + exportStrings[1] + ";" + exportStrings[2];
								if ( table.ContainsKey( index ) ) 
								{
									// A second record with the same key fills only this side's
									// slot and keeps the other side's value.
									defaultValues = table[index] as String[];
									defaultValues[(int)side] = exportStrings.Length > 3 ? exportStrings[3] : "";
									table[index] = defaultValues;
								}
								else
								{
									defaultValues = new String[2];
									defaultValues[(int)side] = exportStrings.Length > 3 ? exportStrings[3] : "";
									// The other side starts as "" rather than null, so the orange
									// comparison and the cells always see strings.
									defaultValues[(int)side.OtherSide] = "";
									table.Add( index, defaultValues);
								}
							}
						}
					}
				}
			}

			// Hashtable order is unspecified; the Program, Feature and Param columns are set to
			// sort ascending in InitializeComponent.
			if ( table.Count > 0 ) 
			{
				foreach ( String index in table.Keys ) 
				{
					exportStrings = index.Split( new Char[] { ';' } );
					defaultValues = table[ index ] as String[];
					int programNumber = 0;
					// Program 0, or a field that does not parse, shows as blank; 7 shows as "07".
					// Right is passed before Left to match the column order.
					Int32.TryParse( exportStrings[0], out programNumber );
					this.treeListFitting.AppendNode(new object[] {programNumber == 0 ? "" : programNumber.ToString("00"),
																 exportStrings[1],
																 exportStrings[2],
																 defaultValues[Side.Right],
																 defaultValues[Side.Left]},-1);
				}
			}
		}

		private void DumpFeatruesLeft_Click(object sender, System.EventArgs e)
		{
			// Any exception from the dump is swallowed, so a failure leaves the form open without
			// a message.
			try
			{
				this.DumpFeatures( Side.Left );
			}
			catch
			{
			}
		}

		private void DumpFeaturesRight_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.DumpFeatures( Side.Right );
			}
			catch
			{
			}
		}

		private void DumpFeatures( Side side )
		{
			if ( this._FittingNode[ (int)side ] == null ) 
				return;

			using ( SaveFileDialog saveFileDialog = new SaveFileDialog() ) 
			{
				saveFileDialog.Title =  "Create Feature List";
				saveFileDialog.DefaultExt =  ".txt";
				// The name remembered by FittingTools for this side is offered and then stored
				// back; the dump runs with whatever FileName the dialog holds after it closes,
				// with the same name plus ".status" as the third argument.
				saveFileDialog.FileName = FittingTools.GetFeatureListName( side );
				saveFileDialog.ShowDialog( this );
				FittingTools.SetFeatureListName( side, saveFileDialog.FileName );

				this._FittingNode[ (int)side ].DumpFeatures( saveFileDialog.FileName , true, saveFileDialog.FileName + ".status");
			}
		}

		private void DumpDisplayIOShapeLeft_Click(object sender, System.EventArgs e)
		{
			// GetProgramId gives 0 when no program row is selected; FittingTools receives that 0
			// as it is.
			FittingTools.DumpDisplayIOShape( Side.Left, this.GetProgramId() );
		}

		private void DumpDisplayIOShapeRight_Click(object sender, System.EventArgs e)
		{
			FittingTools.DumpDisplayIOShape( Side.Right, this.GetProgramId() );
		}

		private UInt16 GetProgramId() 
		{
			// Only the first selected node counts. Its Program cell, for example "07", gives 7;
			// the blank cell of a non-program row makes the conversion throw and gives 0, as does
			// an empty selection.
			UInt16 id = 0;
			TreeListMultiSelection selection = this.treeListFitting.Selection;
			foreach ( TreeListNode node in selection ) 
			{
				try
				{
					string text = (string)node["treeListProgram"];
					id = Convert.ToUInt16( text );
					break;
				} 
				catch 
				{
					id = 0;
					break;
				}
			}

			return id;
		}

        private void DumpCurveDisplay(Side side)
        {
            if (this._FittingNode[(int)side] == null)
                return;

            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Title = "Dump Curve Display";
                saveFileDialog.DefaultExt = ".txt";
                saveFileDialog.FileName = FittingTools.GetCurveDisplayName(side);
                saveFileDialog.ShowDialog(this);
                FittingTools.SetCurveDisplayName(side, saveFileDialog.FileName);

                // The wait cursor spans the tests and is reset afterwards; if the tests throw, the
                // reset is skipped.
                Cursor = Cursors.WaitCursor;
                UInt16 id = this.GetProgramId();
                // With no program row selected, the curve tests fall back to the node's active
                // program.
                if (id == 0)
                {
                    id = this._FittingNode[(int)side].ActiveProgramId;
                }
                IProgramNode programNode = this._FittingNode[(int)side].GetProgramNode(id);
                // If no program node exists for the id, nothing is written.
                if (programNode != null)
                {
                    programNode.RunCurveDisplayTests(saveFileDialog.FileName);
                }
                Cursor = Cursors.Default;
            }
		}

        private void buttonLeftCurveDisplay_Click(object sender, EventArgs e)
        {
            this.DumpCurveDisplay(Side.Left);
        }

        private void buttonRightCurveDisplay_Click(object sender, EventArgs e)
        {
            this.DumpCurveDisplay(Side.Right);
        }

		private void treeListFitting_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Requires Ctrl alone as the modifier; with Ctrl+Shift+C nothing is copied.
			if (e.Modifiers == Keys.Control) 
			{
				if (e.KeyCode == Keys.C)
				{
					System.Collections.ArrayList stringList = new System.Collections.ArrayList();
					DevExpress.XtraTreeList.TreeListMultiSelection selection = this.treeListFitting.Selection;
					foreach (TreeListNode node in selection) 
					{
						// Each row becomes program;feature;param;right;left, the same order as the
						// columns, and each line ends with a newline.
						stringList.Add(
							(string)node["treeListProgram"] + ";" +
							(string)node["treeListFeature"] + ";" +
							(string)node["treeListParam"] + ";" +
							(string)node[3] + ";" +
							(string)node[4]);
					}
					string copyText = "";
					foreach (string s in stringList)
					{
						copyText += s;
						copyText += System.Environment.NewLine;
					}
					System.Windows.Forms.Clipboard.SetDataObject(copyText);
				}
			}
		}

		private void FormDisplayFeatures_Load(object sender, System.EventArgs e)
		{
			// Selects the first row once the form loads.
			this.treeListFitting.SelectedNode = ((DevExpress.XtraTreeList.TreeList)this.treeListFitting).Nodes.FirstNode;
		}
	}
}
