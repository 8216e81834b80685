/*
 * Builds a multipart/form-data POST carrying identity-document fields and image files, then passes
 * the server's reply text to a callback. Callers get the shared object through Instance, assign
 * onUploadComplete, and then call UploadKycDocs. That method reads the file paths from the global
 * upload entity, chooses form field names by document type, and hands both collections to
 * SendMultiFileToServer. SendMultiFileToServer writes the request body by hand and reads the
 * response synchronously. The other delegate fields are hooks for the host UI; the code here only
 * invokes onUploadComplete.
 */
using Android.Content;
using Android.Preferences;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using MonoPoker.Global;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.entities;
using MonoPoker.Models;
using MonoPoker.Utilities;
using System;
using System.Collections.Specialized;
using System.Text;
using Android.Runtime;
using Android.Graphics;
using Android.Provider;
using System.IO;
using Square.Picasso;
using System.Net;
using System.Net.Http;

namespace MonoPoker.UploadDoc
{
    public class UploadDocViewController
    {
        public string redeemAmount;
        /// <summary>
        /// Takes the upload entity from GlobalApp on each call. Because it persists between calls,
        /// a null global entity means the previous call's file paths are sent again.
        /// </summary>
        private UploadDocuments currUploadDoc;

        public delegate void ShowUploadDocPopupContainer(View v);
        public ShowUploadDocPopupContainer showUploadDoc = null;

        public delegate void HideUploadDocPopupContainer();
        public HideUploadDocPopupContainer hideUploadDoc = null;

        public delegate void ShowAlertBox(string title, string message, string alertType);
        public ShowAlertBox errorDialog = null;

        public delegate void ShowLoader();
        public ShowLoader showLoader = null;

        public delegate void HideLoader();
        public HideLoader hideLoader = null;

        public HideLoader hideroomjoinLoader = null;

        public delegate void ImmersiveMode();
        public ImmersiveMode immersiveMode = null;

        public delegate void OnUploadDocCancel();
        public OnUploadDocCancel onUploadDocCancel = null;

        public Action<string> onUploadComplete = null;

