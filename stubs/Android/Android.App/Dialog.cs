// Stand-in for android.app.Dialog, AlertDialog and DialogFragment: a shown dialog is listed in Dialog.Showing (for the
// stand-in device) until dismissed; an AlertDialog's title, message and buttons are views (android:id/message,
// button1 positive, button2 negative, button3 neutral) whose clicks call the handlers and dismiss the dialog.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public enum DialogButtonType { Positive = -1, Negative = -2, Neutral = -3 }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        static readonly List<Dialog> Shown = new List<Dialog>();
        Window _window;

        public Dialog(Context context) { Context = context; }
        /// <summary>
        /// The theme id is ignored, so the dialog looks the same whatever theme is passed; Android
        /// builds the dialog with that theme.
        /// </summary>
        public Dialog(Context context, int themeResId) : this(context) { }

        /// <summary>The dialogs on screen, oldest first (stand-in: read by the device).</summary>
        public static IReadOnlyList<Dialog> Showing => Shown;

        public Context Context { get; }
        public Window Window => _window ??= new Window(Context);
        public bool IsShowing => Shown.Contains(this);
        public bool Cancelable { get; private set; } = true;
        public event EventHandler DismissEvent;
        public event EventHandler CancelEvent;

        public void SetCancelable(bool flag) { Cancelable = flag; }
        public virtual void SetContentView(View view) { Window.Content.RemoveAllViews(); Window.Content.AddView(view); }
        public virtual void SetContentView(int layoutResID) { Window.Content.RemoveAllViews(); LayoutInflater.From(Context).Inflate(layoutResID, Window.Content, true); }
        public View FindViewById(int id) => Window.Content.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        bool _created;

        public virtual void Show()
        {
            if (!_created) { _created = true; OnCreate(null); }
            if (!IsShowing) Shown.Add(this);
        }

        public virtual void Dismiss()
        {
            if (!Shown.Remove(this)) return;
            // DismissEvent is raised at once, inside this call, while Android posts its dismiss
            // listener call to the dialog's handler to run later.
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The back key on a cancelable dialog.</summary>
        public virtual void Cancel()
        {
            // Here CancelEvent is raised at once and only while the dialog is showing; Android's
            // cancel sends its cancel message even when the dialog is not showing, and its
            // listener runs later on the handler.
            if (!IsShowing) return;
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }
    }

    public class AlertDialog : Dialog
    {
        readonly LinearLayout _layout;

        protected AlertDialog(Context context) : base(context)
        {
            _layout = new LinearLayout(context) { Orientation = Orientation.Vertical };
            SetContentView(_layout);
        }

        static int ButtonId(int which) => which == (int)DialogButtonType.Positive ? Android.Resource.Id.Button1 : which == (int)DialogButtonType.Negative ? Android.Resource.Id.Button2 : Android.Resource.Id.Button3;

        void AddText(int id, string text) { if (text != null) _layout.AddView(new TextView(Context) { Id = id, Text = text }); }

        void AddButton(DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler)
        {
            if (string.IsNullOrEmpty(text)) return; // as Android's: a button with no text is not shown
            var button = new Button(Context) { Id = ButtonId((int)which), Text = text };
            button.Click += (s, e) =>
            {
                handler?.Invoke(this, new DialogClickEventArgs((int)which));
                Dismiss();
            };
            _layout.AddView(button);
        }

        public class Builder : Java.Lang.Object
        {
            readonly Context _context;
            string _title, _message;
            View _view;
            bool _cancelable = true;
            readonly Dictionary<DialogButtonType, (string Text, EventHandler<DialogClickEventArgs> Handler)> _buttons = new Dictionary<DialogButtonType, (string, EventHandler<DialogClickEventArgs>)>();
            string[] _choices;
            bool[] _checked;
            EventHandler<DialogMultiChoiceClickEventArgs> _onChoice;

            public Builder(Context context) { _context = context; }
            /// <summary>
            /// The theme id is ignored here too, unlike Android's builder, which creates the dialog
            /// with that theme.
            /// </summary>
            public Builder(Context context, int themeResId) : this(context) { }

            public Builder SetTitle(string title) { _title = title; return this; }
            public Builder SetTitle(int titleId) => SetTitle(_context.GetString(titleId));
            public Builder SetMessage(string message) { _message = message; return this; }
            public Builder SetMessage(int messageId) => SetMessage(_context.GetString(messageId));
            public Builder SetView(View view) { _view = view; return this; }
            public Builder SetCancelable(bool cancelable) { _cancelable = cancelable; return this; }

            /// <summary>A list of check boxes; a click toggles one and calls the handler (checkedItems follows).</summary>
            public Builder SetMultiChoiceItems(string[] items, bool[] checkedItems, EventHandler<DialogMultiChoiceClickEventArgs> handler)
            {
                _choices = items; _checked = checkedItems ?? new bool[items.Length]; _onChoice = handler;
                return this;
            }
            Builder Button(DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler) { _buttons[which] = (text, handler); return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Positive, text, handler);
            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Positive, _context.GetString(textId), handler);
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Negative, text, handler);
            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Negative, _context.GetString(textId), handler);
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Neutral, text, handler);
            public Builder SetNeutralButton(int textId, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Neutral, _context.GetString(textId), handler);

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(_context);
                dialog.SetCancelable(_cancelable);
                dialog.AddText(Android.Resource.Id.Title, _title);
                dialog.AddText(Android.Resource.Id.Message, _message);
                if (_view != null) dialog._layout.AddView(_view);
                for (int i = 0; _choices != null && i < _choices.Length; i++)
                {
                    var which = i;
                    var box = new CheckBox(_context) { Text = _choices[i], Checked = _checked[i] };
                    box.CheckedChange += (s, e) => { _checked[which] = e.IsChecked; _onChoice?.Invoke(dialog, new DialogMultiChoiceClickEventArgs(which, e.IsChecked)); };
                    dialog._layout.AddView(box);
                }
                foreach (var which in new[] { DialogButtonType.Positive, DialogButtonType.Negative, DialogButtonType.Neutral })
                    if (_buttons.TryGetValue(which, out var button)) dialog.AddButton(which, button.Text, button.Handler);
                return dialog;
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }

    /// <summary>A fragment that shows its view (from OnCreateView) or OnCreateDialog's dialog as a dialog.</summary>
    public class DialogFragment : Fragment
    {
        public Dialog Dialog { get; private set; }
        bool _cancelable = true;
        /// <summary>As Android's: also reaches a dialog already shown.</summary>
        public bool Cancelable { get => _cancelable; set { _cancelable = value; Dialog?.SetCancelable(value); } }

        FragmentManager _shownBy;

        public virtual void Show(FragmentManager manager, string tag)
        {
            _shownBy = manager;
            manager.BeginTransaction().Add(this, tag).Commit();
        }

        /// <summary>As Android's: also right after Show, the fragment is removed once its pending add is done.</summary>
        public virtual void Dismiss()
        {
            Dialog?.Dismiss();
            var manager = FragmentManager != null && IsAdded ? FragmentManager : _shownBy;
            _shownBy = null;
            manager?.BeginTransaction().Remove(this).Commit();
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // The dialog is always a plain Dialog made here; unlike Android's DialogFragment,
            // there is no OnCreateDialog to supply another one, so an AlertDialog cannot be
            // returned.
            Dialog = new Dialog(Activity);
            Dialog.SetCancelable(Cancelable);
            if (View != null) Dialog.SetContentView(View);
            // as Android's: a dialog closed with back takes its fragment with it
            Dialog.CancelEvent += (s, e) => Dismiss();
        }

        public override void OnStart()
        {
            base.OnStart();
            Dialog?.Show();
        }

        public override void OnStop()
        {
            base.OnStop();
            // Stopping dismisses the dialog and so raises DismissEvent; Android's DialogFragment
            // only hides the dialog in onStop and shows it again in onStart.
            if (Dialog != null && Dialog.IsShowing) Dialog.Dismiss();
        }
    }
}
