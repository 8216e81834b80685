// Stand-in for Android.Media (MediaPlayer, SoundPool, AudioManager, RingtoneManager) of the Android platform
// (Mono.Android). Nothing is heard: players keep their state (source, playing, looping, volume, position) and a
// started player completes after the sound's length (read from a WAV header; 0 when unknown).
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Media
{
    public enum Stream { VoiceCall = 0, System = 1, Ring = 2, Music = 3, Alarm = 4, Notification = 5 }
    public enum RingerMode { Silent = 0, Vibrate = 1, Normal = 2 }
    public enum Adjust { Lower = -1, Same = 0, Raise = 1 }
    [Flags] public enum VolumeNotificationFlags { ShowUi = 1, PlaySound = 4 }
    public enum AudioFocus { Gain = 1, GainTransient = 2, Loss = -1, LossTransient = -2 }
    public enum AudioFocusRequest { Failed = 0, Granted = 1 }
    public enum MediaError { Unknown = 1, ServerDied = 100 }

    public class MediaPlayer : Java.Lang.Object
    {
        public interface IOnCompletionListener { void OnCompletion(MediaPlayer mp); }
        public interface IOnPreparedListener { void OnPrepared(MediaPlayer mp); }
        public interface IOnErrorListener { bool OnError(MediaPlayer mp, MediaError what, int extra); }
        public class ErrorEventArgs : EventArgs { public ErrorEventArgs(bool handled, MediaPlayer mp, MediaError what, int extra) { Handled = handled; Mp = mp; What = what; Extra = extra; } public bool Handled { get; set; } public MediaPlayer Mp { get; } public MediaError What { get; } public int Extra { get; } }

        public event EventHandler Completion;
        public event EventHandler Prepared;
        public event EventHandler<ErrorEventArgs> Error;
        IOnCompletionListener completionListener;
        IOnPreparedListener preparedListener;
        public void SetOnCompletionListener(IOnCompletionListener l) { completionListener = l; }
        public void SetOnPreparedListener(IOnPreparedListener l) { preparedListener = l; }
        /// <summary>
        /// The listener is dropped and never called, unlike Android, which reports playback errors
        /// to it.
        /// </summary>
        public void SetOnErrorListener(IOnErrorListener l) { }

        enum State { Idle, Initialized, Prepared, Started, Paused, Stopped, Completed, Released }
        State state = State.Idle;
        int generation;
        public MediaPlayer() { }
        protected MediaPlayer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>What it plays: a resource id, a path or a URI.</summary>
        public string Source { get; private set; }
        public int ResourceId { get; private set; }
        public int Duration { get; private set; }
        public int CurrentPosition { get; private set; }
        public bool Looping { get; set; }
        public bool IsPlaying { get { return state == State.Started; } }
        public float LeftVolume { get; private set; } = 1f;
        public float RightVolume { get; private set; } = 1f;
        public Stream AudioStreamType { get; private set; } = Stream.Music;

        public static MediaPlayer Create(Context context, int resid)
        {
            var res = Android.Content.Res.Resources.Current;
            if (!res.HasResource(resid)) return null;
            var mp = new MediaPlayer { ResourceId = resid, Source = Android.Content.Res.Resources.NameOf(resid) };
            mp.Duration = WavMillis(res.OpenRawBytes(resid));
            mp.state = State.Prepared;
            return mp;
        }
        public static MediaPlayer Create(Context context, Android.Net.Uri uri)
        {
            if (uri == null) return null;
            return new MediaPlayer { Source = uri.ToString(), state = State.Prepared };
        }

        static int WavMillis(byte[] d)
        {
            if (d == null || d.Length < 44 || d[0] != 'R' || d[1] != 'I' || d[2] != 'F' || d[3] != 'F') return 0;
            int byteRate = BitConverter.ToInt32(d, 28);
            int i = 12;
            while (i + 8 <= d.Length)
            {
                int len = BitConverter.ToInt32(d, i + 4);
                if (d[i] == 'd' && d[i + 1] == 'a' && d[i + 2] == 't' && d[i + 3] == 'a') return byteRate > 0 ? (int)(len * 1000L / byteRate) : 0;
                i += 8 + len;
            }
            return 0;
        }

        void Check(params State[] allowed)
        {
            if (Array.IndexOf(allowed, state) < 0) throw new Java.Lang.IllegalStateException();
        }
        /// <summary>start/pause/stop in a wrong state do not throw on a device: the call is ignored (error reported when after reset).</summary>
        bool Allowed(params State[] allowed)
        {
            if (Array.IndexOf(allowed, state) >= 0) return true;
            var e = new ErrorEventArgs(true, this, MediaError.Unknown, -38);
            if (state != State.Idle || afterReset) Error?.Invoke(this, e);
            return false;
        }
        bool afterReset;

        public void SetDataSource(string path) { Check(State.Idle); afterReset = false; Source = path; state = State.Initialized; if (File.Exists(path)) Duration = WavMillis(File.ReadAllBytes(path)); }
        /// <summary>
        /// Duration stays 0 here, so a started player completes at once. Android reads the length
        /// of the content.
        /// </summary>
        public void SetDataSource(Context context, Android.Net.Uri uri) { Check(State.Idle); Source = uri?.ToString(); state = State.Initialized; }
        public void SetAudioStreamType(Stream s) { AudioStreamType = s; }
        public void SetVolume(float left, float right) { LeftVolume = left; RightVolume = right; }
        public void Prepare() { Check(State.Initialized, State.Stopped); state = State.Prepared; }
        public void PrepareAsync()
        {
            Check(State.Initialized, State.Stopped);
            UiRun(() => { state = State.Prepared; preparedListener?.OnPrepared(this); Prepared?.Invoke(this, EventArgs.Empty); }, 0);
        }
        public void Start()
        {
            if (!Allowed(State.Prepared, State.Started, State.Paused, State.Completed)) return;
            if (state == State.Completed) CurrentPosition = 0;
            state = State.Started;
            Android.App.Host.Log("media: playing " + Source);
            int gen = ++generation;
            if (Looping) return;
            UiRun(() =>
            {
                if (gen != generation || state != State.Started) return;
                state = State.Completed;
                CurrentPosition = Duration;
                completionListener?.OnCompletion(this);
                Completion?.Invoke(this, EventArgs.Empty);
            }, Math.Max(0, Duration - CurrentPosition));
        }
        public void Pause() { if (!Allowed(State.Started, State.Paused)) return; state = State.Paused; generation++; }
        public void Stop() { if (!Allowed(State.Prepared, State.Started, State.Paused, State.Stopped, State.Completed)) return; state = State.Stopped; generation++; }
        public void SeekTo(int msec) { CurrentPosition = Math.Max(0, Math.Min(msec, Duration)); }
        public void Reset() { generation++; state = State.Idle; afterReset = true; Source = null; ResourceId = 0; Duration = 0; CurrentPosition = 0; Looping = false; }
        public void Release() { generation++; state = State.Released; }

        static Android.OS.Handler handler;
        static void UiRun(Action a, long delay)
        {
            var h = handler ?? (handler = new Android.OS.Handler(Android.OS.Looper.MainLooper));
            if (delay <= 0) h.Post(a); else h.PostDelayed(a, delay);
        }
    }

    public class SoundPool : Java.Lang.Object
    {
        readonly Dictionary<int, int> sounds = new Dictionary<int, int>();
        int next = 1, nextStream = 1;
        public SoundPool(int maxStreams, Stream streamType, int srcQuality) { }
        public int Load(Context context, int resId, int priority) { sounds[next] = resId; return next++; }
        public int Play(int soundId, float leftVolume, float rightVolume, int priority, int loop, float rate) { return sounds.ContainsKey(soundId) ? nextStream++ : 0; }
        /// <summary>
        /// Stop, Pause and Resume ignore the stream id, since Play starts nothing.
        /// </summary>
        public void Stop(int streamId) { }
        public void Pause(int streamId) { }
        public void Resume(int streamId) { }
        public bool Unload(int soundId) { return sounds.Remove(soundId); }
        public void Release() { sounds.Clear(); }
        public class Builder : Java.Lang.Object
        {
            public Builder SetMaxStreams(int n) { return this; }
            public Builder SetAudioAttributes(AudioAttributes a) { return this; }
            public SoundPool Build() { return new SoundPool(1, Stream.Music, 0); }
        }
    }

    public class AudioAttributes : Java.Lang.Object
    {
        public class Builder : Java.Lang.Object
        {
            public Builder SetUsage(int u) { return this; }
            public Builder SetContentType(int c) { return this; }
            public AudioAttributes Build() { return new AudioAttributes(); }
        }
    }

    /// <summary>The audio settings: ringer mode, per-stream volume (0..15), music activity.</summary>
    public class AudioManager : Java.Lang.Object
    {
        internal static readonly AudioManager Instance = new AudioManager();
        readonly Dictionary<Stream, int> volumes = new Dictionary<Stream, int>();
        public RingerMode RingerMode { get; set; } = RingerMode.Normal;
        /// <summary>
        /// This is always false, even while a MediaPlayer is started.
        /// </summary>
        public bool IsMusicActive { get { return false; } }
        public bool SpeakerphoneOn { get; set; }
        public bool MicrophoneMute { get; set; }
        public int GetStreamVolume(Stream s) { int v; return volumes.TryGetValue(s, out v) ? v : 8; }
        public int GetStreamMaxVolume(Stream s) { return 15; }
        public void SetStreamVolume(Stream s, int index, VolumeNotificationFlags flags) { volumes[s] = Math.Max(0, Math.Min(15, index)); }
        public void AdjustStreamVolume(Stream s, Adjust direction, VolumeNotificationFlags flags) { SetStreamVolume(s, GetStreamVolume(s) + (int)direction, flags); }
        /// <summary>
        /// Focus is always granted and the listener is never called. Android can fail the request
        /// and reports later focus losses to the listener.
        /// </summary>
        public AudioFocusRequest RequestAudioFocus(IOnAudioFocusChangeListener l, Stream s, AudioFocus hint) { return AudioFocusRequest.Granted; }
        public AudioFocusRequest AbandonAudioFocus(IOnAudioFocusChangeListener l) { return AudioFocusRequest.Granted; }
        public interface IOnAudioFocusChangeListener { void OnAudioFocusChange(AudioFocus focusChange); }
    }

    public enum RingtoneType { Ringtone = 1, Notification = 2, Alarm = 4, All = 7 }

    public class Ringtone : Java.Lang.Object
    {
        internal Ringtone(Android.Net.Uri uri) { Uri = uri; }
        public Android.Net.Uri Uri { get; }
        public bool IsPlaying { get; private set; }
        public void Play() { IsPlaying = true; }
        public void Stop() { IsPlaying = false; }
    }

    public static class RingtoneManager
    {
        public static Android.Net.Uri GetDefaultUri(RingtoneType type) { return Android.Net.Uri.Parse("content://settings/system/" + (type == RingtoneType.Alarm ? "alarm_alert" : type == RingtoneType.Ringtone ? "ringtone" : "notification_sound")); }
        public static Ringtone GetRingtone(Context context, Android.Net.Uri uri) { return uri == null ? null : new Ringtone(uri); }
    }

    public class ThumbnailUtils : Java.Lang.Object
    {
        public static Android.Graphics.Bitmap ExtractThumbnail(Android.Graphics.Bitmap source, int width, int height) { return source == null ? null : Android.Graphics.Bitmap.CreateScaledBitmap(source, width, height, true); }
    }

    public class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";
        public const int OrientationNormal = 1, OrientationRotate90 = 6, OrientationRotate180 = 3, OrientationRotate270 = 8;
        public ExifInterface(string filename) { }
        public ExifInterface(System.IO.Stream s) { }
        /// <summary>
        /// Nothing is read from the file: every tag gives the default here, and GetAttribute gives
        /// null.
        /// </summary>
        public int GetAttributeInt(string tag, int defaultValue) { return defaultValue; }
        public string GetAttribute(string tag) { return null; }
    }
}
