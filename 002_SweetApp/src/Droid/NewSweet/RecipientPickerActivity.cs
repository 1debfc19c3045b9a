/*
 * Lets the user pick who receives a sweet from the current user's recipient list: one recipient,
 * or several that share the same Visibility. The choice travels as an array of list indexes.
 * CreateIntent turns a recipient into indexes, OnCreate turns them back into CurrentSelection and
 * preselects them in RecipientPickerAdapter, and the OK button returns the adapter's selected
 * indexes as the result. The adapter owns the selection list and toggles entries on tap, and the
 * activity mirrors it into CurrentSelection after every click. On start, the current selection is
 * marked in the list; if it can't be found, the friends list is reloaded once and the match is
 * tried again.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using TordaRix.Droid;
using TordaRix.Droid.UI;
using SweetApp.Api;
using SweetApp.UI.Recipient;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SweetApp.Model.Sweets;
using SweetApp.Model.Users;

namespace SweetApp.Droid.NewSweet
{
    [Activity(WindowSoftInputMode = SoftInput.AdjustResize, ScreenOrientation = ScreenOrientation.Portrait)]
    public class RecipientPickerActivity : Activity
    {
        #region Privte Fields
        RecyclerView _recyclerView;

        Android.Support.V7.Widget.RecyclerView.LayoutManager _layoutManager;
        RecipientPickerAdapter _adapter;

        TintButton _okButton;

        public IRecipientItem CurrentSelection { get; set; }

        /// <summary>
        /// Each access goes back to the manager, so lookups after UpdateFriendsAsync see whatever
        /// list the manager then holds.
        /// </summary>
        static IList<IRecipientItem> Recipients => CurrentUserManager.Instance.Recipients;

        #endregion

        #region  Intent

        public static Intent CreateIntent(Context context, IRecipientItem recipient)
        {
            var i = new Intent(context, typeof(RecipientPickerActivity));

            // The extra holds indexes rather than the recipient object. OnCreate rebuilds the
            // selection from them through the same manager.
            var positions = CurrentUserManager.Instance.GetIndexesOfRecipientItem(recipient);
            i.PutExtra(Constants.PickRecipientExtraIndexes, positions);
            return i;
        }

        #endregion

        #region Lifecycle

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Without extras, this one-element array {0} is what the adapter preselects, matching
            // the first recipient chosen below.
            int[] positions = new int[1];

            var extras = Intent.Extras;
            if (extras != null)
            {
                positions = extras.GetIntArray(Constants.PickRecipientExtraIndexes);
                CurrentSelection = CurrentUserManager.Instance.ComputeRecipientItemWithIndexes(positions);
            }
            else
            {
                CurrentSelection = Recipients[0];
            }

            SetContentView(Resource.Layout.RecipientPickerActivity);

            _recyclerView = FindViewById<RecyclerView>(Resource.Id.ChooseRecipientRecyclerView);
            _layoutManager = new Android.Support.V7.Widget.LinearLayoutManager(this);

            _recyclerView.SetLayoutManager(_layoutManager);

            // Passing positions to the constructor preselects them. The constructor assigns the
            // list field directly, so the Items setter's clearing of the selection doesn't run.
            _adapter = new RecipientPickerAdapter(this, Recipients, positions);
            _adapter.ItemClick += (object sender, AdapterItemClickEventArgs<IRecipientItem> e) =>
            {
                // The adapter has already toggled the tapped row before raising ItemClick, so the
                // selection read here includes this tap.
                UpdateCurrentSelection();
                RefreshOKButton();
            };

            _recyclerView.SetAdapter(_adapter);

            var cancelButton = FindViewById<TintButton>(Resource.Id.CancelButton);
            cancelButton.Click += (sender, e) =>
            {
                OnBackPressed();
            };

            _okButton = FindViewById<TintButton>(Resource.Id.OkButton);
            _okButton.Click += (sender, e) =>
            {
                var result = new Intent();
                // The result carries the adapter's indexes, not CurrentSelection; the receiver
                // maps them back against the recipient list.
                result.PutExtra(Constants.PickRecipientExtraIndexes, _adapter.SelectedPositions);
                SetResult(Result.Ok, result);
                Finish();
            };

        }


        protected override void OnStart()
        {
            base.OnStart();
            // Forget discards the task; Refresh finishes on its own after any friends reload.
            Refresh().Forget();
        }

        #endregion

        #region Private Methods

        void RefreshOKButton()
        {
            // With nothing selected the OK button is hidden, so it can't return an empty result.
            _okButton.Visibility = _adapter.SelectedPositions.Length > 0 ? ViewStates.Visible : ViewStates.Gone;
        }

        async Task Refresh(bool refreshOnError = true)
        {
            // A failed match triggers one friends reload and one retry with refreshOnError false.
            // The retry goes to UpdateAdapter whatever it finds, so this recursion stops after one
            // level.
            if (!SelectCurrentRecipient() && refreshOnError)
            {
                await CurrentUserManager.Instance.UpdateFriendsAsync(true);
                await Refresh(false);
            }
            else
            {
                UpdateAdapter();
            }

            RefreshOKButton();
        }

        void UpdateAdapter()
        {
            // Runs on the UI thread because Refresh may reach here after awaiting the friends
            // reload.
            RunOnUiThread(() =>
            {
                _adapter.NotifyDataSetChanged();
            });
        }

        void UpdateCurrentSelection()
        {
            var indexes = _adapter.SelectedPositions;
            if (indexes == null || indexes.Length == 0)
            {
                CurrentSelection = null;
                return;
            }

            // Several rows become a group of users only; a non-user row in the selection is logged
            // and left out.
            if (indexes.Length > 1)
            {
                var group = new UserProfilePublicGroup();

                foreach (var index in indexes)
                {
                    if (Recipients[index] is UserProfilePublic user)
                    {
                        group.Add(user);
                    }
                    else
                    {
                        Console.WriteLine("Cannot select Non User in Multi Selection");
                    }
                }
                CurrentSelection = group;
            }
            else
            {
                // A single user is wrapped in a one-member group, so single and multiple user
                // picks both become UserProfilePublicGroup. A single non-user recipient stays as
                // it is.
                CurrentSelection = Recipients[indexes[0]];
                if (CurrentSelection is UserProfilePublic user)
                {
                    CurrentSelection = new UserProfilePublicGroup(user);
                }
            }
        }

        bool SelectCurrentRecipient()
        {
            if (CurrentSelection is UserProfilePublicGroup group)
            {
                var result = true;
                foreach (var user in group)
                {
                    // Because of &&, SelectRecipient is not called after the first user that isn't
                    // found, so later users in the group aren't marked.
                    result = result && SelectRecipient(user);
                }
                return result;
            }

            return SelectRecipient(CurrentSelection);
        }

        bool SelectRecipient(IRecipientItem item)
        {
            if (Recipients.Contains(item))
            {
                // force keeps an already selected position selected instead of toggling it off.
                _adapter.AddPosition(Recipients.IndexOf(item), true);
                return true;
            }
            return false;
        }

        #endregion

    }

    #region Specific Adapter

    public class RecipientPickerAdapter : RecyclerView.Adapter
    {
        #region Initialize

        public RecipientPickerAdapter(Context context, IList<IRecipientItem> items = null, IEnumerable<int> selectedPositions = null)
        {
            Context = context;
            _items = items;
            _selectedPositions.AddRange(selectedPositions);
        }

        #endregion

        #region Fields


        Context Context { get; set; }

        IList<IRecipientItem> _items;


        public IList<IRecipientItem> Items
        {
            get
            {
                return _items;
            }
            set
            {
                if (value == null)
                {
                    _items = new List<IRecipientItem>();
                }
                else
                {
                    _items = value;
                }

                // Positions point into the old list, so replacing the list drops the selection.
                _selectedPositions.Clear();
                NotifyDataSetChanged();
            }
        }
        readonly IList<int> _selectedPositions = new List<int>();

        /// <summary>
        /// Returns a new array on each call; changing it leaves the adapter's selection untouched.
        /// </summary>
        public int[] SelectedPositions => _selectedPositions.ToArray();

        #endregion

        #region Methods

        public void AddPosition(int position, bool force = false)
        {
            SelectUnselectPosition(position, force);
        }

        public void AddPositions(int[] positions, bool force = false)
        {
            foreach (var position in positions)
            {
                SelectUnselectPosition(position, force);
            }
        }

        /// <summary>
        /// Toggles a position, or only adds it when force is set. With two or more selected, every
        /// entry whose Visibility differs from the tapped item's is dropped and redrawn. For
        /// example, with 2 (visibility A) selected, tapping 5 (visibility B) gives {2, 5}, then 2
        /// is removed, leaving {5}. Tapping another A row instead keeps both.
        /// </summary>
        void SelectUnselectPosition(int newPosition, bool force = false)
        {
            var selectedItem = Items[newPosition];
            if (_selectedPositions.Contains(newPosition))
            {
                if (!force)
                {
                    _selectedPositions.Remove(newPosition);
                }
            }
            else
            {
                _selectedPositions.Add(newPosition);
            }

            // make sure all positions has the same type
            if (_selectedPositions.Count > 1)
            {
                var visibility = selectedItem.Visibility;

                // Walking backwards lets RemoveAt run without skipping the entry that shifts into
                // the removed slot.
                for (int i = _selectedPositions.Count - 1; i >= 0; i--)
                {
                    var position = _selectedPositions[i];
                    var currentItem = Items[position];
                    // The tapped position is exempt, so the newest choice wins over older ones.
                    if (currentItem.Visibility != visibility && position != newPosition)
                    {
                        _selectedPositions.RemoveAt(i);
                        NotifyItemChanged(position);
                    }
                }
            }

            // The tapped row is redrawn whether it was added or removed.
            NotifyItemChanged(newPosition);
        }

        #endregion

        #region Events

        public event EventHandler<AdapterItemClickEventArgs<IRecipientItem>> ItemClick;


        #endregion

        #region Adapter

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.RecipientPickerItemView, parent, false);
            var vh = new RecipientPickerViewHolder(Context, itemView);
            vh.Click += (sender, e) =>
            {
                // LayoutPosition is read at click time, so the toggle hits the row as currently
                // laid out. Selecting before raising ItemClick lets listeners see the updated
                // selection.
                var position = vh.LayoutPosition;
                SelectUnselectPosition(position);
                ItemClick?.Invoke(sender, e);
            };
            return vh;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var vh = holder as RecipientPickerViewHolder;
            var item = Items[position];
            vh.Bind(item);
            // Selected is set on every bind, even when Bind skips reloading, since a recycled view
            // may still hold another row's state.
            vh.ItemView.Selected = _selectedPositions.Contains(position);
        }

        public override int ItemCount
        {
            get
            {
                return Items.Count;
            }
        }

        #endregion
    }

    public class RecipientPickerViewHolder : RecyclerView.ViewHolder
    {
        #region Initialize

        public RecipientPickerViewHolder(Context context, View itemView) : base(itemView)
        {
            Context = context;
            _iconImageView = itemView.FindViewById<TintCircleImageView>(Resource.Id.IconImageView);
            _titleTextView = itemView.FindViewById<TintTextView>(Resource.Id.TitleTextView);

            ItemView.Click += (object sender, EventArgs e) =>
            {
                Click?.Invoke(sender, new AdapterItemClickEventArgs<IRecipientItem>(AdapterPosition, Item));
            };
        }

        #endregion

        #region Fields

        TintCircleImageView _iconImageView;
        TintTextView _titleTextView;

        Context Context { get; set; }

        public IRecipientItem Item { get; set; }

        #endregion

        #region Methods

        public void Bind(IRecipientItem item)
        {
            // Skips reloading the avatar and title when the holder is rebound to the same
            // recipient. The avatar load runs in the background.
            if (!item.Equals(Item))
            {
                Item = item;
                _iconImageView.SetRecipientImageUrlAsync(Context, Resource.Drawable.icDefaultAvatar, Resource.Color.colorPrimary, Item).Forget();
                _titleTextView.Text = item.RecipientTitle;
            }
        }

        #endregion

        #region Events

        public event EventHandler<AdapterItemClickEventArgs<IRecipientItem>> Click;

        #endregion
    }

    #endregion
}
