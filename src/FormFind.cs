/*
 * Finds a client by name prefix. Each change of the search text lists the first-column values of
 * the top-level nodes of the tree list passed through ClientTreeList that start with the typed
 * text, ignoring case. OK, Enter or a double-click stores the selected entry, if any, in
 * SelectedClientName and closes the dialog. Cancel or Escape closes without setting it.
 * ClientTreeList must be set before the user types, since the search reads it.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using ZalleRo.AppPlatform.Gui;
using Button = ZalleRo.AppPlatform.Gui.Button;
using TextBox = ZalleRo.AppPlatform.Gui.TextBox;
using TreeList = ZalleRo.AppPlatform.Gui.TreeList;

namespace ZalleRo.FittingApp.Fentanix
{
    public class FormFind : FormDialogBase
    {
        private Button buttonOK;
        private System.Windows.Forms.Label labelFind;
        private TextBox textFind;
        private System.Windows.Forms.ListBox listBoxFoundClients;
        private System.ComponentModel.IContainer components = null;
        private Button buttonCancel;
        private TreeList treeListClient;
        /// <summary>
        /// Stays empty unless an entry is accepted, so callers can test for empty after the dialog
        /// closes.
        /// </summary>
        private string selectedClientName = string.Empty;

        public FormFind()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The form is made visible first because Focus has no effect on a control that cannot
            // take focus while hidden.
            Visible = true;
            textFind.Focus();
        }
        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFind));
            this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
            this.textFind = new ZalleRo.AppPlatform.Gui.TextBox();
            this.labelFind = new System.Windows.Forms.Label();
            this.listBoxFoundClients = new System.Windows.Forms.ListBox();
            this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
            this.panelDialogButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.buttonCancel);
            this.panelDialogButtons.Controls.Add(this.buttonOK);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonOK, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.BorderSize = 3;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // textFind
            // 
            resources.ApplyResources(this.textFind, "textFind");
            this.textFind.Name = "textFind";
            this.textFind.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // labelFind
            // 
            resources.ApplyResources(this.labelFind, "labelFind");
            this.labelFind.Name = "labelFind";
            // 
            // listBoxFoundClients
            // 
            this.listBoxFoundClients.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBoxFoundClients.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxFoundClients, "listBoxFoundClients");
            this.listBoxFoundClients.Name = "listBoxFoundClients";
            this.listBoxFoundClients.DoubleClick += new System.EventHandler(this.listBoxFoundClients_DoubleClick);
            this.listBoxFoundClients.SelectedIndexChanged += new System.EventHandler(this.listBoxFoundClients_SelectedIndexChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormFind
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.listBoxFoundClients);
            this.Controls.Add(this.labelFind);
            this.Controls.Add(this.textFind);
            this.Name = "FormFind";
            this.Controls.SetChildIndex(this.textFind, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.Controls.SetChildIndex(this.labelFind, 0);
            this.Controls.SetChildIndex(this.listBoxFoundClients, 0);
            this.panelDialogButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public TreeList ClientTreeList
        {
            set { treeListClient = value; }
        }

        public string SelectedClientName
        {
            get { return selectedClientName; }
        }

        private void UpdateSelectedClient(object sender, EventArgs e)
        {
            // SelectedItem is null when the list is empty, and then the name is left unchanged.
            if (listBoxFoundClients.SelectedItem != null)
            {
                selectedClientName = listBoxFoundClients.SelectedItem.ToString();
                Close();
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // Both sides are lowercased invariantly, so typing "Mi" matches both "Miller" and
            // "mika".
            string textSearch = textFind.Text.ToLowerInvariant();
            listBoxFoundClients.Items.Clear();

            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in treeListClient.Nodes)
            {
                // Empty text matches nothing, so clearing the box empties the list.
                if (textSearch != ""
                    && node.GetValue(0).ToString().ToLowerInvariant().StartsWith(textSearch))
                {
                    listBoxFoundClients.Items.Add(node.GetValue(0).ToString());
                }
            }

            if (listBoxFoundClients.Items.Count > 0)
            {
                // Selecting the first hit lets Enter accept it at once, and its
                // SelectedIndexChanged enables OK.
                listBoxFoundClients.SelectedIndex = 0;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            UpdateSelectedClient(sender, e);
        }

        private void listBoxFoundClients_DoubleClick(object sender, EventArgs e)
        {
            UpdateSelectedClient(sender, e);
        }

        private void listBoxFoundClients_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing here disables OK again, so it stays enabled after the first selection.
            buttonOK.Enabled = true;
        }
    }
}
