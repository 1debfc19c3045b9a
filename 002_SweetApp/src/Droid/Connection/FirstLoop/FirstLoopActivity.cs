/*
 * Runs a five-page onboarding flow in a ViewPager that collects the user's first and last name and
 * an optional avatar photo, saves them, and then opens the main screen. OnCreate wires up the
 * pager adapter, the page-change handler and the next button. The page-change handler brings
 * forward one of four dimmed background images for each page. HandleNextClick asks the current
 * page through IFirstLoopView whether it may advance, copies the names when leaving page 2, sends
 * the profile update when leaving page 3, and leaves for MainActivity from page 4. The photo
 * picker round-trips through StartSelectPhotoActivity and OnActivityResult, which keep the tapped
 * view and the picked image bytes in fields for the later update.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using TordaRix.Droid;
using SweetApp.Api;
using SweetApp.Droid.Main;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;
using Android.Content;
using Android.Content.Res;
using Android.Provider;
using Android.Graphics;
using System.IO;
using Android.Support.V4.View;
using TordaRix.Droid.UI;
using Android.Graphics.Drawables;
using SweetApp.Model.Users;
using Java.Lang;
using Android.Util;
using SweetApp.Model;
using Refractored.Controls;
using Android.Content.PM;

namespace SweetApp.Droid.Connection.FirstLoop
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class FirstLoopActivity : AppCompatActivity
    {
        /// <summary>
        /// Request code that pairs StartActivityForResult with OnActivityResult, so results
        /// carrying any other code are ignored there.
        /// </summary>
        static int PICK_PHOTO_FOR_AVATAR = 666;
        /// <summary>
        /// View tapped on the photo page, stored by the PhotoClicked handler and then filled and
        /// cleared in OnActivityResult.
        /// </summary>
        ImageView _avatarImageView;

        /// <summary>
        /// Background images are dimmed and shrunk in OnCreate, and pages 1 to 4 each restore one
        /// of them.
        /// </summary>
        TintImageView _imageView1;
        TintImageView _imageView2;
        TintImageView _imageView3;
        TintImageView _imageView4;

        ViewPager _viewPager;
        FirstLoopPagerAdapter _adapter;
        TintButton _nextButton;

        /// <summary>
        /// Copied from the name page when leaving page 2 and read later by UpdateUser.
        /// </summary>
        string _firstName;
        string _lastName;
        /// <summary>
        /// Raw bytes of the picked image, used both for the on-screen preview and for the update;
        /// it stays null if no photo was picked.
        /// </summary>
        byte[] _selectedImageBytes;

        //------------------------------------------------------------------
        #region Lifecycle

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // A cancelled pick, or a result for another request code, falls through without
            // changing anything.
            base.OnActivityResult(requestCode, resultCode, data);

            if ((requestCode == PICK_PHOTO_FOR_AVATAR) && (resultCode == Result.Ok))
            {
                if (data == null)
                {
                    return;
                }

                // Reads the whole selected content into memory so the same bytes can be decoded
                // now and uploaded later.
                using (Stream stream = ContentResolver.OpenInputStream(data.Data))
                {
                    _selectedImageBytes = stream.ReadBytes();
                }
                if ((_selectedImageBytes != null) && (_avatarImageView != null))
                {
                    Bitmap bitmap = BitmapFactory.DecodeByteArray(_selectedImageBytes, 0, _selectedImageBytes.Length);
                    _avatarImageView.SetImageBitmap(bitmap);

                    // Cleared so a later result cannot redraw this view unless the photo is tapped
                    // again, which sets it anew.
                    _avatarImageView = null;
                };
            }
        }


        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_firstloop);

            // Background images start at 30% opacity and 70% size and return to full opacity and
            // size when their page is shown.
            float backgroundImageAlpha = 0.3f;
            float endAlpha = 1f;

            float startScale = 0.7f;
            float endScale = 1f;

            var mainContainer = FindViewById<ViewGroup>(Resource.Id.main_container);
            mainContainer.Background = new GradientDrawable(GradientDrawable.Orientation.TopBottom,
                new int[] { Resources.GetColorCompat(Resource.Color.blue1, Theme),
                    Resources.GetColorCompat(Resource.Color.blue2, Theme) });

            // A zero-duration scale from 1 to 0.7 about the centre, with FillAfter set, shrinks
            // the images at once and leaves them at the size the grow animation starts from.
            var animation = new ScaleAnimation(endScale, startScale, endScale, startScale,
                Dimension.RelativeToSelf, 0.5f, Dimension.RelativeToSelf, 0.5f);
            animation.Duration = 0;
            animation.FillAfter = true;

            _imageView1 = FindViewById<TintImageView>(Resource.Id.imageView1);
            _imageView2 = FindViewById<TintImageView>(Resource.Id.imageView2);
            _imageView3 = FindViewById<TintImageView>(Resource.Id.imageView3);
            _imageView4 = FindViewById<TintImageView>(Resource.Id.imageView4);

            _imageView1.Alpha = backgroundImageAlpha;
            _imageView1.StartAnimation(animation);
            _imageView2.Alpha = backgroundImageAlpha;
            _imageView2.StartAnimation(animation);
            _imageView3.Alpha = backgroundImageAlpha;
            _imageView3.StartAnimation(animation);
            _imageView4.Alpha = backgroundImageAlpha;
            _imageView4.StartAnimation(animation);

            _viewPager = FindViewById<ViewPager>(Resource.Id.viewPager);
            _adapter = new FirstLoopPagerAdapter(this);
            // The sender is the photo page's image view, forwarded through the adapter, so the
            // result can be drawn into it.
            _adapter.PhotoClicked += (sender, e) =>
            {
                _avatarImageView = sender as ImageView;
                StartSelectPhotoActivity();
            };
            _viewPager.Adapter = _adapter;

            // Example: selecting page 3 makes _imageView3 fully opaque and grows it from 0.7 to 1
            // over 200 ms; page 0 only resets the button text. Nothing shrinks an image again, so
            // images already shown stay enlarged when the user moves back.
            _viewPager.PageSelected += (sender, e) =>
            {
                var growAnimation = new ScaleAnimation(startScale, endScale, startScale, endScale,
                    Dimension.RelativeToSelf, 0.5f, Dimension.RelativeToSelf, 0.5f);
                growAnimation.Duration = 200;
                growAnimation.FillAfter = true;

                ImageView imageView = null;
                var textResId = 0;
                switch (e.Position)
                {
                    case 0: textResId = Resource.String.ok; break;
                    case 1: imageView = _imageView1; textResId = Resource.String.ok; break;
                    case 2: imageView = _imageView2; textResId = Resource.String.ok; break;
                    case 3: imageView = _imageView3; textResId = Resource.String.ok; break;
                    // The last page switches the button label to the end string.
                    case 4: imageView = _imageView4; textResId = Resource.String.end; break;
                }
                _nextButton.SetText(textResId);
                if (imageView == null)
                {
                    return;
                }

                imageView.Alpha = endAlpha;
                imageView.StartAnimation(growAnimation);
            };

            _nextButton = FindViewById<TintButton>(Resource.Id.nextButton);
            _nextButton.Click += (sender, e) =>
            {
                // Starts the async handler without awaiting it, so the click callback returns at
                // once.
                HandleNextClick().Forget();
            };
            _nextButton.SetText(Resource.String.ok);
        }

        async Task HandleNextClick()
        {
            this.HideKeyboard();

            // The last page has nothing to validate; pressing next there leaves the flow.
            if (_viewPager.CurrentItem == 4)
            {
                StartMainActivity();
                return;
            }


            // The page is found by the Integer tag the adapter gives each view for its position;
            // if no view carries that tag, the click does nothing.
            IFirstLoopView currentPage = _viewPager.FindViewWithTag(Java.Lang.Integer.ValueOf(_viewPager.CurrentItem)) as IFirstLoopView;
            if (currentPage != null)
            {
                if (!currentPage.canGoNext())
                {
                    Toast.MakeText(this, currentPage.ErrorMessage, ToastLength.Short).Show();
                    return;
                }

                switch (_viewPager.CurrentItem)
                {
                    // The names are captured on leaving page 2 so that UpdateUser, run on leaving
                    // page 3, has them.
                    case 2:
                        FirstLoopNamePageView namePageView = currentPage as FirstLoopNamePageView;
                        if (namePageView != null)
                        {
                            _firstName = namePageView.FirstName;
                            _lastName = namePageView.LastName;
                        }
                        break;

                    case 3:
                        // The pager advances only if the update finished; otherwise the user stays
                        // on the photo page.
                        var success = await UpdateUser();
                        if (!success)
                        {
                            return;
                        }
                        break;
                }

                _viewPager.SetCurrentItem(_viewPager.CurrentItem + 1, true);
            }
        }

        /// <summary>
        /// ClearTop together with Finish removes this activity, so Back from the main screen does
        /// not return to onboarding.
        /// </summary>
        void StartMainActivity()
        {
            var intent = new Intent(this, typeof(MainActivity));
            intent.AddFlags(ActivityFlags.ClearTop);
            StartActivity(intent);
            this.OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.scale_and_fade_out);
            this.Finish();
        }

        void StartSelectPhotoActivity()
        {
            var intents = new List<Intent>();

            // Picks from the external image store, limited to image MIME types and shown in a
            // chooser titled with the select_photo string.
            var pickIntent = new Intent(Intent.ActionPick, MediaStore.Images.Media.ExternalContentUri);
            pickIntent.SetType("image/*");

            Intent intent = Intent.CreateChooser(pickIntent, Resources.GetString(Resource.String.select_photo));
            StartActivityForResult(intent, PICK_PHOTO_FOR_AVATAR);
        }

        /// <summary>
        /// Builds the new profile from a clone of the current user with the collected names and
        /// FirstLoopValidated set to true, then sends it with the picked bytes through
        /// ApiHelper.ProcessWSCall.
        /// </summary>
        async Task<bool> UpdateUser()
        {
            UserProfilePrivate newUser = CurrentUserManager.Instance.CurrentUser.Clone() as UserProfilePrivate;
            newUser.User.FirstName = _firstName;
            newUser.User.LastName = _lastName;
            newUser.FirstLoopValidated = true;
            // Becomes true only once UpdateWithNewUserAsync has returned inside the callback; if
            // the callback does not finish, false is returned.
            bool result = false;

            await ApiHelper.ProcessWSCall(
                               this,
                               ApiHelper.HudShowOption.ShowDismiss,
                               "",
                               async (client) =>
                               {
                                   await CurrentUserManager.Instance.UpdateWithNewUserAsync(newUser, _selectedImageBytes);
                                   result = true;
                               });

            return result;
        }



        #endregion

    }
}
