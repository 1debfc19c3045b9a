/*
 * Lets the user pick, rotate, pan and zoom a photo and send it as a photo sweet in two steps. A
 * horizontal list shows the ten newest gallery images plus entries for the camera and the system
 * picker. Each image source ends in SelectBitmap, which shows the image and, through
 * SelectedBitmap, toggles the Ok button. Storage and camera permissions are asked for at runtime
 * and answered in OnRequestPermissionsResult, while camera and picker images come back in
 * OnActivityResult. PhotoView reports the displayed image rectangle through OnMatrixChanged, and
 * on the second Ok press that rectangle is used to crop SelectedBitmap to the visible area before
 * CreateSweet encodes it as PNG.
 */
using System;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Provider;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Java.IO;
using TordaRix.Droid;
using TordaRix.Droid.Navigation;
using TordaRix.Droid.UI;
using SweetApp.Api;
using SweetApp.Model.Sweets;
using UK.CO.Senab.Photoview;
using Uri = Android.Net.Uri;

namespace SweetApp.Droid.NewSweet
{
    public class NewPhotoFragment : BaseNewSweetFragment, PhotoViewAttacher.IOnMatrixChangedListener, IOnBackFragment
    {
        #region Fields

        /// <summary>
        /// Request codes only need to differ from each other; OnRequestPermissionsResult switches
        /// on them to tell the storage request from the camera request.
        /// </summary>
        private const int RequestExternalStorageId = 100;
        private static readonly string[] PermissionsExternalStorage =
        {
            Manifest.Permission.ReadExternalStorage, Manifest.Permission.WriteExternalStorage
        };

        private const int RequestCameraId = 200;
        /// <summary>
        /// Bundle key under which OnSaveInstanceState keeps the camera output path and OnCreate
        /// reads it back.
        /// </summary>
        private const string FileStateKey = "file";
        private static readonly string[] PermissionsCamera =
        {
            Manifest.Permission.Camera
        };

        private RecyclerView _recyclerView;
        private RecyclerView.LayoutManager _layoutManager;
        private NewPhotoAdapter _adapter;

        private TintTextView _pickPhotoTextView;
        private ViewGroup _parametersView;
        private TintButton _parametersButton;

        private ViewGroup _photoLayout;
        private PhotoView _imageView;
        private TintEditText _annotationEditText;
        private TintTextView _noPhotoTextView;
        private TintImageButton _rotateLeftButton;
        private TintImageButton _rotateRightButton;

        /// <summary>
        /// Written only by the SelectedBitmap setter, so the Ok button always follows it.
        /// </summary>
        private Bitmap _selectedBitmap;
        /// <summary>
        /// Latest rectangle PhotoView reported for the displayed image; it stays null until
        /// OnMatrixChanged is first called.
        /// </summary>
        private RectF _currentImageBounds;

        /// <summary>
        /// _dir is set by CreateDirectoryForPictures; _file is the camera output file chosen by
        /// StartCameraIntent and read back in OnActivityResult.
        /// </summary>
        private Java.IO.File _dir;
        private Java.IO.File _file;

        #endregion

        #region Properties

