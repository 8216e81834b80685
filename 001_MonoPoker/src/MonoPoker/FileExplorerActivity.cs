/*
 * Lets the user pick an image or PDF file and stores its full path in
 * GlobalApp.Current.UploadDocEntity.filePath before closing. On start it opens either the system
 * document picker (newer Android) or an in-app ListView browser of external storage, and each path
 * falls back to the other when it throws. Results from the system picker come back through
 * OnActivityResult, which turns the content URI into a file path with getPathFromURI and
 * getDataColumn and checks extension and size. A separate WebChromeClient subclass shows
 * JavaScript confirm prompts as native dialogs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Database;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using MonoPoker.Global;
using MonoPoker.Utilities;
using static Android.App.ActionBar;

namespace MonoPoker
{
	/// <summary>
	/// Replaces the WebView's JavaScript confirm prompt with an AlertDialog and reports the user's
	/// choice back to the page.
	/// </summary>
	public class MyWebChromeClient : WebChromeClient
	{

		Context mContext ;
		/// <summary>
		/// Holds the pending prompt's result so the button handlers can answer it; a newer prompt
		/// overwrites it.
		/// </summary>
		private JsResult res;
		public MyWebChromeClient(Context context)
		{
			mContext = context;
		}

		public override bool OnJsConfirm(WebView view, string url,
			string message, JsResult result)
		{
			res = result;
			var builder = new Android.Support.V7.App.AlertDialog.Builder(mContext,Resource.Style.AlertDialogCustom);
			builder.SetMessage(message);
			builder.SetPositiveButton(Android.Resource.String.Ok, new EventHandler<DialogClickEventArgs>(OkAction));
			builder.SetNegativeButton(Android.Resource.String.Cancel, new EventHandler<DialogClickEventArgs>(CancelAction));
			// The dialog cannot be dismissed without a button, so the page always gets either
			// Confirm or Cancel.
			builder.SetCancelable(false);
			builder.Create();
			builder.Show();
			// Returning true tells the WebView the prompt is handled here, so it does not show its
			// own.
			return true;
		}

		private void CancelAction(object sender, DialogClickEventArgs e)
		{
			res.Cancel();
		}

		private void OkAction(object sender, DialogClickEventArgs e)
		{
			res.Confirm();
		}
	}
	[Activity(Theme = "@android:style/Theme.NoTitleBar",
		ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenLayout | ConfigChanges.ScreenSize, UiOptions = UiOptions.SplitActionBarWhenNarrow, LaunchMode = LaunchMode.SingleInstance)]
	public class FileExplorerActivity : Activity
	{
		/// <summary>
		/// Request code shared by StartActivityForResult, OnActivityResult and FinishActivity so
		/// they refer to the same picker launch.
		/// </summary>
		int requestcode = 52;
		private ListView FileListView;
		private ImageView imgFilePickerBack;
		private FileAdapter fileListAdapter;
		private List<FileSystemInfo> fileList;
		private FileSystemInfo fileSystemInfo;
		private System.IO.FileInfo fileinfo;
		Android.Net.Uri uri;
		/// <summary>
		/// Lower-case allow-list used both to filter the in-app list and to check files returned by
		/// the system picker.
		/// </summary>
		String[] extensions = { ".jpg", ".jpeg", ".png", ".pdf" };
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// Registers this instance on the application object before the layout is set and a
			// picker is opened.
			GameApplication.Current.FileExplorerActivity = this;
			SetContentView(Resource.Layout.file_picker);
			openFilePicker();

		}

		public override void OnBackPressed()
		{
			// Base is not called, so Back never closes this screen; only the lobby button does,
			// through GoToLobby.
			Toast.MakeText(this, "Press lobby button to return to lobby.", ToastLength.Short).Show();
		}

		protected override void OnActivityResult(int returnCode, [GeneratedEnum] Result resultCode, Intent data)
		{
			try
			{
				if (returnCode == requestcode && resultCode == Result.Ok && data != null)
				{
					uri = data.Data;
					// If no path can be resolved, getPathFromURI returns null, FileInfo throws,
					// and the catch below falls back to the in-app list.
					fileinfo = new System.IO.FileInfo(getPathFromURI(this, uri));
					if (fileinfo != null && fileinfo.Exists)
					{
						// The extension match ignores case, so ".JPG" or ".PDF" is accepted here.
						if (!extensions.Contains(fileinfo.Extension.ToLowerInvariant()))
						{
							Toast.MakeText(this, "Only jpg, jpeg, png, pdf files are supported.", ToastLength.Short).Show();
							ShowNativeExplorer();
							return;
						}
						// PDFs are capped at 2 MB (2 × 1024 × 1024 bytes) and images at 10 MB; an
						// over-limit file reopens the picker instead of closing.
						if (fileinfo.Extension.ToLowerInvariant().Contains("pdf"))
						{
							if (fileinfo.Length > 2097152)
							{
								Toast.MakeText(this, "Can't attach files larger than 2 MB.", ToastLength.Short).Show();
								ShowNativeExplorer();
								return;
							}
						}
						else
						{
							if (fileinfo.Length > 10485760)
							{
								Toast.MakeText(this, "Can't attach files larger than 10 MB.", ToastLength.Short).Show();
								ShowNativeExplorer();
								return;
							}
						}
						GlobalApp.Current.UploadDocEntity.filePath = fileinfo.FullName;
					}
					else
					{
						Toast.MakeText(this, "File not found. please check.", ToastLength.Short).Show();
						GlobalApp.Current.UploadDocEntity.filePath = string.Empty;
					}
				}
				// Reached on cancel, on a request code mismatch and on success alike, so the
				// activity closes whether or not a path was stored.
				Finish();
			}
			catch(Exception ex)
			{
				LogManager.WriteToFile(LogManager.LogTags.UPLOAD_DOC, ex,"OnActivityResult");
				ShowAppExplorer();
			}
		}
		public void imgFilePicker_Click(object sender, EventArgs e)
		{

			GoToLobby();
		}
		public void FileListView_Click(object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
		{
			try
			{
				// Entries can be null because RefreshFilesList adds the parent of the storage root
				// as its first item, so tapping it does nothing.
				if (fileList != null && fileList[e.Position] != null)
				{
					var item = fileList[e.Position];

					if (FileHelper.IsFile(item))
					{
						if (item.Extension.ToLowerInvariant().Contains("pdf")) //Checking Extension using Contains because pdf file may name varies in device.
						{
							// Size is measured by reading the whole file into memory, using the
							// same 2 MB and 10 MB limits as OnActivityResult.
							var fileLength = System.IO.File.ReadAllBytes(item.FullName).Length;
							if (fileLength > 2097152)
							{
								Toast.MakeText(this, "Can't attach files larger than 2 MB.", ToastLength.Short).Show();
								ShowNativeExplorer();
								return;
							}
						}
						else
						{
							var fileLength = System.IO.File.ReadAllBytes(item.FullName).Length;
							if (fileLength > 10485760)
							{
								Toast.MakeText(this, "Can't attach files larger than 10 MB.", ToastLength.Short).Show();
								ShowNativeExplorer();
								return;
							}
						}
						GlobalApp.Current.UploadDocEntity.filePath = item.FullName;
						Finish();
					}else if(item != null)
					{
						// A tapped directory, including the parent entry at position 0, becomes
						// the new listing.
						RefreshFilesList(item.FullName);
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.WriteToFile(LogManager.LogTags.UPLOAD_DOC, ex, "FileListView_Click");
			}

		}

		public void openFilePicker()
		{
			imgFilePickerBack = FindViewById<ImageView>(Resource.Id.imgFilePickerBack1);
			imgFilePickerBack.Click += new EventHandler(imgFilePicker_Click);

			// API levels above KitKat get the system picker; KitKat and older use the in-app
			// browser.
			if (Android.OS.Build.VERSION.SdkInt > BuildVersionCodes.Kitkat)
			{
				ShowNativeExplorer();
			}
			else
			{
				ShowAppExplorer();
			}
		}

		public void ShowAppExplorer()
		{
			try
			{
				FileListView = FindViewById<ListView>(Resource.Id.fileListView);
				// ShowAppExplorer can run more than once (after a failed native pick), so the
				// handler is removed before being added to keep exactly one attached.
				FileListView.ItemClick -= FileListView_Click;
				FileListView.ItemClick += FileListView_Click;

				this.fileListAdapter = new FileAdapter(this);
				// Browsing starts at the external storage root.
				this.RefreshFilesList(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath);
			}
			catch (Exception ex)
			{
				LogManager.WriteToFile(LogManager.LogTags.UPLOAD_DOC, ex, "ShowAppExplorer");
				Finish();
			}
		}

		private void RefreshFilesList(string directory)
		{
			try
			{
				this.fileList = new List<FileSystemInfo>();

				var directoryInfo = new DirectoryInfo(directory);
				// The parent directory is always the first row so the user can go up one level.
				this.fileSystemInfo = System.IO.Directory.GetParent(directory);
				this.fileList.Add(this.fileSystemInfo);
				foreach (var item in directoryInfo.GetFileSystemInfos().Where(item => FileHelper.IsVisible(item)))
				{
					// Directories are always listed so the user can navigate; files are kept only
					// if their extension, in any case, is one of the allowed ones.
					if (FileHelper.IsDirectory(item) || extensions.Contains(item.Extension.ToLowerInvariant()))
						this.fileList.Add(item);
				}
				this.fileListAdapter.SetValues(this.fileList);
				FileListView.Adapter = this.fileListAdapter;
				FileListView.RefreshDrawableState();
			}
			catch (Exception ex)
			{
				LogManager.WriteToFile(LogManager.LogTags.UPLOAD_DOC, ex, "RefreshFilesList");
			}
		}

		public void ShowNativeExplorer()
		{
			try
			{
				var intent = new Intent(Intent.ActionOpenDocument);
				intent.AddCategory(Intent.CategoryOpenable);

				// NoHistory keeps the picker activity out of the back stack once the user leaves
				// it.
				intent.SetFlags(ActivityFlags.NoHistory);
				// Any MIME type is offered; the extension and size rules are enforced only after a
				// file comes back.
				intent.SetType("*/*");

				StartActivityForResult(intent, requestcode);
			}
			catch (Exception ex)
			{
				LogManager.WriteToFile(LogManager.LogTags.UPLOAD_DOC, ex, "ShowNativeExplorer");
				// If the system picker cannot be started, the in-app browser is shown instead.
				ShowAppExplorer();
			}
		}

		public void HideNativeExplorer()
		{
			// Closes a system picker still open under requestcode, so none is left behind when
			// this activity is destroyed.
			FinishActivity(requestcode);
		}


		/// <summary>
		/// Maps a picker URI to a file system path, or null when no case matches.
		/// </summary>
		public string getPathFromURI(Context context, Android.Net.Uri uri)
		{
			// DocumentProvider
			if (Build.VERSION.SdkInt >= BuildVersionCodes.Kitkat && DocumentsContract.IsDocumentUri(context, uri))
			{
				// ExternalStorageProvider
				if (isExternalStorageDocument(uri))
				{
					string docId = DocumentsContract.GetDocumentId(uri);
					// External storage document ids look like "primary:Download/a.pdf", which
					// yields the external storage directory followed by "/Download/a.pdf"; other
					// volume types fall through to null.
					string[] split = docId.Split(':');
					string type = split[0];

					if ("primary".Equals(type, StringComparison.OrdinalIgnoreCase))
					{
						return Android.OS.Environment.ExternalStorageDirectory + "/" + split[1];
					}
				}
				else if (isDownloadsDocument(uri))
				{
					string id = DocumentsContract.GetDocumentId(uri);
					Android.Net.Uri contentUri = ContentUris.WithAppendedId(
							Android.Net.Uri.Parse("content://downloads/public_downloads"), long.Parse(id));
					return getDataColumn(context, contentUri, null, null);

				}
				else if (isMediaDocument(uri))
				{
					string docId = DocumentsContract.GetDocumentId(uri);
					// Media ids look like "image:42": the prefix chooses the MediaStore table and
					// "42" is matched against _id; an unrecognised prefix leaves contentUri null.
					string[] split = docId.Split(':');
					string type = split[0];

					Android.Net.Uri contentUri = null;
					if ("image".Equals(type))
					{
						contentUri = Android.Provider.MediaStore.Images.Media.ExternalContentUri;
					}
					else if ("video".Equals(type))
					{
						contentUri = Android.Provider.MediaStore.Video.Media.ExternalContentUri;
					}
					else if ("audio".Equals(type))
					{
						contentUri = Android.Provider.MediaStore.Audio.Media.ExternalContentUri;
					}

					string selection = "_id=?";
					string[] selectionArgs = new string[] { split[1] };

					return getDataColumn(context, contentUri, selection, selectionArgs);
				}
			}
			// MediaStore (and general)
			else if ("content".Equals(uri.Scheme, StringComparison.OrdinalIgnoreCase))
			{
				return getDataColumn(context, uri, null, null);
			}
			// File
			else if ("file".Equals(uri.Scheme, StringComparison.OrdinalIgnoreCase))
			{
				return uri.Path;
			}

			return null;
		}

		/// <summary>
		/// Reads the _data column of the first row matching the query; returns null when the cursor
		/// is null, empty or the query throws.
		/// </summary>
		public string getDataColumn(Context context, Android.Net.Uri uri, string selection, string[] selectionArgs)
		{
			ICursor cursor = null;
			string column = "_data";
			string[] projection = { column };

			try
			{
				cursor = context.ContentResolver.Query(uri, projection, selection, selectionArgs, null);
				if (cursor != null && cursor.MoveToFirst())
				{
					int index = cursor.GetColumnIndexOrThrow(column);
					return cursor.GetString(index);
				}
			}
			catch (Exception ex)
			{
				LogManager.WriteToFile(LogManager.LogTags.UPLOAD_DOC, ex,"getDataColumn");
			}
			finally
			{
				// Runs on every exit, including the early return, so the cursor is always closed.
				if (cursor != null)
					cursor.Close();
			}
			return null;
		}

		/// <summary>
		/// The three authority checks decide which branch of getPathFromURI decodes the document
		/// id.
		/// </summary>
		public bool isExternalStorageDocument(Android.Net.Uri uri)
		{
			return "com.android.externalstorage.documents".Equals(uri.Authority);
		}

		public bool isDownloadsDocument(Android.Net.Uri uri)
		{
			return "com.android.providers.downloads.documents".Equals(uri.Authority);
		}

		public bool isMediaDocument(Android.Net.Uri uri)
		{
			return "com.android.providers.media.documents".Equals(uri.Authority);
		}

		public void GoToLobby()
		{
			// Finish is posted to the UI thread, so GoToLobby can be called from any thread.
			RunOnUiThread(() =>
			{
				try
				{
					LogManager.WriteToFile(LogManager.LogTags.CASHIER, "GoToLobby", "Going back to lobby", "FileExplorer");
					Finish();
				}
				catch (Exception ex)
				{
					LogManager.WriteToFile(LogManager.LogTags.CASHIER, ex, "GoToLobby");
				}
			});
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			// Runs after base.OnDestroy so a picker launched by this activity does not outlive it.
			this.HideNativeExplorer();
		}

		protected override void OnPause()
		{
			base.OnPause();

		}
		protected override void OnStop()
		{
			base.OnStop();
		}
	}
}
