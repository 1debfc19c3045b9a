/*
 * The 0-100 mark gauge: a percent text, or the logo when there is no mark yet. It is read-only
 * unless Enabled (the Eval screen), where a touch or a drag around the gauge sets the mark,
 * clockwise from the top, and raises ProgressDidChanged.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using TordaRix.Droid;
using TordaRix.Droid.UI;

namespace SweetApp.Droid.Components
{
    public class NotationView : RelativeLayout
    {
        public class ProgressChangedEventArgs : EventArgs
        {
            public int NewProgress { get; private set; }

            public ProgressChangedEventArgs(int newProgress)
            {
                NewProgress = newProgress;
            }
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressDidChanged;

        private TintTextView _percentTextView;
        private TintImageView _logoImageView;

        private int _progress;
        public int Progress
        {
            get
            {
                return _progress;
            }
            set
            {
                _progress = Math.Max(0, Math.Min(100, value));
                HasMark = true;
            }
        }

        private bool _hasMark;
        /// <summary>
        /// False shows the logo instead of the percent ("not marked yet").
        /// </summary>
        public bool HasMark
        {
            get
            {
                return _hasMark;
            }
            set
            {
                _hasMark = value;
                _percentTextView.Text = _.sf(Resource.String.text_percent, _progress.ToString("D"));
                _percentTextView.Visibility = _hasMark ? ViewStates.Visible : ViewStates.Gone;
                _logoImageView.Visibility = _hasMark ? ViewStates.Gone : ViewStates.Visible;
            }
        }

        public NotationView(Context context) : base(context)
        {
            Initialize();
        }

        public NotationView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public NotationView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        private void Initialize()
        {
            LayoutInflater.From(Context).Inflate(Resource.Layout.notation_view, this);
            _percentTextView = FindViewById<TintTextView>(Resource.Id.notationview_percent_textview);
            _logoImageView = FindViewById<TintImageView>(Resource.Id.notationview_logo_imageview);

            // Read-only (cards, details) until a screen enables it; touches then go to the parent.
            Enabled = false;
            HasMark = false;
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (!Enabled || Width == 0 || Height == 0)
            {
                return base.OnTouchEvent(e);
            }

            // Angle of the touch around the centre, clockwise from the top: a quarter turn gives 25.
            var angle = Math.Atan2(e.GetX() - Width / 2f, Height / 2f - e.GetY());
            if (angle < 0)
            {
                angle += 2 * Math.PI;
            }

            Progress = (int)Math.Round(angle * 100 / (2 * Math.PI));
            ProgressDidChanged?.Invoke(this, new ProgressChangedEventArgs(Progress));
            return true;
        }
    }
}
