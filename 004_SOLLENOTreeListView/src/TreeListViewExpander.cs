using System.Windows.Controls.Primitives;

namespace SOLLENO.TreeListView
{
  /// <summary>
  /// This class defines the expander button used in a TreeListView.
  /// </summary>
  public class TreeListViewExpander : ToggleButton { }
}
