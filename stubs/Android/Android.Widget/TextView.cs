// Stand-in for android.widget.TextView and the text widgets built on it: text, hint and compound drawables are kept,
// text changes raise TextChanged/AfterTextChanged, and OnEditorAction raises EditorAction (the keyboard's action key).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public class TextView : View
    {
        Java.Lang.ICharSequence _text = new Java.Lang.String("");
        readonly Drawable[] _compoundDrawables = new Drawable[4];

        public TextView(Context context) : this(context, null) { }
        public TextView(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            if (attrs is XmlAttributeSet a)
            {
                if (a["text"] != null) _text = new Java.Lang.String(Resources.Unescape(Resources.Resolve(a["text"])));
                if (a["hint"] != null) Hint = Resources.Unescape(Resources.Resolve(a["hint"]));
            }
        }

        public enum BufferType { Normal = 0, Spannable = 1, Editable = 2 }

        public Java.Lang.ICharSequence TextFormatted
        {
            get => _text;
            set => SetText(value, BufferType.Normal);
        }

        public string Text
        {
            get => _text.ToString();
            set => SetText(new Java.Lang.String(value), BufferType.Normal);
        }

        public void SetText(int resid) { Text = Resources.GetString(resid); }
        public void SetText(string text, BufferType type) { SetText(new Java.Lang.String(text), type); }

        public virtual void SetText(Java.Lang.ICharSequence text, BufferType type)
        {
            var old = _text.ToString();
            _text = text ?? new Java.Lang.String("");
            var now = _text.ToString();
            // Setting text equal to the current text returns here without raising any event, while
            // Android's setText notifies text watchers even then. Start is always 0 below, whereas
            // Android reports the changed range.
            if (old == now) return;
            TextChanged?.Invoke(this, new TextChangedEventArgs(now, 0));
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs());
            OnTextChanged(now);
        }

        internal virtual void OnTextChanged(string text) { }

        public string Hint { get; set; }
        public Typeface Typeface { get; set; }
        /// <summary>
        /// The style is ignored in this stub, while Android applies it to the typeface and may
        /// synthesize bold or italic.
        /// </summary>
        public void SetTypeface(Typeface tf, TypefaceStyle style) { Typeface = tf; }
        /// <summary>
        /// Both overloads ignore the color in this stub, while Android changes the text color.
        /// </summary>
        public void SetTextColor(Color color) { }
        public void SetTextColor(ColorStateList colors) { }
        public ImeAction ImeOptions { get; set; }
        public ColorStateList CompoundDrawableTintList { get; set; }

        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;

        /// <summary>The keyboard's action key: raises EditorAction; unhandled, a Done hides the keyboard as on Android.</summary>
        public void OnEditorAction(ImeAction actionCode)
        {
            var args = new EditorActionEventArgs(true, actionCode, null);
            if (EditorAction != null) EditorAction(this, args);
            if ((EditorAction == null || !args.Handled) && actionCode == ImeAction.Done) InputMethodManager.Instance.HideSoftInputFromWindow(WindowToken, HideSoftInputFlags.None);
        }

        public Drawable[] GetCompoundDrawables() => (Drawable[])_compoundDrawables.Clone();

        public void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom)
        {
            _compoundDrawables[0] = left; _compoundDrawables[1] = top; _compoundDrawables[2] = right; _compoundDrawables[3] = bottom;
        }

        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom)
        {
            Drawable Get(int id) => id == 0 ? null : Resources.GetDrawable(id);
            SetCompoundDrawablesWithIntrinsicBounds(Get(left), Get(top), Get(right), Get(bottom));
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e) { Handled = handled; ActionId = actionId; Event = e; }
            public bool Handled { get; set; }
            public ImeAction ActionId { get; }
            public KeyEvent Event { get; }
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        /// <summary>
        /// The cursor position is ignored in this stub, while Android's EditText moves the cursor
        /// to the index.
        /// </summary>
        public void SetSelection(int index) { }
    }

    public class AutoCompleteTextView : EditText
    {
        public AutoCompleteTextView(Context context) : base(context) { }
        public AutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AutoCompleteTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public IListAdapter Adapter { get; set; }
        public int Threshold { get; set; } = 2;
        /// <summary>True while the suggestions are shown.</summary>
        public bool IsPopupShowing { get; private set; }
        public int ListSelection { get; set; }
        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;
        public event EventHandler Dismiss;

        /// <summary>Typing filters the adapter once the text reaches the threshold; the results show or hide the suggestions.</summary>
        internal override void OnTextChanged(string text)
        {
            if (text.Length >= Threshold && Adapter is IFilterable filterable)
                filterable.Filter.DoFilter(new Java.Lang.String(text), count => { if (count > 0) IsPopupShowing = true; else DismissDropDown(); });
            else DismissDropDown();
        }

        public void DismissDropDown()
        {
            if (!IsPopupShowing) return;
            IsPopupShowing = false;
            Dismiss?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Picks the suggestion at ListSelection, as a tap on it does.</summary>
        public void PerformCompletion()
        {
            if (!IsPopupShowing || Adapter == null || ListSelection >= Adapter.Count) return;
            var position = ListSelection;
            Text = Adapter.GetItem(position)?.ToString() ?? Text;
            ItemClick?.Invoke(this, new AdapterView.ItemClickEventArgs(null, null, position, Adapter.GetItemId(position)));
            DismissDropDown();
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }

    public class CompoundButton : Button
    {
        bool _checked;
        public CompoundButton(Context context) : base(context) { }
        public CompoundButton(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            if (attrs is XmlAttributeSet a && a["checked"] == "true") _checked = true;
        }

        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value) return;
                _checked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;
        public void Toggle() { Checked = !Checked; }

        public override bool PerformClick()
        {
            // A disabled button returns false here without toggling. Android's performClick
            // toggles and notifies even when the view is disabled, and it returns true only if a
            // click listener ran.
            if (!Enabled) return false;
            Toggle();
            base.PerformClick();
            return true;
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }
        public Switch(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace Android.Text
{
    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start) { Text = text; Start = start; }
        public IEnumerable<char> Text { get; }
        public int Start { get; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
    }

    public interface IEditable : Java.Lang.ICharSequence { }
}
