namespace ZalleRo.FittingApp.Fentanix {
    using ZalleRo.AppPlatform.Gui;

    public partial class ClientSearch : System.Windows.Forms.UserControl {
        private ZalleRo.AppPlatform.Gui.TableControl tbl_Main;
        private ZalleRo.AppPlatform.Gui.RowControl row_Top;
        private ZalleRo.AppPlatform.Gui.Label lbl_Search;
        private ZalleRo.AppPlatform.Gui.ComboBox cbx_Search;
        private ZalleRo.AppPlatform.Gui.ImageSet iset_Message;
        private ZalleRo.AppPlatform.Gui.DateTimePicker dpk_entryDate;
        private ZalleRo.AppPlatform.Gui.ColumnControl col_LeftTop;
        private ZalleRo.AppPlatform.Gui.ColumnControl col_MidTop;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
