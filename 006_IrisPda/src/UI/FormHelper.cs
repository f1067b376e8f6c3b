/*
 * Extension methods for forms, controls, menus, tab controls and bitmaps, plus native calls into
 * the device shell for keyboard, menu bar and key handling. ShowDialogEx keeps a static record of
 * which form types are open as modal dialogs, which IsInCallStack and ActiveFormType read. Screen
 * resolution is worked out once from the primary screen size and cached in static fields.
 * IsHighResDisplay reads only that cache, so CheckDisplayResolution or ScreenResolutionGroup must
 * run first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using Renvaren.Controls.MessageBox;
using Renvaren.Controls.CommonControls;
using IrisPda.Data;

namespace IrisPda.UI
{
  /// <summary>
  /// Form extensions
  /// </summary>
  static public class FormHelper
  {
    [DllImport("coredll.dll", SetLastError = true)]
    private static extern void keybd_event(byte bVk, byte bScan, int dwFlags, UIntPtr dwExtraInfo);
    /// <summary>
    /// Passed as the flags of keybd_event so the synthesized key press makes no click sound.
    /// </summary>
    private const byte KEYEVENTF_SILENT = 0x04;
    private const byte KEYEVENTF_KEYUP = 0x02;

    [DllImport("coredll.dll", SetLastError = true, EntryPoint = "FindWindow")]
    private extern static IntPtr FindWindow(string caption, string className);
    [DllImport("coredll.dll", SetLastError = true, EntryPoint = "ShowWindow")]
    private static extern bool ShowWindow(IntPtr hwnd, int state);

    private const Int32 SW_HIDE = 0;
    private const Int32 SW_SHOW = 1;
    private const Int32 GW_CHILD = 5;
    [DllImport("coredll.dll", CharSet = CharSet.Auto)]
    private extern static IntPtr GetWindow(IntPtr hWnd, UInt32 uCmd);

    [DllImport("aygshell.dll", EntryPoint = "SHFindMenuBar", SetLastError = true)]
    public extern static IntPtr SHFindMenuBar(IntPtr hWindow);

    [DllImport("coredll.dll", EntryPoint = "SipShowIM")]
    public static extern bool SipShowIMP(int code);

    [DllImport("coredll.dll")]
    public static extern bool SetForegroundWindow(IntPtr hWnd);

    [DllImport("coredll.dll", SetLastError = true)]
    private static extern bool AllKeys(bool bAllKeys);

    /// <summary>
    /// Both values start as UNKNOWN and are filled on first use, then never recomputed.
    /// </summary>
    static private DisplayResolution _DisplayRes = DisplayResolution.Unknown;
    static private DisplayResolutionGroup _DisplayResGroup = DisplayResolutionGroup.Unknown;

    /// <summary>
    /// Form types of the open modal dialogs in the order they were shown; the last entry is the
    /// innermost dialog.
    /// </summary>
    static private List<Type> _callstack = new List<Type>();
    static private Type _activeform = null;

    static public bool IsHighResDisplay
    {
      get 
      {
        // Stays false until the group has been computed by CheckDisplayResolution or
        // ScreenResolutionGroup.
        return _DisplayResGroup == DisplayResolutionGroup.HighRes; 
      }
    }

    static public Type ActiveFormType
    {
      get
      {
        return _activeform;
      }
    }

    static public bool IsInCallStack(Type _formtype)
    {
      // Compares Type objects by equality, so only the exact form class matches, not a subclass.
      foreach (Type t in _callstack)
        if (t == _formtype)
          return true;
      return false;
    }

    static public DialogResult ShowDialogEx(this Form obj, Form sender)
    {
      // The dialog's title is always cleared before it is shown.
      obj.Text = String.Empty;

      _activeform = obj.GetType();
      // The entry stays on the stack for as long as the modal ShowDialog call blocks.
      _callstack.Add(_activeform);
      DialogResult _dlgr = obj.ShowDialog();
      _callstack.RemoveAt(_callstack.Count - 1);
      // After the dialog closes, the calling form's type becomes active again rather than the
      // previous stack entry.
      _activeform = sender.GetType();

      return _dlgr;
    }

    /// <summary>
    /// Odstrani a uvolni vsechny controly z kolekce
    /// </summary>
    static public void ClearAndDispose(this Control.ControlCollection obj)
    {
      // Walks from the end so removing an item does not shift the indices still to be visited.
      for (int i = obj.Count - 1; i >= 0; i--)
      {
        Control control = obj[i];
        obj.Remove(control);
        control.Dispose();
      }
    }

    static public void ShowToolbarMenu(this ContextMenu obj, Control control)
    {
      // Opens the menu above the control, estimating its height as 4 plus 18 per item; with 3
      // items it is shown at y = -58.
      obj.Show(control, new Point(240, -(4 + obj.MenuItems.Count * (18))));
    }

    static public void SendKeys(this Form obj, Keys key)
    {
      // The cast keeps only the low byte of the Keys value, so modifier flags such as Shift are
      // dropped.
      keybd_event((byte)key, 0, KEYEVENTF_SILENT, System.UIntPtr.Zero);
      keybd_event((byte)key, 0, KEYEVENTF_SILENT | KEYEVENTF_KEYUP, System.UIntPtr.Zero);
    }

    static public void ShowExceptionMessage(this Form obj, Exception e, string title)
    {
      // The exception itself is not shown; the title is followed by a fixed second line.
      AdvancedMessageBox.Show(title + "\n" + "Details can be found in errorlog", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
    }

    static public void ShowHideSIP(this Form obj, bool show)
    {
      // Gets the handle of the soft input panel button (SIP).
      IntPtr hSIPButton = FindWindow("MS_SIPBUTTON", "MS_SIPBUTTON");

      if (hSIPButton != IntPtr.Zero)
      {
        Int32 stateValue = show == true ? SW_SHOW : SW_HIDE;
        IntPtr sipWnd = GetWindow(hSIPButton, GW_CHILD);
        if (sipWnd != IntPtr.Zero)
          ShowWindow(sipWnd, stateValue);
      }
    }

    static public void ShowHideMenuBar(this Form obj, bool show)
    {
      IntPtr h = FormHelper.SHFindMenuBar(obj.Handle);
      if (h != IntPtr.Zero)
        ShowWindow(h, show == true ? SW_SHOW : SW_HIDE);
    }

    static public void ShowHideSIP_IM(this Form obj, bool show)
    {
      // Asks the system to open (1) or close (0) the input panel itself, unlike ShowHideSIP, which
      // only toggles the button.
      if (show)
        FormHelper.SipShowIMP(1);
      else
        FormHelper.SipShowIMP(0);
    }

    static public bool ReceiveAllKeyInputs(this Form obj, bool bAllKeys)
    {
      return AllKeys(bAllKeys);
    }

    static public void ShowStatusMessage(this Form obj, String message, Panel StatusContainer, Label MessageContainer, MessageType messagetype)
    {
      MessageContainer.Text = message;

      // Any other message type leaves the label's previous background color.
      switch (messagetype)
      {
        case MessageType.Info: 
          MessageContainer.BackColor = System.Drawing.Color.Honeydew;
          break;
        case MessageType.Warning:
          MessageContainer.BackColor = System.Drawing.Color.LightYellow;
          break;
        case MessageType.Error:
          MessageContainer.BackColor = System.Drawing.Color.MistyRose;
          break;
      }
      
      // The panel is only ever made visible here; hiding it is left to the caller.
      StatusContainer.Visible = true;
    }

    static public DisplayResolution ScreenResolution(this Form obj)
    {
      if (_DisplayRes == DisplayResolution.Unknown)
      {
        // Only the sum of width and height is used, so portrait and landscape give the same
        // result; for example, 480 x 640 gives 1120 and maps to VGA.
        switch (Screen.PrimaryScreen.Bounds.Width + Screen.PrimaryScreen.Bounds.Height)
        {
          case (480):
          case (240 + 400):
            _DisplayRes = DisplayResolution.OTHER;
            break;
          case (240 + 320):
            _DisplayRes = DisplayResolution.QVGA;
            break;
          case (480 + 480):
            _DisplayRes = DisplayResolution.SQHIGH;
            break;
          case (480 + 640):
            _DisplayRes = DisplayResolution.VGA;
            break;
          case (480 + 800):
            _DisplayRes = DisplayResolution.WVGA;
            break;
          default:
            // Sums not listed fall back by size: above 1120 is OTHERHIGH, anything smaller is SQLOW.
            if (Screen.PrimaryScreen.Bounds.Width + Screen.PrimaryScreen.Bounds.Height > (480 + 640))
              _DisplayRes = DisplayResolution.OTHERHIGH;
            else
              _DisplayRes = DisplayResolution.SQLOW;
            break;
        }
      }

      return _DisplayRes;
    }

    static private DisplayResolutionGroup ResolutionToGroup(DisplayResolution res)
    {
      switch (res)
      {
        case DisplayResolution.SQHIGH:
        case DisplayResolution.VGA:
        case DisplayResolution.WVGA:
        case DisplayResolution.OTHERHIGH:
          return DisplayResolutionGroup.HighRes;
        case DisplayResolution.OTHER:
        case DisplayResolution.QVGA:
        case DisplayResolution.SQLOW:
          return DisplayResolutionGroup.LowRes;
      }
      // Reached only for UNKNOWN or any other value outside the six listed.
      return DisplayResolutionGroup.Unknown;
    }

    static public void CheckDisplayResolution(this Form obj)
    {
      if (_DisplayResGroup == DisplayResolutionGroup.Unknown)
        _DisplayResGroup = FormHelper.ResolutionToGroup(FormHelper.ScreenResolution(obj));
    }

    static public DisplayResolutionGroup ScreenResolutionGroup(this Form obj)
    {
      CheckDisplayResolution(obj);
      return _DisplayResGroup;
    }

    static public void NavigateToNextVisibleTabSheet(this Renvaren.Controls.CommonControls.TabControl obj, bool forward)
    {
      // The search starts one step past the current page and wraps around at either end. It stops
      // only on a visible page, so at least one page must be visible. If no other page is visible,
      // it lands back on the current one.
      int idx = obj.SelectedIndex;
      bool found = false;

      if (forward)
      {
        idx++;
        while (!found)
        {
          if (idx > obj.TabPages.Count - 1)
            idx = 0;
          if (!obj.TabPages[idx].Visible)
            idx++;
          else
            found = true;
        }
      }
      else
      {
        idx--;
        while (!found)
        {
          if (idx < 0)
            idx = obj.TabPages.Count - 1;
          if (!obj.TabPages[idx].Visible)
            idx--;
          else
            found = true;
        }
      }
      obj.SelectedIndex = idx;
    }

    /// <summary>
    /// Prevede a kopiruje obrazek a dodrzuje pomer stran 
    /// </summary>
    /// <param name="dest">cilova bitmapa</param>
    /// <param name="src">zdrojova bitmapa</param>
    static public void CopyScaled(this Bitmap dest, Bitmap src)
    {
      Rectangle rectSource = new Rectangle();            
      Rectangle rectDest = new Rectangle();
      // Any area of the destination that the scaled picture does not cover stays this color.
      Color bgColor = Color.White;

      // vymazat obrazek
      rectDest.Width = dest.Width;
      rectDest.Height = dest.Height;
      using (Graphics g = Graphics.FromImage(dest))
      {
        Brush b = new SolidBrush(bgColor);
        g.FillRectangle(b, rectDest);
        b.Dispose();

        // vypocitat pomerove rozmery
        rectSource.Width = src.Width;
        rectSource.Height = src.Height;
        float fSource = (float)src.Width / (float)src.Height;
        float fDest = (float)dest.Width / (float)dest.Height;
        
        // A source wider in proportion than the destination fits to the destination width and is
        // centered vertically; otherwise it fits to the height and is centered horizontally. For
        // example, a 200 x 100 source into a 100 x 100 destination gives a 100 x 50 area at Y =
        // 25.
        if (fSource > fDest)
        {
          rectDest.Width = dest.Width;
          rectDest.Height = (int)(dest.Width / fSource);
          rectDest.X = 0;
          rectDest.Y = (int)(dest.Height - rectDest.Height) / 2;

        }
        else
        {
          rectDest.Height = dest.Height;
          rectDest.Width = (int)(dest.Height * fSource);
          rectDest.X = (int)(dest.Width - rectDest.Width) / 2;
          rectDest.Y = 0;
        }
        g.DrawImage(src, rectDest, rectSource, GraphicsUnit.Pixel);
      }
    }

  }
}