        private Bitmap SelectedBitmap
        {
            get => _selectedBitmap;
            // Every assignment resets the Ok label and shows the button only while a bitmap is
            // present, so assigning null hides it.
            set
            {
                _selectedBitmap = value;

                _okButton.SetText(Resource.String.new_sweet_ok);
                _okButton.Visibility = _selectedBitmap != null ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        #endregion

        #region Lifecycle

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The camera's photo file, when the process was killed while the camera was shown.
            var filePath = savedInstanceState?.GetString(FileStateKey);
            if (filePath != null)
                _file = new Java.IO.File(filePath);
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // _file is null when no capture was started; OnCreate then reads back null and leaves
            // _file unset.
            outState.PutString(FileStateKey, _file?.Path);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            View contentView = LoadContentView(Resource.Layout.fragment_new_photo);

            _rotateLeftButton = contentView.FindViewById<TintImageButton>(Resource.Id.rotate_left_btn);
            // Matrix.PostRotate takes degrees, and positive values turn clockwise.
            _rotateLeftButton.Click += delegate { RotateCurrentImage(-90); };

            _rotateRightButton = contentView.FindViewById<TintImageButton>(Resource.Id.rotate_right_btn);
            _rotateRightButton.Click += delegate { RotateCurrentImage(90); };

            _pickPhotoTextView = contentView.FindViewById<TintTextView>(Resource.Id.pick_photo_textview);

            _parametersView = contentView.FindViewById<ViewGroup>(Resource.Id.parameters_view);
            _parametersButton = contentView.FindViewById<TintButton>(Resource.Id.parameters_button);
            // The parameters button asks for storage permission again; the answer arrives in
            // OnRequestPermissionsResult under RequestExternalStorageId.
            _parametersButton.Click += delegate
            {
                ActivityCompat.RequestPermissions(Activity, PermissionsExternalStorage, RequestExternalStorageId);
            };

            _photoLayout = contentView.FindViewById<ViewGroup>(Resource.Id.new_photo_layout);
            _imageView = contentView.FindViewById<PhotoView>(Resource.Id.image_view);
            // Every pan or zoom is reported to OnMatrixChanged, which supplies the rectangle used
            // for the crop.
            _imageView.SetOnMatrixChangeListener(this);
            _annotationEditText = contentView.FindViewById<TintEditText>(Resource.Id.photo_annotation_edittext);

            _noPhotoTextView = contentView.FindViewById<TintTextView>(Resource.Id.no_photo_textview);

            // Recycler View
            _recyclerView = contentView.FindViewById<RecyclerView>(Resource.Id.new_photo_recyclerview);
            _layoutManager = new LinearLayoutManager(Activity, LinearLayoutManager.Horizontal, false);
            _recyclerView.SetLayoutManager(_layoutManager);

            _adapter = new NewPhotoAdapter(Activity);
            // Adapter items are file paths of gallery images; the chosen one is decoded with the
            // same 600, 600 size arguments used for camera and picker images.
            _adapter.ItemClick += delegate(object sender, AdapterItemClickEventArgs<string> e)
            {
                string itemName = e.Item;
                var imageFile = new Java.IO.File(itemName);
                Bitmap bitmap = BitmapHelper.LoadAndResizeBitmap(imageFile.Path, 600, 600);
                SelectBitmap(bitmap);
            };
            _adapter.NewPhotoClick += delegate
            {
                LaunchCameraCompat();
            };
            _adapter.GalleryClick += delegate
            {
                LaunchGalleryIntent();
            };
            _recyclerView.SetAdapter(_adapter);
            // Fills the list now if read permission is already granted; otherwise it asks for it
            // or shows the parameters view.
            GetPhotosCompat();

            // When the fragment was given content, it is parsed as an image URI and selected.
            // OkButtonClicked is then called at once, which, while the recipient view is hidden,
            // moves straight to the recipient step.
            if (Content != null)
            {
                var imageUri = Uri.Parse(Content);

                Bitmap bitmap = BitmapHelper.LoadAndResizeBitmap(imageUri, Activity, 600, 600);
                SelectBitmap(bitmap);

                OkButtonClicked(_okButton);
            }


            return view;
        }

        public override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // StartCameraIntent uses PickPhotoRequestCode, so this branch handles a camera capture
            // that was written to _file.
            if (requestCode == Constants.PickPhotoRequestCode)
            {
                if (resultCode == Result.Ok)
                {
                    // Make it available in the gallery
                    Intent mediaScanIntent = new Intent(Intent.ActionMediaScannerScanFile);
                    // The capture is announced by file URI so that MediaStore, which GetPhotos
                    // queries, picks up the new file.
                    var contentUri = Uri.FromFile(_file);
                    mediaScanIntent.SetData(contentUri);
                    Activity.SendBroadcast(mediaScanIntent);

                    // _file comes from StartCameraIntent, or from the saved state if the fragment
                    // was recreated while the camera app was open.
                    Bitmap bitmap = BitmapHelper.LoadAndResizeBitmap(_file.Path, 600, 600);
                    SelectBitmap(bitmap);
                }
            }
            else if (requestCode == Constants.ChoosePhotoRequestCode)
            {
                // ChoosePhotoRequestCode belongs to LaunchGalleryIntent, and data.Data holds the
                // URI of the picked image.
                if (resultCode == Result.Ok)
                {
                    // Get URI from the intent data
                    Uri imageUri = data.Data;
                    Bitmap bitmap = BitmapHelper.LoadAndResizeBitmap(imageUri, Activity, 600, 600);
                    SelectBitmap(bitmap);
                }
            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            switch (requestCode)
            {
                case RequestExternalStorageId:
                    // Received permission result for external storage permission.
                    if (grantResults.Length > 0 && grantResults[0] == Permission.Granted)
                    {
                        GetPhotos();
                    }
                    else
                    {
                        // On refusal the parameters view, whose button asks again, and the
                        // no-photo text are shown.
                        _parametersView.Visibility = ViewStates.Visible;
                        _noPhotoTextView.Visibility = ViewStates.Visible;
                    }
                    break;
                case RequestCameraId:
                    // Received permission result for camera permission.
                    if (grantResults.Length > 0 && grantResults[0] == Permission.Granted)
                    {
                        // StartCameraIntent writes into _dir, which LaunchCameraCompat created
                        // before asking for the permission.
                        StartCameraIntent();
                    }
                    else
                    {
                        Snackbar.Make(_mainLayout, Resource.String.new_photo_camera_failed, Snackbar.LengthShort).Show();
                    }
                    break;
            }
        }

        #endregion

        #region Load and Select Image

        /// <summary>
        /// Single entry point for showing an image; it returns true when a bitmap was shown. With
        /// null the photo area becomes Invisible, which keeps its layout space, and the pick prompt
        /// comes back.
        /// </summary>
        private bool SelectBitmap(Bitmap bitmap)
        {
            SelectedBitmap = bitmap;
            _imageView.SetImageBitmap(bitmap);

            if (bitmap != null)
            {
                _photoLayout.Visibility = ViewStates.Visible;
                _pickPhotoTextView.Visibility = ViewStates.Gone;
                return true;
            }

            _photoLayout.Visibility = ViewStates.Invisible;
            _pickPhotoTextView.Visibility = ViewStates.Visible;

            return false;
        }

        /// <summary>
        /// There are three paths. If permission is granted, the list loads at once. After an
        /// earlier refusal that calls for a rationale, the parameters view is shown instead of
        /// asking. Otherwise the system dialog is shown.
        /// </summary>
        private void GetPhotosCompat()
        {
            if (ContextCompat.CheckSelfPermission(Activity, Manifest.Permission.ReadExternalStorage) == Permission.Granted)
            {
                GetPhotos();
            }
            else if (ActivityCompat.ShouldShowRequestPermissionRationale(Activity, Manifest.Permission.ReadExternalStorage))
            {
                _parametersView.Visibility = ViewStates.Visible;
                _noPhotoTextView.Visibility = ViewStates.Visible;
            }
            else
            {
                ActivityCompat.RequestPermissions(Activity, PermissionsExternalStorage, RequestExternalStorageId);
            }
        }

        private void GetPhotos()
        {
            _parametersView.Visibility = ViewStates.Gone;

	        string[] projection = {MediaStore.Images.ImageColumns.Data, MediaStore.Images.ImageColumns.Id, MediaStore.Images.ImageColumns.DateTaken};
	        // LIMIT 10 rides on the sort order string, so the query yields at most the ten images
	        // with the latest date taken.
	        string sortOrder = MediaStore.Images.ImageColumns.DateTaken + " DESC LIMIT 10";
            ICursor cursor = Activity.ContentResolver.Query(MediaStore.Images.Media.ExternalContentUri, projection, null, null, sortOrder);

            if (cursor != null && !cursor.IsClosed && cursor.Count > 0)
            {
                _noPhotoTextView.Visibility = ViewStates.Gone;
                // A non-empty cursor is handed to the adapter and kept open; only an empty cursor
                // is closed here.
                _adapter.Cursor = cursor;
                return;
            }

            cursor?.Close();
            _noPhotoTextView.Visibility = ViewStates.Visible;
        }

        private void LaunchGalleryIntent()
        {
            // Launch gallery selector
            Intent galleryIntent = new Intent(Intent.ActionPick, MediaStore.Images.Media.ExternalContentUri);
            galleryIntent.SetType("image/*");

            Intent chooserIntent = Intent.CreateChooser(galleryIntent, Resources.GetString(Resource.String.new_photo_gallery_intent_chooser_title));
            // The chosen image comes back in OnActivityResult under ChoosePhotoRequestCode.
            StartActivityForResult(chooserIntent, Constants.ChoosePhotoRequestCode);
        }

        private void LaunchCameraCompat()
        {
            // Stops with a message when the device has no camera or no activity handles
            // ACTION_IMAGE_CAPTURE.
            if (!Activity.PackageManager.HasSystemFeature(PackageManager.FeatureCamera) || !IsThereAnAppToTakePictures())
            {
                Snackbar.Make(_mainLayout, Resource.String.new_photo_no_camera, Snackbar.LengthShort).Show();
                return;
            }

            // The folder is created before the permission check, so StartCameraIntent finds _dir
            // set whether it runs now or after the permission answer.
            CreateDirectoryForPictures();

            if (ContextCompat.CheckSelfPermission(Activity, Manifest.Permission.Camera) == Permission.Granted)
            {
                StartCameraIntent();
            }
            else if (ActivityCompat.ShouldShowRequestPermissionRationale(Activity, Manifest.Permission.Camera))
            {
                // After an earlier refusal, an indefinite Snackbar explains the request and its
                // action asks again.
                Snackbar.Make(_mainLayout, Resource.String.new_photo_camera_failed, Snackbar.LengthIndefinite)
                    .SetAction(Resource.String.ok, v => RequestPermissions(PermissionsCamera, RequestCameraId))
                    .Show();
            }
            else
            {
                ActivityCompat.RequestPermissions(Activity, PermissionsCamera, RequestCameraId);
            }
        }

        private void StartCameraIntent()
        {
            // Create intent to take a picture and return control to the calling application
            Intent intent = new Intent(MediaStore.ActionImageCapture);

            // A GUID in the name gives every capture its own file.
            File file = new File(_dir, string.Format("myPhoto_{0}.jpg", Guid.NewGuid()));
            _file = file;

            // The camera app writes the full image to this file URI, so OnActivityResult loads
            // from _file and not from the returned intent.
            intent.PutExtra(MediaStore.ExtraOutput, Uri.FromFile(file));

            StartActivityForResult(intent, Constants.PickPhotoRequestCode);
        }

        private bool IsThereAnAppToTakePictures()
        {
            Intent intent = new Intent(MediaStore.ActionImageCapture);
            var availableActivities = Activity.PackageManager.QueryIntentActivities(intent, PackageInfoFlags.MatchDefaultOnly);
            return availableActivities != null && availableActivities.Count > 0;
        }

        private void CreateDirectoryForPictures()
        {
            // Public Pictures/Sweet folder on external storage. Mkdirs also creates missing
            // parents, and an existing folder is left as is.
            _dir = new File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures), "Sweet");

