/*
 * Name-entry page of the onboarding pager. It exposes two text fields as FirstName and LastName,
 * and the adapter prefills them from the current user. It refuses to advance until both fields
 * contain non-blank text, and the activity reads both properties when leaving the page.
 */
using System;

using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using TordaRix.Droid;
using SweetApp.Api;
using SweetApp.Model;
using ListView = Android.Support.V7.Widget.RecyclerView;
using Android.Graphics.Drawables;
using TordaRix.Droid.UI;

namespace SweetApp.Droid.Connection.FirstLoop
{
    public class FirstLoopNamePageView : RelativeLayout, IFirstLoopView
    {
        TintEditText _firstNameEditText;
        TintEditText _lastNameEditText;

        /// <summary>
        /// The getter returns null and the setter is ignored if the field was not found, so callers
        /// need no null check of their own.
        /// </summary>
        public string FirstName
        {
            get
            {
                return _firstNameEditText?.Text;
            }
            set
            {
                if (_firstNameEditText != null)
                {
                    _firstNameEditText.Text = value;
                }
            }
        }

        public string LastName
        {
            get
            {
                return _lastNameEditText?.Text;
            }
            set
            {
                if (_lastNameEditText != null)
                {
                    _lastNameEditText.Text = value;
                }
            }
        }

        public FirstLoopNamePageView(Android.Content.Context context) : base(context)
        {
            Initialize();
        }

        public FirstLoopNamePageView(Android.Content.Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public FirstLoopNamePageView(Android.Content.Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        void Initialize()
        {
            LayoutInflater inflater = LayoutInflater.From(Context);
            // The layout must be inflated before the FindViewById calls below, or both fields
            // would be null.
            inflater.Inflate(Resource.Layout.firstloop_name, this);

            _firstNameEditText = FindViewById<TintEditText>(Resource.Id.firstNameEditText);
            _lastNameEditText = FindViewById<TintEditText>(Resource.Id.lastNameEditText);
        }

        public bool canGoNext()
        {
            // Whitespace-only input counts as empty; for example, a first name of "  " blocks the
            // next button.
            return !string.IsNullOrWhiteSpace(_firstNameEditText.Text) && !string.IsNullOrWhiteSpace(_lastNameEditText.Text);
        }

        public string ErrorMessage
        {
            get
            {
                // Localized text shown in a toast by the activity when canGoNext is false.
                return TordaRix.Droid._.s(Resource.String.firstloop_name_error);
            }
        }
    }
}
