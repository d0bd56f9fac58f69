// Stand-in for DevExpress.XtraEditors.Controls.RadioGroupItem: one choice of a RadioGroup, its value and caption.
namespace DevExpress.XtraEditors.Controls
{
	public class RadioGroupItem
	{
		public RadioGroupItem() : this(null, string.Empty)
		{
		}

		public RadioGroupItem(object value, string description)
		{
			Value = value;
			Description = description;
			Enabled = true;
		}

		public object Value { get; set; }
		public string Description { get; set; }
		public bool Enabled { get; set; }

		public override string ToString()
		{
			return Description ?? string.Empty;
		}
	}
}
