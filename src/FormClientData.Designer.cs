using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix
{
	partial class FormClientData
	{		
		#region Designer Code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormClientData));
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.btn_NewClient = new ZalleRo.AppPlatform.Gui.Button();
			this.btn_DeleteClient = new ZalleRo.AppPlatform.Gui.Button();
			this.tab_Main = new ZalleRo.AppPlatform.Gui.TabControl();
			this.tpg_Search = new System.Windows.Forms.TabPage();
			this.tbl_Search = new ZalleRo.AppPlatform.Gui.TableControl();
			this.row_TopSearchTab = new ZalleRo.AppPlatform.Gui.RowControl();
			this.col_SearchTopRowLeft = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.clientSearch = new ZalleRo.FittingApp.Fentanix.ClientSearch();
			this.col_SearchTopRowMid = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.btn_SearchClient = new ZalleRo.AppPlatform.Gui.Button();
			this.row_BottomSearchTab = new ZalleRo.AppPlatform.Gui.RowControl();
			this.col_SearchRowBottomLeft = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.clientList = new ZalleRo.FittingApp.Fentanix.ClientList();
			this.tpg_ClientDetails = new System.Windows.Forms.TabPage();
			this.tbl_ClientDetails = new ZalleRo.AppPlatform.Gui.TableControl();
			this.row_ClientDetailsTop = new ZalleRo.AppPlatform.Gui.RowControl();
			this.col_ClientDetailsRowTopLeft = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.clientEntry = new ZalleRo.FittingApp.Fentanix.ClientEntry();
			this.col_ClientDetailsRowTopRight = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.btn_ClientDetailsSaveApply = new ZalleRo.AppPlatform.Gui.Button();
			this.btn_ClientDetailsCancel = new ZalleRo.AppPlatform.Gui.Button();
			this.tbl_Main = new ZalleRo.AppPlatform.Gui.TableControl();
			this.row_MainTop = new ZalleRo.AppPlatform.Gui.RowControl();
			this.col_TopLeft = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.pnl_CurrentClient = new ZalleRo.AppPlatform.Gui.Panel();
			this.tableControl1 = new ZalleRo.AppPlatform.Gui.TableControl();
			this.row_CurrentClientMain = new ZalleRo.AppPlatform.Gui.RowControl();
			this.col_CurrentClientLeft = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.currentClient = new ZalleRo.FittingApp.Fentanix.IpfgForms.ClientData.CurrentClient();
			this.col_CurrentClientRight = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.row_MainBottom = new ZalleRo.AppPlatform.Gui.RowControl();
			this.col_MainBottomLeft = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.tab_Main.SuspendLayout();
			this.tpg_Search.SuspendLayout();
			this.tbl_Search.SuspendLayout();
			this.row_TopSearchTab.SuspendLayout();
			this.col_SearchTopRowLeft.SuspendLayout();
			this.col_SearchTopRowMid.SuspendLayout();
			this.row_BottomSearchTab.SuspendLayout();
			this.col_SearchRowBottomLeft.SuspendLayout();
			this.tpg_ClientDetails.SuspendLayout();
			this.tbl_ClientDetails.SuspendLayout();
			this.row_ClientDetailsTop.SuspendLayout();
			this.col_ClientDetailsRowTopLeft.SuspendLayout();
			this.col_ClientDetailsRowTopRight.SuspendLayout();
			this.tbl_Main.SuspendLayout();
			this.row_MainTop.SuspendLayout();
			this.col_TopLeft.SuspendLayout();
			this.pnl_CurrentClient.SuspendLayout();
			this.tableControl1.SuspendLayout();
			this.row_CurrentClientMain.SuspendLayout();
			this.col_CurrentClientLeft.SuspendLayout();
			this.col_CurrentClientRight.SuspendLayout();
			this.row_MainBottom.SuspendLayout();
			this.col_MainBottomLeft.SuspendLayout();
			this.SuspendLayout();
			// 
			// btn_NewClient
			// 
			this.btn_NewClient.BorderSize = 3;
			resources.ApplyResources(this.btn_NewClient, "btn_NewClient");
			this.btn_NewClient.Name = "btn_NewClient";
			this.toolTip.SetToolTip(this.btn_NewClient, resources.GetString("btn_NewClient.ToolTip"));
			this.btn_NewClient.Click += new System.EventHandler(this.OnNewClient_Click);
			// 
			// btn_DeleteClient
			// 
			resources.ApplyResources(this.btn_DeleteClient, "btn_DeleteClient");
			this.btn_DeleteClient.Name = "btn_DeleteClient";
			this.toolTip.SetToolTip(this.btn_DeleteClient, resources.GetString("btn_DeleteClient.ToolTip"));
			this.btn_DeleteClient.UseVisualStyleBackColor = true;
			this.btn_DeleteClient.Click += new System.EventHandler(this.OnDeleteClient_Click);
			// 
			// tab_Main
			// 
			this.tab_Main.Controls.Add(this.tpg_Search);
			this.tab_Main.Controls.Add(this.tpg_ClientDetails);
			resources.ApplyResources(this.tab_Main, "tab_Main");
			this.tab_Main.Name = "tab_Main";
			this.tab_Main.SelectedIndex = 0;
			this.tab_Main.TabEdgeSize = new System.Drawing.Size(12, 12);
			this.toolTip.SetToolTip(this.tab_Main, resources.GetString("tab_Main.ToolTip"));
			// 
			// tpg_Search
			// 
			this.tpg_Search.BackColor = System.Drawing.Color.LightGray;
			this.tpg_Search.Controls.Add(this.tbl_Search);
			resources.ApplyResources(this.tpg_Search, "tpg_Search");
			this.tpg_Search.Name = "tpg_Search";
			this.toolTip.SetToolTip(this.tpg_Search, resources.GetString("tpg_Search.ToolTip"));
			this.tpg_Search.UseVisualStyleBackColor = true;
			this.tpg_Search.Enter += new System.EventHandler(this.OnTabSearch_Enter);
			// 
			// tbl_Search
			// 
			this.tbl_Search.Controls.Add(this.row_TopSearchTab);
			this.tbl_Search.Controls.Add(this.row_BottomSearchTab);
			resources.ApplyResources(this.tbl_Search, "tbl_Search");
			this.tbl_Search.Name = "tbl_Search";
			this.tbl_Search.Rows.Add(this.row_TopSearchTab);
			this.tbl_Search.Rows.Add(this.row_BottomSearchTab);
			// 
			// row_TopSearchTab
			// 
			resources.ApplyResources(this.row_TopSearchTab, "row_TopSearchTab");
			this.row_TopSearchTab.Columns.Add(this.col_SearchTopRowLeft);
			this.row_TopSearchTab.Columns.Add(this.col_SearchTopRowMid);
			this.row_TopSearchTab.Controls.Add(this.col_SearchTopRowLeft);
			this.row_TopSearchTab.Controls.Add(this.col_SearchTopRowMid);
			this.row_TopSearchTab.HeightPixel = 100;
			this.row_TopSearchTab.HeightTypeInt = 2;
			this.row_TopSearchTab.Name = "row_TopSearchTab";
			// 
			// col_SearchTopRowLeft
			// 
			resources.ApplyResources(this.col_SearchTopRowLeft, "col_SearchTopRowLeft");
			this.col_SearchTopRowLeft.Controls.Add(this.clientSearch);
			this.col_SearchTopRowLeft.Name = "col_SearchTopRowLeft";
			// 
			// clientSearch
			// 
			this.clientSearch.CurrentQueryField = ZalleRo.AppFramework.BusinessTypes.PatientQueryFields.SearchAll;
			resources.ApplyResources(this.clientSearch, "clientSearch");
			this.clientSearch.Name = "clientSearch";
			// 
			// col_SearchTopRowMid
			// 
			resources.ApplyResources(this.col_SearchTopRowMid, "col_SearchTopRowMid");
			this.col_SearchTopRowMid.Controls.Add(this.btn_SearchClient);
			this.col_SearchTopRowMid.Name = "col_SearchTopRowMid";
			this.col_SearchTopRowMid.WidthPixel = 140;
			this.col_SearchTopRowMid.WidthTypInt = 2;
			// 
			// btn_SearchClient
			// 
			resources.ApplyResources(this.btn_SearchClient, "btn_SearchClient");
			this.btn_SearchClient.Name = "btn_SearchClient";
			this.toolTip.SetToolTip(this.btn_SearchClient, resources.GetString("btn_SearchClient.ToolTip"));
			this.btn_SearchClient.UseVisualStyleBackColor = true;
			this.btn_SearchClient.Click += new System.EventHandler(this.OnSearch_Click);
			// 
			// row_BottomSearchTab
			// 
			resources.ApplyResources(this.row_BottomSearchTab, "row_BottomSearchTab");
			this.row_BottomSearchTab.Columns.Add(this.col_SearchRowBottomLeft);
			this.row_BottomSearchTab.Controls.Add(this.col_SearchRowBottomLeft);
			this.row_BottomSearchTab.Name = "row_BottomSearchTab";
			// 
			// col_SearchRowBottomLeft
			// 
			resources.ApplyResources(this.col_SearchRowBottomLeft, "col_SearchRowBottomLeft");
			this.col_SearchRowBottomLeft.Controls.Add(this.clientList);
			this.col_SearchRowBottomLeft.Name = "col_SearchRowBottomLeft";
			// 
			// clientList
			// 
			resources.ApplyResources(this.clientList, "clientList");
			this.clientList.Name = "clientList";
			// 
			// tpg_ClientDetails
			// 
			this.tpg_ClientDetails.BackColor = System.Drawing.Color.LightGray;
			this.tpg_ClientDetails.Controls.Add(this.tbl_ClientDetails);
			resources.ApplyResources(this.tpg_ClientDetails, "tpg_ClientDetails");
			this.tpg_ClientDetails.Name = "tpg_ClientDetails";
			this.toolTip.SetToolTip(this.tpg_ClientDetails, resources.GetString("tpg_ClientDetails.ToolTip"));
			this.tpg_ClientDetails.UseVisualStyleBackColor = true;
			this.tpg_ClientDetails.Enter += new System.EventHandler(this.OnTabClientDetails_Enter);
			// 
			// tbl_ClientDetails
			// 
			this.tbl_ClientDetails.Controls.Add(this.row_ClientDetailsTop);
			resources.ApplyResources(this.tbl_ClientDetails, "tbl_ClientDetails");
			this.tbl_ClientDetails.Name = "tbl_ClientDetails";
			this.tbl_ClientDetails.Rows.Add(this.row_ClientDetailsTop);
			// 
			// row_ClientDetailsTop
			// 
			resources.ApplyResources(this.row_ClientDetailsTop, "row_ClientDetailsTop");
			this.row_ClientDetailsTop.Columns.Add(this.col_ClientDetailsRowTopLeft);
			this.row_ClientDetailsTop.Columns.Add(this.col_ClientDetailsRowTopRight);
			this.row_ClientDetailsTop.Controls.Add(this.col_ClientDetailsRowTopLeft);
			this.row_ClientDetailsTop.Controls.Add(this.col_ClientDetailsRowTopRight);
			this.row_ClientDetailsTop.Name = "row_ClientDetailsTop";
			// 
			// col_ClientDetailsRowTopLeft
			// 
			resources.ApplyResources(this.col_ClientDetailsRowTopLeft, "col_ClientDetailsRowTopLeft");
			this.col_ClientDetailsRowTopLeft.Controls.Add(this.clientEntry);
			this.col_ClientDetailsRowTopLeft.Name = "col_ClientDetailsRowTopLeft";
			// 
			// clientEntry
			// 
			resources.ApplyResources(this.clientEntry, "clientEntry");
			this.clientEntry.Name = "clientEntry";
			// 
			// col_ClientDetailsRowTopRight
			// 
			resources.ApplyResources(this.col_ClientDetailsRowTopRight, "col_ClientDetailsRowTopRight");
			this.col_ClientDetailsRowTopRight.Controls.Add(this.btn_ClientDetailsSaveApply);
			this.col_ClientDetailsRowTopRight.Controls.Add(this.btn_ClientDetailsCancel);
			this.col_ClientDetailsRowTopRight.Name = "col_ClientDetailsRowTopRight";
			this.col_ClientDetailsRowTopRight.WidthPixel = 133;
			this.col_ClientDetailsRowTopRight.WidthTypInt = 2;
			// 
			// btn_ClientDetailsSaveApply
			// 
			this.btn_ClientDetailsSaveApply.DialogResult = DialogResult.OK;
			resources.ApplyResources(this.btn_ClientDetailsSaveApply, "btn_ClientDetailsSaveApply");
			this.btn_ClientDetailsSaveApply.Name = "btn_ClientDetailsSaveApply";
			this.btn_ClientDetailsSaveApply.RenderStyle = ZalleRo.AppPlatform.Gui.RenderStyle.PlainDark;
			this.toolTip.SetToolTip(this.btn_ClientDetailsSaveApply, resources.GetString("btn_ClientDetailsSaveApply.ToolTip"));
			this.btn_ClientDetailsSaveApply.UseVisualStyleBackColor = true;
			this.btn_ClientDetailsSaveApply.Click += new System.EventHandler(this.OnSaveApplyClient_Click);
			// 
			// btn_ClientDetailsCancel
			// 
			this.btn_ClientDetailsCancel.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(this.btn_ClientDetailsCancel, "btn_ClientDetailsCancel");
			this.btn_ClientDetailsCancel.Name = "btn_ClientDetailsCancel";
			this.toolTip.SetToolTip(this.btn_ClientDetailsCancel, resources.GetString("btn_ClientDetailsCancel.ToolTip"));
			this.btn_ClientDetailsCancel.UseVisualStyleBackColor = true;
			this.btn_ClientDetailsCancel.Click += new System.EventHandler(this.OnCancel_Click);
			// 
			// tbl_Main
			// 
			this.tbl_Main.Controls.Add(this.row_MainTop);
			this.tbl_Main.Controls.Add(this.row_MainBottom);
			resources.ApplyResources(this.tbl_Main, "tbl_Main");
			this.tbl_Main.Name = "tbl_Main";
			this.tbl_Main.Rows.Add(this.row_MainTop);
			this.tbl_Main.Rows.Add(this.row_MainBottom);
			// 
			// row_MainTop
			// 
			resources.ApplyResources(this.row_MainTop, "row_MainTop");
			this.row_MainTop.Columns.Add(this.col_TopLeft);
			this.row_MainTop.Controls.Add(this.col_TopLeft);
			this.row_MainTop.HeightPixel = 180;
			this.row_MainTop.HeightTypeInt = 2;
			this.row_MainTop.Name = "row_MainTop";
			// 
			// col_TopLeft
			// 
			resources.ApplyResources(this.col_TopLeft, "col_TopLeft");
			this.col_TopLeft.Controls.Add(this.pnl_CurrentClient);
			this.col_TopLeft.Name = "col_TopLeft";
			// 
			// pnl_CurrentClient
			// 
			this.pnl_CurrentClient.BorderColor = System.Drawing.Color.Silver;
			this.pnl_CurrentClient.Controls.Add(this.tableControl1);
			resources.ApplyResources(this.pnl_CurrentClient, "pnl_CurrentClient");
			this.pnl_CurrentClient.Name = "pnl_CurrentClient";
			// 
			// tableControl1
			// 
			this.tableControl1.Controls.Add(this.row_CurrentClientMain);
			resources.ApplyResources(this.tableControl1, "tableControl1");
			this.tableControl1.Name = "tableControl1";
			this.tableControl1.Rows.Add(this.row_CurrentClientMain);
			// 
			// row_CurrentClientMain
			// 
			resources.ApplyResources(this.row_CurrentClientMain, "row_CurrentClientMain");
			this.row_CurrentClientMain.Columns.Add(this.col_CurrentClientLeft);
			this.row_CurrentClientMain.Columns.Add(this.col_CurrentClientRight);
			this.row_CurrentClientMain.Controls.Add(this.col_CurrentClientLeft);
			this.row_CurrentClientMain.Controls.Add(this.col_CurrentClientRight);
			this.row_CurrentClientMain.Name = "row_CurrentClientMain";
			// 
			// col_CurrentClientLeft
			// 
			resources.ApplyResources(this.col_CurrentClientLeft, "col_CurrentClientLeft");
			this.col_CurrentClientLeft.Controls.Add(this.currentClient);
			this.col_CurrentClientLeft.Name = "col_CurrentClientLeft";
			// 
			// currentClient
			// 
			resources.ApplyResources(this.currentClient, "currentClient");
			this.currentClient.Name = "currentClient";
			this.currentClient.TabStop = false;
			// 
			// col_CurrentClientRight
			// 
			resources.ApplyResources(this.col_CurrentClientRight, "col_CurrentClientRight");
			this.col_CurrentClientRight.Controls.Add(this.btn_NewClient);
			this.col_CurrentClientRight.Controls.Add(this.btn_DeleteClient);
			this.col_CurrentClientRight.Name = "col_CurrentClientRight";
			this.col_CurrentClientRight.WidthPixel = 134;
			this.col_CurrentClientRight.WidthTypInt = 2;
			// 
			// row_MainBottom
			// 
			resources.ApplyResources(this.row_MainBottom, "row_MainBottom");
			this.row_MainBottom.Columns.Add(this.col_MainBottomLeft);
			this.row_MainBottom.Controls.Add(this.col_MainBottomLeft);
			this.row_MainBottom.Name = "row_MainBottom";
			// 
			// col_MainBottomLeft
			// 
			resources.ApplyResources(this.col_MainBottomLeft, "col_MainBottomLeft");
			this.col_MainBottomLeft.Controls.Add(this.tab_Main);
			this.col_MainBottomLeft.Name = "col_MainBottomLeft";
			// 
			// FormClientData
			// 
			this.Controls.Add(this.tbl_Main);
			this.Name = "FormClientData";
			resources.ApplyResources(this, "$this");
			this.tab_Main.ResumeLayout(false);
			this.tpg_Search.ResumeLayout(false);
			this.tbl_Search.ResumeLayout(false);
			this.row_TopSearchTab.ResumeLayout(false);
			this.col_SearchTopRowLeft.ResumeLayout(false);
			this.col_SearchTopRowMid.ResumeLayout(false);
			this.row_BottomSearchTab.ResumeLayout(false);
			this.col_SearchRowBottomLeft.ResumeLayout(false);
			this.tpg_ClientDetails.ResumeLayout(false);
			this.tbl_ClientDetails.ResumeLayout(false);
			this.row_ClientDetailsTop.ResumeLayout(false);
			this.col_ClientDetailsRowTopLeft.ResumeLayout(false);
			this.col_ClientDetailsRowTopRight.ResumeLayout(false);
			this.tbl_Main.ResumeLayout(false);
			this.row_MainTop.ResumeLayout(false);
			this.col_TopLeft.ResumeLayout(false);
			this.pnl_CurrentClient.ResumeLayout(false);
			this.tableControl1.ResumeLayout(false);
			this.row_CurrentClientMain.ResumeLayout(false);
			this.col_CurrentClientLeft.ResumeLayout(false);
			this.col_CurrentClientRight.ResumeLayout(false);
			this.row_MainBottom.ResumeLayout(false);
			this.col_MainBottomLeft.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