            if (!_dir.Exists())
                _dir.Mkdirs();
        }

        /// <summary>
        /// Builds a new, filtered bitmap through a rotation matrix. A 90 degree turn swaps the
        /// sides, so 600x400 becomes 400x600. SelectedBitmap must be set.
        /// </summary>
        private void RotateCurrentImage(int degrees)
        {
            var matrix = new Matrix();
            matrix.PostRotate(degrees);

            var rotatedBitmap = Bitmap.CreateBitmap(SelectedBitmap, 0, 0, SelectedBitmap.Width, SelectedBitmap.Height, matrix, true);
            SelectBitmap(rotatedBitmap);
        }

        /// <summary>
        /// Maps the part of the image visible in PhotoView back to bitmap pixels and replaces
        /// SelectedBitmap with that crop; it needs _currentImageBounds from OnMatrixChanged.
        /// </summary>
        private void ComputeCurrentCroppedImage()
        {
            float width = _imageView.Width;
            float height = _imageView.Height;
            float viewfinderRatio = width / height;

            Bitmap drawable = ((BitmapDrawable)_imageView.Drawable).Bitmap;
            float drawableWidth = drawable.Width;
            float drawableHeight = drawable.Height;
            float drawableRatio = drawableWidth / drawableHeight;
            float xRatio = width / drawableWidth;
            float yRatio = height / drawableHeight;
            // maxCropRatio is the fit scale: it is bound by height when the image is relatively
            // taller than the view and by width otherwise. Example: a 1000x1000 view and a 500x500
            // bitmap give a ratio of 2 on both axes.
            float maxCropRatio = drawableRatio < viewfinderRatio ? yRatio : xRatio;
            float left = _currentImageBounds.Left;
            float top = _currentImageBounds.Top;
            float right = _currentImageBounds.Right;
            float bottom = _currentImageBounds.Bottom;
            // This is the total bitmap-to-screen scale. With PhotoView zoom 2 in the example,
            // scale is 4 and the image is drawn 2000 pixels wide.
            float scale = _imageView.Scale * maxCropRatio;

            // A non-positive left means the image runs past the view's left edge, so the visible
            // start is -left/scale and the end is the view's right edge. With left -600 in the
            // example, left becomes 150 and right becomes (600+1000)/4 = 400. Otherwise the image
            // starts inside the view and the crop begins at column 0.
            if (left <= 0)
            {
                right = -left + width;
                left = -left / scale;
            }
            else
            {
                left = 0;
            }

            right /= scale;

            // When the image ends inside the view, right/scale exceeds the bitmap width and is
            // clamped to it.
            if (right > drawableWidth)
            {
                right = drawableWidth;
            }

            // Same mapping for the vertical axis, using top, bottom and the view height.
            if (top <= 0)
            {
                bottom = -top + height;
                top = -top / scale;
            }
            else
            {
                top = 0;
            }

            bottom /= scale;

            if (bottom > drawableHeight)
            {
                bottom = drawableHeight;
            }

            // The int cast comes before the division by 100, so this is integer division and each
            // edge becomes a whole pixel count; for example, 150.456 gives 15046 / 100 = 150.
            var scaledLeft = (int)Math.Round(left * 100) / 100;
            var scaledTop = (int)Math.Round(top * 100) / 100;
            var scaledRight = (int)Math.Round(right * 100) / 100;
            var scaledBottom = (int)Math.Round(bottom * 100) / 100;
            var croppedImageWidth = scaledRight - scaledLeft;

            // Keeps the crop inside the bitmap, because Bitmap.CreateBitmap needs x + width and y
            // + height to stay within the source.
            if (croppedImageWidth + scaledLeft > drawableWidth)
            {
                croppedImageWidth = (int) drawableWidth - scaledLeft;
            }

            var croppedImageHeight = scaledBottom - scaledTop;

            if (croppedImageHeight + scaledTop > drawableHeight)
            {
                croppedImageHeight = (int) drawableHeight - scaledTop;
            }

            // Assigning through the property also resets the Ok label.
            SelectedBitmap = Bitmap.CreateBitmap(SelectedBitmap, scaledLeft, scaledTop, croppedImageWidth, croppedImageHeight);
        }

