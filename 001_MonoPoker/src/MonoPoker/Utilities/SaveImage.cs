/*
 * Keeps the locally stored lobby theme images in step with the lists the server sends. SaveImage
 * compares each server list with the list saved as JSON in shared preferences, deletes files for
 * entries that are gone or changed, and drops entries whose files are missing. It then writes the
 * reduced list back and starts a DownloadTheme for each server entry not yet held. DownloadTheme
 * fetches one image and saves a screen-sized copy and a thumbnail; on a successful save it adds
 * the entry to the shared bag and rewrites the preference JSON. Final-table and logo images are
 * compared by stored file name and handed to their own downloaders when the name differs.
 */
using Android.Content;
using Android.Graphics;
using Android.Preferences;
using Android.Util;
using Android.Views;
using Java.IO;
using MonoPoker.Controllers;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.entities;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace MonoPoker.Utilities
{
    /// <summary>
    /// All the work runs from the constructor; apart from Dispose and the static members, the class
    /// exposes nothing to call.
    /// </summary>
    public class SaveImage : IDisposable
    {
        /// <summary>
        /// Builds the on-disk name from the kind, the id and the last path segment of fullImg. For
        /// example, IsTable true, id 5 and fullImg "themes/green/felt.png" give
        /// "table@5##felt.png"; thumbnails use the same name with a "tn@" prefix.
        /// </summary>
        public static string GetImageName(bool IsTable, ImgModel imgModel)
        {
            string[] arr = imgModel.fullImg.Split("/");
            return $"{(IsTable ? "table" : "bg")}@{imgModel.id}##{arr[arr.Length - 1]}";
        }
        Context context;
        public SaveImage(Context context, string imagePath, List<ImgModel> bgimages, List<ImgModel> tableImages, List<FinalTable> finalTable, LogoModel logoImages)
        {
            this.imagePath = imagePath;
            prefs =  PreferenceManager.GetDefaultSharedPreferences(context);
            this.context = context;
            // Height is the shorter side and width the longer, so sizes are landscape whatever the
            // current orientation: a 1080 by 2340 display gives width 2340 and height 1080. These
            // statics are set before any download starts.
            height = Math.Min(context.Resources.DisplayMetrics.WidthPixels, context.Resources.DisplayMetrics.HeightPixels);
            width = Math.Max(context.Resources.DisplayMetrics.WidthPixels, context.Resources.DisplayMetrics.HeightPixels);
            // The thumbnail size comes from the theme list item dimensions, truncated to whole
            // pixels.
            heightTN = (int)context.Resources.GetDimension(Resource.Dimension.theme_list_item_height);
            widthTN = (int)context.Resources.GetDimension(Resource.Dimension.theme_list_item_width);

            // tablePref holds the JSON under BGIMGS_JSON and is paired with bgimages below; bgPref
            // holds TABLEIMGS_JSON and is paired with tableImages.
            var tablePref = prefs.GetString(Constants.BGIMGS_JSON, "");
            var bgPref = prefs.GetString(Constants.TABLEIMGS_JSON, "");

            // Theme syncing runs only when both server lists are present; if either is null,
            // neither kind is touched.
            if (bgimages != null && tableImages != null)
            {
                SetRemoteTheme(tablePref, bgimages, false);
                SetRemoteTheme(bgPref, tableImages, true);
            }

            SetFinalTableImage(finalTable);

            // With no logo model, the stored logo name is cleared, so no logo file name stays
            // recorded.
            if(logoImages != null) SetLogoImage(logoImages.fgImg); 
            else
            {
                var editor = prefs.Edit();
                editor.PutString("logo_image_name", "");
                editor.Apply();
            }
        }

        /// <summary>
        /// For each final table with both images named, compares the computed file name with the
        /// one stored under the def key (type "default") or the spe key (any other type). A match
        /// means the file is current, so it is skipped; otherwise the stored name is blanked before
        /// DownloadFinalTable starts.
        /// </summary>
        private void SetFinalTableImage(List<FinalTable> finalTable)
        {
            if(finalTable != null && finalTable.Count > 0)
            {
                foreach(var it in finalTable)
                { 
                    if(!string.IsNullOrEmpty(it.bgImg) && !string.IsNullOrEmpty(it.tableImg))
                    {
                        ISharedPreferences sharedPreferences = PreferenceManager.GetDefaultSharedPreferences(context);
                        string fileName = Utility.GetFinalImageName(it);
                        ISharedPreferencesEditor editor = sharedPreferences.Edit();
                        if (sharedPreferences.GetString((it.type == "default" ? "final_table_def_image_name" : "final_table_spe_image_name"), "") == fileName) continue;

                        editor.PutString((it.type == "default" ? "final_table_def_image_name" : "final_table_spe_image_name"), "");
                        editor.Apply();
                        new DownloadFinalTable(context, it, imagePath);
                    }    
                }
            }
        }

        /// <summary>
        /// Runs the same name check for the logo: an equal stored name returns early; otherwise the
        /// name is blanked and a download begins. An empty logo string does neither.
        /// </summary>
        private void SetLogoImage(string logoImages)
        {
            if (!string.IsNullOrEmpty(logoImages))
            {
                ISharedPreferences sharedPreferences = PreferenceManager.GetDefaultSharedPreferences(context);
                string fileName = Utility.GetLogoImageName(logoImages);
                ISharedPreferencesEditor editor = sharedPreferences.Edit();
                if (sharedPreferences.GetString("logo_image_name", "") == fileName) return;

                editor.PutString("logo_image_name", "");
                editor.Apply();
                new DownloadLogoImage(context, logoImages, imagePath); //Start the downloadng logo img
            }
            Dispose();
        }
        


        string imagePath = string.Empty;

        /// <summary>
        /// Example: saved [1:a.png, 2:b.png] and server [1:a.png, 2:c.png, 3:d.png]. remList is
        /// [1], because entry 2 changed its fullImg, so saved entry 2 goes to depList and its files
        /// are deleted. If the file for 1 still exists, the shrunk list is [1] and is saved, and
        /// server entries 2 and 3 are downloaded.
        /// </summary>
        private void SetRemoteTheme(string json, List<ImgModel> listFromServer, bool IsTable)
        {
            if (!string.IsNullOrEmpty(json) && json != "[]")
            {
                var tableList = JsonConvert.DeserializeObject<List<ImgModel>>(json);
                if (tableList != null)
                {
                    // An entry counts as unchanged only if both id and fullImg match, so a new
                    // image URL under the same id is treated as removed and fetched again.
                    var remList = listFromServer.Where(x => tableList.Any(y => x.id == y.id && x.fullImg == y.fullImg)).ToList();

                    // Delete deprecated remote images
                    List<ImgModel> depList = new List<ImgModel>();
                    foreach (var avl in tableList)
                    {
                        if (!remList.Exists(x => x.id == avl.id))
                        {
                            depList.Add(avl);
                        }
                    }
                    DeleteDepricatedThemeImages(depList, IsTable);


                    // Delete non existing files and save shrinked list as json
                    var listShrinked = ImagesAvailable(remList, IsTable)?.ToList();
                    string resultImgs = JsonConvert.SerializeObject(listShrinked ?? new List<ImgModel>());
                    var editor = prefs.Edit();
                    editor.PutString(IsTable ? Constants.TABLEIMGS_JSON : Constants.BGIMGS_JSON, resultImgs);
                    // Commit writes synchronously, so the reduced list is stored before any
                    // download started below can rewrite the same key.
                    editor.Commit();

                    List<ImgModel> listToAdd = new List<ImgModel>();
                    foreach (var avl in listFromServer)
                    {
                        // Matching is by id only, against the shrunk list, so entries dropped for
                        // a missing file are downloaded again.
                        if (listShrinked == null || !listShrinked.Exists(x => x.id == avl.id))
                        {
                            listToAdd.Add(avl);
                        }
                    }
                    this.SaveNewThemeImages(listToAdd, IsTable);
                }
            }
            else
            {
                // With nothing saved (an empty string or "[]"), the bag for this kind is reset and
                // every server entry is downloaded.
                if (IsTable)
                {
                    UserPrefrences.TableImagesList = new ConcurrentBag<ImgModel>();
                }
                else
                {
                    UserPrefrences.BackgroundImagesList = new ConcurrentBag<ImgModel>();
                }
                this.SaveNewThemeImages(listFromServer, IsTable);
            }
        }

        /// <summary>
        /// Each entry gets its own DownloadTheme, which shares the current bag for its kind. An
        /// exception for one entry is logged, and the loop goes on to the next.
        /// </summary>
        private void SaveNewThemeImages(List<ImgModel> listToAdd, bool IsTable)
        {
            if (listToAdd?.Count > 0)
            {
                foreach (var img in listToAdd)
                {
                    try
                    {
                        ConcurrentBag<ImgModel> imagesList = IsTable ? UserPrefrences.TableImagesList : UserPrefrences.BackgroundImagesList;
                        new DownloadTheme(img, imagePath, IsTable, ref imagesList, context, prefs);
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.WPT, ex, "SaveImage:SaveNewThemeImages");
                    }
                }
            }
        }

        /// <summary>
        /// Full-size and thumbnail target sizes in pixels. They are static, so the most recent
        /// SaveImage construction sets them for all later downloads.
        /// </summary>
        public static int height;
        public static int width;
        public static int heightTN;
        public static int widthTN;

        /// <summary>
        /// Checks each entry's file through Utility.IsImageAvailable, removes the missing ones from
        /// list in place, and installs the rest as the new bag. On an exception, the bag for this
        /// kind is returned as it stands.
        /// </summary>
        private ConcurrentBag<ImgModel> ImagesAvailable(List<ImgModel> list, bool IsTable)
        {
            List<ImgModel> listToDelete = new List<ImgModel>();
            try
            {
                for (int a = 0; a < list.Count; a++)
                {
                    if (!Utility.IsImageAvailable(context, GetImageName(IsTable, list[a])))
                        listToDelete.Add(list[a]);
                }
                foreach (ImgModel img in listToDelete)
                {
                    list.Remove(img);
                }
                if (IsTable)
                {
                    UserPrefrences.TableImagesList = new System.Collections.Concurrent.ConcurrentBag<ImgModel>(list);
                }
                else
                {
                    UserPrefrences.BackgroundImagesList = new System.Collections.Concurrent.ConcurrentBag<ImgModel>(list);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.WPT, ex, "SaveImage:ImagesAvailable");
            }
            return IsTable ? UserPrefrences.TableImagesList : UserPrefrences.BackgroundImagesList;
        }

        /// <summary>
        /// Deletes both the full-size file and its "tn@" thumbnail for each entry given.
        /// </summary>
        private void DeleteDepricatedThemeImages(List<ImgModel> listToDelete, bool IsTable)
        {
            if (listToDelete?.Count > 0)
            {
                foreach (var img in listToDelete)
                {
                    DeleteImages(GetImageName(IsTable, img));
                    DeleteImages("tn@" + GetImageName(IsTable, img));
                }
            }
        }

        /// <summary>
        /// Files live in the private app directory "imageTheme". A missing file is skipped, and any
        /// error is logged rather than thrown.
        /// </summary>
        private void DeleteImages(string savedimagepath)
        {
            try
            {
                ContextWrapper contextWrapper = new ContextWrapper(context);
                File directory = contextWrapper.GetDir("imageTheme", FileCreationMode.Private);

                File filetodelete = new File(directory, savedimagepath);
                if (filetodelete.Exists())
                {
                    filetodelete.Delete();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.WPT, ex, "DeleteImages");
            }
        }

        private ISharedPreferences prefs;

        #region Disposable implementation

        private bool disposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only records that disposal happened; no resources are released here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.disposed = true;
            }
        }

        ~SaveImage()
        {
            Dispose(false);
        }
        #endregion
    }





    /// <summary>
    /// Downloads one theme image and saves it. The work starts in the constructor, so creating the
    /// object is enough.
    /// </summary>
    public class DownloadTheme : IDisposable
    {
        ImgModel imgModel;
        bool IsTable;
        ConcurrentBag<ImgModel> concurrentBag;
        Context context;
        ISharedPreferences prefs;
        /// <summary>
        /// The bag is stored by reference, so images added on success land in the same bag that
        /// SaveNewThemeImages passed in.
        /// </summary>
        public DownloadTheme(ImgModel imgModel, string imagePath, bool IsTable, ref ConcurrentBag<ImgModel> concurrentBag, Context context, ISharedPreferences prefs)
        {
            this.imgModel = imgModel;
            this.IsTable = IsTable;
            this.concurrentBag = concurrentBag;
            this.context = context;
            this.prefs = prefs;
            using (var client = new ImageDownloadWebClient())
            {
                client.DownloadDataCompleted += new DownloadDataCompletedEventHandler(Client_DownloadDataCompleted);
                client.DownloadDataAsync(new Uri(imagePath + imgModel.fullImg));
            }
        }

        /// <summary>
        /// Only a successful download is decoded. The bitmap is built from the raw bytes, and
        /// saving moves to a background task.
        /// </summary>
        private void Client_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                byte[] bytes = e.Result;
                Bitmap image = BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length);
                StartThemeSaving(image);
            }
        }

        /// <summary>
        /// Saves on a thread pool task, screen-sized copy first. Only if that save reports success
        /// is the entry added to the bag, the whole bag serialized to the preference key for its
        /// kind, and the lobby asked to merge themes. The thumbnail is then saved under the "tn@"
        /// name in either case.
        /// </summary>
        public void StartThemeSaving(Bitmap image)
        {
            Task.Run(() =>
            {
                try
                {
                    string saveFileName = SaveImage.GetImageName(IsTable, imgModel);
                    if(Utility.SaveThemeImage(context, ResizeImage(image, new int[2] { SaveImage.width, SaveImage.height}), saveFileName))
                    {
                        concurrentBag.Add(imgModel);
                        var ImgJson = JsonConvert.SerializeObject(concurrentBag);
                        var editor = prefs.Edit();
                        editor.PutString(IsTable ? Constants.TABLEIMGS_JSON : Constants.BGIMGS_JSON, ImgJson);
                        // Apply writes asynchronously, and the ConcurrentBag lets several
                        // DownloadTheme tasks add entries at the same time.
                        editor.Apply();
                        LobbyController.Current.MergeTheme(context, false);
                    }
                    Utility.SaveThemeImage(context, ResizeImage(image, new int[2] { SaveImage.widthTN, SaveImage.heightTN}), "tn@" + saveFileName);
                    Dispose();
                }
                catch(Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.WPT, ex, "DownloadTheme:StartThemeSaving");
                }
            });
        }



        private Bitmap ResizeImage(Bitmap image, int[] size)
        {
            // Scales to exactly the size given, width first, without keeping the aspect ratio and
            // with filtering off.
            Bitmap resizedBitmap = Bitmap.CreateScaledBitmap(image, size[0], size[1], false);
            return resizedBitmap;
        }


        #region Disposable implementation

        private bool disposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.disposed = true;
            }
        }

        ~DownloadTheme()
        {
            Dispose(false);
        }
        #endregion
    }
}
