/*
 * Shows a full-screen popup for viewing and editing a note about another player, tagged with one
 * of nine colour swatches. The constructor inflates the Notes layout, wires every handler, and
 * fills the text and the highlighted swatch from an existing note entity, or falls back to swatch
 * 0 when none is given. The selected swatch number lives in the color field, which the constructor
 * and swatch clicks set. SaveNotes reads it together with the text, roomName, playerid and
 * playerName and hands them to GameController. Save, Cancel and a confirmed Delete all end by
 * invoking BtnCancelClick, so the caller must assign it before any of those buttons is pressed.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MonoPoker.Global;
using MonoPoker.Priridor.entities;
using MonoPoker.Utilities;

namespace MonoPoker.Controllers.Popups
{
    public class NotesPopup : PopupWindow
    {
        /// <summary>
        /// The constructor never sets this, so it must be assigned before Delete or Save is used;
        /// the delete checks and SaveNotes key on it.
        /// </summary>
        public int playerid;
        /// <summary>
        /// Called by Cancel, by Save after saving and by a confirmed Delete; the popup never
        /// dismisses itself, so closing is left to this callback.
        /// </summary>
        public System.Action BtnCancelClick;
        public System.Action BtnSaveClick;
        private Typeface typefaceCalibri;

        public string roomName;
        string playerName;
        /// <summary>
        /// The number of the selected swatch, matching the suffix of the rlNotesColorN view ids (0
        /// to 8); it stays 0 when no note entity is passed.
        /// </summary>
        int color;

        TextView lblNotesUserName, lblNotesDeleteMsg;
        ImageView btnNotesEdit, btnNotesDelete;
        Button btnNotesSave, btnNotesCancel, btnNotesDeleteDelete, btnNotesDeleteCancel;
        EditText txtNotes;
        /// <summary>
        /// The delete confirmation overlay inside the same content view: the delete icon shows it,
        /// and its own Cancel hides it again.
        /// </summary>
        RelativeLayout rlPopupDelete;
        /// <summary>
        /// rlNotesColor is the swatch found at runtime from the entity's color; the other nine are
        /// the fixed swatches.
        /// </summary>
        RelativeLayout rlNotesColor1, rlNotesColor2, rlNotesColor3, rlNotesColor4, rlNotesColor5, rlNotesColor6, rlNotesColor7, rlNotesColor8, rlNotesColor0, rlNotesColor;
         


        public NotesPopup(Activity mActivity, UserNoteEntity objUserNoteDataEntity, string UserName)
        {

            // Focusable lets the EditText inside the popup take keyboard input, and -1
            // (MatchParent) makes the popup fill the screen.
            this.Focusable = true;
            this.Width = -1;
            this.Height = -1;

            ContentView = View.Inflate(mActivity, Resource.Layout.Notes, null);
            typefaceCalibri = Utility.getCalibri(mActivity.ApplicationContext);

            lblNotesUserName = ContentView.FindViewById<TextView>(Resource.Id.lblNotesUserName);
            btnNotesEdit = ContentView.FindViewById<ImageView>(Resource.Id.btnNotesEdit);
            btnNotesDelete = ContentView.FindViewById<ImageView>(Resource.Id.btnNotesDelete);
            btnNotesSave = ContentView.FindViewById<Button>(Resource.Id.btnNotesSave);
            btnNotesCancel = ContentView.FindViewById<Button>(Resource.Id.btnNotesCancel);
            txtNotes = ContentView.FindViewById<EditText>(Resource.Id.txtNotes);
            rlNotesColor1 = ContentView.FindViewById<RelativeLayout>(Resource.Id.rlNotesColor1);
            rlNotesColor2 = ContentView.FindViewById<RelativeLayout>(Resource.Id.rlNotesColor2);
            rlNotesColor3 = ContentView.FindViewById<RelativeLayout>(Resource.Id.rlNotesColor3);
            rlNotesColor4 = ContentView.FindViewById<RelativeLayout>(Resource.Id.rlNotesColor4);
            rlNotesColor5 = ContentView.FindViewById<RelativeLayout>(Resource.Id.rlNotesColor5);
            rlNotesColor6 = ContentView.FindViewById<RelativeLayout>(Resource.Id.rlNotesColor6);
            rlNotesColor7 = ContentView.FindViewById<RelativeLayout>(Resource.Id.rlNotesColor7);
            rlNotesColor8 = ContentView.FindViewById<RelativeLayout>(Resource.Id.rlNotesColor8);
            rlNotesColor0 = ContentView.FindViewById<RelativeLayout>(Resource.Id.rlNotesColor0);
            lblNotesDeleteMsg = ContentView.FindViewById<TextView>(Resource.Id.lblNotesDeleteMsg);
            btnNotesDeleteDelete = ContentView.FindViewById<Button>(Resource.Id.btnNotesDeleteDelete);
            btnNotesDeleteCancel = ContentView.FindViewById<Button>(Resource.Id.btnNotesDeleteCancel);
            rlPopupDelete = ContentView.FindViewById<RelativeLayout>(Resource.Id.rlPopupDelete);

            lblNotesUserName.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
            lblNotesDeleteMsg.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
            btnNotesSave.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
            btnNotesCancel.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
            btnNotesDeleteDelete.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
            btnNotesDeleteCancel.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
            txtNotes.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);

            // Cancel discards edits only by not saving them; nothing is written back.
            btnNotesCancel.Click += (s, e) =>
            {
                this.BtnCancelClick.Invoke();
            };
            // The icon only opens the confirmation overlay; the actual deletion happens on the
            // overlay's Delete button.
            btnNotesDelete.Click += btnNotesIconDelete_Click;
            btnNotesDeleteDelete.Click += btnNotesDelete_Click;
            btnNotesDeleteCancel.Click += (s, e) =>
            {
                rlPopupDelete.Visibility = ViewStates.Gone;
            };
            btnNotesEdit.Click += BtnNotesEdit_Click;
            btnNotesSave.Click += btnNotesSave_Click;
            // All nine swatches share one handler, which tells them apart by the sender.
            rlNotesColor1.Click += RlNotesColor_Click;
            rlNotesColor2.Click += RlNotesColor_Click;
            rlNotesColor3.Click += RlNotesColor_Click;
            rlNotesColor4.Click += RlNotesColor_Click;
            rlNotesColor5.Click += RlNotesColor_Click;
            rlNotesColor6.Click += RlNotesColor_Click;
            rlNotesColor7.Click += RlNotesColor_Click;
            rlNotesColor8.Click += RlNotesColor_Click;
            rlNotesColor0.Click += RlNotesColor_Click;

            // playerName is kept for the confirmation text and for SaveNotes.
            lblNotesUserName.Text = playerName = UserName;
            lblNotesDeleteMsg.Text = "Are you sure you want to delete notes for player " + playerName + "?";

            if (objUserNoteDataEntity != null)
            {
                color = objUserNoteDataEntity.color;
                // The swatch is found by name: a stored color of 3 gives "rlNotesColor3", which
                // GetIdentifier turns into that view's id. A black background marks it as
                // selected.
                string strRlId = "rlNotesColor" + objUserNoteDataEntity.color.ToString();
                int id = mActivity.Resources.GetIdentifier(strRlId, "id", mActivity.PackageName);
                rlNotesColor = ContentView.FindViewById<RelativeLayout>(id);
                rlNotesColor.SetBackgroundColor(Color.Black);

                if (!string.IsNullOrEmpty(objUserNoteDataEntity.note))
                {
                    txtNotes.Text = objUserNoteDataEntity.note;
                    // Puts the cursor after the loaded text so typing appends to it.
                    txtNotes.SetSelection(txtNotes.Length());
                }
                btnNotesDelete.Visibility = ViewStates.Visible;
            }
            else
            {
                rlNotesColor0.SetBackgroundColor(Color.Black);
                // Invisible rather than Gone keeps the icon's space in the layout when there is no
                // note to delete.
                btnNotesDelete.Visibility = ViewStates.Invisible;
            }

            // The icon image reflects whether GameController reports notes for the entity's
            // opponentId; without an entity the plain icon is used.
            if (objUserNoteDataEntity != null && GameController.Current.IsUserNotesAvailable((objUserNoteDataEntity.opponentId)))
                btnNotesDelete.SetImageResource(Resource.Drawable.deleteselect);
            else
                btnNotesDelete.SetImageResource(Resource.Drawable.delete);
        }

        void TxtNotes_KeyPress(object sender, View.KeyEventArgs e)
        {
            if (e.KeyCode == Keycode.Enter)
            {
                txtNotes.Enabled = false;
            }
        }

        /// <summary>
        /// Clears all nine swatches to transparent, then blacks out the sender, so exactly one
        /// stays highlighted. The swatch number comes from the view's Tag: a Tag of "5" sets color
        /// to 5. Each Tag must therefore be a numeric string, or Convert.ToInt32 throws.
        /// </summary>
        void RlNotesColor_Click(object sender, EventArgs e)
        {
            rlNotesColor1.SetBackgroundColor(Color.Transparent);
            rlNotesColor2.SetBackgroundColor(Color.Transparent);
            rlNotesColor3.SetBackgroundColor(Color.Transparent);
            rlNotesColor4.SetBackgroundColor(Color.Transparent);
            rlNotesColor5.SetBackgroundColor(Color.Transparent);
            rlNotesColor6.SetBackgroundColor(Color.Transparent);
            rlNotesColor7.SetBackgroundColor(Color.Transparent);
            rlNotesColor8.SetBackgroundColor(Color.Transparent);
            rlNotesColor0.SetBackgroundColor(Color.Transparent);
            var selectedRelative = sender as RelativeLayout;
            selectedRelative.SetBackgroundColor(Color.Black);
            color = Convert.ToInt32(selectedRelative.Tag.ToString());
        }

        void TxtNotes_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            if (e.ActionId == Android.Views.InputMethods.ImeAction.Done)
            {
                txtNotes.Enabled = false;
            }
        }

        /// <summary>
        /// Enables the text field and gives it focus and a visible cursor so it can be edited.
        /// </summary>
        void BtnNotesEdit_Click(object sender, EventArgs e)
        {
            txtNotes.Enabled = true;
            txtNotes.SetCursorVisible(true);
            txtNotes.RequestFocus();
        }

        /// <summary>
        /// Saves first and then closes through the shared callback, so the save always comes before
        /// the caller's close handling.
        /// </summary>
        public void btnNotesSave_Click(object sender, EventArgs e)
        {
            SaveNotes();
            this.BtnCancelClick.Invoke();
        }
        /// <summary>
        /// Sends whatever text is present, even an empty one, with the selected colour and ids,
        /// then records a "Notes_Saved" analytics event. Being internal, it can also be called
        /// without pressing Save.
        /// </summary>
        internal void SaveNotes()
        {
            GameController.Current.SaveNotesByUser(roomName, txtNotes.Text, color, playerid, playerName);
            GlobalApp.Current.RegisterAppsFlyerEvent("Notes_Saved", GameApplication.Current.ApplicationContext);
        }
        /// <summary>
        /// Rechecks that notes exist for playerid. If none do, nothing happens and the confirmation
        /// overlay stays open. Otherwise it deletes, clears the text and closes.
        /// </summary>
        void btnNotesDelete_Click(object sender, EventArgs e)
        {
            if (GameController.Current.IsUserNotesAvailable(playerid))
            {
                GameController.Current.DeleteNotesByUser(playerid);
                txtNotes.Text = string.Empty;
                this.BtnCancelClick.Invoke();
            }
        }

        /// <summary>
        /// The confirmation opens only when GameController reports notes for playerid; otherwise
        /// the click has no effect.
        /// </summary>
        void btnNotesIconDelete_Click(object sender, EventArgs e)
        {
            if (GameController.Current.IsUserNotesAvailable(playerid))
            {
                rlPopupDelete.Visibility = ViewStates.Visible;
            }
        }
    }

}
