using Android.Support.V7.Widget;
using Java.Lang;
using System;
using static Android.Support.V7.Widget.RecyclerView;

namespace TordaRix.Droid
{
    /// <summary>
    /// Endless recycler view scroll listener.
    /// </summary>
    public class EndlessRecyclerViewScrollListener : RecyclerView.OnScrollListener
    {
        public EventHandler<EndlessRecyclerViewEventArgs> NeedLoadMore;

        private int visibleThreshold = 3;
        private int currentPage = 0;
        private int previousTotalItemCount = 0;
        private bool loading = true;
        private int startingPageIndex = 0;
        private LayoutManager mLayoutManager;

        public EndlessRecyclerViewScrollListener(LayoutManager layoutManager)
        {
            this.mLayoutManager = layoutManager;
        }

        public EndlessRecyclerViewScrollListener(LinearLayoutManager layoutManager)
        {
            this.mLayoutManager = layoutManager;
        }

        public EndlessRecyclerViewScrollListener(GridLayoutManager layoutManager)
        {
            this.mLayoutManager = layoutManager;
            this.visibleThreshold = visibleThreshold * layoutManager.SpanCount;
        }

        public EndlessRecyclerViewScrollListener(StaggeredGridLayoutManager layoutManager)
        {
            this.mLayoutManager = layoutManager;
            this.visibleThreshold = visibleThreshold * layoutManager.SpanCount;
        }

        public int GetLastVisibleItem(int[] lastVisibleItemPositions)
        {
            int maxSize = 0;
            for (int i = 0; i < lastVisibleItemPositions.Length; i++)
            {
                if (i == 0)
                {
                    maxSize = lastVisibleItemPositions[i];
                }
                else if (lastVisibleItemPositions[i] > maxSize)
                {
                    maxSize = lastVisibleItemPositions[i];
                }
            }

            return maxSize;
        }

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            int lastVisibleItemPosition = 0;
            int totalItemCount = mLayoutManager.ItemCount;

            if (mLayoutManager is StaggeredGridLayoutManager)
            {
                var staggeredGridLayoutManager = mLayoutManager as StaggeredGridLayoutManager;

                var lastVisibleItemPositions = staggeredGridLayoutManager.FindLastVisibleItemPositions(null);
                lastVisibleItemPosition = GetLastVisibleItem(lastVisibleItemPositions);
            }
            else if (mLayoutManager is GridLayoutManager)
            {
                var gridLayoutManager = mLayoutManager as GridLayoutManager;
                lastVisibleItemPosition = gridLayoutManager.FindLastVisibleItemPosition();
            }
            else if (mLayoutManager is LinearLayoutManager)
            {
                var linearLayoutManager = mLayoutManager as LinearLayoutManager;
                lastVisibleItemPosition = linearLayoutManager.FindLastVisibleItemPosition();
            }

            // If the total item count is zero and the previous isn't, assume the
            // list is invalidated and should be reset back to initial state
            if (totalItemCount < previousTotalItemCount)
            {
                this.currentPage = this.startingPageIndex;
                this.previousTotalItemCount = totalItemCount;
                if (totalItemCount == 0)
                {
                    this.loading = true;
                }
            }

            // If it’s still loading, we check to see if the dataset count has
            // changed, if so we conclude it has finished loading and update the current page number
            // and total item count.
            if (loading && (totalItemCount > previousTotalItemCount))
            {
                loading = false;
                previousTotalItemCount = totalItemCount;
            }

            // If it isn’t currently loading, we check to see if we have breached
            // the visibleThreshold and need to reload more data.
            // If we do need to reload some more data, we execute onLoadMore to fetch the data.
            // threshold should reflect how many total columns there are too
            if (!loading && (lastVisibleItemPosition + visibleThreshold) > totalItemCount)
            {
                currentPage++;

                NeedLoadMore?.Invoke(this, new EndlessRecyclerViewEventArgs(currentPage, totalItemCount, recyclerView));

                loading = true;
            }
        }

        // Call this method whenever performing new searches
        public void ResetState()
        {
            this.currentPage = this.startingPageIndex;
            this.previousTotalItemCount = 0;
            this.loading = true;
        }

        /// <summary>
        /// Endless recycler view event arguments.
        /// </summary>
        public class EndlessRecyclerViewEventArgs : EventArgs
        {
            public int Page { get; private set; }

            public int TotalItemsCount { get; private set; }

            public RecyclerView RecyclerView { get; private set; }

            public EndlessRecyclerViewEventArgs(int page, int totalItemsCount, RecyclerView recyclerView)
            {
                Page = page;
                TotalItemsCount = totalItemsCount;
                RecyclerView = recyclerView;
            }
        }
    }
}
