/*
 * Shows a progress window on its own STA thread and lets code on another thread update it through
 * static methods. Start closes any earlier popup, then spawns a thread that creates the window and
 * blocks in ShowDialog, waiting up to 100 ms for it. Most updates run on the window's dispatcher
 * through Invoke, then pump the caller's messages with DoEvents. Close sets DialogResult to end
 * the dialog, clears the shared fields and interrupts the thread.
 */
using System.Threading;
using System.Windows;

namespace WPFHelpers.Dialogs;

public abstract class ProgressBarPopup
{
   private static ProgressBarWindow? _popup;
   private static Thread _thread;

   /// <summary>
   /// Both fields must be set, so calls made before the new thread has created the window do
   /// nothing.
   /// </summary>
   public static bool IsRunning => (_thread != null) && (_popup != null);

   public static double GetMinimum() => _popup is not null ? _popup.Minimum : 0;

   public static void SetMinimum(double value)
   {
      WPFHelper.DoEvents();
      if (!IsRunning)
         return;
      _popup.Minimum = value;
   }

   public static double GetMaximum() => _popup is not null ? _popup.Maximum : 0;

   public static void SetMaximum(double value)
   {
      if (!IsRunning)
         return;
      _popup.Maximum = value;
      WPFHelper.DoEvents();
   }

   public static void SimpleIteration()
   {
      if (!IsRunning)
         return;
      // Invoke blocks until the window's thread runs the delegate; the null check inside covers
      // the window closing between the outer check and that run.
      _popup.Dispatcher.Invoke(() =>
      {
         if (_popup != null)
         {
            _popup.Value++;
            _popup.UpdateLayout();
         }
      });
      WPFHelper.DoEvents();
   }

   public static void IncrementProgress(double increment, string description)
   {
      if (!IsRunning)
         return;
      _popup.Dispatcher.Invoke(() =>
      {
         if (_popup != null)
         {
            _popup.Value += increment;
            // A null description shows as empty text.
            _popup.CurrentMessage = description ?? "";
            _popup.UpdateLayout();
         }
      });
      WPFHelper.DoEvents();
   }

   public static void Update(double progress, string description = null)
   {
      if (!IsRunning)
         return;
      _popup.Dispatcher.Invoke(() =>
      {
         if (_popup != null)
         {
            // Update replaces the value rather than adding to it, and leaving out the description
            // clears the message.
            _popup.Value = progress;
            _popup.CurrentMessage = description ?? "";
            _popup.UpdateLayout();
         }
      });
      WPFHelper.DoEvents();
   }

   public static void UpdateDescription(string description)
   {
      if (!IsRunning)
         return;
      _popup.Dispatcher.Invoke(() =>
      {
         if (_popup != null)
         {
            _popup.CurrentMessage = description ?? "";
            _popup.UpdateLayout();
         }
      });
      WPFHelper.DoEvents();
   }

   public static void Start()
   {
      Close();
      _thread = new Thread(() =>
      {
         _popup = new ProgressBarWindow();
         _popup.Closed += OnPopupClosed;
         _popup?.UpdateLayout();
         // ShowDialog runs this thread's message loop and blocks it until the window closes.
         _popup?.ShowDialog();
      });

      // WPF windows need a single-threaded apartment.
      _thread.SetApartmentState(ApartmentState.STA);
      _thread.Start();
      WPFHelper.DoEvents();
      // The dialog keeps the thread alive, so this Join usually times out, giving the window up to
      // 100 ms to appear.
      _thread.Join(100);
      WPFHelper.DoEvents();
   }

   public static void Start(double maximum)
   {
      Close();
      _thread = new Thread(() =>
      {
         _popup = new ProgressBarWindow(maximum);
         _popup.Closed += OnPopupClosed;
         _popup?.UpdateLayout();
         _popup?.ShowDialog();
      });

      _thread.SetApartmentState(ApartmentState.STA);
      _thread.Start();
      WPFHelper.DoEvents();
      _thread.Join(100);
      WPFHelper.DoEvents();
   }

   public static void Start(double minimum, double maximum)
   {
      Close();
      _thread = new Thread(() =>
      {
         _popup = new ProgressBarWindow(minimum, maximum);
         _popup.Closed += OnPopupClosed;
         _popup?.UpdateLayout();
         _popup?.ShowDialog();
      });

      _thread.SetApartmentState(ApartmentState.STA);
      _thread.Start();
      WPFHelper.DoEvents();
      _thread.Join(100);
      WPFHelper.DoEvents();
   }

   /// <summary>
   /// With only a caption, the bar is indeterminate over a 0 to 0 range.
   /// </summary>
   public static void Start(string caption) => Start(caption, 0, 0, true);

   public static void Start(string caption, double minimum, double maximum, bool isIndeterminate = false)
   {
      Close();
      _thread = new Thread(() =>
      {
         _popup = new ProgressBarWindow(caption, minimum, maximum, isIndeterminate);
         _popup.Closed += OnPopupClosed;
         _popup?.UpdateLayout();
         _popup?.ShowDialog();
      });

      _thread.SetApartmentState(ApartmentState.STA);
      _thread.Start();
      WPFHelper.DoEvents();
      _thread.Join(100);
      WPFHelper.DoEvents();
   }

   public static void Close()
   {
      WPFHelper.DoEvents();
      if (IsRunning)
      {
         // Setting DialogResult on a window shown with ShowDialog closes it, which lets the popup
         // thread's ShowDialog return.
         _popup?.Dispatcher.Invoke(delegate
         {
            if (_popup != null)
               _popup.DialogResult = true;
         });
         WPFHelper.DoEvents();
         _popup = null;
      }
      if (_thread != null)
         _thread.Interrupt();
      _thread = null;
      WPFHelper.DoEvents();
   }

   /// <summary>
   /// Clears the window whenever it closes, including by the user, so IsRunning turns false.
   /// </summary>
   private static void OnPopupClosed(object sender, object e) => _popup = null;
}
