/*
 * Keeps one ear side's hearing-instrument selection in step across a tree list, a picture panel, a
 * button label and a diagnostics graph. Setting Selection, or picking a node in the tree list,
 * funnels into Update, which syncs the tree's selected node, then redraws the picture, the
 * coupling label and the graph from the current selection and the current patient. The graph's
 * five lines are created once in the constructor, and later code addresses them by index, so that
 * creation order must stay fixed. The _enableSelection flag and handler subscription stop the
 * tree's focus event from re-entering Update while it moves the selection itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.Resources;

namespace ZalleRo.FittingApp.Fentanix {
	/// <summary>
	/// Holds the controls for a single side; any side-dependent lookup uses the side passed to the
	/// constructor, except the graph, which uses its own EarSide.
	/// </summary>
	public class HiSelectionGroup {
		#region nested types
		public delegate void HISelectionChangedHandler(Side side);
		#endregion
		#region instance fields
		private IHiSelectionInfo _selectionInfo;

		private Side side;
		private DiagnosticsControl graph;
		private TreeList listView;
		private Button button;
		private CaptionPanel picturePanel;

		private bool _enableSelection = false;

		#endregion instance fields
		#region construction
		public HiSelectionGroup(Side side, Button button,
		                        CaptionPanel picturePanel,
		                        DiagnosticsControl graph)
			: this(side, button, picturePanel, graph, null)
		{
		}

		/// <summary>
		/// The list view may be null, as the four-argument overload passes; Update then skips tree
		/// syncing. The panel starts with the "none" text and no image, and the group subscribes to
		/// shell color changes for its whole lifetime.
		/// </summary>
		public HiSelectionGroup(Side side, Button button,
			CaptionPanel picturePanel, DiagnosticsControl graph,
			TreeList listView)
		{
			this.side = side;
			this.listView = listView;
			this.button = button;
			this.picturePanel = picturePanel;
			picturePanel.Text = FittingUtils.HiNone;
			this.graph = graph;

			picturePanel.BackgroundImage = null;
			if (button != null) {
				button.Text = "";
			}
			InitGraph();
			CommonData.SelectedShellColorChanged += new SelectedShellColorEventHandler(
				CommonData_OnSelectedShellColorChanged);
		}
		#endregion
		#region operations
		private void InitGraph() {
			graph.LegendAnchor = GraphControl.LegendAnchors.BottomRight;
			graph.LegendFloating = true;
			graph.LegendMultiLine = true;

			Color curveColor = (graph.EarSide == DiagnosticsControl.EarSides.Left)
				? SideColor.GetLeft() : SideColor.GetRight();

			// maximum fitting gain range
			GraphLine area = new GraphLine();
			area.ColorPen = Color.Transparent;
			// The same side color is used at alpha 40 and 120, so the filled range is a
			// translucent tint of the curve color.
			area.ColorFill = Color.FromArgb(40, curveColor);
			area.ColorFill2 = Color.FromArgb(120, curveColor);
			area.DrawMode = GraphLine.DrawModeType.BothHorizontalAndVerticalFrom;
			area.ShowLegendTextInToolTip = false;			
			graph.GraphLines.Add(area);

			// area bounds line
			GraphLine areaLine = new GraphLine();
			areaLine.ColorPen = Color.Transparent;
			areaLine.DrawMode = GraphLine.DrawModeType.HorizontalFromBounds;
			graph.GraphLines.Add(areaLine);
			// link to the area
			area.AreaBoundsLine = areaLine;

			// minimum fitting gain curve
			GraphLine curve = new GraphLine();
			curve.ColorPen = curveColor;
			areaLine.DrawMode = GraphLine.DrawModeType.HorizontalFromBounds;
			graph.GraphLines.Add(curve);

			// Inverted so larger values plot lower, as in an audiogram.
			graph.YAxis.IsInverted = true;

			InitExtendedGraphs();
		}

		private void InitExtendedGraphs() {
			// max fitting level
			GraphLine areaMaxFL = new GraphLine();
			Color curveColor = (graph.EarSide == DiagnosticsControl.EarSides.Left)
				? SideColor.GetLeft()
				: SideColor.GetRight();
			areaMaxFL.ColorPen = Color.Transparent;
			areaMaxFL.ColorFill = Color.Transparent;
			areaMaxFL.ColorFill2 = Color.Empty;
			areaMaxFL.DrawMode = GraphLine.DrawModeType.BothHorizontalAndVerticalFrom;
			// The extended range is drawn only as a diagonal hatch, since its pen and fill are
			// transparent.
			areaMaxFL.ColorHatch = Color.FromArgb(160, curveColor);
			areaMaxFL.FillHatchStyle = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;

			areaMaxFL.ShowLegendTextInToolTip = false;
			graph.GraphLines.Add(areaMaxFL);

			// area bounds line, backing curve
			GraphLine extBoundsLine = new GraphLine();
			extBoundsLine.ColorPen = Color.Transparent;
			extBoundsLine.DrawMode = GraphLine.DrawModeType.HorizontalFromBounds;
			graph.GraphLines.Add(extBoundsLine);
			// link bounds line to the area
			areaMaxFL.AreaBoundsLine = extBoundsLine;
		}

		public void UpdateAudiogram()
		{
			Diagnostics diag = FittingUtils.CurrentPatient.GetDiagnostics(
				(Side)graph.EarSideInt);
			AudiogramMeasurement audioGrAC = diag.Audiogram.AC;

			// does current fitting exist for side?
			if(FittingUtils.CurrentPatient.GetCurrentFitting
				((Side)graph.EarSideInt) != null)
			{
				IInSituNode insituNode = FittingUtils.CurrentPatient.GetCurrentFitting(
					(Side) graph.EarSideInt).GetInSituNode();

				// The in-situ audiogram replaces the air-conduction audiogram only when a current
				// fitting exists for the side and its in-situ node asks for it.
				if (insituNode.UseInsituAudiograms())  
				{
					audioGrAC = diag.InSituAudiogram.AC;
				}
			}

			if (audioGrAC != null) {
				ITwoAssociationArray curve = audioGrAC.Points;
				FrequencyResponseEx fr = new FrequencyResponseEx(
					curve.Key, curve.Value);
				fr.ExtrapolateHorizontal(); // extrapolate for repeated last frequency
				if (curve != null && ((System.Collections.ICollection)curve).Count > 1) { // more than 1 value
					// The resampled curve always has the eleven fixed frequencies, whatever points
					// the audiogram held.
					UpdateGraphLine(2, CreateTwoAssociationArray(fr));
				}
			}
		}

		/// <summary>
		/// Resamples any curve onto eleven fixed frequencies from 125 to 8000 Hz, so every graph
		/// line shares the same x values.
		/// </summary>
		private TwoAssociationArray CreateTwoAssociationArray(
			ITwoAssociationArray curve) {
			double[] x = { 125, 250, 500, 750, 1000,
				1500, 2000, 3000, 4000, 6000, 8000 };
			FrequencyResponse fr = new FrequencyResponse(curve);
			double[] y = fr.ValueFromKey(x);// linear interp
			TwoAssociationArray tArray = new TwoAssociationArray(x, y);
			return tArray;
		}

		//When the Vent is changed in the control panel we have to update the label of the vent in the main Hi-selection as well
		internal void UpdateVentLabel()
		{
			if (button != null) {
				button.Text = "";
				if (Selection != null) {
					// TUBING
					if (ShowTubing()) {
						button.Text = GuiStrings.GetString("Report.Tubing") + ": " +
							GuiStrings.GetTubingString(side, "Tube." +
							FittingUtils.CurrentPatient.GetAcousticalCoupling(side).Parameters.Tube);
						button.Text += "\n\r";
					}

					// VENT
					button.Text += GuiStrings.GetString("Vent") + ": " +
						GuiStrings.GetString("Vent." + FittingUtils.CurrentPatient.GetAcousticalCouplingOrigin(side).Parameters.VentName);

					// RECEIVER
					if (ShowReceiver()) {
						button.Text += "\n\r" + GuiStrings.GetString("AcParamType.Receiver") +
							": " + GuiStrings.GetString("Receiver." + 
							FittingUtils.CurrentPatient.GetAcousticalCoupling(side).Parameters.Receiver);
					}
				}
				// RecomVent-Target-Picture
				button.Image = null;
				Vent proposedVent = FittingUtils.CurrentPatient.ProposedVent[(int)side];
				if (FittingUtils.CurrentPatient.GetAcousticalCoupling(side)
					.Parameters.IsProposedVent(proposedVent))
				{
					button.Image = ToolBarImageSet16.GetImage(ToolBarImageSet16.Target);
					button.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
				}
			}
		}

		/// <summary>
		/// True only when the selection offers the user-defined tube plus at least one other tube.
		/// </summary>
		private bool ShowTubing() {
			// tubing is shown if the user tube is available besides other tubes
			if (Selection != null && 
				Selection.AcousticalCouplingParametersInfo.Tubes.IsInRange(
					Tube.UserDefined.ToString()) &&
				Selection.AcousticalCouplingParametersInfo.Tubes.Values.Count > 1)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// True only for the Long45 and Short45 receivers.
		/// </summary>
		private bool ShowReceiver() {
			// l45/h45
			if (FittingUtils.CurrentPatient.GetAcousticalCoupling(side).Parameters.
				Receiver == Receiver.Long45 ||
				FittingUtils.CurrentPatient.GetAcousticalCoupling(side).Parameters.
				Receiver == Receiver.Short45)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Clears every line's points first, because UpdateGraphLine appends with AddRange and
		/// would otherwise stack old and new data.
		/// </summary>
		private void UpdateGraph() {
			foreach (GraphLine gl in graph.GraphLines) {
				gl.DataPoints.Clear(); // necessary
				graph.GraphLines[0].ClearTextLegend();
				graph.GraphLines[3].ClearTextLegend(); // extended area
			}
			if (Selection != null) {
				UpdateGraphLine(0, CreateTwoAssociationArray(Selection.MaxHL));
				UpdateGraphLine(1, CreateTwoAssociationArray(Selection.MinHL));
				if (Selection.MaxFittingCurve.Value.Length > 0 && 
					Selection.MinFittingCurve.Value.Length > 0) {
					UpdateGraphLine(3, CreateTwoAssociationArray(Selection.MaxFittingCurve));
					UpdateGraphLine(4, CreateTwoAssociationArray(Selection.MinFittingCurve));
					SetExtendedAreaTextLegend();
				}
				else {
					graph.GraphLines[3].ClearTextLegend();
				}
				// audiogram
				UpdateAudiogram();
			}
		}

		private void SetExtendedAreaTextLegend() {
			graph.GraphLines[3].TextLegend = GuiStrings.GetExtendedAreaLegendString(Selection);
			graph.GraphLines[0].TextLegend = GuiStrings.GetStandardAreaLegendString(Selection);
		}

		/// <summary>
		/// Index must match the creation order set up in InitGraph and InitExtendedGraphs.
		/// </summary>
		private void UpdateGraphLine(int index, ITwoAssociationArray arr) {
			graph.GraphLines[index].DataPoints.AddRange(arr.Key, arr.Value);
		}
		#endregion operations
		#region access methods
		public TreeList ListView {
			get {
				return listView;
			}
		}

		public Button Button {
			get {
				return button;
			}
		}

		public CaptionPanel PictureBox {
			get {
				return picturePanel;
			}
		}

		public IHiSelectionInfo Selection {
			get {
				return _selectionInfo;
			}
			// Stores the new value and then refreshes every view; Update may set the field back to
			// null if no tree node matches.
			set {
				_selectionInfo = value;
				Update();
				UpdateVentLabel();
				UpdateGraph();
			}
		}

		/// <summary>
		/// Detaches the focus handler while moving the selection, so the programmatic change does
		/// not feed back into Selection.
		/// </summary>
		internal void Update() {
			if (listView != null) {
				EnableSelection(false);
				listView.Selection.Clear();

				foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in listView.Nodes) {
					// A node without a Tag stands for "no instrument" and matches a null
					// selection; other nodes match by ProductID.
					if (((node.Tag == null) && (Selection == null)) ||
						((node.Tag != null) && (Selection != null) &&
						((IHiSelectionInfo)node.Tag).ProductID == Selection.ProductID))
					{
						// If setting the node throws, the exception is swallowed and the search
						// goes on with the next node.
						try {
							listView.SelectedNode = node;
							break;
						}
						catch {
						}
					}
				}

				// With no match the first node is selected and the field, not the property, is
				// cleared, so no recursive update happens.
				if ((listView.Nodes.Count > 0) && (listView.SelectedNode == null)) {
					listView.SelectedNode = listView.Nodes[0];
					_selectionInfo = null;
				}
				EnableSelection(true);
			}

			UpdatePicturePanel(null);
			UpdateVentLabel();
			UpdateGraph();
		}

		private bool IsColorSupportedByHI(string colorString, IHiSelectionInfo info) {
			return info != null && info.Colors != null && colorString != null &&
				info.Colors.IsInRange(colorString);
		}

		/// <summary>
		/// Picks the color in order: the argument, then the side's stored current color, then the
		/// selection's default when the stored one is empty or not offered. Example: argument null
		/// and stored color absent from Selection.Colors gives Colors.DefaultValue.
		/// </summary>
		public void UpdatePicturePanel(string color) {
			// PictureBox: Hearing Instrument with Shell Color or None
			if (Selection == null) {
				picturePanel.BackgroundImage = null;
				picturePanel.Text = FittingUtils.HiNone;
			}
			else {				
				if (color == null || color == "") {					
					// CommonData.CurrentHiColor from patientProperties color
					color = CommonData.GetCurrentHiColor(side);
					if (color == string.Empty || !IsColorSupportedByHI(color, _selectionInfo)) {
						if (Selection.Colors != null) {
							color = Selection.Colors.DefaultValue;
						}
					}
				}
				picturePanel.BackgroundImage = CommonData.GetHiPicture(Selection.ProductID, side, color);
				picturePanel.Show();
				picturePanel.Text = Selection.ModelName;
			}
		}

		/// <summary>
		/// Sets the image directly, without the color lookup or caption change of
		/// UpdatePicturePanel.
		/// </summary>
		public void UpdateHiPicture(System.Drawing.Image backgroundImage) {
			picturePanel.BackgroundImage = backgroundImage;
		}
		#endregion access methods
		#region selection events
		/// <summary>
		/// Sets the flag and adds or removes the focus handler together; the handler also checks
		/// the flag.
		/// </summary>
		public void EnableSelection(bool bEnable) {
			_enableSelection = bEnable;
			if (bEnable) {
				listView.FocusedNodeChanged +=
					new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(
					this.listView_FocusedNodeChanged);
			}
			else {
				listView.FocusedNodeChanged -=
					new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(
					this.listView_FocusedNodeChanged);
			}
		}

		/// <summary>
		/// This event can be raised by the main control panel when user selects
		/// a new side color. GUI-update is required.
		/// </summary>
		private void CommonData_OnSelectedShellColorChanged(
			Object sender, SelectedShellColorChangedEventArgs args) {
			// shell color was changed
			if (args.Side == side) {
				// Only the group whose side matches the event reacts, passing the new color
				// straight to the picture lookup.
				UpdatePicturePanel(args.Color);
			}
		}

		/// <summary>
		/// Raised with this group's side after a user pick in the tree list has been applied to
		/// Selection.
		/// </summary>
		public event HISelectionChangedHandler HISelectionChanged;

		// update the corresponding GUI controls after GUI user selection changes
		private void listView_FocusedNodeChanged(object sender,
			DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e) {
			// avoid infinite loops
			if (!this._enableSelection) {
				// Skipped while Update is moving the selection itself.
				return;
			}
			TreeList views = sender as TreeList;
			if (views.SelectedNode != null) {
				// Assigning the property runs Update and the graph refresh before listeners of
				// HISelectionChanged are told.
				Selection = (IHiSelectionInfo)views.SelectedNode.Tag;
				if (HISelectionChanged != null) {
					HISelectionChanged(side);
				}
			}
		}
		#endregion
	}
}
