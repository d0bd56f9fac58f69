namespace ZalleRo.FittingApp.Fentanix
{
  using System;
  using System.Collections;
  using DevExpress.XtraBars;
  using ZalleRo.AppFramework;
  using ZalleRo.AppFramework.Utils;
  using ZalleRo.AppPlatform;
  using ZalleRo.AppPlatform.Facade;
  using ZalleRo.AppPlatform.Gui;
  using ZalleRo.AppPlatform.GuiFramework;

  /// <summary>
  /// Contains all the User Controls and switches through them depending on wizard type (normal, advanced)
  /// and the product model
  /// </summary>
  public class FormContainerBase : ScalableUserControl, IClosable
  {
    #region Fields ...

    readonly Hashtable _formMap = new Hashtable();
    bool _initialized;
    /// <summary>
    /// Cleared after the first UpdateUI handled while awake, not the first raised.
    /// </summary>
    bool _firstUpdate = true;
    /// <summary>
    /// Starts asleep, so all framework events are ignored until the first WakeUp.
    /// </summary>
    bool _sleeping = true;
    protected System.Drawing.Color ColorGranada = System.Drawing.Color.FromArgb(40, 48, 64);
    protected System.Drawing.Color ColorGranadaLight = System.Drawing.Color.FromArgb(96, 108, 120);

    static readonly DefaultStyles _defaultStyles = new DefaultStyles();

    #endregion

    #region Construction and Destruction ...

    public FormContainerBase()
    {
      InitializeComponent();
    }

    #endregion

    #region Public properties ...

    public virtual System.Drawing.Rectangle PosForWFDSpeechBubble
    {
      get
      {
        return System.Drawing.Rectangle.Empty;
      }
    }

    #endregion

    #region Properties, being overridden by implementation classes

    /// <summary>
    /// Returns the DevExpress main menu bar of the current container.
    /// </summary>
    protected virtual Bar MainMenuBar { get { return null; } }

    /// <summary>
    /// Returns the form panel of the current container.
    /// </summary>
    protected virtual System.Windows.Forms.Control FormPanel { get { return null; } }

    /// <summary>
    /// Returns the picture box for the logo of the current container.
    /// </summary>
    protected virtual System.Windows.Forms.PictureBox PictureBoxLogo { get { return null; } }

    #endregion

    #region Public methods ...

    /// <summary>
    /// Initializes the container. The default implementation calls the virtual method
    /// OnInitialize.
    /// </summary>
    public void Initialize()
    {
      // Guards against double calls; without it every event below would be subscribed twice and
      // each handler would run twice.
      if (_initialized)
      {
        return;
      }

      Commands.Initialize();
      CurveDisplayController.Initialize();

      // Under Noah with no patient chosen yet, a patient is initialised and its personal data
      // loaded before any UI event can fire.
      if (CommonData.IsNoah && !CommonData.AnyPatientSelected)
      {
        ICurrentPatient patient = ClientTools.InitNoahPatient();

        patient.GetPersonalData();
      }

      // Handlers only act while the container is awake, so subscribing here costs nothing while
      // asleep.
      Commands.UpdateUI += new EventHandler(Commands_UpdateUI);
      MainFormManager.Instance.FormSelected += new FormSelectedHandler(FormSelected);
      MainFormManager.Instance.FormReleasing += new FormReleasingHandler(FormReleasing);
      GuiTheme.Changed += new EventHandler(GuiTheme_Changed);
      GuiTheme.RefreshAll += new EventHandler(GuiTheme_RefreshAll);

      // Subclass setup runs before the font and auto scaling are applied, so controls it creates
      // are scaled too.
      OnInitialize();

      Font = GuiTools.GetGuiFont();

      ApplyAutoScaling();

      // Set before OnInitialized so that overrides already see Initialized as true.
      _initialized = true;

      OnInitialized();
    }

    /// <summary>
    /// If this container gets active, this method is called by the main frame.
    /// The default implementation calls the protected OnWakeUp method.
    /// </summary>
    /// <param name="prevContainerType">Previous container, i.e. the container we switch from</param>
    public void WakeUp(ContainerTypes prevContainerType)
    {
      OnWakeUp(prevContainerType);
    }

    /// <summary>
    /// If this container gets inactive, this method is called by the main frame.
    /// The default implementation calls the protected OnSleep method.
    /// </summary>
    public void Sleep()
    {
      OnSleep();
    }

    /// <summary>
    /// Returns true if this container is not active.
    /// </summary>
    public bool IsSleeping()
    {
      return _sleeping;
    }

    /// <summary>
    /// Always called at first place.
    /// </summary>
    /// <param name="formType"></param>
    public void SelectInitialForm(Type formType)
    {
      OnSelectInitialForm(formType);
    }

    /// <summary>
    /// Selects the given form by executing the select form command.
    /// </summary>
    /// <param name="formType"></param>
    public void SelectForm(Type formType)
    {
      Commands.Execute(Commands.CmdSelectForm, formType);
    }

    #endregion

    #region Protected methods ...

    /// <summary>
    /// Sets the general color theme of the application as well as the display colors according to the fitting mode.
    /// </summary>
    private static void SetGuiTheme()
    {
      // register this GuiTheme with the currently selected fitting mode
      IPreferencesNode prefs = CommonData.FacadeRoot.GetPreferencesNode();
      FittingMode mode = prefs.ActiveFittingMode;

      if (CommonData.IsWizard) GuiTheme.Current = GuiOption.IsGranada ? GuiTheme.GranadaWizard : GuiTheme.Wizard;
      else if (mode == FittingMode.Standard) GuiTheme.Current = GuiOption.IsGranada ? GuiTheme.Granada : GuiTheme.Default;
      else if (mode == FittingMode.Custom) GuiTheme.Current = GuiOption.IsGranada ? GuiTheme.Granada : GuiTheme.Default;
      else if (mode == FittingMode.JuniorBaby) GuiTheme.Current = GuiTheme.JuniorBaby;
      else if (mode == FittingMode.JuniorChild) GuiTheme.Current = GuiTheme.JuniorChild;
      else if (mode == FittingMode.JuniorTeen) GuiTheme.Current = GuiTheme.JuniorTeen;
    }

    static bool IsFinetuningForm(IFormBase form)
    {
      // Null is treated as "not fine-tuning", so a first selection with no previous form never
      // resets the program.
      return form != null && (form is FormMFT || form is FormAFT || form is FormSTT);
    }

    protected void InitLogo()
    {
      string sLogoImage;
      // The Granada theme overrides the configured brand logo.
      if (GuiTheme.IsGranada(GuiTheme.Current)) sLogoImage = "Verve_Logo.png";
      else
      {
        sLogoImage = "Elroto_Logo.png";
        // If several brand checks were true, the first in this order wins; the plain logo is the
        // fallback.
        if (ChinookConfig.IsKIND()) sLogoImage = "Kind_Logo.png";
        else if (ChinookConfig.IsArgosy()) sLogoImage = "Argosy_Logo.png";
        else if (ChinookConfig.IsRalrinex()) sLogoImage = "Ralrinex_Logo.png";
        else if (ChinookConfig.IsRalviza()) sLogoImage = "Ralviza_Logo.png";
      }
      // Throws if the subclass leaves PictureBoxLogo null, since the base returns null.
      PictureBoxLogo.Image = GuiTools.GetImage("Logos." + sLogoImage);
    }

    protected static void InitTitle()
    {
      string sProduct = string.Empty;
      string sTitle;

      // Unlike InitLogo, these are independent ifs, so the last true brand wins if several apply.
      if (ChinookConfig.IsKIND()) sProduct = "KIND ";
      if (ChinookConfig.IsArgosy()) sProduct = "Argosy ";
      if (ChinookConfig.IsRalrinex()) sProduct = "RALRINEX ";
      if (ChinookConfig.IsRalviza()) sProduct = "RALVIZA ";
      sTitle = sProduct + ProductInfo.GetProduct() + (CommonData.IsWizard ? " Wizard" : "");

      // Installation and version suffixes add up, e.g. product, then " Internal", then "
      // [Manufacturer Version]".
      if (ChinookConfig.IsInternalInstallation())
      {
        sTitle = sTitle + " Internal";
      }
      else if (ChinookConfig.IsProductionInstallation())
      {
        sTitle = sTitle + " Production";
      }

      if (ChinookConfig.IsLabVersion())
      {
        sTitle = sTitle + " [Manufacturer Version]";
      }
      else if (ChinookConfig.IsDevelopmentVersion())
      {
        sTitle = sTitle + " [Development Version (" + ProductInfo.GetProductVersion() + ")]";
      }

      MainFrame.SetTitleBar(sTitle);
    }

    /// <summary>
    /// Sets the visibility of a DevExpress bar item. This method is used internally, there 
    /// is normally no need to call it from the outside.
    /// </summary>
    /// <param name="item">DevExpress item</param>
    /// <param name="visible">true to show the item, false to hode it.</param>
    protected static void SetVisibility(BarItem item, bool visible)
    {
      // Never removes the item from the bar layout as well as hiding it, not just greys it out.
      item.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
    }

    /// <summary>
    /// Returns true if the container is initialized.
    /// </summary>
    protected bool Initialized
    {
      get { return _initialized; }
    }

    /// <summary>
    /// Returns the hashtable containing the mapping from input form type to the forms to be displayed. Initially
    /// this map is empty.
    /// </summary>
    protected Hashtable FormMap
    {
      get { return _formMap; }
    }

    /// <summary>
    /// Maps an outside form type to the inside form type(s). <p>
    /// A return value of type System.Type: this form will be shown.<p>
    /// A return value of null: no form will be shown.<p>
    /// A return value of a type array: all the forms in the array will be shown.<p>
    /// </summary>
    protected Type[] MapForm(Type formType)
    {
      // determine the ui package to be loaded from the FormMap
      object o = _formMap[formType];
      // Unmapped types are shown as they are; a current wizard-variation form is closed first so
      // it does not stay open beside the new one.
      if (o == null)
      {
        // make sure a wizard form is released
        IFormBase form = MainFormManager.Instance.CurrentForm;
        if (form != null)
        {
          AttributeCheck check = new AttributeCheck(form.GetType());

          if (check.IsWizardVariation())
          {
            MainFormManager.Instance.CloseCurrentForm();
          }
        }

        return new [] { formType };
      }
      else
      {
        // A map value may be one Type or a Type[]; any other array type yields null here.
        if (o is Array)
        {
          return o as Type[];
        }
        else
        {
          return new Type[] { o as Type };
        }
      }
    }

    protected virtual void OnSelectInitialForm(Type formType)
    {
      // init title bar
      InitTitle();
    }

    /// <summary>
    /// Called by the framework, if there was a successful form change.
    /// </summary>
    /// <param name="e"></param>
    protected virtual void OnFormSelected(FormSelectedEventArgs e)
    {
      // Leaving the fine-tuning forms for some other form resets the selected program; moving
      // between them keeps it.
      if (IsFinetuningForm(e.PreviousForm) && !IsFinetuningForm(e.CurrentForm))
      {
        FittingTools.ResetSelectedProgram(true);
      }
    }

    /// <summary>
    /// Usually called before form change. Form changes can be triggered by user interaction (changing from 
    /// the AFT to MFT for example), or programmatically (enter data starts with AFT directly for example).
    /// </summary>
    /// <param name="e"></param>
    protected virtual void OnFormReleasing(FormReleasingEventArgs e)
    {
    }

    protected virtual void OnUpdateUI(bool firstUpdate)
    {
      if (firstUpdate)
      { // assume that this is the first call ever
        // The theme is applied before SetGuiTheme may change GuiTheme.Current, so the first update
        // uses the theme in force at start.
        OnUpdateGuiTheme(GuiTheme.Current);
      }

      // Modes not listed leave GuiTheme.Current unchanged.
      SetGuiTheme();
    }

    /// <summary>
    /// Called from the Initialize method. Default implementation does nothing.
    /// </summary>
    protected virtual void OnInitialize() { }

    /// <summary>
    /// Called from the Initialize method after everything has been initialized. Default implementation does nothing.
    /// </summary>
    protected virtual void OnInitialized() { }

    /// <summary>
    /// Called from the WakeUp method. Default implementation just sets the sleeping state and enables the menu items.
    /// </summary>
    /// <param name="prevContainerType">Previous container, i.e. the container we switch from</param>
    protected virtual void OnWakeUp(ContainerTypes prevContainerType)
    {
      // Cleared first so that theme and form events raised by the steps below are no longer
      // ignored.
      _sleeping = false;

      if (MainMenuBar != null)
      {
        foreach (LinkPersistInfo info in MainMenuBar.LinksPersistInfo)
        {
          info.Item.Enabled = true;
        }
      }

      // Forms opened from now on are placed in this container's panel.
      MainFormManager.Instance.Container = FormPanel;

      // Theme changes raised while asleep were dropped, so the logo is refreshed on every wake.
      OnUpdateGuiTheme(GuiTheme.Current);
    }

    /// <summary>
    /// Called from the Sleep method. Default implementation just sets the sleeping state and disables the menu items.
    /// </summary>
    protected virtual void OnSleep()
    {
      // Set before the items are disabled; from here on every framework event is ignored until the
      // next wake.
      _sleeping = true;

      if (MainMenuBar != null)
      {
        foreach (LinkPersistInfo info in MainMenuBar.LinksPersistInfo)
        {
          info.Item.Enabled = false;
        }
      }
    }

    protected virtual void OnUpdateGuiTheme(GuiTheme theme)
    {
      InitLogo();
    }

    protected virtual void OnHelp()
    {
    }

    /// <summary>
    /// Called when the <see cref="GuiTheme"/> has changed to indicate that general GUI properties must be updated. 
    /// Descendants may redefine to implement extended behaviour.
    /// </summary>
    /// <param name="theme"></param>
    protected virtual void OnGuiThemeChanged(GuiTheme theme)
    {
      OnUpdateGuiTheme(theme);
    }

    /// <summary>
    /// Activates the tool tips when the window gets activated and calls OnHelp on a help request.
    /// </summary>
    /// <param name="m"></param>
    protected override void WndProc(ref System.Windows.Forms.Message m)
    {
      const int WM_ACTIVATE = 0x006;
      const int WM_HELP = 0x0053;

      // A WParam of 1 means the window is being activated; deactivation is ignored.
      if (m.Msg == WM_ACTIVATE && (int)m.WParam == 1)
      {
        GuiTools.ActivateToolTips();
      }

      if (m.Msg == WM_HELP)
      {
        OnHelp();
      }

      // Always passed on, so base handling still sees WM_ACTIVATE and WM_HELP.
      base.WndProc(ref m);
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Removing works with new delegates because delegate equality compares target and method.
        Commands.UpdateUI -= new EventHandler(Commands_UpdateUI);
        GuiTheme.Changed -= new EventHandler(GuiTheme_Changed);
        GuiTheme.RefreshAll -= new EventHandler(GuiTheme_RefreshAll);
        MainFormManager.Instance.FormSelected -= new FormSelectedHandler(FormSelected);
        MainFormManager.Instance.FormReleasing -= new FormReleasingHandler(FormReleasing);

        if (components != null)
        {
          components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    #region Event handler ...

    private void GuiTheme_Changed(object sender, EventArgs e)
    {
      if (!IsSleeping())
      {
        OnGuiThemeChanged(GuiTheme.Current);
      }
    }

    private void GuiTheme_RefreshAll(object sender, EventArgs e)
    {
      if (!IsSleeping())
      {
        Invalidate();
        // Invalidate only marks the control; Refresh repaints at once.
        Refresh();  // still needed because of the ApplyAutoScaling method
      }
    }

    private void Commands_UpdateUI(object sender, EventArgs e)
    {
      if (!IsSleeping())
      {
        OnUpdateUI(_firstUpdate);
        _firstUpdate = false;
      }
    }

    private void FormSelected(object sender, FormSelectedEventArgs e)
    {
      if (!IsSleeping())
      {
        OnFormSelected(e);
      }
    }

    private void FormReleasing(object sender, FormReleasingEventArgs e)
    {
      if (!IsSleeping())
      {
        OnFormReleasing(e);
      }
    }

    #endregion

    #region IClosable implementation

    public void Close()
    {
      // Must be set before Close so the close path reads the chosen save behaviour.
      CommonData.SaveBehavior = SaveBehavior.NoSave;
      MainFrame.Instance.Close();
    }

    public void CloseAndSave(bool bShowDialog)
    {
      // true asks the user via a dialog, false saves without asking.
      CommonData.SaveBehavior = bShowDialog ? SaveBehavior.ForceDialog : SaveBehavior.SkipDialog;
      MainFrame.Instance.Close();
    }

    #endregion

    #region Component Designer generated code
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // FormContainerBase
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Name = "FormContainerBase";
      this.ResumeLayout(false);

    }
    #endregion
  }
}
