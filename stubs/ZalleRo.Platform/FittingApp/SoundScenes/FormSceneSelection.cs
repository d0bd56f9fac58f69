// Stand-in for the sound scene picker: lists the scenes of the collection and selects the chosen one with its category.
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppPlatform.SoundScenes;

namespace ZalleRo.FittingApp.SoundScenes
{
	public class FormSceneSelection : Form
	{
		private readonly ListBox _listScenes;

		public FormSceneSelection()
		{
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.Manual;
			Size = new Size(260, 320);
			_listScenes = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, DisplayMember = "Name" };
			_listScenes.SelectedIndexChanged += ListScenes_SelectedIndexChanged;
			Controls.Add(_listScenes);
			Instance = this;
		}

		/// <summary>The open picker, null when none is open.</summary>
		public static FormSceneSelection Instance { get; private set; }

		public bool DropShadow { get; set; }

		public Point DefaultLocation
		{
			get { return Location; }
			set { Location = value; }
		}

		public Size WindowSize => Size;

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				if (DropShadow)
					cp.ClassStyle |= 0x00020000; // CS_DROPSHADOW
				return cp;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			SceneManager manager = SceneManager.Instance;
			if (manager == null)
				return;
			foreach (SceneItem scene in manager.AllScenes)
			{
				_listScenes.Items.Add(scene);
				if (scene.Name == manager.SceneSelector.SelectedSceneName)
					_listScenes.SelectedItem = scene;
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (Instance == this)
				Instance = null;
			base.OnFormClosed(e);
		}

		private void ListScenes_SelectedIndexChanged(object sender, EventArgs e)
		{
			SceneItem scene = _listScenes.SelectedItem as SceneItem;
			if (SceneManager.Instance != null && scene != null)
			{
				SceneManager.Instance.SceneSelector.SelectedCategory = scene.Category;
				SceneManager.Instance.SceneSelector.SelectedSceneName = scene.Name;
			}
		}
	}
}