        #endregion

        #region Actions

        /// <summary>
        /// The base class gets the first chance to handle back. Then the fragment steps from the
        /// recipient view back to the photo step and restores the labels. Returning false lets the
        /// activity handle back.
        /// </summary>
        public override bool OnBackPressed()
        {
            if (base.OnBackPressed())
            {
                return true;
            }

            if (_recipientView.Visibility == ViewStates.Visible)
            {
                SetRecipientViewVisible(false, true);
                _cancelButton.SetText(Resource.String.new_sweet_cancel);
                _okButton.SetText(Resource.String.new_sweet_ok);
                return true;
            }

            return false;
        }

        protected override void CancelButtonClicked(TintButton sender)
        {
            Activity.OnBackPressed();
        }

        /// <summary>
        /// This is a two-step flow. The first press shows the recipient view and relabels the
        /// buttons to back and next. The second press crops to the visible area and starts posting,
        /// passing the task to Forget instead of awaiting it.
        /// </summary>
        protected override void OkButtonClicked(TintButton sender)
        {
            if (_recipientView.Visibility == ViewStates.Visible)
            {
                ComputeCurrentCroppedImage();
                PostSweet().Forget();
            }
            else
            {
                SetRecipientViewVisible(true, true);
                _cancelButton.SetText(Resource.String.new_sweet_back);
                _okButton.SetText(Resource.String.new_sweet_next);
            }
        }

        #endregion

        #region Sweet

        public override SweetType Type => SweetType.Photo;

        protected override Sweet CreateSweet()
        {
            var stream = new System.IO.MemoryStream();
            // PNG is lossless, so the quality argument 0 has no effect; the whole current bitmap
            // goes into the sweet as PNG bytes.
            SelectedBitmap.Compress(Bitmap.CompressFormat.Png, 0, stream);
            var bitmapBytes = stream.ToArray();

            var sweet = Helpers.SweetHelper.NewPhoto(bitmapBytes);

            // Annotation
            if (!string.IsNullOrEmpty(_annotationEditText.Text))
                sweet.Annotation = _annotationEditText.Text;

            return sweet;
        }

        #endregion

        #region Photo View

        /// <summary>
        /// Called by PhotoView on every pan or zoom; only the latest rectangle is kept for
        /// ComputeCurrentCroppedImage.
        /// </summary>
        public void OnMatrixChanged(RectF rect)
        {
            Android.Util.Log.Debug("PHOTOVIEW", "Matrix Changed : {0}", rect);
            _currentImageBounds = rect;
        }

        #endregion

    }
}
