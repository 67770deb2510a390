/*
 * Runs a sticky-note window that pairs with a tray icon. Each Window1 builds its own NotifyIcon
 * when it loads, with Open and Exit menu items. The close button hides the note and leaves only
 * that icon; clicking the icon or choosing Open shows the note again. The new button opens another
 * Window1 with a background drawn at random from a six-entry brush table. Deleting asks for
 * confirmation before it closes the window and removes its icon.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;

namespace CalvoNex
{
  public partial class Window1 : Window
  {
    Random random = new Random();
    /// <summary>
    /// Created in Window_Loaded, so it is null until the window has loaded; each open note owns a
    /// separate tray icon.
    /// </summary>
    System.Windows.Forms.NotifyIcon notifyIcon;

    public Window1()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Lets the note be moved by dragging; DragMove needs the left mouse button held down, as
    /// during a MouseLeftButtonDown handler, and throws otherwise.
    /// </summary>
    public void DragWindow(object sender, MouseButtonEventArgs args)
    {
      DragMove();
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
      System.Windows.Forms.ContextMenu m = new System.Windows.Forms.ContextMenu();
      // The menu items are WinForms items because the tray icon is a WinForms control; Exit goes
      // through the same confirmation as the delete button.
      m.MenuItems.Add("Open").Click += new EventHandler(MOpen_Click);
      m.MenuItems.Add("Exit").Click += new EventHandler(MExit_Click);
      notifyIcon = new System.Windows.Forms.NotifyIcon();
      // note.ico is loaded from the program's own folder, whatever the working directory.
      notifyIcon.Icon = new System.Drawing.Icon(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "note.ico"), new System.Drawing.Size(64, 64));
      notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.None;
      notifyIcon.BalloonTipText = "CalvoNex";
      notifyIcon.Visible = true;
      notifyIcon.ContextMenu = m;
      notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseClick);
      richTextBox1.Focus();
    }

    private void MOpen_Click(object sender, EventArgs e)
    {
      this.Show();
      richTextBox1.Focus();
    }

    private void MExit_Click(object sender, EventArgs e)
    {
      DeleteNote();
    }

    private void notifyIcon_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // Activate brings a note that is shown but behind other windows to the front; Show makes a
      // hidden note visible again.
      if (this.IsActive == false)
        this.Activate();
      this.Show();
      richTextBox1.Focus();
    }

    private void btnNew_Click(object sender, RoutedEventArgs e)
    {
      int randomBrushIndex = random.Next(7);

      BrushWithValues brushWithValues = new BrushWithValues();
      BrushWithValue brushWithValue = new BrushWithValue();

      brushWithValue.Brush = Brushes.Yellow;
      brushWithValue.Value = 1;
      brushWithValues.Add(brushWithValue);

      brushWithValue = new BrushWithValue();
      brushWithValue.Brush = Brushes.YellowGreen;
      brushWithValue.Value = 2;
      brushWithValues.Add(brushWithValue);

      brushWithValue = new BrushWithValue();
      brushWithValue.Brush = Brushes.Tomato;
      brushWithValue.Value = 3;
      brushWithValues.Add(brushWithValue);

      brushWithValue = new BrushWithValue();
      brushWithValue.Brush = Brushes.LightBlue;
      brushWithValue.Value = 4;
      brushWithValues.Add(brushWithValue);

      brushWithValue = new BrushWithValue();
      brushWithValue.Brush = Brushes.DarkCyan;
      brushWithValue.Value = 5;
      brushWithValues.Add(brushWithValue);

      brushWithValue = new BrushWithValue();
      brushWithValue.Brush = Brushes.DarkOrange;
      brushWithValue.Value = 6;
      brushWithValues.Add(brushWithValue);

      // Next(7) yields 0 to 6, while the table holds values 1 to 6, so a 0 matches no entry and
      // the new note keeps its default background; a draw of 4 selects LightBlue.
      randomBrushIndex = random.Next(7);

      Window1 window1 = new Window1();

      foreach (BrushWithValue item in brushWithValues)
      {
        if (randomBrushIndex == item.Value)
        {
          window1.richTextBox1.Background = item.Brush;
          break;
        }
      }

      window1.Show();
    }

    private void btnDelete_Click(object sender, RoutedEventArgs e)
    {
      DeleteNote();
    }

    private void Border_MouseLeave(object sender, MouseEventArgs e)
    {
      btnNew.Visibility = Visibility.Hidden;
      btnClose.Visibility = Visibility.Hidden;
      btnDelete.Visibility = Visibility.Hidden;
    }

    private void Border_MouseMove(object sender, MouseEventArgs e)
    {
      btnNew.Visibility = Visibility.Visible;
      btnClose.Visibility = Visibility.Visible;
      btnDelete.Visibility = Visibility.Visible;
    }

    private void btnClose_Click(object sender, RoutedEventArgs e)
    {
      // Hiding rather than closing keeps the window and its tray icon alive, so the note can be
      // reopened from the tray.
      this.Hide();
      notifyIcon.ShowBalloonTip(1);
    }

    private void Window_Closed(object sender, EventArgs e)
    {
      notifyIcon.Dispose();
    }

    private void DeleteNote()
    {
      MessageBoxResult result = MessageBox.Show("Are you sure delete this note?", "Delete note", MessageBoxButton.YesNo, MessageBoxImage.Question);
      if (result == MessageBoxResult.Yes)
      {
        // Disposing the icon removes it from the tray; Window_Closed does the same for a note
        // that is closed another way.
        Close();
        notifyIcon.Dispose();
      }
    }
  }

  /// <summary>
  /// Pairs a brush with the number that btnNew_Click compares against its random draw.
  /// </summary>
  public class BrushWithValue
  {
    public BrushWithValue()
    {
    }

    private int _value;
    public int Value
    {
      get { return _value; }
      set { _value = value; }
    }

    private Brush _brush;
    public Brush Brush
    {
      get { return _brush; }
      set { _brush = value; }
    }
  }

  public class BrushWithValues : System.Collections.ObjectModel.Collection<BrushWithValue>
  {
  }
}
