/*
 * Wraps the window that hosts the fitting components in one shared MainFrame object, which other
 * code can pass wherever an IWin32Window owner is needed. Its Handle comes from SiteWindow,
 * climbing to a visible top-level window unless CommonData.IsNoah2 is set, or else from the
 * top-level control of GuiContainerHost. Enabled, Visible, Minimized and the static helpers call
 * user32 through Win32, but they first check the handle with the private IsWindow, which also
 * rejects the Windows Forms parking window, so a missing window makes them do nothing or report
 * false. EnableOwner records a popup and its owner in instance fields. Noah3WindowListener, hooked
 * onto GuiContainerHost when CommonData.IsNoah3 is set, reads those fields on message 0x403 to
 * park the popup off-screen or bring it back, and turns message 0x404 into WindowLocationChanged.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.Utils.ComponentManagement ;
using ZalleRo.AppPlatform.NoahIntegration;
using ZalleRo.AppPlatform.Interface.NoahIntegration;
using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Implements IWin32Window only through Handle, so the window it stands for as an owner changes
    /// whenever SiteWindow or GuiContainerHost change.
    /// </summary>
    public class MainFrame : IWin32Window
    {
        /// <summary>
        /// Off-screen coordinate used to park the popup at (10000, 10000); its negative, -10000,
        /// marks the saved popup position as empty.
        /// </summary>
        private const int _nMaxOffset = 10000;

        const int GWL_STYLE = -16;
        const int GWL_EXSTYLE = -20;
        /// <summary>
        /// Read or written through GetWindowLong and SetWindowLong, GWL_HWNDPARENT gets or changes
        /// a top-level window's owner, which is how GetParentWindow and SetParentWindow work.
        /// </summary>
        const int GWL_HWNDPARENT = -8;

        const int SW_HIDE            = 0;
        const int SW_SHOWNORMAL      = 1;
        const int SW_SHOWMINIMIZED   = 2;
        const int SW_SHOWMAXIMIZED   = 3;
        const int SW_SHOWNOACTIVATE  = 4;
        const int SW_SHOW            = 5;
        /// <summary>
        /// SW_RESTORE returns a minimized window to its previous size and position; RestoreWindow
        /// uses it.
        /// </summary>
        const int SW_RESTORE         = 9;
        const int SW_SHOWDEFAULT     = 10;

        public const int WM_CHILDACTIVATE   = 0x0022;
        public const int WM_USER            = 0x0400;

        public const int WM_ACTIVATE    = 0x0006;
        public const int WM_ACTIVATEAPP = 0x001C;

        public const int WM_MDIGETACTIVE  = 0x0229;
        public const int WM_MDIACTIVATE   = 0x0222;

        public const int WM_MOVE        = 0x0003;

        public const int WM_MOVING      = 0x0216;

        public const int WA_INACTIVE    = 0;
        public const int WA_ACTIVE      = 1;
        public const int WA_CLICKACTIVE = 2;

        /// <summary>
        /// Values match the Win32 WS_ styles; GetWindowStyle casts the raw GWL_STYLE value to this
        /// type so visibility, minimize and child tests can mask single bits. WS_GROUP shares a bit
        /// with WS_MINIMIZEBOX, and WS_TABSTOP with WS_MAXIMIZEBOX, as in Win32.
        /// </summary>
        [FlagsAttribute]
        enum WindowStyleFlags : uint
        {
            WS_OVERLAPPED = 0x00000000,
            WS_POPUP = 0x80000000,
            WS_CHILD = 0x40000000,
            WS_MINIMIZE = 0x20000000,
            WS_VISIBLE = 0x10000000,
            WS_DISABLED = 0x08000000,
            WS_CLIPSIBLINGS = 0x04000000,
            WS_CLIPCHILDREN = 0x02000000,
            WS_MAXIMIZE = 0x01000000,
            WS_BORDER = 0x00800000,
            WS_DLGFRAME = 0x00400000,
            WS_VSCROLL = 0x00200000,
            WS_HSCROLL = 0x00100000,
            WS_SYSMENU = 0x00080000,
            WS_THICKFRAME = 0x00040000,
            WS_GROUP = 0x00020000,
            WS_TABSTOP = 0x00010000,
            WS_MINIMIZEBOX = 0x00020000,
            WS_MAXIMIZEBOX = 0x00010000
        }

        [Flags]
        enum ExtendedWindowStyleFlags : int
        {
            WS_EX_DLGMODALFRAME = 0x00000001,
            WS_EX_NOPARENTNOTIFY = 0x00000004,
            WS_EX_TOPMOST = 0x00000008,
            WS_EX_ACCEPTFILES = 0x00000010,
            WS_EX_TRANSPARENT = 0x00000020,
            WS_EX_MDICHILD = 0x00000040,
            WS_EX_TOOLWINDOW = 0x00000080,
            WS_EX_WINDOWEDGE = 0x00000100,
            WS_EX_CLIENTEDGE = 0x00000200,
            WS_EX_CONTEXTHELP = 0x00000400,
            WS_EX_RIGHT = 0x00001000,
            WS_EX_LEFT = 0x00000000,
            WS_EX_RTLREADING = 0x00002000,
            WS_EX_LTRREADING = 0x00000000,
            WS_EX_LEFTSCROLLBAR = 0x00004000,
            WS_EX_RIGHTSCROLLBAR = 0x00000000,
            WS_EX_CONTROLPARENT = 0x00010000,
            WS_EX_STATICEDGE = 0x00020000,
            WS_EX_APPWINDOW = 0x00040000,
            WS_EX_LAYERED = 0x00080000,
            WS_EX_NOINHERITLAYOUT = 0x00100000,
            WS_EX_LAYOUTRTL = 0x00400000,
            WS_EX_COMPOSITED = 0x02000000,
            WS_EX_NOACTIVATE = 0x08000000,
        }

        public enum AnimateWindowFlags
        {
            HorPositive = 0x00000001,
            HorNegative = 0x00000002,
            VerPositive = 0x00000004,
            VerNegative = 0x00000008,
            Center      = 0x00000010,
            Hide        = 0x00010000,
            Activate    = 0x00020000,
            Slide       = 0x00040000,
            Blend       = 0x00080000
        }


        /// <summary>
        /// P/Invoke declarations for user32; passing HandleRef keeps the owning object alive until
        /// each native call returns.
        /// </summary>
        private class Win32
        {
            [DllImport("User32",CharSet=CharSet.Auto)]
                internal static extern int GetWindowLong (HandleRef hWnd,int Index);
            [DllImport("User32",CharSet=CharSet.Auto)]
                internal static extern int SetWindowLong (HandleRef hWnd,int index,int value);

            [DllImport("User32",CharSet=CharSet.Auto)]
                internal static extern bool SetForegroundWindow (HandleRef hWnd);
            [DllImport("User32", CharSet = CharSet.Auto)]
                internal static extern IntPtr GetForegroundWindow();

            [DllImport("User32",CharSet=CharSet.Auto)]
                internal static extern int ShowWindow (HandleRef hWnd, int nCmdShow);

            [DllImport("User32",CharSet=CharSet.Auto)]
                internal static extern int EnableWindow (HandleRef hWnd,int fEnable);
            [DllImport("User32",CharSet=CharSet.Auto)]
                internal static extern int IsWindowEnabled (HandleRef hWnd);

            [DllImport("User32",CharSet=CharSet.Auto)]
                internal static extern IntPtr SetFocus (HandleRef hWnd);
            [DllImport("User32",CharSet=CharSet.Auto)]
                internal static extern IntPtr GetFocus ();

            [DllImport("User32", CharSet = CharSet.Auto)]
                public static extern int SendMessage(HandleRef hWnd, uint Msg, int wParam, int lParam);

            [DllImport("user32")]
                public static extern void GetClassName(HandleRef hWnd, System.Text.StringBuilder s, int nMaxCount);
            [DllImport("user32")]
                public static extern int GetWindowText(HandleRef hWnd, System.Text.StringBuilder s, int nMaxCount);

            [DllImport("User32", CharSet = CharSet.Auto)]
                internal static extern bool IsWindow(HandleRef hWnd);

            [DllImport("User32", CharSet = CharSet.Auto)]
            public static extern bool PostMessage(HandleRef hWnd, uint nMsg, IntPtr wParam, IntPtr lParam);
        }


        /// <summary>
        /// Subclasses an existing window handle, so that window's messages pass through WndProc
        /// first and then go on to the control's own handling.
        /// </summary>
        public class Noah3WindowListener : NativeWindow
        {
            public event EventHandler FrameWindowLocationChanged;

            /// <summary>
            /// Reading form.Handle creates the control's handle if it does not exist yet; the
            /// HandleDestroyed subscription lets the listener detach when that window goes away.
            /// </summary>
            public Noah3WindowListener(Control form)
            {
                AssignHandle(form.Handle);
                form.HandleDestroyed += new EventHandler(OnHandleDestroyed);
            }

            internal void OnHandleDestroyed(object sender, System.EventArgs e)
            {
                // Detaches this NativeWindow from the destroyed handle so no later messages are
                // routed through it.
                ReleaseHandle();
            }

            [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name="FullTrust")]
            protected override void WndProc(ref System.Windows.Forms.Message m)
            {
                // Both cases work on MainFrame.Instance's popup fields, which EnableOwner sets;
                // with no popup recorded (_wndPopup zero), message 0x403 changes nothing.
                switch (m.Msg)
                {
                    case 0x403: // PHIMSG_ACTIVE
                        if (MainFrame.Instance._wndPopup != IntPtr.Zero)
                        {
                            // LParam carries a window handle that is compared with SiteWindow. Any
                            // other window parks the popup, while SiteWindow itself brings the
                            // popup back if a position was saved. Example with the popup at (200,
                            // 150): a 0x403 from another window saves (200, 150) and moves the
                            // popup to (10000, 10000). A second such message finds X = 200, skips
                            // the save and keeps (200, 150). A 0x403 carrying SiteWindow then
                            // moves the popup back and resets both saved values to -10000.
                            if (m.LParam != MainFrame.Instance.SiteWindow)
                            {                                
                                // Enter Model Dependent
                                MainFrame.EnableWindow(MainFrame.Instance._wndPopupOwner, true);

                                // Save the popup position before moving it, unless it is already
                                // parked, so the restore branch can put it back exactly where it was.
                                if (MainFrame.Instance._nPopupPos_X <= -_nMaxOffset)
                                {
                                    ZalleRo.AppPlatform.NoahIntegration.WinAPI.GetWindowPosition(MainFrame.Instance._wndPopup, ref MainFrame.Instance._nPopupPos_X,ref MainFrame.Instance._nPopupPos_Y);
                                }
                                // Moves the popup far outside the usual desktop area rather than
                                // hiding it.
                                ZalleRo.AppPlatform.NoahIntegration.WinAPI.SetWindowPosition(MainFrame.Instance._wndPopup, _nMaxOffset, _nMaxOffset);

                                ZalleRo.AppPlatform.NoahIntegration.WinAPI.SetBackgroundWindow(MainFrame.Instance._wndPopup);
                                // After SetBackgroundWindow is called on the popup, ActiveWindow's
                                // handle is brought forward: the visible modal active form if
                                // there is one, otherwise MainFrame.
                                ZalleRo.AppPlatform.NoahIntegration.WinAPI.SetForegroundWindow(MainFrame.ActiveWindow.Handle);

                                // Disables the parked popup so it takes no input while its owner,
                                // enabled above, is in use.
                                ZalleRo.AppPlatform.NoahIntegration.WinAPI.EnableWindow(MainFrame.Instance._wndPopup, false);
                            }
                            else if ( MainFrame.Instance._nPopupPos_X > -_nMaxOffset )
                            {
                                // Restore Model Dependent
                                ZalleRo.AppPlatform.NoahIntegration.WinAPI.EnableWindow(MainFrame.Instance._wndPopup, true);

                                ZalleRo.AppPlatform.NoahIntegration.WinAPI.SetWindowPosition(MainFrame.Instance._wndPopup, MainFrame.Instance._nPopupPos_X, MainFrame.Instance._nPopupPos_Y);
                                // Resetting to -10000 marks the slot empty so the next park saves
                                // a fresh position.
                                MainFrame.Instance._nPopupPos_X = MainFrame.Instance._nPopupPos_Y = -_nMaxOffset;
                                
                                ZalleRo.AppPlatform.NoahIntegration.WinAPI.SetForegroundWindow(MainFrame.Instance._wndPopup);
                                // Disables the owner again, returning to the state that
                                // EnableOwner(popup, false) set up.
                                MainFrame.EnableWindow(MainFrame.Instance._wndPopupOwner, false);
                            }
                        }
                        break;
                    // Raises FrameWindowLocationChanged, which MainFrame forwards as
                    // WindowLocationChanged.
                    case 0x403 + 1:
                        // PHIMSG_MOVE
                        if (FrameWindowLocationChanged != null)
                        {
                            FrameWindowLocationChanged.Invoke(this, System.EventArgs.Empty);
                        }
                        break;
                }
                // Every message, handled or not, continues to the subclassed window's procedure.
                base.WndProc(ref m);
            }

        }

        /// <summary>
        /// Raised from the listener's 0x404 message, so it fires only if CommonData.IsNoah3 was set
        /// when GuiContainerHost was assigned.
        /// </summary>
        public event EventHandler WindowLocationChanged;

        /// <summary>
        /// Private so that Instance is the only way to get a MainFrame.
        /// </summary>
        private MainFrame()
        {
        }


        /// <summary>
        /// Created on first read and shared by the static members and the listener, which read its
        /// state through it.
        /// </summary>
        public static MainFrame Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MainFrame();
                }
                return (_instance);
            }
        }

        /// <summary>
        /// Abstarct the win guicontainer for Fentanix components.
        /// </summary>
        public Control GuiContainerHost
        {
            get
            {
                return _guiContainerHost;
            }
            // In IsNoah3 mode each assignment hooks a new Noah3WindowListener onto the control's
            // handle. The value must therefore not be null in that mode, because the listener
            // reads its Handle.
            set
            {
                _guiContainerHost = value;
                if (CommonData.IsNoah3)
                {
                    _noah3WindowListener = new Noah3WindowListener(_guiContainerHost);
                    _noah3WindowListener.FrameWindowLocationChanged += new EventHandler(_noah3WindowListener_FrameWindowLocationChanged);
                }
            }
        }

        /// <summary>
        /// Relays the listener's event with MainFrame as sender.
        /// </summary>
        private void _noah3WindowListener_FrameWindowLocationChanged(object sender, EventArgs e)
        {
            if (WindowLocationChanged != null)
            {
                WindowLocationChanged.Invoke(this, e);
            }
        }

        /// <summary>
        /// Container for the Fentanix components
        /// </summary>
        public Control GuiContainer
        {
            get
            {
                return _guiContainer;
            }
            set
            {
                _guiContainer = value;
            }
        }

        public IContainerManager ContainerManager
        {
            get
            {
                return _containerManager;
            }
            set
            {
                _containerManager = value;
            }
        }

        /// <summary>
        /// Both accessors act on Handle; when it resolves to zero or to an invalid window, the
        /// getter returns false and the setter does nothing.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return IsWindowEnabled(new HandleRef(this, Handle));
            }
            set
            {
                EnableWindow(new HandleRef(this, Handle), value);
            }
        }

        /// <summary>
        /// Visibility is read from the WS_VISIBLE style bit of Handle's own window, not from its
        /// parents.
        /// </summary>
        public bool Visible
        {
            get
            {
                return IsWindowVisible(new HandleRef(this, Handle));
            }
            set
            {
                ShowWindow(new HandleRef(this, Handle), value);
            }
        }

        public bool Minimized
        {
            get
            {
                return IsWindowMinimized(new HandleRef(this, Handle));
            }
            // Setting false restores only a minimized window, so a normal or maximized window is
            // not resized by SW_RESTORE.
            set
            {
                HandleRef refHwnd = new HandleRef(this, Handle);
                if (value)
                {
                    MinimizeWindow(refHwnd);
                }
                else
                {
                    if (IsWindowMinimized(refHwnd))
                    {
                        RestoreWindow(refHwnd);
                    }
                }
            }
        }
        /// <summary>
        /// Screen coordinates of GuiContainerHost's client area; GuiContainerHost must be set
        /// before this is read.
        /// </summary>
        public Rectangle DesktopClientBounds
        {
            get
            {
                return GuiContainerHost.RectangleToScreen(GuiContainerHost.ClientRectangle) ;
            }
        }

        public IntPtr SiteWindow
        {
            get
            {
                return _siteWindow;
            }
            // Changing SiteWindow changes what Handle returns, and with it the owner that Own and
            // the other helpers use.
            set
            {
                if (_siteWindow != value)
                {
                    _siteWindow = value;
                }
            }
        }

        public IntPtr GetFocus()
        {
            return Win32.GetFocus();
        }

        /// <summary>
        /// Wraps hWnd with this MainFrame as the HandleRef owner; the native result is discarded.
        /// </summary>
        public void SetFocus(IntPtr hWnd)
        {
            Win32.SetFocus(new HandleRef(this, hWnd));
        }

        public void SetForegroundWindow()
        {
            MainFrame.SetForegroundWindow(new HandleRef(this, Handle));
        }

        /// <summary>
        /// The getter returns the active form only when it is modal and visible, so a modeless form
        /// falls back to MainFrame. The setter brings the given window forward and ignores null.
        /// </summary>
        public static IWin32Window ActiveWindow
        {
            get
            {
                Form fActiveForm = Form.ActiveForm ;
                if ( fActiveForm != null && fActiveForm.Modal && fActiveForm.Visible )
                {
                    return fActiveForm;
                }
                return ( MainFrame.Instance );
            }
            set
            {
                if (value != null)
                {
                    SetForegroundWindow(new HandleRef(MainFrame.Instance, value.Handle));
                }
            }
        }

        /// <summary>
        /// Makes MainFrame's current Handle the owner of form by writing the form's GWL_HWNDPARENT.
        /// </summary>
        public static void Own(Control form)
        {
            IWin32Window owner = ThreadSafeWindowHandle.Create(form);
            SetOwner(owner, MainFrame.Instance);
        }

        /// <summary>
        /// Does nothing if form is not a live window, or if owner's handle is non-zero but not a
        /// live window; a zero owner handle clears the owner.
        /// </summary>
        public static void SetOwner(IWin32Window form, IWin32Window owner)
        {
            MainFrame.SetParentWindow(new HandleRef(MainFrame.Instance, form.Handle), new HandleRef(MainFrame.Instance,owner.Handle));
        }

        /// <summary>
        /// With enable false, records win as the popup and disables win's owner. With enable true,
        /// clears the record, which stops the listener's 0x403 handling, and enables the owner. The
        /// owner is looked up from win on each call and is changed only when it is a live, visible
        /// window.
        /// </summary>
        public static void EnableOwner(IWin32Window win, bool enable)
        {
            MainFrame.Instance._wndPopup = enable ? IntPtr.Zero : win.Handle;
            MainFrame.Instance._wndPopupOwner = new HandleRef(MainFrame.Instance, MainFrame.GetParentWindow(new HandleRef(win, win.Handle)));
            if (MainFrame.IsWindow(MainFrame.Instance._wndPopupOwner) && MainFrame.IsWindowVisible(MainFrame.Instance._wndPopupOwner))
            {
                MainFrame.EnableWindow(MainFrame.Instance._wndPopupOwner, enable);
            }
        }

        /// <summary>
        /// Three modes are tested in order. IsNoah3 asks the NoahDataProvider component to close
        /// through CloseNoahModule(-1), IsNoah asks the process main window to close, and otherwise
        /// the host's top-level form is closed. If the component or its interface is not found, the
        /// IsNoah3 branch does nothing.
        /// </summary>
        public void Close()
        {
            if (CommonData.IsNoah3) /* Process NOAH 3 */
            {
                IComponent comp = ComponentManager.TheManager.GetComponent("NoahDataProvider", "NoahDataProvider", null, false) ;
                if ( comp != null )
                {
                    INoahDataProvider serv = (INoahDataProvider)comp.GetInterface( typeof(INoahDataProvider).Name ) ;
                    if ( serv != null )
                    {
                        serv.CloseNoahModule( -1 ) ;
                    }
                }
            }
            else if (CommonData.IsNoah) /* Process NOAH 2 */
            {
                // CloseMainWindow returns false when the close request could not be sent; in that
                // case the frame is shown and brought forward instead.
                if ( !Process.GetCurrentProcess().CloseMainWindow() )
                {
                    this.Visible = true ;
                    this.SetForegroundWindow() ;
                }
            }
            else
            {
                if (GuiContainerHost != null && GuiContainerHost.TopLevelControl != null)
                {
                    ((Form)GuiContainerHost.TopLevelControl).Close();
                }
            }
        }

        /// <summary>
        /// Describes the foreground window through GetWindowString and appends ", FormName=" plus
        /// the active form's Name when that name is non-empty, e.g. "Handle=0x1a2b, Caption=...,
        /// Class=..., Style=0x..., FormName=MainForm".
        /// </summary>
        public static string ActiveWindowString
        {
            get
            {
                String activeForm = "";
                if (Form.ActiveForm != null)
                {
                    activeForm = Form.ActiveForm.Name;
                }
                HandleRef refHwnd = new HandleRef(Instance, Win32.GetForegroundWindow());
                String output = GetWindowString(refHwnd);
                if (activeForm != "")
                {
                    output += ", FormName=" + activeForm;
                }
                return output;
            }
        }

        /// <summary>
        /// Formats the handle as lowercase hex of its 32-bit value, e.g. 6699 gives 0x1a2b. The
        /// 256-character buffer is reused, so GetClassName overwrites the caption before the class
        /// is read. An invalid or parking window reports style 0x0 because GetWindowStyle returns
        /// WS_OVERLAPPED.
        /// </summary>
        public static string GetWindowString(HandleRef hWnd)
        {
            string strHandle = "";
            string strCaption = "";
            string strClass = "";
            string strStyle = "";

            // Handle
            strHandle  = "0x" + Convert.ToString((int)hWnd.Handle,16);

            // Caption
            StringBuilder buf = new StringBuilder(256);
            Win32.GetWindowText(hWnd,buf,buf.Capacity);
            strCaption = buf.ToString();
            // Class
            Win32.GetClassName(hWnd,buf,buf.Capacity);
            strClass = buf.ToString();
            // Style
            strStyle = "0x" + Convert.ToString((uint)GetWindowStyle(hWnd),16);

            String result = String.Format("Handle={0}, Caption={1}, Class={2}, Style={3}", strHandle, strCaption, strClass, strStyle);
            return result;
        }

        /// <summary>
        /// Writes to the host's top-level control when there is one, otherwise to the host itself.
        /// An equal title is not reassigned, and with no host nothing changes.
        /// </summary>
        public static void SetTitleBar(String text)
        {
            Control ctrl = Instance.GuiContainerHost;
            if (ctrl != null)
            {
                if (ctrl.TopLevelControl != null)
                {
                    ctrl = ctrl.TopLevelControl;
                }

                if (ctrl.Text != text)
                {
                    ctrl.Text = text;
                }
            }
        }

        /// <summary>
        /// With SiteWindow set, IsNoah2 mode returns it unchanged, while other modes climb to its
        /// top-level window, which gives zero if that window is hidden. Without SiteWindow, the
        /// host's top-level control handle is used, or zero if there is none.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                if (SiteWindow != IntPtr.Zero)
                {
                    if (!CommonData.IsNoah2)
                    {
                        // Noah 3.1 Special 
                        // SiteWindow is a child window of NOAH, get top level window
                        return GetTopLevelWindow(new HandleRef(this, SiteWindow));
                    }
                    else
                    {
                        return SiteWindow;
                    }
                }
                else
                {
                    if ((GuiContainerHost != null) && (GuiContainerHost.TopLevelControl != null))
                    {
                        return GuiContainerHost.TopLevelControl.Handle;
                    }
                    else
                    {
                        return IntPtr.Zero;
                    }
                }
            }
        }

        /// <summary>
        /// Invalid or parking windows yield WS_OVERLAPPED (zero), so every bit test on the result
        /// is false.
        /// </summary>
        private static WindowStyleFlags GetWindowStyle(HandleRef hWnd)
        {
            if (!IsWindow(hWnd))
            {
                return WindowStyleFlags.WS_OVERLAPPED;
            }
            else
            {
                return (WindowStyleFlags)((uint)Win32.GetWindowLong(hWnd, GWL_STYLE));
            }
        }

        /// <summary>
        /// Returns at most 255 characters of window text, or an empty string when hWnd is not a
        /// window. It checks with Win32.IsWindow directly, so the parking window's caption can
        /// still be read.
        /// </summary>
        public static string GetCaption(HandleRef hWnd)
        {
            if (Win32.IsWindow(hWnd))
            {
                StringBuilder buf = new StringBuilder(256);
                Win32.GetWindowText(hWnd, buf, buf.Capacity);
                String strCaption = buf.ToString();
                return strCaption;
            }
            return "";
        }


        /// <summary>
        /// Recognises the hidden Windows Forms parking window by its caption alone.
        /// </summary>
        public static bool IsParkingWindow(HandleRef hWnd)
        {
            return (GetCaption(hWnd) == ParkingWindow);
        }

        /// <summary>
        /// The helpers below pass handles through this check, so a zero, destroyed or parking
        /// handle is treated as no window.
        /// </summary>
        private static bool IsWindow(HandleRef hWnd)
        {
            return (Win32.IsWindow(hWnd) && !IsParkingWindow(hWnd));
        }

        /// <summary>
        /// Only a live, visible window is brought forward.
        /// </summary>
        private static void SetForegroundWindow(HandleRef hRef)
        {
            if ((IsWindow(hRef)) && (IsWindowVisible(hRef)))
            {
                Win32.SetForegroundWindow(hRef);
            }
        }

        public static void EnableWindow(HandleRef hWnd, bool enable)
        {
            if (IsWindow(hWnd))
            {
                Win32.EnableWindow(hWnd, enable ? 1 : 0);
            }
        }

        /// <summary>
        /// True only when the window is live and the native call returns exactly 1.
        /// </summary>
        public static bool IsWindowEnabled(HandleRef hWnd)
        {
            if (IsWindow(hWnd))
            {
                if (Win32.IsWindowEnabled(hWnd) != 1)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        private static bool IsWindowVisible(HandleRef hWnd)
        {
            if (IsWindow(hWnd))
            {
                WindowStyleFlags windowStyle = GetWindowStyle(hWnd);
                return ((WindowStyleFlags.WS_VISIBLE & windowStyle) != 0);
            }
            return false;
        }

        private static bool IsWindowMinimized(HandleRef hWnd)
        {
            if (IsWindow(hWnd))
            {
                WindowStyleFlags windowStyle = GetWindowStyle(hWnd);
                return ((WindowStyleFlags.WS_MINIMIZE & windowStyle) != 0);
            }
            return false;
        }

        /// <summary>
        /// SW_SHOW shows the window at its current size and position; SW_HIDE hides it.
        /// </summary>
        private static void ShowWindow(HandleRef hWnd, bool show)
        {
            if (IsWindow(hWnd))
            {
                Win32.ShowWindow(hWnd, show ? SW_SHOW : SW_HIDE);
            }
        }

        private static void MinimizeWindow(HandleRef hWnd)
        {
            if (IsWindow(hWnd))
            {
                Win32.ShowWindow(hWnd, SW_SHOWMINIMIZED);
            }
        }

        private static void RestoreWindow(HandleRef hWnd)
        {
            if (IsWindow(hWnd))
            {
                Win32.ShowWindow(hWnd, SW_RESTORE);
            }
        }

        /// <summary>
        /// A window counts as a child when its WS_CHILD style bit is set.
        /// </summary>
        private static bool IsChildWindow(HandleRef hWnd)
        {
            if (IsWindow(hWnd))
            {
                WindowStyleFlags windowStyle = GetWindowStyle(hWnd);
                return ((windowStyle & WindowStyleFlags.WS_CHILD) != 0);
            }
            return false;
        }

        /// <summary>
        /// GWL_HWNDPARENT gives the parent of a child window and the owner of a top-level window;
        /// invalid windows return zero.
        /// </summary>
        private static IntPtr GetParentWindow(HandleRef hWnd)
        {
            if (IsWindow(hWnd))
            {
                IntPtr hWndParent = (IntPtr)Win32.GetWindowLong(hWnd, GWL_HWNDPARENT);
                if (!IsParkingWindow(hWnd))
                {
                    return hWndParent;
                }
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Writes hWndParent through GWL_HWNDPARENT, with the handle cast to int for the call.
        /// </summary>
        private static void SetParentWindow(HandleRef hWnd, HandleRef hWndParent)
        {
            if (IsWindow(hWnd))
            {
                if ((hWndParent.Handle == IntPtr.Zero) || IsWindow(hWndParent))
                {
                    Win32.SetWindowLong(hWnd, GWL_HWNDPARENT, (int)hWndParent.Handle);
                }
            }
        }

        /// <summary>
        /// Climbs through parents while the window has WS_CHILD set; a zero parent ends the loop
        /// because IsChildWindow rejects it. Example: a child whose parent is a visible top-level
        /// frame yields the frame's handle, while a hidden top-level result, or any invalid start,
        /// yields zero.
        /// </summary>
        private static IntPtr GetTopLevelWindow(HandleRef hWnd)
        {
            if (IsWindow(hWnd))
            {
                while (IsChildWindow(hWnd) && (hWnd.Handle != IntPtr.Zero))
                {
                    hWnd = new HandleRef(Instance, GetParentWindow(hWnd));
                }
                if (!IsWindowVisible(hWnd))
                {
                    return IntPtr.Zero;
                }
                return hWnd.Handle;
            }
            return IntPtr.Zero;
        }

        static private MainFrame _instance = null;
        /// <summary>
        /// Caption of the Windows Forms parking window, matched exactly by IsParkingWindow.
        /// </summary>
        const String ParkingWindow = "WindowsFormsParkingWindow";

        Control _guiContainer;
        Control _guiContainerHost;
        /// <summary>
        /// GuiContainer and ContainerManager are only stored and returned here.
        /// </summary>
        IContainerManager _containerManager;

        /// <summary>
        /// Set through SiteWindow; a non-zero value takes precedence over GuiContainerHost in
        /// Handle.
        /// </summary>
        IntPtr _siteWindow = System.IntPtr.Zero;
        Noah3WindowListener _noah3WindowListener;

        IntPtr _focusWindow = IntPtr.Zero;

        IntPtr _foregroundWindow = IntPtr.Zero;

        /// <summary>
        /// Popup recorded by EnableOwner(win, false); zero makes the listener ignore 0x403.
        /// </summary>
        IntPtr _wndPopup = System.IntPtr.Zero;
        /// <summary>
        /// Owner found by the last EnableOwner call; the listener re-enables or disables it.
        /// </summary>
        HandleRef _wndPopupOwner = new HandleRef(null, System.IntPtr.Zero);
        /// <summary>
        /// Saved popup position; -10000 in X means nothing is saved.
        /// </summary>
        int _nPopupPos_X = -_nMaxOffset;
        int _nPopupPos_Y = -_nMaxOffset;
    }
}
