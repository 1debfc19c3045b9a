/*
 * Lets the signed-in user change first name, last name and avatar, then tells the caller whether
 * the profile was saved. OnCreate fills the form from CurrentUserManager. Tapping the avatar runs
 * LaunchCameraCompat, which checks camera support and permission before StartCameraIntent offers a
 * chooser between the gallery and a camera capture written to _file. OnActivityResult decodes
 * whichever image came back, and SelectBitmap keeps its PNG bytes in SelectedImageBytes, which
 * UpdateUser sends with the edited names. _file is saved in OnSaveInstanceState and restored in
 * OnCreate, so a capture still finds its output path after the activity is recreated.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using TordaRix.Droid;
using TordaRix.Droid.UI;
using SweetApp.Api;

namespace SweetApp.Droid.MyProfile
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class EditProfileActivity : Activity
    {
        #region - Private Properties -

        /// <summary>
        /// PNG bytes of the avatar picked on this screen; while it is null, UpdateUser passes null
        /// as the image to UpdateWithNewUserAsync.
        /// </summary>
        private byte[] _selectedImageBytes = null;
        private byte[] SelectedImageBytes
        {
            get { return _selectedImageBytes; }
            set { _selectedImageBytes = value; }
        }

        #endregion
        #region - Class Static Methods -

        /// <summary>
        /// Callers start this with StartActivityForResult, as MyProfileFragment does, so they can
        /// read the Ok result and its EditProfileExtraUpdated extra.
        /// </summary>
        public static Intent CreateIntent(Context context)
        {
            return new Intent(context, typeof(EditProfileActivity));
        }

        #endregion
        #region - Overridden Methods -

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_edit_profile);

            // The camera's photo file, when the process was killed while the camera was shown.
            var filePath = savedInstanceState?.GetString(FileStateKey);
            if (filePath != null)
                _file = new Java.IO.File(filePath);

            _mainLayout = FindViewById<ViewGroup>(Resource.Id.edit_profile_layout);
            _avatarImageView = FindViewById<TintCircleImageView>(Resource.Id.edit_profile_avatar);
            // Every tap runs the feature and permission checks again, so a permission revoked in
            // the meantime is requested again.
            _avatarImageView.Click += (sender, e) =>
            {
                LaunchCameraCompat();
            };
            _firstNameEditText = FindViewById<TintEditText>(Resource.Id.edit_profile_firstname);
            _lastNameEditText = FindViewById<TintEditText>(Resource.Id.edit_profile_lastname);
            _okButton = FindViewById<TintButton>(Resource.Id.edit_profile_ok);
            _okButton.Click += (sender, e) =>
            {
                // The save runs asynchronously; the returned task is handed to Forget rather than
                // awaited, so the click handler returns at once.
                UpdateUser().Forget();
            };
            _cancelButton = FindViewById<TintButton>(Resource.Id.edit_profile_cancel);
            _cancelButton.Click += (sender, e) =>
            {
                // Cancel acts like the back key and never calls SetResult, so the caller gets the
                // default canceled result and does not refresh.
                OnBackPressed();
            };

            Refresh();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // A null _file, when no capture was started, is stored as null, and OnCreate reads
            // that back as no file.
            outState.PutString(FileStateKey, _file?.Path);
        }

        /// <summary>
        /// The avatar is loaded from user.AvatarUrl without awaiting, so the names appear before
        /// the image does.
        /// </summary>
        private void Refresh()
        {
            var user = CurrentUserManager.Instance.CurrentUser;
            _firstNameEditText.Text = user.User.FirstName;
            _lastNameEditText.Text = user.User.LastName;
            BitmapHelper.SetImageUrlAsync(_avatarImageView, this, Resource.Drawable.avatar_default, Resource.Color.greyGradientBegin, user.AvatarUrl).Forget();
        }

        /// <summary>
        /// Checks the names, then saves an edited copy of the current user together with any
        /// selected image. It closes with an Ok result only when the server call reports success;
        /// otherwise the screen stays open with the user's edits.
        /// </summary>
        private async Task UpdateUser()
        {
            var firstName = _firstNameEditText.Text;
            var lastName = _lastNameEditText.Text;

            // Both names are required; text made only of whitespace counts as empty and stops the
            // save with a toast.
            if (firstName.IsNullOrWhiteSpace() || lastName.IsNullOrWhiteSpace())
            {
                var toast = Toast.MakeText(this, Resource.String.all_fields_must_be_filled, ToastLength.Short);
                toast.Show();
                return;
            }

            // The edits go onto the object returned by Clone rather than onto CurrentUser itself;
            // the cast requires Clone to return a UserProfilePrivate.
            var newUser = (SweetApp.Model.Users.UserProfilePrivate)(CurrentUserManager.Instance.CurrentUser.Clone());
            newUser.User.FirstName = firstName;
            newUser.User.LastName = lastName;

            // The call runs with the progress indicator shown and then dismissed, and its boolean
            // result decides whether the screen closes; SelectedImageBytes is passed as it is,
            // null when no new avatar was picked.
            var result = await ApiHelper.ProcessWSCall(this, ApiHelper.HudShowOption.ShowDismiss, "", async client =>
            {
                await CurrentUserManager.Instance.UpdateWithNewUserAsync(newUser, SelectedImageBytes);
            });

            if (result)
            {
                // This extra is what makes MyProfileFragment refresh its header after the user
                // returns.
                var intent = new Intent();
                intent.PutExtra(Constants.EditProfileExtraUpdated, true);
                SetResult(Android.App.Result.Ok, intent);
                Finish();
            }
        }

        #endregion
        #region - Private Methods -

        readonly static string[] PermissionsCamera = {
            Android.Manifest.Permission.Camera,
        };

        const int RequestExternalStorageId = 100;
        const int RequestCameraId = 200;
        const int RequestTakePhoto = 333;
        const string FileStateKey = "file";

        /// <summary>
        /// Shows a snackbar when the device has no camera or no app handles ACTION_IMAGE_CAPTURE.
        /// Otherwise it makes sure the picture folder exists, then either opens the chooser at once
        /// or asks for the camera permission, in which case OnRequestPermissionsResult starts the
        /// chooser.
        /// </summary>
        private void LaunchCameraCompat()
        {
            if (!PackageManager.HasSystemFeature(PackageManager.FeatureCamera) || !IsThereAnAppToTakePictures())
            {
                Snackbar.Make(_mainLayout, Resource.String.camera_not_available, Snackbar.LengthShort).Show();
            }
            else
            {
                // The folder has to exist before StartCameraIntent builds a file path inside _dir,
                // and that includes the path used after the permission prompt.
                CreateDirectoryForPictures();

                if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.Camera) == Permission.Granted)
                {
                    StartCameraIntent();
                }
                else
                {
                    // When the user has declined before, an indefinite snackbar explains why the
                    // permission is needed and requests it only after its OK action is tapped.
                    if (ActivityCompat.ShouldShowRequestPermissionRationale(this, Android.Manifest.Permission.Camera))
                    {
                        Snackbar.Make(_mainLayout, Resource.String.camera_needs_cards_access, Snackbar.LengthIndefinite).SetAction(Resource.String.ok, (v) =>
                        {
                            RequestPermissions(PermissionsCamera, RequestCameraId);
                        }).Show();
                    }
                    else
                    {
                        ActivityCompat.RequestPermissions(this, PermissionsCamera, RequestCameraId);
                    }
                }
            }
        }

        /// <summary>
        /// The chooser's main target is a gallery pick of any image type. The capture intent is
        /// added as an extra initial choice and is told to write the full-size photo to a new file,
        /// for example myPhoto_&lt;guid&gt;.jpg in Pictures/Sweet, so earlier photos are not
        /// overwritten.
        /// </summary>
        private void StartCameraIntent()
        {
            var cameraIntents = new List<Intent>();
            var galleryIntent = new Intent(Intent.ActionPick, MediaStore.Images.Media.ExternalContentUri);
            galleryIntent.SetType("image/*");
            var captureIntent = new Intent(MediaStore.ActionImageCapture);
            // _file is replaced on every launch, so OnActivityResult reads only the most recent
            // capture path.
            _file = new Java.IO.File(_dir, string.Format("myPhoto_{0}.jpg", Guid.NewGuid()));
            captureIntent.PutExtra(MediaStore.ExtraOutput, Android.Net.Uri.FromFile(_file));
            cameraIntents.Add(captureIntent);

            var chooserIntent = Intent.CreateChooser(galleryIntent, Resources.GetString(Resource.String.take_photo_from));
            chooserIntent.PutExtra(Intent.ExtraInitialIntents, cameraIntents.ToArray());

            StartActivityForResult(chooserIntent, RequestTakePhoto);
        }

        /// <summary>
        /// MatchDefaultOnly limits the query to activities that accept implicit intents in the
        /// default category; a null or empty list means no camera app is installed.
        /// </summary>
        private bool IsThereAnAppToTakePictures()
        {
            var intent = new Intent(MediaStore.ActionImageCapture);
            var availableActivities = PackageManager.QueryIntentActivities(intent, PackageInfoFlags.MatchDefaultOnly);
            return availableActivities != null && availableActivities.Count > 0;
        }

        private void CreateDirectoryForPictures()
        {
            // Uses a Sweet folder under the shared public Pictures directory; Mkdirs also creates
            // any missing parent folders.
            _dir = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures), "Sweet");
            if (!_dir.Exists())
            {
                _dir.Mkdirs();
            }
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // если для сохранения фотографии используется другое приложение (не камера.),
            // то в Extras вы получите урезанную версию фотографии (обычно приложение делает ее размер максимум - 1024*768, поэтому она влезает в Intent). 
            // Если хочется получить фотографию полного размера, кладите в Intent.Extras EXTRA_OUTPUT.
            // Если делать запрос в камеру, то она не возвращает уменьшенную версию в Extras, а отдает фотографию сразу полного размера.
            if (requestCode == RequestTakePhoto && resultCode == Result.Ok)
            {
                // A null Data URI means the capture intent ran and wrote to _file; a gallery pick
                // returns the chosen image's URI instead.
                if (data?.Data == null)
                {
                    // The media scan broadcast makes the new photo visible to the gallery and to
                    // other media apps.
                    var mediaScanIntent = new Intent(Intent.ActionMediaScannerScanFile);
                    var contentUri = Android.Net.Uri.FromFile(_file);
                    mediaScanIntent.SetData(contentUri);
                    this.SendBroadcast(mediaScanIntent);

                    // Both branches pass 500 by 500 as the target size, so the avatar stays small
                    // before it is encoded.
                    var bitmap = BitmapHelper.LoadAndResizeBitmap(_file.Path, 500, 500);
                    SelectBitmap(bitmap);
                }
                else
                {
                    var bitmapUri = data.Data;
                    var bitmap = BitmapHelper.LoadAndResizeBitmap(bitmapUri, this, 500, 500);
                    SelectBitmap(bitmap);
                }
            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            if (requestCode == RequestCameraId)
            {
                // An empty grantResults array, which Android delivers when the request is
                // interrupted, is treated as a denial.
                if (grantResults.Length > 0 && grantResults[0] == Permission.Granted)
                {
                    StartCameraIntent();
                }
                else
                {
                    Snackbar.Make(_mainLayout, Resource.String.camera_needs_cards_access, Snackbar.LengthShort).Show();
                }
            }
        }

        #endregion
        #region - Private Methods -

        /// <summary>
        /// Encodes the bitmap as PNG into SelectedImageBytes and shows the image decoded back from
        /// those bytes, so the preview matches what will be uploaded. It returns false and keeps
        /// the previous selection when the bitmap is null.
        /// </summary>
        private bool SelectBitmap(Bitmap bitmap)
        {
            if (bitmap != null)
            {
                MemoryStream stream = new MemoryStream();
                // PNG is lossless, so the quality argument 0 has no effect on the output.
                bitmap.Compress(Bitmap.CompressFormat.Png, 0, stream);
                SelectedImageBytes = stream.ToArray();
                bitmap = BitmapFactory.DecodeByteArray(SelectedImageBytes, 0, SelectedImageBytes.Length);
                _avatarImageView.SetImageBitmap(bitmap);
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion
        #region - Fields -

        private ViewGroup _mainLayout;
        private TintCircleImageView _avatarImageView;
        private TintEditText _firstNameEditText;
        private TintEditText _lastNameEditText;
        private TintButton _okButton;
        private TintButton _cancelButton;
        /// <summary>
        /// _dir is set by CreateDirectoryForPictures; _file holds the latest capture target and
        /// survives recreation through the instance state.
        /// </summary>
        private Java.IO.File _dir;
        private Java.IO.File _file;

        #endregion
    }
}
