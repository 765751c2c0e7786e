using System.Linq;
using Xamarin.Forms;

namespace Prilarex.CustomControls
{
    /// <summary>
    /// A list that steps through its items one at a time. IsScrollingVertically is set by the
    /// platform while the user drags the list.
    /// </summary>
    public class ScrollListView : ListView
    {
        private int _currentIndex;

        public bool IsScrollingVertically { get; set; }

        public int ScrollToPreviousItem() => ScrollToIndex(_currentIndex - 1);

        public int ScrollToNextItem() => ScrollToIndex(_currentIndex + 1);

        private int ScrollToIndex(int index)
        {
            var items = ItemsSource?.Cast<object>().ToList();
            if (items == null || items.Count == 0)
                return _currentIndex;
            _currentIndex = index < 0 ? 0 : index >= items.Count ? items.Count - 1 : index;
            ScrollTo(items[_currentIndex], ScrollToPosition.Start, true);
            return _currentIndex;
        }
    }
}
