// Replaces the dialog library: a small working stand-in written from its callers in src/.
using System.Windows;
using System.Windows.Controls;

namespace CustomWindow
{
    /// <summary>
    /// A modal dialog around a panel. With buttons, OK makes ShowDialog return true and Cancel
    /// false; without, the panel closes the dialog itself. Closing lets go of the panel, so that
    /// it can be put into another dialog.
    /// </summary>
    public class CustomDialog : Window
    {
        private readonly UIElement panel;
        private readonly DockPanel frame;

        public CustomDialog(Window owner, string title, bool showButtons, UIElement panel, object tag)
        {
            this.panel = panel;
            Owner = owner;
            Title = title;
            Tag = tag;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            WindowStartupLocation = owner != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen;

            if (showButtons)
            {
                Button ok = new Button { Content = "OK", IsDefault = true, Width = 80, Margin = new Thickness(4) };
                ok.Click += (sender, e) => DialogResult = true;
                Button cancel = new Button { Content = "Cancel", IsCancel = true, Width = 80, Margin = new Thickness(4) };
                StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
                buttons.Children.Add(ok);
                buttons.Children.Add(cancel);
                DockPanel.SetDock(buttons, Dock.Bottom);

                frame = new DockPanel();
                frame.Children.Add(buttons);
                frame.Children.Add(panel);
                Content = frame;
            }
            else
            {
                Content = panel;
            }

            Closed += (sender, e) =>
            {
                if (frame != null)
                {
                    frame.Children.Remove(this.panel);
                }
                Content = null;
            };
        }
    }

    /// <summary>
    /// A CustomDialog that the user can resize.
    /// </summary>
    public class CustomResizableDialog : CustomDialog
    {
        public CustomResizableDialog(Window owner, string title, bool showButtons, UIElement panel)
            : base(owner, title, showButtons, panel, null)
        {
            ResizeMode = ResizeMode.CanResize;
        }
    }
}
