// Stand-in for Android platform namespaces the code only imports (Mono.Android's Android.Annotation,
// Android.Opengl, Android.Transitions, Android.Telecom, Android.Icu.Text, Android.Speech,
// Android.Service.Voice, Android.Renderscripts, Android.Print, Android.InputMethodServices,
// Android.Hardware.Fingerprints, Android.Gestures, Android.AccessibilityServices, Java.Time) and the
// support library's Android.Arch.Lifecycle and Android.Support.V4.OS. Apart from TargetApiAttribute (applied once) nothing in
// them is used: each holds one memberless type that gives the namespace (`using static` lines name
// the type).
using System;

namespace Android.Annotation
{
	/// <summary>android.annotation.TargetApi: marks code meant for an API level.</summary>
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property, AllowMultiple = false)]
	public sealed class TargetApiAttribute : Attribute
	{
		public int Value { get; set; }
	}
}

namespace Android.Opengl
{
	public class GLSurfaceView : Java.Lang.Object { }
}

namespace Android.Transitions
{
	public abstract class Transition : Java.Lang.Object { }
}

namespace Android.Telecom
{
	public class TelecomManager : Java.Lang.Object { }
}

namespace Android.Icu.Text
{
	public sealed class CaseMap : Java.Lang.Object { }
}

namespace Android.Speech
{
	public class SpeechRecognizer : Java.Lang.Object { }
}

namespace Android.Service.Voice
{
	public class VoiceInteractionService : Java.Lang.Object { }
}

namespace Android.Renderscripts
{
	public class RenderScript : Java.Lang.Object { }
}

namespace Android.Print
{
	public class PrintManager : Java.Lang.Object { }
}

namespace Android.InputMethodServices
{
	public class InputMethodService : Java.Lang.Object { }
}

namespace Android.Hardware.Fingerprints
{
	public class FingerprintManager : Java.Lang.Object { }
}

namespace Android.Gestures
{
	public class GestureOverlayView : Java.Lang.Object { }
}

namespace Android.AccessibilityServices
{
	public abstract class AccessibilityService : Java.Lang.Object { }
}

namespace Android.Arch.Lifecycle
{
	public abstract class Lifecycle : Java.Lang.Object { }
}

namespace Java.Time
{
	public sealed class Instant : Java.Lang.Object { }
}

namespace Android.Support.V4.OS
{
	public sealed class ConfigurationCompat : Java.Lang.Object { }
}
