namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// The audiogram selector of the in-situ audiometry, which offers two curves (threshold and
	/// uncomfortable level).
	/// </summary>
	public class AudiogramSelector2B : AudiogramSelector
	{
		public AudiogramSelector2B()
		{
			Name = "AudiogramSelector2B";
			Size = new System.Drawing.Size(100, 60);
		}
	}
}