        /// <summary>
        /// The lock covers both the null check and the creation, so concurrent first calls still
        /// produce exactly one instance.
        /// </summary>
        private static UploadDocViewController instance = null;
        private static readonly object padlock = new object();
        public static UploadDocViewController Instance
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new UploadDocViewController();
                    }
                    return instance;
                }
            }
        }
        /// <summary>
        /// Only writes a log entry under the UPLOAD_DOC tag; no request is stopped here.
        /// </summary>
        public void CancelUploadDocService()
        {
            MonoPoker.Utilities.LogManager.WriteToFile(MonoPoker.Utilities.LogManager.LogTags.UPLOAD_DOC, "CancelUploadDocService", "Cancel previous upload doc request.", "LOBBY");
        }

        /// <summary>
        /// Maps the document type to form fields. "pan" sends panNumber and one file named
        /// "document". "selfie" sends docType and one file named "document". Any other type sends
        /// docType, docNumber and up to two files named "file1" and "file2". A null or empty path
        /// leaves that file out. Example: "passport" with both paths set yields docType, docNumber,
        /// file1 and file2.
        /// </summary>
        public void UploadKycDocs(string url, string docType, string docNumber)
        {
            if (GlobalApp.Current.UploadDocEntity != null)
            {
                currUploadDoc = GlobalApp.Current.UploadDocEntity;
            }
            string img1 = currUploadDoc.filePath;
            string img2 = currUploadDoc.filePath2;
            NameValueCollection values = new NameValueCollection();
            NameValueCollection files = new NameValueCollection();
            // ToLower lets "PAN" match here. The selfie test below is case-sensitive, so "Selfie"
            // falls through to the generic branch.
            if (docType.ToLower() == "pan")//pan card
            {
                values.Add("panNumber", docNumber);
                if (!string.IsNullOrEmpty(img1))
                {
                    files.Add("document", img1);
                }
            }
            else if (docType == "selfie")//selfie
            {
                values.Add("docType", docType);
                if (!string.IsNullOrEmpty(img1))
                {
                    files.Add("document", img1);
                }
            }
            else // driving, address, voterId, passport
            {
                values.Add("docType", docType);
                values.Add("docNumber", docNumber);
                if (!string.IsNullOrEmpty(img1))
                {
                    files.Add("file1", img1);
                }
                if (!string.IsNullOrEmpty(img2))
                {
                    files.Add("file2", img2);
                }
            }
            SendMultiFileToServer(url, values, files);
        }

        /// <summary>
        /// Each text value gets a boundary line and a Content-Disposition header. Each file that
        /// exists on disk gets a boundary, a header naming the key and path, and its raw bytes. The
        /// closing boundary ends the body. Any exception, including the WebException that
        /// GetResponse raises for an error HTTP status, replaces the server text with a fixed error
        /// message.
        /// </summary>
        void SendMultiFileToServer(string url, NameValueCollection values, NameValueCollection files = null)
        {
            try//Don't remove this
            {
                // The current tick count in lowercase hex changes the boundary on every call.
                string boundary = "----------------------------" + DateTime.Now.Ticks.ToString("x");

                // The first boundary
                byte[] boundaryBytes = Encoding.UTF8.GetBytes("\r\n--" + boundary + "\r\n");
                // The last boundary
                byte[] trailer = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");

                // Create the request and set parameters
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                // This boundary must match the delimiters written into the body below, or the
                // server cannot split the parts.
                request.ContentType = "multipart/form-data; boundary=" + boundary;
                request.Method = "POST";
                request.KeepAlive = true;
                // The session id travels in a custom "token" header. Headers must be set before
                // GetRequestStream, after which they can no longer change.
                request.Headers.Add("token", GlobalApp.Current.NodeSessionId);


                // Stream for post data
                System.IO.Stream stream = request.GetRequestStream();
                // Every part begins with CRLF, "--boundary", CRLF. That leading CRLF also ends the
                // previous part's value, which is why each value is written with no line break
                // after it.
                foreach (string name in values.Keys)
                {
                    // Write item to stream
                    byte[] formitembytes = Encoding.UTF8.GetBytes(string.Format("Content-Disposition: form-data; name=\"{0}\";\r\n\r\n{1}", name, values[name]));
                    stream.Write(boundaryBytes, 0, boundaryBytes.Length);
                    stream.Write(formitembytes, 0, formitembytes.Length);
                }

                if (files != null)
                {
                    foreach (string key in files.Keys)
                    {
                        // Missing files are skipped without notice, so the request can go out with
                        // only the text fields.
                        if (!File.Exists(files[key]))
                        {
                            continue;
                        }
                        string file = files[key];
                        int bytesRead = 0;
                        byte[] buffer = new byte[2048];
                        // The filename carries the local path exactly as stored in the collection.
                        // Every file is labelled application/octet-stream, whatever its real type.
                        byte[] formitembytes = Encoding.UTF8.GetBytes(string.Format("Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n", key, files[key]));
                        stream.Write(boundaryBytes, 0, boundaryBytes.Length);
                        stream.Write(formitembytes, 0, formitembytes.Length);
                        using (var fileStream = new System.IO.FileStream(file, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                        {
                            while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                            {
                                // Copies the file in chunks of up to 2048 bytes. Read returns 0
                                // only at end of file, which ends the loop.
                                stream.Write(buffer, 0, bytesRead);
                            }
                            fileStream.Flush();
                            fileStream.Close();
                        }
                    }
                }

                // The trailer's leading CRLF ends the last part, and the trailing "--" marks the
                // end of the multipart body.
                stream.Write(trailer, 0, trailer.Length);
                stream.Flush();
                stream.Close();

                // Get response
                using (System.IO.StreamReader reader = new System.IO.StreamReader(request.GetResponse().GetResponseStream()))
                {
                    // GetResponse blocks until the server replies. The whole body is read as text
                    // and passed on unparsed.
                    string fromServer = reader.ReadToEnd();
                    onUploadComplete.Invoke(fromServer);
                }
            }
            catch (Exception ex)
            {
                onUploadComplete.Invoke("Error occurred while processing your request. Please try again.");
            }
        }
    }
}
