namespace ZalleRo.FittingApp.Fentanix
{
	partial class ModificationInfo
	{
		private System.ComponentModel.Container components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModificationInfo));
			this.labelName = new ZalleRo.AppPlatform.Gui.Label();
			this.SuspendLayout();
			// 
			// labelName
			// 
			this.labelName.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.labelName, "labelName");
			this.labelName.Name = "labelName";
			// 
			// ModificationInfo
			// 
			this.Controls.Add(this.labelName);
			this.Name = "ModificationInfo";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);

		}
		#endregion

		private ZalleRo.AppPlatform.Gui.Label labelName;
	}
}
