// Stand-in for Xamarin.Auth's Android half: the provider's sign-in page is a plain page where the provider
// account's e-mail is typed, then confirmed or cancelled. No real provider is reached.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace Xamarin.Auth
{
    public static class WebAuthenticatorUI
    {
        internal static WebAuthenticator Current;

        public static Intent GetUI(this WebAuthenticator authenticator, Context context)
        {
            Current = authenticator;
            return new Intent(context, typeof(WebAuthenticatorActivity));
        }
    }

    [Activity(Label = "Sign in")]
    public class WebAuthenticatorActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var layout = new LinearLayout(this);
            var email = new EditText(this) { Hint = "provider_email" };
            var ok = new Button(this) { Text = "provider_ok" };
            var cancel = new Button(this) { Text = "provider_cancel" };
            layout.AddView(email);
            layout.AddView(ok);
            layout.AddView(cancel);
            SetContentView(layout);

            var authenticator = WebAuthenticatorUI.Current;
            ok.Click += (sender, e) =>
            {
                Finish();
                // The provider's token names its account, as the backend stand-in reads it.
                var token = email.Text;
                if (authenticator is OAuth2Authenticator oauth && oauth.IsUsingNativeUI)
                    // Native UI: the provider redirects to the app's URL scheme, which the app intercepts.
                    StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(oauth.RedirectUrl + "#access_token=" + Uri.EscapeDataString(token))));
                else
                    authenticator.OnSucceeded(new Account(email.Text, new Dictionary<string, string> { { "access_token", token } }));
            };
            cancel.Click += (sender, e) => OnBackPressed();
        }

        public override void OnBackPressed()
        {
            Finish();
            WebAuthenticatorUI.Current.OnCancelled();
        }
    }
}
