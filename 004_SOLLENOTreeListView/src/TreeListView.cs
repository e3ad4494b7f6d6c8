using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace SOLLENO.TreeListView {
    /// <summary>
    /// This class is an explicit specialization of a TreeView used to represent hierarchical data
    /// in a table that can be expanded in place to show lower levels of data.
    /// </summary>
    public class TreeListView : TreeView  {
        /// <summary>
        /// Created once in the constructor and runs while the control is loaded. Each tick
        /// stops and restarts it.
        /// </summary>
        readonly DispatcherTimer resizeTimer;

       #region DependencyProperty Columns
        public static readonly DependencyProperty ColumnsProperty = DependencyProperty.Register("Columns", typeof(GridViewColumnCollection), typeof(TreeListView), new UIPropertyMetadata(null));
        public GridViewColumnCollection Columns {
            get { return GetValue(ColumnsProperty) as GridViewColumnCollection; }
            set { SetValue(ColumnsProperty, value); }
        }
        #endregion

        #region DependencyProperty AllowsColumnReorder
        public static readonly DependencyProperty AllowsColumnReorderProperty = DependencyProperty.Register("AllowsColumnReorder", typeof(bool), typeof(TreeListView), new UIPropertyMetadata(true));
        public bool AllowsColumnReorder {
            get { return (bool)GetValue(AllowsColumnReorderProperty); }
            set { SetValue(AllowsColumnReorderProperty, value); }
        }
        #endregion

        #region DependencyProperty SelectedItemChangedCommand
        public static readonly DependencyProperty SelectedItemChangedCommandProperty = DependencyProperty.Register(
          "SelectedItemChangedCommand", typeof(ICommand), typeof(TreeListView), new PropertyMetadata(null, onSelectedItemChangedCommandChanged));
        public ICommand SelectedItemChangedCommand {
            get { return GetValue(SelectedItemChangedCommandProperty) as ICommand; }
            set { SetValue(SelectedItemChangedCommandProperty, value); }
        }
        #endregion

        /// <summary>
        /// Initializes static members of the TreeListView class.
        /// Override the metadata for the DefaultStyleKey property.
        /// </summary>
        static TreeListView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeListView), new FrameworkPropertyMetadata(typeof(TreeListView)));
        }

        /// <summary>
        /// Initializes a new instance of the TreeListView class.
        /// </summary>
        public TreeListView() {
            // Each instance gets its own collection, because a default set in the metadata would
            // be shared by all TreeListView instances.
            Columns = new GridViewColumnCollection();
            // Setting this timer is a horrible way to deal with size-to-fill columns,
            // but the control seems to resize about every 500 ms during the initial window
            // sizing, so 750 should do nicely
            resizeTimer = new DispatcherTimer();
            // Ticks run while the control is loaded; unloading stops them, so the dispatcher no
            // longer holds the control. Each tick refreshes the auto-width columns.
            resizeTimer.Tick += onResizeTimerTick;
            resizeTimer.Interval = TimeSpan.FromMilliseconds(750);
            Loaded += (sender, args) => resizeTimer.Start();
            Unloaded += (sender, args) => resizeTimer.Stop();
        }
        #region Event Handlers
        /// <summary>
        /// The dependency property changed event handler for the SelectedItemChangedCommand property.
        /// </summary>
        /// <param name="o">The sender object.</param>
        /// <param name="e">The DependencyPropertyChangedEventArgs that contains the information about the event.</param>
        private static void onSelectedItemChangedCommandChanged(DependencyObject o, DependencyPropertyChangedEventArgs e) {
           TreeListView tree = o as TreeListView;
            if (tree == null) return;

            // The handler is attached only on a change from null to non-null. Replacing one
            // command with another keeps the one subscription, and the handler reads the current
            // command on each event.
            if (e.OldValue == null && e.NewValue != null) {
                tree.SelectedItemChanged += onSelectedItemChanged;
                return;
            }

            // Clearing the command detaches the handler, so no events go to a command that is
            // gone.
            if (e.OldValue != null && e.NewValue == null) {
                tree.SelectedItemChanged -= onSelectedItemChanged;
                return;
            }
        }

        /// <summary>
        /// The selected item changed event handler for the SelectedItemChanged event.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The RoutedPropertyChangedEventArgs that contains the information about the event.</param>
        private static void onSelectedItemChanged (object sender, RoutedPropertyChangedEventArgs<Object> e) {
            // SelectedItemChanged is a routed event, so it can bubble up from nested TreeViews
            // inside item templates. Only changes raised by this tree itself reach the command.
            if (!ReferenceEquals(sender, e.OriginalSource)) { return; }
            TreeListView tree = sender as TreeListView;
            if (tree == null) return;
            ICommand command = tree.GetValue(SelectedItemChangedCommandProperty) as ICommand;
            // The whole event args object is the command parameter for both CanExecute and
            // Execute, so the command gets both the old and the new values.
            if (command != null && command.CanExecute(e)) {
                command.Execute(e);
            }
        }

        /// <summary>
        /// The tick handler of the resize timer; refreshes the width of auto-sized columns.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="args">The EventArgs that contains the information about the event.</param>
        private void onResizeTimerTick(object sender, EventArgs args) {
            // Stopped while the widths change and started again afterwards, so the timer keeps
            // running after each pass.
            resizeTimer.Stop();
            // NaN marks an auto-width column, and only those are refreshed. Fixed-width columns
            // are left as they are.
            foreach (GridViewColumn column in Columns.Where(column => double.IsNaN(column.Width))) {
                // Setting the current actual width and then NaN again makes the column measure its
                // content once more. Without this, an auto column keeps the width it first had.
                column.Width = column.ActualWidth;
                column.Width = double.NaN;
            }

            resizeTimer.Start();
        }
        #endregion
    }
}
